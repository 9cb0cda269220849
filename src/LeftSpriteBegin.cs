/*
 * Returns the leaderboard to its first page by calling LeadelAllButton.Refresh on click.
 */
using UnityEngine;

public class LeftSpriteBegin : MonoBehaviour 
{

    public LeadelAllButton LeadelAllButton;
    // Use this for initialization
    void Start () 
    {

    }

    void Update()
    {

    }

    public void OnClick()
    {
       LeadelAllButton.Refresh();

    }
 
}
