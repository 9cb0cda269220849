/*
 * Drives one friend card in the friends list. The UserClient setter fills in the card's cash, name
 * and picture. A click on the card's button either sends a gift or joins the friend's group slot
 * game. A gift is posted to the server, and a friend with a Facebook ID also gets an app request,
 * whose callback records a share unless the dialog was cancelled. Joining waits for a socket id,
 * registers it, then asks for the friend's seat; the reply fills Globals.client.newUser and starts
 * loading the LoadingFriend scene. Update polls flags that start the button blink, the socket
 * request and the additive BlankScene load.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using Facebook;
using SimpleJSON;
using System.Security.Cryptography;
using System.Xml.Serialization;
using Prime31;
using System.Globalization;
using ArabicSupport;

public class FriendToken : MonoBehaviour {
    /// <summary>
    /// Callback signature for getUrL; it receives the downloaded texture and is invoked only when
    /// the download succeeded.
    /// </summary>
    public delegate void GetPic(Texture2D pic);

    public ShowFriends ShowFriends;
    public UISprite StarSprite;
    public UISprite CardFriend;
    public UILabel cashFriendLabel;
    public UITexture PlayerPic;
    public UILabel NameFriendLabel;
    /// <summary>
    /// Friend shown on this card, assigned through the UserClient setter; OnClickFromButton reads
    /// its levels and IDs.
    /// </summary>
    private AssemblyCSharp.UserClientBO _UserClient;
    public bool isPlayerPic;

    public UISprite SpriteSendGift;
    public Collider SpriteSendGiftCol;
    public bool BlinkFriend;
    /// <summary>
    /// Analytics attributes rebuilt on each click; only dictAndroid is passed to the tagging call
    /// in this class.
    /// </summary>
    public Dictionary<string, string> dict = new Dictionary<string, string>();
    public Dictionary<string, string> dictAndroid = new Dictionary<string, string>();
    /// <summary>
    /// Fixed en-US culture so cash always uses a comma as the thousands separator and a dot for
    /// decimals, whatever the device culture is.
    /// </summary>
    CultureInfo ci = new CultureInfo("en-us");
    public string DirectRequestTitle = "Slot & Party";
    /// <summary>
    /// Built once by the field initializer, so it keeps the Globals.facebookName value from when
    /// the card was created.
    /// </summary>
    public string DirectRequestMessage = Globals.facebookName + " sent you a gift and is waiting for you to play together now!";
    public List<string> facebook = new List<string>();
    /// <summary>
    /// Comma-joined recipient IDs for the pending app request; Callback resets it to empty.
    /// </summary>
    string DirectRequestTo = string.Empty;
    /// <summary>
    /// Alef through tav (U+05D0 to U+05EA); vowel points and Hebrew punctuation fall outside this
    /// range and do not count as Hebrew.
    /// </summary>
    private const char FirstHebChar = 'א';
    private const char LastHebChar = 'ת';
    bool IsHebrew(char c) { return c >= FirstHebChar && c <= LastHebChar; }
    /// <summary>
    /// Write-only switch for the card's six visuals; the button's collider SpriteSendGiftCol is
    /// left as it is.
    /// </summary>
    public bool IsEnabled {
        set {
            this.CardFriend.enabled = value;
            this.cashFriendLabel.enabled = value;
            this.PlayerPic.enabled = value;
            this.NameFriendLabel.enabled = value;
            this.StarSprite.enabled = value;
            this.SpriteSendGift.enabled = value;
        }
    }
    /// <summary>
    /// Hand-off between SocketID and Update: SocketID only stores the URL and raises this flag, and
    /// the next Update starts the request coroutine.
    /// </summary>
    private bool isSocketID = false;
    /// <summary>
    /// Either flag makes the next Update clear both and start the additive BlankScene load once;
    /// finishupload is raised when GetTexture finishes with the bonus atlas.
    /// </summary>
    public bool finishupload = false;
    public bool notneed = false;

    private string urlSocketID = null;

    /// <summary>
    /// The reply goes to Globals.client.getIpANdPortResult, not to this card; the card continues
    /// only when GameSocketID calls SocketID.
    /// </summary>
    public void getIpAndPort(string session) {
        string url = "https://slots-server.example/ashtestwebservice/SocketHandler.ashx?Op=getIpAndPort&Session=" + session;
        StartCoroutine(Globals.client.getUrL(url, Globals.client.getIpANdPortResult));
    }
    /// <summary>
    /// Unsubscribes itself, so each play click, which subscribes again, handles a single socket id.
    /// </summary>
    public void SocketID(int socketid) {
        urlSocketID = "https://slots-server.example/ashtestwebservice/SocketHandler.ashx?Op=SetSocketID&Session=" + Globals.client.Session.ToString() + "&SocketID=" + socketid;
        isSocketID = true;
        Globals.client.GameSocketID -= SocketID;
    }

    /// <summary>
    /// The reply text is ignored; registering the socket id only has to complete before the seat
    /// request for this friend is sent.
    /// </summary>
    private void SetSocketIDResult(string result) {
        GoToLevelGroupSlot(_UserClient.UserID);
    }

    /// <summary>
    /// The collider is disabled first so a second tap cannot start another request. The branch
    /// follows the sprite name. Play is allowed when the player's LevelGame is at least the
    /// friend's, or the friend's level equals one of the three open levels. Example: own level 3,
    /// friend level 5, LevelOpen1 5 gives play; friend level 6 with no open level matching gives
    /// slotFullButton.
    /// </summary>
    public void OnClickFromButton() {
        SpriteSendGiftCol.enabled = false;
        dict = new Dictionary<string, string>();
        dictAndroid = new Dictionary<string, string>();
        if (SpriteSendGift.spriteName == "playNowButton") {
            if (Globals.client.uGameBO.LevelGame >= _UserClient.LevelGame ||
               _UserClient.LevelGame == Globals.client.uGameBO.LevelOpen1 ||
               _UserClient.LevelGame == Globals.client.uGameBO.LevelOpen2 ||
               _UserClient.LevelGame == Globals.client.uGameBO.LevelOpen3) {
                dict["action"] = "play now";
                dictAndroid["action"] = "play now";
                Localytics.tagEventWithAttributes("friends", dictAndroid);
                // Subscribed before the address request, so the socket id event that follows
                // reaches SocketID.
                Globals.client.GameSocketID += SocketID;
                getIpAndPort(Globals.client.uGameBO.Session.ToString());
                // The preloader stays on until GoToLevelGroupSlotResolt hides it on a full slot;
                // on success the scene change replaces it.
                this.ShowFriends.Popup.BottomVip.PreloaderMark.enabled = true;
            }
            else {
                SpriteSendGift.spriteName = "slotFullButton";
                SpriteSendGiftCol.enabled = false;
                this.ShowFriends.Popup.BottomVip.PreloaderMark.enabled = false;
            }
        }
        else if (SpriteSendGift.spriteName == "sendGiftButton") {
            // The button is hidden after a gift; in this class only AnimateFriend shows it again.
            SpriteSendGift.enabled = false;
            dict["action"] = "send gift";
            dictAndroid["action"] = "send gift";
            Localytics.tagEventWithAttributes("friends", dictAndroid);

            SpriteSendGiftCol.enabled = false;

            // A UserID of -1 means the friend has no game account. Both IDs fill both lists. Only
            // a game ID fills MyFriends. Only a Facebook ID fills MyFriendsFacebook, so the server
            // gift is skipped and only the Facebook request goes out. Neither ID sends nothing.
            List<string> MyFriends = new List<string>();
            List<string> MyFriendsFacebook = new List<string>();
            if (_UserClient.UserID != -1 && _UserClient.FacebookID != null) {
                MyFriends.Add(_UserClient.UserID.ToString());
                MyFriendsFacebook.Add(_UserClient.FacebookID);
            }
            if (_UserClient.UserID != -1 && _UserClient.FacebookID == null)
                MyFriends.Add(_UserClient.UserID.ToString());
            if (_UserClient.UserID == -1 && _UserClient.FacebookID != null)
                MyFriendsFacebook.Add(_UserClient.FacebookID);
            if (MyFriends.Count != 0)
                setGiftToMyFriends(MyFriends, int.Parse(Globals.giftid), MyFriendsFacebook);
            if (MyFriendsFacebook.Count != 0)
                CallAppRequestAsDirectRequest(MyFriendsFacebook);
        }
    }

    /// <summary>
    /// Delegates the server-side gift to the menu; the result callback does nothing.
    /// </summary>
    void setGiftToMyFriends(List<string> MyFriends, int GiftId, List<string> MyFriendsFacebook) {
        this.ShowFriends.Popup.Menu.WebShareJsonForGifts(MyFriends, GiftId, MyFriendsFacebook, setGiftToMyFriendsResult);
    }
    void setGiftToMyFriendsResult(string result) {

    }

    /// <summary>
    /// The list is kept by reference in a field so Callback can use it. The IDs are joined with
    /// commas onto any existing DirectRequestTo and then split back into an array. Example:
    /// ["11","22"] gives "11,22" and then {"11","22"}.
    /// </summary>
    void CallAppRequestAsDirectRequest(List<string> facebook1) {
        this.facebook = facebook1;
        foreach (string s in facebook) {
            if (this.DirectRequestTo == string.Empty)
                this.DirectRequestTo = s;
            else
                this.DirectRequestTo = this.DirectRequestTo + "," + s;
        }
        FB.AppRequest(message: this.DirectRequestMessage,
                                                           to: this.DirectRequestTo.Split(','),
                                                           filters: null,
                                                           excludeIds: null,
                                                           maxRecipients: null,
                                                           data: string.Empty,
                                                           title: "Slot & Party",
                                                           callback: this.Callback);
    }

    /// <summary>
    /// Recipients are cleared first so the next request starts empty. A share of type GiftToFriend
    /// is recorded only when the response has no "cancelled" key. Because facebook is the caller's
    /// list object, the final Clear also empties that list.
    /// </summary>
    void Callback(FBResult result) {

        DirectRequestTo = string.Empty;
        JSONNode json = JSON.Parse(result.Text);
        if (!json.ContainsKey("cancelled") && facebook.Count != 0) {
            WebShares(facebook, (int)Globals.TypeShare.GiftToFriend);
        }
        facebook.Clear();
    }

    private void WebShares(List<string> keyShare, int TypeShareID) {
        this.ShowFriends.Popup.Menu.WebShareJson(keyShare, TypeShareID, WebSharesResult);
    }

    private void WebSharesResult(string temp1) {

    }

    /// <summary>
    /// Asks the server for a seat in this friend's group slot game; the reply is handled by
    /// GoToLevelGroupSlotResolt.
    /// </summary>
    void GoToLevelGroupSlot(long UserID) {
        string url = "https://slots-server.example/ashtestwebservice/GroupSlotHandler.ashx?Op=GoToLevelGroupSlotUser&Session=" + Globals.client.Session.ToString() + "&UserID=" + UserID.ToString();
        StartCoroutine(Globals.client.getUrL(url, GoToLevelGroupSlotResolt));

    }

    /// <summary>
    /// A literal "null" reply while the play button shows means no seat: the button becomes
    /// slotFullButton. Otherwise the reply is parsed into a new NewUserGroupSlot. An ExceptionId of
    /// MaxOravage or MinOravage also marks the slot full and drops the socket connection. Any other
    /// reply copies the game state and loads the friend's level.
    /// </summary>
    public void GoToLevelGroupSlotResolt(string temp) {
        if (temp == "null" && SpriteSendGift.spriteName == "playNowButton") {
            SpriteSendGift.spriteName = "slotFullButton";
            this.ShowFriends.Popup.BottomVip.PreloaderMark.enabled = false;
        }
        else {
            JSONNode jsonObject = JSON.Parse(temp);

            Globals.client.newUser = new AssemblyCSharp.NewUserGroupSlot();
            Globals.client.newUser.Exp = (string)jsonObject["Exp"];
            Globals.client.newUser.ExceptionId = jsonObject["ExceptionId"].AsInt;

            if (Globals.client.newUser.ExceptionId == (int)Globals.ArrayExceptionID.MaxOravage || Globals.client.newUser.ExceptionId == (int)Globals.ArrayExceptionID.MinOravage) {
                SpriteSendGift.spriteName = "slotFullButton";
                Globals.client.getSocketDisConected();
                this.ShowFriends.Popup.BottomVip.PreloaderMark.enabled = false;
            }
            else {
                int Cells = jsonObject["Cell"].AsInt;
                int Lines = jsonObject["Lines"].AsInt;

                Globals.client.newUser.BeginMatrix = new AssemblyCSharp.MatrixGame(Lines, Cells);
                for (int i = 0; i < Lines; i++) {
                    for (int j = 0; j < Cells; j++) {
                        Globals.client.newUser.BeginMatrix.setLine(j, i, jsonObject["BeginMatrix"]["_line"][i]["_line"][j].AsInt);
                    }
                }
                Globals.client.newUser.BetFree = jsonObject["BetFree"].AsInt;
                Globals.client.newUser.BonosTurnTime = jsonObject["BonosTurnTime"].AsInt;
                Globals.client.newUser.BetLevel = jsonObject["BetLevel"].AsInt;
                Globals.client.newUser.CurrentState = (AssemblyCSharp.NewUserGroupSlot.GameState)jsonObject["CurrentState"].AsInt;
                Globals.client.newUser.MaxPlayer = jsonObject["MaxPlayer"].AsInt;
                Globals.client.newUser.NumberLineBet = jsonObject["NumberLineBet"].AsInt;
                Globals.client.newUser.NumberOfPictures = jsonObject["NumberOfPictures"].AsInt;
                Globals.client.newUser.NumberOfPossibleLines = jsonObject["NumberOfPossibleLines"].AsInt;
                Globals.client.newUser.Level = jsonObject["Level"].AsInt;

                JSONNode Player = jsonObject["Player"];
                int countPlayers = Player.Count;
                List<AssemblyCSharp.Player> listPlayer_ = new List<AssemblyCSharp.Player>();
                for (int j = 0; j < countPlayers; j++) {
                    AssemblyCSharp.Player playerBO1 = new AssemblyCSharp.Player();
                    playerBO1.FacebookID = (string)jsonObject["Player"][j]["FacebookID"];
                    playerBO1.PictureUrl = (string)jsonObject["Player"][j]["PictureUrl"];
                    playerBO1.Location = jsonObject["Player"][j]["Location"].AsInt;
                    // These fields arrive as strings and go through long.Parse, which throws on a
                    // non-numeric value.
                    playerBO1.StarCurrentPoints = long.Parse((string)jsonObject["Player"][j]["StarCurrentPoints"]);
                    playerBO1.PointsToTheNextStar = long.Parse((string)jsonObject["Player"][j]["PointsToTheNextStar"]);
                    playerBO1.Stars = jsonObject["Player"][j]["Stars"].AsInt;
                    playerBO1.TotalCash = long.Parse((string)jsonObject["Player"][j]["TotalCash"]);
                    playerBO1.UserID = long.Parse((string)jsonObject["Player"][j]["UserID"]);
                    playerBO1.UserName = (string)jsonObject["Player"][j]["UserName"];

                    // Player[j] is the same node as jsonObject["Player"][j], so its count sizes
                    // the loop below.
                    int countBetLines = Player[j]["BetLines"].Count;
                    playerBO1.BetLines = new List<int>();
                    for (int l = 0; l < countBetLines; l++) {
                        playerBO1.BetLines.Add(jsonObject["Player"][j]["BetLines"][l].AsInt);
                    }
                    listPlayer_.Add(playerBO1);
                }
                Globals.client.newUser.Player = listPlayer_;
                Globals.client.newUser.TurnTime = jsonObject["TurnTime"].AsInt;
                Globals.client.newUser.TurnTimeBuffuer = jsonObject["TurnTimeBuffuer"].AsInt;
                Globals.client.newUser.Jackpot = jsonObject["Jackpot"].AsInt;
                Globals.client.newUser.GroupSlotId = long.Parse((string)jsonObject["GroupSlotId"]);
                Globals.client.newUser.JackpotBuyIn = jsonObject["JackpotBuyIn"].AsInt;
                Globals.client.newUser.PercentBetToHome = jsonObject["PercentBetToHome"].AsInt;
                Globals.client.newUser.PercentJackpotToHome = jsonObject["PercentJackpotToHome"].AsInt;

                // Globals.LevelFriend picks the machine: levels 1 to 9 each map to one atlas name,
                // and any other level leaves the name empty.
                Globals.LevelFriend = Globals.client.newUser.Level;

                string MachineTypeIDentification = string.Empty;
                if (Globals.LevelFriend == 1)
                    MachineTypeIDentification = "Atlasp";
                if (Globals.LevelFriend == 2)
                    MachineTypeIDentification = "Atlasw";
                if (Globals.LevelFriend == 3)
                    MachineTypeIDentification = "Atlasa";
                if (Globals.LevelFriend == 4)
                    MachineTypeIDentification = "AtlasAladdin";
                if (Globals.LevelFriend == 5)
                    MachineTypeIDentification = "AtlasCarnival";
                if (Globals.LevelFriend == 6)
                    MachineTypeIDentification = "AtlasTravel";
                if (Globals.LevelFriend == 7)
                    MachineTypeIDentification = "AtlasSpa";
                if (Globals.LevelFriend == 8)
                    MachineTypeIDentification = "AtlasCafe";
                if (Globals.LevelFriend == 9)
                    MachineTypeIDentification = "AtlasCafeNew";

                Globals.MachineTypeIDentification = MachineTypeIDentification;
                // Runs after Globals.MachineTypeIDentification is set, so the loading scene can
                // read it.
                StartCoroutine(getlevels());
            }
        }
    }
    /// <summary>
    /// After a short wait it forces garbage collection and unloads unused assets, then starts the
    /// async LoadingFriend load without waiting for it to finish.
    /// </summary>
    IEnumerator getlevels() {
        yield return new WaitForSeconds(0.01f);
        System.GC.Collect();
        Resources.UnloadUnusedAssets();
        Application.LoadLevelAsync("LoadingFriend");
    }

    /// <summary>
    /// Same clean-up as getlevels, but loads BlankScene additively; Update starts it when
    /// finishupload or notneed is set.
    /// </summary>
    IEnumerator waitToloadLevel1() {
        yield return new WaitForSeconds(0.01f);
        System.GC.Collect();
        Resources.UnloadUnusedAssets();
        Application.LoadLevelAdditive("BlankScene");
    }

    /// <summary>
    /// Starts the async Slot Machine load after the same short wait, without the clean-up step.
    /// </summary>
    IEnumerator waitToloadLevel() {
        yield return new WaitForSeconds(0.01f);
        Application.LoadLevelAsync("Slot Machine");
    }

    /// <summary>
    /// The setter fills the UI first and stores the value last, so the getter still returns the
    /// previous friend while it runs. Cash uses "N01" and then drops ".0". Example: 1234567 becomes
    /// "1,234,567.0" and then "1,234,567".
    /// </summary>
    public AssemblyCSharp.UserClientBO UserClient {
        get { return _UserClient; }
        set {
            cashFriendLabel.text = value.UserCash.ToString("N01", ci).Replace(".0", string.Empty);
            string temp = string.Empty;
            bool isHebrew = false;
            // Any Hebrew character makes the name count as Hebrew.
            foreach (var c in value.Nickname) {
                isHebrew = isHebrew || IsHebrew(c);
            }
            if (isHebrew) {
                string result = string.Empty;
                // The characters are reversed so that a Hebrew name displays right to left. Only the
                // card's text is reversed, not the friend's object.
                foreach (var c in value.Nickname) {
                    result = c + result;
                }
                temp = result;
            }
            else {
                temp = value.Nickname;
            }
            // Truncation happens after the reversal, so a reversed Hebrew name shows the last 10
            // characters of the original. Example: 12 letters shows letters 3 to 12, reversed.
            if (temp.Length > 10) {
                temp = temp.Substring(0, 10);
                this.NameFriendLabel.text = temp;
            }
            else {
                this.NameFriendLabel.text = temp;
            }
            // An empty PictureUrl marks the picture as ready at once; otherwise GetTexture1 sets
            // it when the download succeeds.
            if (value.PictureUrl != string.Empty) {
                StartCoroutine(getUrL(value.PictureUrl, GetTexture1));
            }
            else {
                isPlayerPic = true;
            }




            _UserClient = value;
        }
    }
    // Use this for initialization
    void Start() {
        // The default "send gift" action is added only if no action is present yet, so attributes
        // already set before Start are kept.
        if (!dict.ContainsKey("action")) {
            dict.Add("action", "send gift");
            dictAndroid.Add("action", "send gift");
        }
    }

    // Update is called once per frame
    void Update() {
        // Each flag is cleared before its coroutine starts, so each raise runs the work once.
        if (BlinkFriend) {
            BlinkFriend = false;
            StartCoroutine(AnimateFriend());
        }
        if (isSocketID) {
            isSocketID = false;
            StartCoroutine(Globals.client.getUrL(urlSocketID, SetSocketIDResult));
        }
        if (finishupload || notneed) {
            finishupload = false;
            notneed = false;
            StartCoroutine(waitToloadLevel1());
        }


    }
    /// <summary>
    /// Downloads the level atlas image, with a "4" suffix when Globals.simulate4G is set. It wraps
    /// the image in an unlit material and assigns that material to the UIAtlas loaded from
    /// Resources under Levels/. Then it selects the machine type and repeats the same steps for the
    /// bonus atlas under Bonus/. finishupload is raised only when the shader is found for the bonus
    /// atlas.
    /// </summary>
    IEnumerator GetTexture(string MachineTypeIDentification) {
        string url1 = string.Empty;
        if (!Globals.simulate4G)
            url1 = "https://slots-server.example/groupslot/" + MachineTypeIDentification + ".png";
        else

            url1 = "https://slots-server.example/groupslot/" + MachineTypeIDentification + "4.png";
        WWW url = new WWW(url1);
        print("Retrieving Facebook Texture");

        yield return url;

        print("Facebook Texture Retrieved");
        {
            Texture2D texture = url.texture;
            url.Dispose();
            {
                Shader shader = Shader.Find("Unlit/Transparent Colored");

                if (shader != null) {
                    Material material = new Material(shader);
                    material.mainTexture = texture;
                    if (!Globals.simulate4G)
                        Globals.atlas = Resources.Load("Levels/" + Globals.MachineTypeIDentification, typeof(UIAtlas)) as UIAtlas;
                    else
                        Globals.atlas = Resources.Load("Levels/" + Globals.MachineTypeIDentification + "4", typeof(UIAtlas)) as UIAtlas;
                    Globals.atlas.spriteMaterial = material;


                }
            }
        }
        // Must run after the machine name is set, because getInitialParameters supplies the bonus
        // atlas name for the second download.
        MonoSingleton<Globals>.Instance.SelectMachineType(Globals.MachineTypeIDentification);

        Globals.InitialParameters temp = MonoSingleton<Globals>.Instance.getInitialParameters(Globals.MachineTypeIDentification);
        url1 = string.Empty;
        if (!Globals.simulate4G)
            url1 = "https://slots-server.example/groupslot/" + temp.nameOfBonusAtlas + ".png";
        else
            url1 = "https://slots-server.example/groupslot/" + temp.nameOfBonusAtlas + "4.png";

        WWW a = new WWW(url1);
        print("Retrieving Facebook Texture");

        yield return a;

        print("Facebook Texture Retrieved");
        {

            Texture2D texture = a.texture;
            a.Dispose();
            {
                Shader shader = Shader.Find("Unlit/Transparent Colored");

                if (shader != null) {
                    Material material = new Material(shader);
                    material.mainTexture = texture;
                    if (!Globals.simulate4G)
                        Globals.atlasBonus = Resources.Load("Bonus/" + temp.nameOfBonusAtlas, typeof(UIAtlas)) as UIAtlas;
                    else
                        Globals.atlasBonus = Resources.Load("Bonus/" + temp.nameOfBonusAtlas + "4", typeof(UIAtlas)) as UIAtlas;
                    Globals.atlasBonus.spriteMaterial = material;
                    finishupload = true;
                }
            }
        }
    }
    /// <summary>
    /// Toggles the button 18 times at 0.5 s intervals, about 9 s in all. It ends visible, which
    /// undoes the hiding done after a gift.
    /// </summary>
    IEnumerator AnimateFriend() {
        yield return new WaitForSeconds(0.5f);
        SpriteSendGift.enabled = false;
        yield return new WaitForSeconds(0.5f);
        SpriteSendGift.enabled = true;
        yield return new WaitForSeconds(0.5f);
        SpriteSendGift.enabled = false;
        yield return new WaitForSeconds(0.5f);
        SpriteSendGift.enabled = true;
        yield return new WaitForSeconds(0.5f);
        SpriteSendGift.enabled = false;
        yield return new WaitForSeconds(0.5f);
        SpriteSendGift.enabled = true;
        yield return new WaitForSeconds(0.5f);
        SpriteSendGift.enabled = false;
        yield return new WaitForSeconds(0.5f);
        SpriteSendGift.enabled = true;
        yield return new WaitForSeconds(0.5f);
        SpriteSendGift.enabled = false;
        yield return new WaitForSeconds(0.5f);
        SpriteSendGift.enabled = true;
        yield return new WaitForSeconds(0.5f);
        SpriteSendGift.enabled = false;
        yield return new WaitForSeconds(0.5f);
        SpriteSendGift.enabled = true;
        yield return new WaitForSeconds(0.5f);
        SpriteSendGift.enabled = false;
        yield return new WaitForSeconds(0.5f);
        SpriteSendGift.enabled = true;
        yield return new WaitForSeconds(0.5f);
        SpriteSendGift.enabled = false;
        yield return new WaitForSeconds(0.5f);
        SpriteSendGift.enabled = true;
        yield return new WaitForSeconds(0.5f);
        SpriteSendGift.enabled = false;
        yield return new WaitForSeconds(0.5f);
        SpriteSendGift.enabled = true;
    }
    private object objLock = new object();

    /// <summary>
    /// Yields until the request is done. A texture is read only when error is null, and Callback
    /// runs only when both the texture and Callback are non-null. The request is disposed in every
    /// case.
    /// </summary>
    public IEnumerator getUrL(string Url, GetPic Callback) {
        lock (objLock) {
            Texture2D temp = null;
            WWW www = new WWW(Url);
            while (!www.isDone) {
                yield return www;
            }
            if (www.error == null) {
                temp = www.texture;

            }
            if (temp != null && Callback != null) {
                Callback(temp);
            }
            www.Dispose();

        }
    }

    /// <summary>
    /// Scales the picture to 120 by 120; isPlayerPic is set even when the shader is not found and
    /// the picture stays unchanged.
    /// </summary>
    public void GetTexture1(Texture2D pic) {
        Shader shader = Shader.Find("Unlit/Transparent Colored");

        if (shader != null) {

            Material material = new Material(shader);
            material.mainTexture = pic;
            PlayerPic.material = material;
            PlayerPic.transform.localScale = new Vector3(120, 120, 0);
        }
        isPlayerPic = true;
    }

}
