/*
 * On click, starts ShowFriends.Popup.OffFriendsAndDisply for the current user id when ShowFriends
 * is linked.
 */
using UnityEngine;

public class MeButton : MonoBehaviour
{
    public ShowFriends ShowFriends;

    void OnClick()
    {
        if (ShowFriends != null)
        {
            StartCoroutine(ShowFriends.Popup.OffFriendsAndDisply(Globals.client.uGameBO.UserId));
        }
    }
    void Start()
    {

    }
    void Update()
    {

    }
}
