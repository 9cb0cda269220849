/*
 * Drives the all-players view of the leaderboard. It fetches a window of ranked players from the
 * game server, parses the JSON reply into UserClientBO lists for ShowLeader, and switches between
 * the all-players and friends views. The window bounds start and end are static, so the left-page
 * and first-page buttons read and change the same values; both reset to 4 and 10 for the first
 * page. The active view is kept in the button sprite names: allplayersButtPress means all players
 * and friendsButtPress means friends. A parsed reply ends by setting ShowLeader.state to
 * startfromserver.
 */
using UnityEngine;
using Prime31;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using SimpleJSON;

public class LeadelAllButton : MonoBehaviour
{
    public List<UserClientBO> UserClientLast;
    public Popup Popup;
    public ShowLeader ShowLeader;
    /// <summary>
    /// Static page bounds, sent as from and till; this class and LeftLeader shift them in steps of
    /// 7.
    /// </summary>
    public static int end = 0;
    public static int start = 0;
    /// <summary>
    /// isAll is set when a right-page press goes past the last page. OneForLeft is set at the same
    /// time and is cleared by LeftLeader.
    /// </summary>
    public static bool isAll = false;
    public static bool OneForLeft = false;
    /// <summary>
    /// Set before a fetch by the right-page handling; a reply that brings a non-empty page clears
    /// it.
    /// </summary>
    public bool pressright = false;
    public MeButtonLeader MeButtonLeader;

    /// <summary>
    /// Analytics attributes. Start seeds the defaults once, and OnClick replaces both dictionaries
    /// before tagging the event.
    /// </summary>
    public Dictionary<string, string> dict = new Dictionary<string, string>();
    public Dictionary<string, string> dictAndroid = new Dictionary<string, string>();

    // Use this for initialization
    void Start()
    {
       
        if (!dict.ContainsKey("action"))
        {

            dict.Add("action", "null");
            dictAndroid.Add("action", "null");
            dict.Add("view", "all players");
            dictAndroid.Add("view", "all players");
            
        }

        
    }

    void Update()
    {

    }

    /// <summary>
    /// Builds the request from the current session and the from and till bounds. It fetches the
    /// request through Globals.client.getUrL, which passes the reply text to
    /// GetFriendListInfoForLeaderAllResult.
    /// </summary>
    public void GetFriendListInfoForLeaderAll(int from1, int till)
    {

        string url = "https://game-api.example/service/FriendAndGiftHandler.ashx?Op=GetBestMoneyResult&Session=" + Globals.client.Session.ToString() + "&from=" + from1 + "&till=" + till;

        StartCoroutine(Globals.client.getUrL(url, GetFriendListInfoForLeaderAllResult));

    }

    public void GetFriendListInfoForLeaderAllResult(string resolt)
    {

        // Expects the keys From, Top3 and BestResult. long.Parse throws on a missing or
        // non-numeric value, which ends the handler before ShowLeader.state is set.
        JSONNode json = JSON.Parse(resolt);

        BestResultTopListBO ReturnvalueFromResult = new BestResultTopListBO();

        ReturnvalueFromResult.From = long.Parse(json["From"]);

        var jsTop3 = json["Top3"];

        int CountTop3 = jsTop3.Count;

        ReturnvalueFromResult.Top3 = new List<UserClientBO>();

        for (int i = 0; i < CountTop3; i++)
        {

            UserClientBO userBO = new UserClientBO();

            userBO.StarPointsToTheNextLevel = long.Parse(json["Top3"][i]["StarPointsToTheNextLevel"]);
            userBO.StarCurrentLevelPoints = long.Parse(json["Top3"][i]["StarCurrentLevelPoints"]);
            userBO.Stars = json["Top3"][i]["Stars"].AsInt;
            userBO.PictureUrl = json["Top3"][i]["PictureUrl"];
            userBO.UserID = long.Parse(json["Top3"][i]["UserID"]);
            userBO.Nickname = json["Top3"][i]["Nickname"];
            userBO.UserCash = long.Parse(json["Top3"][i]["UserCash"]);
            userBO.FacebookID = json["Top3"][i]["FacebookID"];

            ReturnvalueFromResult.Top3.Add(userBO);
        }


        // The top three go first in ShowLeader.UserClient and each BestResult entry is appended
        // after them, so the list holds Top3 followed by the requested page.
        ShowLeader.UserClient = ReturnvalueFromResult.Top3;

        var jsBestResult = json["BestResult"];

        int CountBest = jsBestResult.Count;

        ReturnvalueFromResult.BestResult = new List<UserClientBO>();

        for (int i = 0; i < CountBest; i++)
        {

            UserClientBO userBO = new UserClientBO();
            userBO.StarPointsToTheNextLevel = long.Parse(json["BestResult"][i]["StarPointsToTheNextLevel"]);
            userBO.StarCurrentLevelPoints = long.Parse(json["BestResult"][i]["StarCurrentLevelPoints"]);
            userBO.Stars = json["BestResult"][i]["Stars"].AsInt;
            userBO.PictureUrl = json["BestResult"][i]["PictureUrl"];
            userBO.UserID = long.Parse(json["BestResult"][i]["UserID"]);
            userBO.Nickname = json["BestResult"][i]["Nickname"];
            userBO.UserCash = long.Parse(json["BestResult"][i]["UserCash"]);
            userBO.FacebookID = json["BestResult"][i]["FacebookID"];

            ShowLeader.UserClient.Add(userBO);
            ReturnvalueFromResult.BestResult.Add(userBO);
        }


        // Every page that is shown is remembered in UserClientLast. After a right-page press, an
        // empty page means the end has been passed, so the window steps back 7, the last page is
        // shown again, and isAll and OneForLeft are set.
        if (ReturnvalueFromResult.BestResult.Count != 0 && pressright)
        {
            ReturnvalueFromResult.BestResult.Clear();

            isAll = false;

            UserClientLast = ShowLeader.UserClient;

            pressright = false;

        }
        else if (ReturnvalueFromResult.BestResult.Count == 0 && pressright)
        {

            // For example, a window of 11 and 17 goes back to 4 and 10.
            start -= 7;
            end -= 7;

            ShowLeader.UserClient = UserClientLast;

            isAll = true;
            OneForLeft = true;
        }
        else
        {
            UserClientLast = ShowLeader.UserClient;
        }


        // Set last, so ShowLeader only sees the finished list.
        ShowLeader.state = ShowLeader.State.startfromserver;

    }

