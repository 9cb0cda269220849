/*
 * Fills a leaderboard view from the UserClient list. When state is set to start or
 * startfromserver, Update sorts the list by cash, writes the top three entries into the three
 * profile slots of LeaderBoard1 and makes a LeaderToken for each later entry. A coroutine then
 * lays the tokens out in a row and turns the board's colliders back on. Pictures come from
 * getpicture, which either downloads an image through the getUrL coroutine and applies it in the
 * Texture2D GetTexture, or falls back to the picture slot 1 had at Start. Start also asks the
 * server for the player's row number, kept in middlenumber.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using AssemblyCSharp;
using UnityEngine;

public class ShowLeader : MonoBehaviour
{
    public bool flagformefriends;

    /// <summary>
    /// Default picture, copied from slot 1's material in Start before any download replaces it;
    /// used whenever an entry has neither a FacebookID nor a PictureUrl.
    /// </summary>
    public Texture UserProfilePicOrginal;

    public LeaderToken LeaderTokenPrefab;

    /// <summary>
    /// Sorted in place by descending UserCash each time Update handles start or startfromserver, so
    /// anything holding this list sees the new order.
    /// </summary>
    public List<UserClientBO> UserClient;

    public LeaderBoard1 LeaderBoard1;

    public Popup Popup;

    /// <summary>
    /// Player's row number as returned by the server; stays 0 until the reply arrives.
    /// </summary>
    public int middlenumber;

    /// <summary>
    /// Rebuilt on each run in sorted order, which is also the left-to-right order of the layout.
    /// </summary>
    public List<LeaderToken> LeaderTokens = new List<LeaderToken>();

    /// <summary>
    /// Fixed culture so N01 always gives comma grouping and a dot decimal, which the Replace(".0")
    /// calls depend on.
    /// </summary>
    private CultureInfo ci = new CultureInfo("en-us");

    public bool isShowFriends = true;

    /// <summary>
    /// Exclusive bounds on 1-based sorted positions for tokens in the start state; static, so every
    /// ShowLeader shares them.
    /// </summary>
    public static int StartIndex;

    public static int LastIndex;

    public ShowLeader.State state;

    /// <summary>
    /// Counts finished LayOutTokens runs. Only the first run sets flagformefriends.
    /// </summary>
    public int i;

    public bool isPlayerPic;

    private object objLock = new object();

    private const char FirstHebChar = 'א';

    private const char LastHebChar = 'ת';

    /// <summary>
    /// Matches Unicode letters from alef to tav, final forms included, since they lie inside that
    /// range.
    /// </summary>
    private bool IsHebrew(char c)
    {
        return c >= FirstHebChar && c <= LastHebChar;
    }

    public void GetMyRowNumberBestByTotalMoneyNew()
    {
        // The request carries the session and user id and passes through Globals.addurl; the reply
        // is handed to GetMyRowNumberBestByTotalMoneyNewResult.
        string url = Globals.addurl("https://leaderboard-host.example/gamewebservice/FriendAndGiftHandler.ashx?Op=GetMyRowNumberBestByTotalMoneyNew&Session=" + Globals.client.Session.ToString() + "&UserID=" + Globals.client.uGameBO.UserId);
        StartCoroutine(Globals.client.getUrL(url, new Client.GetWWW(GetMyRowNumberBestByTotalMoneyNewResult)));
    }

    public void GetMyRowNumberBestByTotalMoneyNewResult(string resolt)
    {
        // A non-numeric reply throws FormatException here and middlenumber keeps its old value.
        middlenumber = int.Parse(resolt);
    }

    private void Start()
    {
        // Captured before any getpicture call replaces slot 1's material, so it holds the scene's
        // own picture.
        UserProfilePicOrginal = LeaderBoard1.UserProfilePic1.material.mainTexture;
        GetMyRowNumberBestByTotalMoneyNew();
    }

    private void Update()
    {
        // Each state block runs only once, because it sets state back to Idle at its end and the
        // next frame skips it.
        if (state == ShowLeader.State.start)
        {
            isShowFriends = false;
            // Slots 2 and 3 are blanked first so a list with fewer than three entries leaves no
            // old names there; slot 1 is not blanked and keeps its old values when the list is
            // empty.
            LeaderTokens.Clear();
            handlestring(string.Empty, LeaderBoard1.UserProfileLabel2);
            handlestring(string.Empty, LeaderBoard1.UserProfileLabel3);
            LeaderBoard1.UserProfileCash2.text = string.Empty;
            LeaderBoard1.UserProfileCash3.text = string.Empty;
            getpicture(string.Empty, string.Empty, LeaderBoard1.UserProfilePic2);
            getpicture(string.Empty, string.Empty, LeaderBoard1.UserProfilePic3);
            // Descending by UserCash, because p2 is compared to p1.
            UserClient.Sort((UserClientBO p1, UserClientBO p2) => p2.UserCash.CompareTo(p1.UserCash));
            int index = 1;
            foreach (UserClientBO item in UserClient)
            {
                if (index == 1)
                {
                    // With UserCash 1500, N01 gives "1,500.0" and the Replace turns it into
                    // "1,500".
                    LeaderBoard1.UserProfileCash1.text = item.UserCash.ToString("N01", ci).Replace(".0", string.Empty);
                    handlestring(item.Nickname, LeaderBoard1.UserProfileLabel1);
                    getpicture(item.PictureUrl, item.FacebookID, LeaderBoard1.UserProfilePic1);
                }
                if (index == 2)
                {
                    LeaderBoard1.UserProfileCash2.text = item.UserCash.ToString("N01", ci).Replace(".0", string.Empty);
                    handlestring(item.Nickname, LeaderBoard1.UserProfileLabel2);
                    getpicture(item.PictureUrl, item.FacebookID, LeaderBoard1.UserProfilePic2);
                }
                if (index == 3)
                {
                    LeaderBoard1.UserProfileCash3.text = item.UserCash.ToString("N01", ci).Replace(".0", string.Empty);
                    handlestring(item.Nickname, LeaderBoard1.UserProfileLabel3);
                    getpicture(item.PictureUrl, item.FacebookID, LeaderBoard1.UserProfilePic3);
                }
                // Positions 1 to 3 never get tokens. With StartIndex 3 and LastIndex 10, positions
                // 4 to 9 get tokens and each NumberLeader equals its position.
                if (index > StartIndex && index < LastIndex && index > 3)
                {
                    item.NumberLeader = index;
                    AddToken(item);
                }
                index++;
            }
            state = ShowLeader.State.Idle;
            isShowFriends = true;
            // Layout starts only after every token exists; it is also the step that turns the
            // board colliders back on.
            StartCoroutine(LayOutTokens());
        }

        if (state == ShowLeader.State.startfromserver)
        {
            isShowFriends = false;
            LeaderTokens.Clear();
            handlestring(string.Empty, LeaderBoard1.UserProfileLabel2);
            handlestring(string.Empty, LeaderBoard1.UserProfileLabel3);
            LeaderBoard1.UserProfileCash2.text = string.Empty;
            LeaderBoard1.UserProfileCash3.text = string.Empty;
            getpicture(string.Empty, string.Empty, LeaderBoard1.UserProfilePic2);
            getpicture(string.Empty, string.Empty, LeaderBoard1.UserProfilePic3);
            UserClient.Sort((UserClientBO p1, UserClientBO p2) => p2.UserCash.CompareTo(p1.UserCash));
            int index = 1;
            // Tokens are numbered from LeadelAllButton.start instead of by position in the sorted
            // list.
            int rank = LeadelAllButton.start;

            foreach (UserClientBO item in UserClient)
            {
                if (index == 1)
                {
                    LeaderBoard1.UserProfileCash1.text = item.UserCash.ToString("N01", ci).Replace(".0", string.Empty);
                    handlestring(item.Nickname, LeaderBoard1.UserProfileLabel1);
                    getpicture(item.PictureUrl, item.FacebookID, LeaderBoard1.UserProfilePic1);
                }

                if (index == 2)
                {
                    LeaderBoard1.UserProfileCash2.text = item.UserCash.ToString("N01", ci).Replace(".0", string.Empty);
                    handlestring(item.Nickname, LeaderBoard1.UserProfileLabel2);
                    getpicture(item.PictureUrl, item.FacebookID, LeaderBoard1.UserProfilePic2);
                }

                if (index == 3)
                {
                    LeaderBoard1.UserProfileCash3.text = item.UserCash.ToString("N01", ci).Replace(".0", string.Empty);
                    handlestring(item.Nickname, LeaderBoard1.UserProfileLabel3);
                    getpicture(item.PictureUrl, item.FacebookID, LeaderBoard1.UserProfilePic3);
                }

                // Unlike start, there is no StartIndex/LastIndex window: every entry after the
                // third gets a token.
                if (index > 3)
                {
                    item.NumberLeader = rank;
                    rank++;
                    AddToken(item);
                }
                index++;
            }

            state = ShowLeader.State.Idle;
            isShowFriends = true;
            StartCoroutine(LayOutServerTokens());
        }
    }

    /// <summary>
    /// Reverses the whole string when any character is a Hebrew letter, then cuts it to 10
    /// characters. Reversing first means the cut keeps what were the last 10 characters.
    /// </summary>
    public void handlestring(string Nickname, UILabel UserProfileLabel)
    {
        bool Ishebrew = false;
        foreach (char c in Nickname)
        {
            Ishebrew = Ishebrew || IsHebrew(c);
        }

        if (Ishebrew)
        {
            string reversed = string.Empty;
            foreach (char x in Nickname)
            {
                // Prepending each character reverses the string: "abc" becomes "cba".
                reversed = x + reversed;
            }

            Nickname = reversed;
        }

        if (Nickname.Length > 10)
        {
            UserProfileLabel.text = Nickname.Substring(0, 10);
        }
        else
        {
            UserProfileLabel.text = Nickname;
        }
    }

    public void getpicture(string PictureUrl, string FacebookID, UITexture UserProfilePic)
    {
        // With a non-empty FacebookID the picture is downloaded from PictureUrl; otherwise a
        // non-empty PictureUrl is downloaded; with both null or empty, slot 1's original picture
        // is applied at once. Downloads finish later, in GetTexture(Texture2D).
        if ((!(FacebookID == null) && !(FacebookID == string.Empty)) || (!(PictureUrl == null) && !(PictureUrl == string.Empty)))
        {
            if (FacebookID != null && !(FacebookID == string.Empty))
            {
                this.GetTextureNew(PictureUrl, UserProfilePic);
            }
            else
            {
                if (PictureUrl != string.Empty)
                {
                    base.StartCoroutine(getUrL(PictureUrl, new GetPic(GetTexture), UserProfilePic));
                }
                else
                {
                    this.isPlayerPic = true;
                    this.GetTexture(UserProfilePicOrginal, UserProfilePic);
                }
            }
        }
        else
        {
            this.isPlayerPic = true;
            this.GetTexture(UserProfilePicOrginal, UserProfilePic);
        }
    }

    public void GetTexture(Texture pic, UITexture UserProfilePic)
    {
        // Shader.Find returns null when the shader isn't found, and then the slot is left
        // unchanged. Otherwise each call makes a new material.
        Shader shader = Shader.Find("Unlit/Transparent Colored");
        if (shader != null)
        {
            Material tempMaterial = new Material(shader);
            tempMaterial.mainTexture = pic;
            UserProfilePic.material = tempMaterial;
            // Every picture slot gets the same fixed scale of 90 by 80.
            UserProfilePic.transform.localScale = new Vector3(90f, 80f, 0);
        }
    }

    /// <summary>
    /// Target of the GetPic delegate, whose Texture2D parameter selects this overload; unlike the
    /// Texture overload it sets isPlayerPic, even when the shader is missing.
    /// </summary>
    public void GetTexture(Texture2D pic, UITexture UserProfilePic)
    {
        Shader shader = Shader.Find("Unlit/Transparent Colored");
        if (shader != null)
        {
            Material tempMaterial = new Material(shader);
            tempMaterial.mainTexture = pic;
            UserProfilePic.material = tempMaterial;
            UserProfilePic.transform.localScale = new Vector3(90f, 80f, 0);
        }

        this.isPlayerPic = true;
    }

    public void GetTextureNew(string PictureUrl, UITexture UserProfilePic)
    {
        StartCoroutine(getUrL(PictureUrl, new GetPic(GetTexture), UserProfilePic));
    }

    /// <summary>
    /// Downloads Url and passes the texture and its slot to Callback. On an error or a null texture
    /// the callback is skipped and the slot keeps what it had. The WWW object is disposed either
    /// way.
    /// </summary>
    public IEnumerator getUrL(string Url, GetPic Callback, UITexture UserProfilePic)
    {
        lock (objLock)
        {
            Texture2D temp = null;
            WWW www = new WWW(Url);
            // Yields the WWW each frame until the request is done.
            while (!www.isDone)
            {
                yield return www;
            }
            if (www.error == null)
            {
                temp = www.texture;
            }

            if (temp != null && Callback != null)
            {
                Callback(temp, UserProfilePic);
            }

            www.Dispose();
            yield break;
        }
    }

    private IEnumerator LayOutTokens()
    {
        // Places tokens left to right, 160 units apart (0, 160, 320, ...), in list order, which is
        // the sorted order.
        float x = 0f;
        int index = 0;
        foreach (LeaderToken t in LeaderTokens)
        {
            t.transform.localPosition = new Vector3(x, 0f, 0f);
            x += 160f;
            t.IsEnabled = true;
            index++;
        }

        // Colliders come back on only after this short wait, at least one frame after the
        // positions are set.
        yield return new WaitForSeconds(0.01f);
        this.LeaderBoard1.RightSpriteCol.enabled = true;
        this.LeaderBoard1.FriendsButtonCol.enabled = true;
        this.LeaderBoard1.AllButtonCol.enabled = true;
        this.LeaderBoard1.LeftSpriteCol.enabled = true;
        this.LeaderBoard1.LeftSpriteBeginCol.enabled = true;
        this.LeaderBoard1.RightSpriteMeCol.enabled = true;
        this.Popup.PopupExitCol.enabled = true;
        if (i == 0)
        {
            flagformefriends = true;
        }

        i++;
        yield break;
    }

    private IEnumerator LayOutServerTokens()
    {
        // Same layout and collider steps as LayOutTokens, but it leaves i and flagformefriends
        // alone.
        float x = 0f;
        int index = 0;
        foreach (LeaderToken t in LeaderTokens)
        {
            t.transform.localPosition = new Vector3(x, 0f, 0f);
            x += 160f;
            t.IsEnabled = true;
            index++;
        }

        yield return new WaitForSeconds(0.01f);
        this.LeaderBoard1.RightSpriteCol.enabled = true;
        this.LeaderBoard1.FriendsButtonCol.enabled = true;
        this.LeaderBoard1.AllButtonCol.enabled = true;
        this.LeaderBoard1.LeftSpriteCol.enabled = true;
        this.LeaderBoard1.LeftSpriteBeginCol.enabled = true;
        this.LeaderBoard1.RightSpriteMeCol.enabled = true;
        this.Popup.PopupExitCol.enabled = true;
        yield break;
    }

    public void AddToken(UserClientBO userClient)
    {
        // Each token holds a reference to its UserClientBO, whose NumberLeader was set just before
        // the call.
        LeaderToken leaderToken = UnityEngine.Object.Instantiate(LeaderTokenPrefab) as LeaderToken;
        leaderToken.UserClient = userClient;
        // Reparented under this object so the local positions set in LayOutTokens are relative to the
        // board.
        leaderToken.transform.parent = base.transform;
        // Reset after reparenting, since setting transform.parent keeps the world scale and
        // changes localScale to match.
        leaderToken.transform.localScale = new Vector3(1f, 1f, 1f);
        LeaderTokens.Add(leaderToken);
    }

    public enum State
    {
        Idle,
        start,
        stop,
        startfromserver
    }

    /// <summary>
    /// Matches GetTexture(Texture2D, UITexture), which getUrL invokes once a download succeeds.
    /// </summary>
    public delegate void GetPic(Texture2D pic, UITexture UserProfilePic);
}
