/*
 * Handles the leaderboard's left-page button, moving the visible window back seven places in
 * whichever view the sprite names mark as active. The button's collider is disabled on each click
 * and is not re-enabled here. In the friends view it clears the rows and sets ShowLeader.state to
 * start with the new StartIndex and LastIndex. In the all-players view it clears the rows and
 * fetches the new window through LeadelAllButton.
 */
using UnityEngine;
using System.Collections;
using AssemblyCSharp;

public class LeftLeader : MonoBehaviour 
{

    public ShowLeader ShowLeader;
    public LeadelAllButton LeadelAllButton;

    // Use this for initialization
    void Start () 
    {
        
    }
    
    void Update()
    {

    }

    void OnClick()
    {
        
        ShowLeader.LeaderBoard1.LeftSpriteCol.enabled = false;

        if (ShowLeader.LeaderBoard1.FriendsButton.spriteName == "friendsButtPress")
        {


            // With LastIndex 7 or less, nothing is cleared or moved. Example: 10 and 18 become 3
            // and 11. From 3 and 11 the step gives -4 and 4, which the clamp puts back to 3 and
            // 11.
            if (ShowLeader.LastIndex > 7)
            {

                while (ShowLeader.LeaderTokens.Count > 0)
                {
                    LeaderToken token = ShowLeader.LeaderTokens[0];
                    ShowLeader.LeaderTokens.Remove(token);
                    StartCoroutine(token.DestroyToken());
                }
                ShowLeader.LeaderTokens.Clear();

                ShowLeader.StartIndex = ShowLeader.StartIndex - 7;
                ShowLeader.LastIndex = ShowLeader.LastIndex - 7;

                if (ShowLeader.LastIndex < 11)
                {

                    ShowLeader.StartIndex = 3;
                    ShowLeader.LastIndex = 11;

                }

             
                ShowLeader.state = ShowLeader.State.start;
            }
        }
        else
        {

            while (ShowLeader.LeaderTokens.Count > 0)
            {
                LeaderToken token = ShowLeader.LeaderTokens[0];
                ShowLeader.LeaderTokens.Remove(token);
                StartCoroutine(token.DestroyToken());
            }
            ShowLeader.LeaderTokens.Clear();

            if (LeadelAllButton.OneForLeft == true)
            {

                LeadelAllButton.OneForLeft = false;

            }

            // Example: 11 and 17 become 4 and 10. From 4 and 10 the result, -3 and 3, is reset to
            // 4 and 10.
            LeadelAllButton.start = LeadelAllButton.start - 7;
            LeadelAllButton.end = LeadelAllButton.end - 7;

            if (LeadelAllButton.end < 11)
            {
                LeadelAllButton.start = 4;
                LeadelAllButton.end = 10;
            }

            LeadelAllButton.GetFriendListInfoForLeaderAll(LeadelAllButton.start, LeadelAllButton.end);
        }
        
        
    }

    public IEnumerator DestroyToken(LeaderToken t)
    {

        NGUITools.DestroyImmediate(t.gameObject);

        yield return new WaitForSeconds(0.01f);

    }
    
 
}