    /// <summary>
    /// Destroys the rows whose shown number lies strictly between ShowLeader.StartIndex and
    /// LastIndex. It then resets the window to the first page and hands off to
    /// MeButtonLeader.OnClick. int.Parse throws if a row label is not a number.
    /// </summary>
    public void serverread()
    {

        if (ShowLeader.LeaderTokens != null)
        {
            foreach (var Token1 in ShowLeader.LeaderTokens)
            {
               
                if (int.Parse(Token1.LabelNumber.text) > ShowLeader.StartIndex && int.Parse(Token1.LabelNumber.text) < ShowLeader.LastIndex)
                {
                    StartCoroutine(DestroyToken(Token1));
                }
            }
        }

        start = 4;
        end = 10;

        MeButtonLeader.OnClick();

    }

    /// <summary>
    /// Acts as a toggle based on the sprite names. When all players is off, it logs the view,
    /// disables its own collider, marks all players as pressed and friends as off, then reloads
    /// through serverread. Otherwise, if friends is pressed, it clears the all-players sprite,
    /// destroys and forgets every row, resets ShowLeader.i and asks Popup for the friends list.
    /// </summary>
    public void OnClick()
    {

        if (ShowLeader.LeaderBoard1.AllButtonSprite.spriteName == "allplayersButtOff")
        {

            dict = new Dictionary<string, string>();
            dictAndroid = new Dictionary<string, string>();

            dict["action"] = "view";
            dictAndroid["action"] = "view";

            dict["view"] = "all players";
            dictAndroid["view"] = "all players";

            
            Localytics.tagEventWithAttributes("leader board", dictAndroid);
                
            ShowLeader.LeaderBoard1.AllButtonCol.enabled = false;
            ShowLeader.LeaderBoard1.AllButtonSprite.spriteName = "allplayersButtPress";
            ShowLeader.LeaderBoard1.FriendsButton.spriteName = "friendsButtOff";

            serverread();

        }
        else if (ShowLeader.LeaderBoard1.FriendsButton.spriteName == "friendsButtPress")
        {

            ShowLeader.LeaderBoard1.AllButtonSprite.spriteName = "allplayersButtOff";

            if (ShowLeader.LeaderTokens != null)
            {
                foreach (var Token1 in ShowLeader.LeaderTokens)
                {

                    StartCoroutine(DestroyToken(Token1));
                }
                ShowLeader.LeaderTokens.Clear();
            }

            ShowLeader.i = 0;

            Popup.GetFriendListInfoForLeader(Globals.client.uGameBO.UserId);

        }
    }

    /// <summary>
    /// Reloads the active view from its first page. In the all-players view the rows are destroyed
    /// and the window reset to 4 and 10 before refetching. In the friends view LeaderTokens is also
    /// cleared and ShowLeader's window is set to 3 and 11 before Popup reloads the friends.
    /// </summary>
    public void Refresh()
    {

        if (ShowLeader.LeaderBoard1.AllButtonSprite.spriteName == "allplayersButtPress")
        {

            if (ShowLeader.LeaderTokens != null)
            {
                foreach (var Token1 in ShowLeader.LeaderTokens)
                {

                    StartCoroutine(DestroyToken(Token1));
                }
            }

            start = 4;
            end = 10;

            GetFriendListInfoForLeaderAll(start, end);

        }
        else if (ShowLeader.LeaderBoard1.FriendsButton.spriteName == "friendsButtPress")
        {

            if (ShowLeader.LeaderTokens != null)
            {
                foreach (var Token1 in ShowLeader.LeaderTokens)
                {

                    StartCoroutine(DestroyToken(Token1));
                }
                ShowLeader.LeaderTokens.Clear();
            }

            ShowLeader.StartIndex = 3;
            ShowLeader.LastIndex = 11;

            Popup.GetFriendListInfoForLeader(Globals.client.uGameBO.UserId);

        }

    }

    /// <summary>
    /// Destroys the row's object immediately; unlike LeaderToken.DestroyToken, it does not wait for
    /// the row's picture.
    /// </summary>
    public IEnumerator DestroyToken(LeaderToken t)
    {

        NGUITools.DestroyImmediate(t.gameObject);

        yield return new WaitForSeconds(0.01f);

    }
}
