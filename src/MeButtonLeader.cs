/*
 * Recenters the leaderboard on the current user, on click or when ShowLeader sets
 * flagformefriends, which Update clears before calling OnClick. The pressed sprite picks the mode.
 * The friends view numbers UserClient in list order, removes tokens inside the old window and sets
 * a new StartIndex..LastIndex window for ShowLeader to rebuild from State.start. The all-players
 * view destroys every token and asks LeadelAllButton for a range around middlenumber.
 */
using System.Collections;
using UnityEngine;
using AssemblyCSharp;

public class MeButtonLeader : MonoBehaviour
{
    public ShowLeader ShowLeader;
    int newstart;
    public LeadelAllButton LeadelAllButton;


    void Start()
    {

    }
    void Update()
    {
        if (ShowLeader.flagformefriends)
        {
            ShowLeader.flagformefriends = false;
            OnClick();
        }
    }

    public void OnClick()
    {

        if (ShowLeader.LeaderBoard1.FriendsButton.spriteName == "friendsButtPress")
        {
            int CounterNumberLeader=1;
            foreach (UserClientBO user in ShowLeader.UserClient)
            {
                user.NumberLeader = CounterNumberLeader;
                CounterNumberLeader++;
            }
            foreach (UserClientBO user in ShowLeader.UserClient)
            {
                if (user.UserID == Globals.client.uGameBO.UserId)
                {
                    // Example: rank 20 gives a window starting at 16, and any rank below 9 pins
                    // the start at 3.
                    newstart = user.NumberLeader - 4;
                    if (user.NumberLeader < 9)
                    {
                        newstart = 3;
                    }
                }
            }

            if (ShowLeader.LeaderTokens != null)
            {
                foreach (LeaderToken leader in ShowLeader.LeaderTokens)
                {
                    // Only tokens whose labels lie strictly between the old StartIndex and
                    // LastIndex are removed, and labels must parse as integers or int.Parse
                    // throws.
                    if (int.Parse(leader.LabelNumber.text) > ShowLeader.StartIndex && int.Parse(leader.LabelNumber.text) < ShowLeader.LastIndex)
                    {
                        StartCoroutine(DestroyToken(leader));
                    }
                }
            }
            ShowLeader.StartIndex = newstart;
            ShowLeader.LastIndex = newstart + 8;
            ShowLeader.state = ShowLeader.State.start;
        }
        else if (ShowLeader.LeaderBoard1.AllButtonSprite.spriteName == "allplayersButtPress")
        {
            if (ShowLeader.LeaderTokens != null)
            {
                foreach (LeaderToken leader in ShowLeader.LeaderTokens)
                    StartCoroutine(DestroyToken(leader));

                ShowLeader.LeaderTokens.Clear();
            }

            LeadelAllButton.start = ShowLeader.middlenumber - 3;
            LeadelAllButton.end = ShowLeader.middlenumber + 3;
            // Example: middlenumber 10 requests 7 to 13, while values below 7 fall back to the
            // fixed range 4 to 10.
            if (ShowLeader.middlenumber < 7)
            {
                LeadelAllButton.start = 4;
                LeadelAllButton.end = 10;
            }
            LeadelAllButton.GetFriendListInfoForLeaderAll(LeadelAllButton.start, LeadelAllButton.end);
        }
    }

    public IEnumerator DestroyToken(LeaderToken t)
    {
        if (t != null)
        {
            NGUITools.DestroyImmediate(t.gameObject);
        }
         // The token is already destroyed before this brief wait ends the coroutine.
         yield return new WaitForSeconds(0.01f);
    }
}
