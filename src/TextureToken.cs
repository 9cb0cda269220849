/*
 * Turns a click on a message-popup action button, or the expiry of a close timer, into one of
 * several actions chosen by ActionButton.actionType. Most branches fill the two analytics
 * dictionaries with the same name, action, status, package and value entries and pass them to
 * whichever popup reference is set. The branch then acts: Facebook login, like or feed, a Soomla
 * purchase, a URL, a store, invite or gift screen, or a jump to another slot machine scene. Most
 * branches answer the server through responseMessage and finish with OnAll, which closes the
 * popup. A separate coroutine downloads an image into the button's texture. State is shared
 * through the static Globals (message queue, client session, level counter, store events), and the
 * Menu, PopUpMessage and FreeCoinsButton references decide whether the menu or in-game path runs.
 */
using UnityEngine;
using System;
using System.Collections;
using Facebook;
using System.Collections.Generic;
using AssemblyCSharp;
using Soomla.Store;
using SimpleJSON;

public class TextureToken : MonoBehaviour
{


    /// <summary>
    /// OnClick writes to and reports through PopUpMessage when it is set, and falls back to
    /// PopUpMessageGame when it is null, so at least one of the two must be assigned.
    /// </summary>
    public PopUpMessage PopUpMessage;
    public PopUpMessageGame PopUpMessageGame;
    public PopUpGame PopUpGame;
    public Collider ColButton;
    /// <summary>
    /// actionType selects the OnClick branch, and Action is read per type: a count of seconds for
    /// CloseTime, a URL for Review and Url, and a product id that may be wrapped in double quotes
    /// for Pay.
    /// </summary>
    public ActionButtonBO ActionButton;
    /// <summary>
    /// Sent as MessageId by responseMessage(string), and copied into the popup before a Facebook
    /// login so the popup can answer the message itself.
    /// </summary>
    public long Messageid;
    /// <summary>
    /// When set, OnAll re-enables the menu buttons and Pay subscribes the menu's purchase handlers.
    /// CallFBPayresolt calls into it without a null check.
    /// </summary>
    public Menu Menu;
    public bool isFaecbookLogin;
    /// <summary>
    /// A null value marks the in-game case. Invite and Store then go through PopUpGame.OnClick, and
    /// the share branches and FeedResult toggle PopUpGame.storeOpen.
    /// </summary>
    public FreeCoinsButton FreeCoinsButton;
    public SendGiftsButton SendGiftsButton;
    public GoStore GoStore;
    public UITextureToken TextureButton;
    public UILabelToken uILabelToken;
    /// <summary>
    /// dict and dictAndroid always receive identical entries and are passed together to
    /// SendEventsToLocalytics. OnClick replaces both with new instances before filling them.
    /// </summary>
    public Dictionary<string, string> dict = new Dictionary<string, string>();
    public Dictionary<string, string> dictAndroid = new Dictionary<string, string>();
    /// <summary>
    /// One-shot latch so that Update triggers OnClick only once after the close deadline passes.
    /// </summary>
    public bool isTimeClose;

    /// <summary>
    /// Optional checkbox. When it is present and unchecked, OnClick rewrites the action type and
    /// the share branches swap in the checkbox's own ActionButton.
    /// </summary>
    public UICheckboxToken uICheckboxToken;

    /// <summary>
    /// Receives the texture downloaded by getUrL. It is only invoked for a successful download.
    /// </summary>
    public delegate void GetPic(Texture2D pic);

    /// <summary>
    /// Evaluated when the component is constructed, not when Start runs. Start pushes it forward
    /// for CloseTime buttons.
    /// </summary>
    public DateTime TimeClose = DateTime.Now;
    private object objLock = new object();

    private void Start()
    {

        // The ContainsKey check keeps Dictionary.Add from throwing on a duplicate key if the
        // defaults were already seeded. Both dictionaries get the literal string "null" for every
        // key.
        if (!dict.ContainsKey("name"))
        {
            dict.Add("name", "null");
            dictAndroid.Add("name", "null");
            dict.Add("action", "null");
            dictAndroid.Add("action", "null");
            dict.Add("status", "null");
            dictAndroid.Add("status", "null");
            dict.Add("package", "null");
            dictAndroid.Add("package", "null");
            dict.Add("value", "null");
            dictAndroid.Add("value", "null");
        }

        // int.Parse throws a FormatException here if a CloseTime button's Action is not a whole
        // number. For example, Action "7" sets the deadline to construction time plus 7 seconds.
        if (ActionButton.actionType == ActionButtonBO.ActionType.CloseTime)
        {
            TimeClose += new TimeSpan(0, 0, int.Parse(ActionButton.Action));
        }
    }

    /// <summary>
    /// Polled every frame. Once DateTime.Now passes TimeClose, the latch is set before OnClick so
    /// that later frames cannot call it again.
    /// </summary>
    private void Update()
    {
        if (ActionButton.actionType == ActionButtonBO.ActionType.CloseTime)
            if (TimeClose < DateTime.Now)
                if (isTimeClose == false)
                {
                    isTimeClose = true;
                    OnClick();
                }
    }

    /// <summary>
    /// Coroutine that yields the WWW request until it finishes. On error the texture stays null and
    /// the callback is skipped. The request is disposed in both cases.
    /// </summary>
    public IEnumerator getUrL(string Url, GetPic Callback)
    {
        lock (objLock)
        {
            Texture2D temp = null;

            WWW www = new WWW(Url);
            while (!www.isDone)
            {
                yield return www;
            }

            if (www.error == null)
            {
                temp = www.texture;
            }

            // A null callback or a failed download ends the coroutine with no visible effect on
            // the button.
            if (temp != null && Callback != null)
            {
                Callback(temp);
            }

            www.Dispose();
        }
    }

    /// <summary>
    /// Wraps the downloaded texture in a new material built from the "Unlit/Transparent Colored"
    /// shader and enables the button texture component. If Shader.Find returns null, the button is
    /// left as it was.
    /// </summary>
    public void GetTexture(Texture2D pic)
    {
        Shader shader = Shader.Find("Unlit/Transparent Colored");
        if (shader != null)
        {
            Material mat = new Material(shader);
            mat.mainTexture = pic;
            TextureButton.UITextureTexture.material = mat;
            TextureButton.enabled = true;
        }
    }

    /// <summary>
    /// Starts the download coroutine on this component with GetTexture as the callback, so the
    /// texture is applied only after the request completes.
    /// </summary>
    public void GetTextureFacebook(string url)
    {

        StartCoroutine(getUrL(url, new GetPic(GetTexture)));
    }

    /// <summary>
    /// Answers the current message to the backend using the client session, this token's Messageid
    /// and ActionButtonID, and the given body appended to the query string. The reply goes to
    /// responseMessageResolt.
    /// </summary>
    public void responseMessage(string msgBody)
    {
        string URL = "https://game-backend.example/ashtestwebservice/MessageHandler.ashx?" + "Op=responseMessage&Session=" + Globals.client.Session.ToString() + "&MessageId=" + this.Messageid + "&ActionButtonID=" + this.ActionButton.ActionButtonID + "&msgBody=" + msgBody;
        StartCoroutine(Globals.client.getUrL(URL, responseMessageResolt));
    }

    /// <summary>
    /// Answers a message by id with ActionButtonID fixed at -1 and an empty body. RemoveLastMessage
    /// uses this overload for each queued message.
    /// </summary>
    public void responseMessage(long messageid)
    {
        string URL = "https://game-backend.example/ashtestwebservice/MessageHandler.ashx?" + "Op=responseMessage&Session=" + Globals.client.Session.ToString() + "&MessageId=" + messageid + "&ActionButtonID=-1&msgBody=";
        StartCoroutine(Globals.client.getUrL(URL, responseMessageResolt));
    }

    /// <summary>
    /// Requests the Facebook like plugin page through the client. The reply goes to likeResolt,
    /// which does nothing with it.
    /// </summary>
    public void like()
    {
        string URL = "http://www.facebook.com/plugins/like.php?href=https%3A%2F%2Fdevelopers.facebook.com%2Fdocs%2Fplugins%2F&width&layout=button_count&action=like&show_faces=false&share=false&height=21&appId=YOUR_FACEBOOK_APP_ID";
        StartCoroutine(Globals.client.getUrL(URL, likeResolt));

    }

    public void likeResolt(string resolt)
    {
    }

    /// <summary>
    /// Shared callback for both responseMessage overloads. The server reply is not read.
    /// </summary>
    public void responseMessageResolt(string resolt)
    {
    }

    /// <summary>
    /// With a Menu, re-enables the levels, info and features buttons and runs
    /// PopUpMessage.Offfrompopup. Without a Menu, runs PopUpMessageGame.Offfrompopup. A set Menu
    /// therefore requires PopUpMessage to be set too.
    /// </summary>
    void OnAll()
    {
        if (Menu != null)
        {
            Menu.EnableLevelsButton = true;
            Menu.EnableiButtonButton = true;
            Menu.EnableMenuFeturesButton = true;
            StartCoroutine(PopUpMessage.Offfrompopup());
        }
        else
            StartCoroutine(PopUpMessageGame.Offfrompopup());
    }

    /// <summary>
    /// Opens the Facebook canvas pay dialog for one item, with a URL carrying the bundle id as
    /// order_info. The result goes to CallFBPayresolt. Afterwards, a non-fullscreen window is reset
    /// to 1920x1080 windowed at 75 Hz.
    /// </summary>
    void CallFBPay(string bundleid)
    {

        string url = "https://game-backend.example/ashtestwebservice/payments_get_items1.ashx?order_info=" + bundleid;

        FacebookDelegate method = CallFBPayresolt;
        FB.Canvas.Pay(url, "purchaseitem", 1, null, null, null, null, null, method);
        if (!Screen.fullScreen)
        {
            Screen.SetResolution(1920, 1080, false, 75);
        }
    }

    /// <summary>
    /// Calls Menu.OnMarketCancelled before reading the result, so it runs whatever the outcome.
    /// </summary>
    public void CallFBPayresolt(FBResult r)
    {
        Menu.OnMarketCancelled();
        var lResultObject = JSON.Parse(r.Text);
        string lstatus = (string)lResultObject["status"];
        // Only status "completed" continues. For example, with Action "\"coins_1\"" the server
        // receives BundleID=coins_1 together with the signed_request from the payment result, and
        // the purchase flag is set first.
        if (lstatus == "completed")
        {
            Globals.BuyFromStore = true;
            string signedRequest = (string)lResultObject["signed_request"];
            string url = string.Empty;

            url = "https://game-backend.example/ashtestwebservice/BundleHandler.ashx?" + "Op=ShoppingAtTheFacebookStore&Session=" + Globals.client.Session.ToString() + "&BundleID=" + this.ActionButton.Action.Replace("\"", string.Empty) + "&signature=" + signedRequest;
            StartCoroutine(Globals.client.getUrL(url, Globals.ShoppingAtTheFacebookStoreresolt));
        }
    }

    /// <summary>
    /// Feed callback. In the in-game case it clears PopUpGame.storeOpen, which the share branches
    /// set to true before posting.
    /// </summary>
    public void FeedResult(FBResult r)
    {
        if (FreeCoinsButton == null)
            PopUpGame.storeOpen = false;

    }

    /// <summary>
    /// Drains the whole global message queue from the front and answers each removed message
    /// through responseMessage(long). An empty queue makes this a no-op.
    /// </summary>
    public void RemoveLastMessage()
    {
        while (Globals.Messages.Count > 0)
        {
            MessageBO objMsg = Globals.Messages[0];
            Globals.Messages.RemoveAt(0);



            responseMessage(objMsg.MessageID);
        }
    }

    /// <summary>
    /// Tells the backend that the user left their group slot, using the session from uGameBO.
    /// Callers must ensure Globals.client.newUser is not null.
    /// </summary>
    public void SendUserLeft()
    {
        string URL1 = "https://game-backend.example/ashtestwebservice/GroupSlotHandler.ashx?" + "Op=UserLeft&Session=" + Globals.client.uGameBO.Session.ToString() + "&GroupSlotId=" + Globals.client.newUser.GroupSlotId;
        StartCoroutine(Globals.client.getUrL(URL1, Globals.client.IgnoreResult));
    }

    private void APICallbackLike(string r)
    {
    }


    /// <summary>
    /// Central dispatcher, called by a click or by Update. The checkbox rewrite runs first, then
    /// exactly one switch case. Only some cases drain the message queue, and not every case ends
    /// with OnAll.
    /// </summary>
    public void OnClick()
    {
        // Stays empty throughout, so every responseMessage(responseBody) call sends an empty
        // msgBody.
        string responseBody = string.Empty;

        // An unchecked checkbox turns any action except ShareGoToLevel into CloseSpecialForShare.
        // The rewrite persists on the ActionButton object, so a second click takes that branch as
        // well.
        if (uICheckboxToken != null)
            if (uICheckboxToken.UICheckboxCheckBox.isChecked == false)
                if (ActionButton.actionType != ActionButtonBO.ActionType.ShareGoToLevel)
                    this.ActionButton.actionType = ActionButtonBO.ActionType.CloseSpecialForShare;

        switch (this.ActionButton.actionType)
        {
            case ActionButtonBO.ActionType.loginWithFacebook:
                // Only an empty facebookID starts a login. Otherwise the message is answered
                // directly. OnAll runs in both cases.
                if (Globals.facebookID == string.Empty)
                    {
                        dict = new Dictionary<string, string>();
                        dictAndroid = new Dictionary<string, string>();
                        // Here the title comes from PopUpMessageGame when FreeCoinsButton is null,
                        // while the event target below is chosen by whether PopUpMessage is null.
                        if (FreeCoinsButton == null)
                        {
                            dict["name"] = PopUpMessageGame.Message.MessageTitle;
                            dictAndroid["name"] = PopUpMessageGame.Message.MessageTitle;
                        }
                        else
                        {
                            dict["name"] = PopUpMessage.Message.MessageTitle;
                            dictAndroid["name"] = PopUpMessage.Message.MessageTitle;
                        }
                        dict["action"] = "FB connect"; dictAndroid["action"] = "FB connect";
                        dict["status"] = "null"; dictAndroid["status"] = "null";
                        dict["package"] = "null"; dictAndroid["package"] = "null";
                        dict["value"] = "null"; dictAndroid["value"] = "null";

                        // Handing the button and message ids to the popup lets its LoginCallback
                        // answer the message. For that reason, this branch does not call
                        // responseMessage itself when it starts a login.
                        if (PopUpMessage != null)
                        {
                            PopUpMessage.SendEventsToLocalytics(dict, dictAndroid);
                            PopUpMessage.ActionButtonId = this.ActionButton.ActionButtonID;
                            PopUpMessage.Messageid = this.Messageid;
                        }
                        else
                        {
                            PopUpMessageGame.SendEventsToLocalytics(dict, dictAndroid);
                            PopUpMessageGame.ActionButtonId = this.ActionButton.ActionButtonID;
                            PopUpMessageGame.Messageid = this.Messageid;
                        }

                        // FB.Login requests the listed read and publish permissions, and its
                        // result goes to the popup's LoginCallback. The popup's own
                        // isFaecbookLogin flag is set, not this component's.
                        if (PopUpMessage != null)
                        {
                            FB.Login("email,public_profile,publish_actions,user_birthday,user_location,user_hometown,user_friends", PopUpMessage.LoginCallback);
                            PopUpMessage.isFaecbookLogin = true;
                        }
                        else
                        {
                            FB.Login("email,public_profile,publish_actions,user_birthday,user_location,user_hometown,user_friends", PopUpMessageGame.LoginCallback);
                            PopUpMessageGame.isFaecbookLogin = true;
                        }
                    }
                    else
                    {
                        responseMessage(responseBody);
                    }
                OnAll();
                break;

            // Records a "like" event, posts an og.likes request for the app page, drains the
            // message queue, answers the message and closes the popup.
            case ActionButtonBO.ActionType.like:
                dict = new Dictionary<string, string>();
                dictAndroid = new Dictionary<string, string>();
                if (PopUpMessage != null)
                {
                    dict["name"] = PopUpMessage.Message.MessageTitle;
                    dictAndroid["name"] = PopUpMessage.Message.MessageTitle;
                }
                else
                {
                    dict["name"] = PopUpMessageGame.Message.MessageTitle;
                    dictAndroid["name"] = PopUpMessageGame.Message.MessageTitle;
                }
                dict["action"] = "like"; dictAndroid["action"] = "like";
                dict["status"] = "null"; dictAndroid["status"] = "null";
                dict["package"] = "null"; dictAndroid["package"] = "null";
                dict["value"] = "null"; dictAndroid["value"] = "null";

                if (PopUpMessage != null)
                {
                    PopUpMessage.SendEventsToLocalytics(dict, dictAndroid);
                }
                else
                {
                    PopUpMessageGame.SendEventsToLocalytics(dict, dictAndroid);
                }

                string path = "/" + Globals.facebookID + "/og.likes?" + "method=POST" + "&" + "object" + "=" + "https://apps.facebook.com/slotnparty/" + "";
                // The API callback returns early on error and otherwise does nothing, so the like
                // result never affects the flow.
                FB.API(path, HttpMethod.GET, delegate (FBResult result)
                {
                    if (result.Error != null)
                    {
                        return;
                    }
                }, (Dictionary<string, string>)null);

                RemoveLastMessage();
                responseMessage(responseBody);

                OnAll();
                break;

            // Records an "invite" event and drains the queue. It then opens the friend invite
            // screen: PopUpGame.OnClick("InviteFriends") in-game, or FreeCoinsButton.OnClick in
            // the menu.
            case ActionButtonBO.ActionType.Invite:

                dict = new Dictionary<string, string>();
                dictAndroid = new Dictionary<string, string>();
                if (PopUpMessage != null)
                {
                    dict["name"] = PopUpMessage.Message.MessageTitle;
                    dictAndroid["name"] = PopUpMessage.Message.MessageTitle;
                }
                else
                {
                    dict["name"] = PopUpMessageGame.Message.MessageTitle;
                    dictAndroid["name"] = PopUpMessageGame.Message.MessageTitle;
                }
                dict["action"] = "invite"; dictAndroid["action"] = "invite";
                dict["status"] = "null"; dictAndroid["status"] = "null";
                dict["package"] = "null"; dictAndroid["package"] = "null";
                dict["value"] = "null"; dictAndroid["value"] = "null";

                if (PopUpMessage != null)
                {
                    PopUpMessage.SendEventsToLocalytics(dict, dictAndroid);
                }
                else
                {
                    PopUpMessageGame.SendEventsToLocalytics(dict, dictAndroid);
                }

                RemoveLastMessage();
                if (FreeCoinsButton == null)
                    PopUpGame.OnClick("InviteFriends");
                else
                    FreeCoinsButton.OnClick();
                responseMessage(responseBody);
                OnAll();
                break;

            // OnAll runs first in this branch. Only the menu popup passes the message id, button
            // id and empty body to RandomFriends. Without PopUpMessage the method returns and no
            // response is sent.
            case ActionButtonBO.ActionType.ApplyGift:
                OnAll();
                if (PopUpMessage != null)
                {
                    PopUpMessage.RandomFriends(this.Messageid, this.ActionButton.ActionButtonID, responseBody);
                }
                else
                {
                    return;
                }
                break;

            // Answers the message, opens Action as a URL and closes the popup. There is no
            // analytics event and no queue drain.
            case ActionButtonBO.ActionType.Review:
                responseMessage(responseBody);
                Application.OpenURL(this.ActionButton.Action);
                OnAll();
                break;

            // Mirrors Invite with an "open store" event. The in-game path opens PopUpGame's
            // "Store" screen and the menu path calls GoStore.OnClick.
            case ActionButtonBO.ActionType.Store:
                dict = new Dictionary<string, string>();
                dictAndroid = new Dictionary<string, string>();
                if (PopUpMessage != null)
                {
                    dict["name"] = PopUpMessage.Message.MessageTitle;
                    dictAndroid["name"] = PopUpMessage.Message.MessageTitle;
                }
                else
                {
                    dict["name"] = PopUpMessageGame.Message.MessageTitle;
                    dictAndroid["name"] = PopUpMessageGame.Message.MessageTitle;
                }
                dict["action"] = "open store"; dictAndroid["action"] = "open store";
                dict["status"] = "null"; dictAndroid["status"] = "null";
                dict["package"] = "null"; dictAndroid["package"] = "null";
                dict["value"] = "null"; dictAndroid["value"] = "null";

                if (PopUpMessage != null)
                {
                    PopUpMessage.SendEventsToLocalytics(dict, dictAndroid);
                }
                else
                {
                    PopUpMessageGame.SendEventsToLocalytics(dict, dictAndroid);
                }

                RemoveLastMessage();
                if (FreeCoinsButton == null)
                    PopUpGame.OnClick("Store");
                else
                    GoStore.OnClick();
                responseMessage(responseBody);
                OnAll();
                break;

            // Drains and answers, then triggers the slot machine's back button. There is no OnAll
            // here, and PopUpGame with its SlotMachine must be set.
            case ActionButtonBO.ActionType.GoToLobby:
                RemoveLastMessage();
                responseMessage(responseBody);
                PopUpGame.SlotMachine.BackButton.OnClick();
                break;

            case ActionButtonBO.ActionType.Url:

                RemoveLastMessage();
                // The message is answered first, because OnAll below destroys this token and
                // with it any request it would start afterwards.
                responseMessage(responseBody);
                // For the two hardcoded store links, the listed user ids get OnAll instead of the
                // link. Every other user, and every other link, opens Action with
                // Application.OpenURL. This branch calls OnAll only in that listed-id case.
                if (ActionButton.Action == "http://itunes.apple.com/app/id1061461307" || ActionButton.Action == "https://play.google.com/store/apps/details?id=com.zalmetix.zalmetix")
                {
                    if (Globals.client.uGameBO.UserId.ToString() == "179506" ||
                        Globals.client.uGameBO.UserId.ToString() == "52926" ||
                        Globals.client.uGameBO.UserId.ToString() == "52934" ||
                        Globals.client.uGameBO.UserId.ToString() == "53034" ||
                        Globals.client.uGameBO.UserId.ToString() == "53042")
                    {
                        OnAll();
                    }
                    else
                    {
                        Application.OpenURL(this.ActionButton.Action);
                    }
                }
                else
                {
                    Application.OpenURL(this.ActionButton.Action);
                }
                break;

            // Records a "send gifts" event, drains the queue, opens the gift screen only if
            // SendGiftsButton is set, then answers and closes.
            case ActionButtonBO.ActionType.Gift:
                dict = new Dictionary<string, string>();
                dictAndroid = new Dictionary<string, string>();
                if (PopUpMessage != null)
                {
                    dict["name"] = PopUpMessage.Message.MessageTitle;
                    dictAndroid["name"] = PopUpMessage.Message.MessageTitle;
                }
                else
                {
                    dict["name"] = PopUpMessageGame.Message.MessageTitle;
                    dictAndroid["name"] = PopUpMessageGame.Message.MessageTitle;
                }
                dict["action"] = "send gifts"; dictAndroid["action"] = "send gifts";
                dict["status"] = "null"; dictAndroid["status"] = "null";
                dict["package"] = "null"; dictAndroid["package"] = "null";
                dict["value"] = "null"; dictAndroid["value"] = "null";

                if (PopUpMessage != null)
                {
                    PopUpMessage.SendEventsToLocalytics(dict, dictAndroid);
                }
                else
                {
                    PopUpMessageGame.SendEventsToLocalytics(dict, dictAndroid);
                }

                RemoveLastMessage();
                if (SendGiftsButton != null)
                    SendGiftsButton.OnClick();
                responseMessage(responseBody);
                OnAll();
                break;

            // The product id is Action with every double quote removed. For example, "\"coins_1\""
            // becomes coins_1, which is used as the analytics package, as the key for the
            // StoreList value and for the purchase itself.
            case ActionButtonBO.ActionType.Pay:


                dict = new Dictionary<string, string>();
                dictAndroid = new Dictionary<string, string>();
                if (PopUpMessage != null)
                {
                    dict["name"] = PopUpMessage.Message.MessageTitle;
                    dictAndroid["name"] = PopUpMessage.Message.MessageTitle;
                    // Records the popup title as the latest purchase source and clears the VIP
                    // flag before the purchase starts.
                    Globals.lastestbuypopupname = PopUpMessage.Message.MessageTitle;
                    Globals.buyFromVip = false;
                }
                else
                {
                    dict["name"] = PopUpMessageGame.Message.MessageTitle;
                    dictAndroid["name"] = PopUpMessageGame.Message.MessageTitle;
                    Globals.lastestbuypopupname = PopUpMessageGame.Message.MessageTitle;
                    Globals.buyFromVip = false;
                }
                dict["action"] = "buy"; dictAndroid["action"] = "buy";
                dict["status"] = "null"; dictAndroid["status"] = "null";
                dict["package"] = ActionButton.Action.Replace("\"", string.Empty); dictAndroid["package"] = ActionButton.Action.Replace("\"", string.Empty);
                dict["value"] = Globals.StoreList[this.ActionButton.Action.Replace("\"", string.Empty)];
                dictAndroid["value"] = Globals.StoreList[this.ActionButton.Action.Replace("\"", string.Empty)];

                // Runs before the += subscriptions below. The menu path subscribes Menu's purchase
                // and cancel handlers, while the in-game path subscribes PopUpGame's purchase,
                // cancel and finish handlers.
                Globals.ClearMarketPurchaseEvent();

                if (Menu != null)
                {
                    Globals.runOnMarketPurchaseEvent += Menu.OnMarketPurchase;
                    Globals.runOnMarketCancelledEvent += Menu.OnMarketCancelled;
                }
                else
                {
                    // The in-game path calls ClearMarketFinishEvent right after ClearMarketPurchaseEvent and marks the
                    // store as open before the purchase starts.
                    Globals.ClearMarketFinishEvent();
                    PopUpGame.storeOpen = true;
                    Globals.runOnMarketPurchaseEvent += PopUpGame.OnMarketPurchase;
                    Globals.runOnMarketCancelledEvent += PopUpGame.OnMarketCancelled;
                    Globals.runOnMarketFinishEvent += PopUpGame.runOnMarketFinish;
                }

                // The in-app billing service is started in the background before BuyMarketItem,
                // which receives the product id both as item id and as payload.
                Soomla.Store.SoomlaStore.StartIabServiceInBg();
                Debug.Log(ActionButton.Action.Replace("\"", string.Empty));
                SoomlaStore.BuyMarketItem(ActionButton.Action.Replace("\"", string.Empty), ActionButton.Action.Replace("\"", string.Empty));

                // The popup is closed and the message answered right after the purchase is
                // started. The outcome arrives later through the global market events subscribed
                // above.
                RemoveLastMessage();
                responseMessage(responseBody);
                OnAll();

                break;

            // Records a "share" event, posts an optional Facebook feed, then advances to the next
            // slot machine and reloads through the "Loading" scene. In-game, storeOpen is set to
            // true here and cleared again by FeedResult.
            case ActionButtonBO.ActionType.ShareGoToLevel:
                if (FreeCoinsButton == null)
                    PopUpGame.storeOpen = true;
                dict = new Dictionary<string, string>();
                dictAndroid = new Dictionary<string, string>();
                Globals.isMyLevel = true;
                // status becomes "off" for an unchecked checkbox, "on" for a checked one, and
                // "null" when there is no checkbox but PopUpMessage is set. With neither, the
                // status key is absent from both dictionaries.
                if (uICheckboxToken != null && uICheckboxToken.UICheckboxCheckBox.isChecked == false)
                {
                    dict["status"] = "off"; dictAndroid["status"] = "off";

                    // Switching to the checkbox's ActionButton and emptying its MessageBody
                    // ensures the feed step below is skipped for an unchecked checkbox.
                    this.ActionButton = uICheckboxToken.ActionButton;
                    this.ActionButton.MessageBody = string.Empty;
                }
                else if (uICheckboxToken != null && uICheckboxToken.UICheckboxCheckBox.isChecked == true)
                {
                    dict["status"] = "on"; dictAndroid["status"] = "on";
                }
                else if (uICheckboxToken == null && PopUpMessage != null)
                {
                    dict["status"] = "null"; dictAndroid["status"] = "null";
                }

                if (PopUpMessage != null)
                {
                    dict["name"] = PopUpMessage.Message.MessageTitle;
                    dictAndroid["name"] = PopUpMessage.Message.MessageTitle;
                }
                else
                {
                    dict["name"] = PopUpMessageGame.Message.MessageTitle;
                    dictAndroid["name"] = PopUpMessageGame.Message.MessageTitle;
                }
                dict["action"] = "share"; dictAndroid["action"] = "share";
                dict["package"] = "null"; dictAndroid["package"] = "null";
                dict["value"] = "null"; dictAndroid["value"] = "null";

                if (PopUpMessage != null)
                {
                    PopUpMessage.SendEventsToLocalytics(dict, dictAndroid);
                }
                else
                {
                    PopUpMessageGame.SendEventsToLocalytics(dict, dictAndroid);
                }

                responseMessage(responseBody);

                // MessageBody is split on ';' and needs at least four fields, since indexes 0 to 3
                // are passed by position. For example, "a;b;c;d" works, while "a;b;c" throws an
                // IndexOutOfRangeException.
                if (this.ActionButton.MessageBody != string.Empty)
                {
                    string[] MessageBody = this.ActionButton.MessageBody.Split(';');
                    FB.Feed(
                         MessageBody[1],
                         MessageBody[3],
                         this.ActionButton.MessageTitle,
                         MessageBody[2],
                         MessageBody[0],
                         this.ActionButton.NotAction,
                         string.Empty,
                         this.ActionButton.MessageTitle,
                         MessageBody[3],
                         string.Empty,
                         new Dictionary<string, string[]>(),
                         FeedResult
                        );
                }

                // MyLevel is incremented, then values 1 to 9 each pick one machine id. For
                // example, MyLevel 3 becomes 4 and selects "AtlasAladdin". Any value outside 1 to
                // 9 leaves the id as an empty string.
                string NextLevelSlotMachineID = string.Empty;

                Globals.MyLevel = Globals.MyLevel + 1;
                if (Globals.MyLevel == 1)
                    NextLevelSlotMachineID = "Atlasp";
                if (Globals.MyLevel == 2)
                    NextLevelSlotMachineID = "Atlasw";
                if (Globals.MyLevel == 3)
                    NextLevelSlotMachineID = "Atlasa";
                if (Globals.MyLevel == 4)
                    NextLevelSlotMachineID = "AtlasAladdin";
                if (Globals.MyLevel == 5)
                    NextLevelSlotMachineID = "AtlasCarnival";
                if (Globals.MyLevel == 6)
                    NextLevelSlotMachineID = "AtlasTravel";
                if (Globals.MyLevel == 7)
                    NextLevelSlotMachineID = "AtlasSpa";
                if (Globals.MyLevel == 8)
                    NextLevelSlotMachineID = "AtlasCafe";
                if (Globals.MyLevel == 9)
                    NextLevelSlotMachineID = "AtlasCafeNew";


                // The chosen id is stored and selected, and the mute state is saved to mutedOn1.
                // The group slot is left if the user has one and the socket is disconnected.
                // Memory is then collected and unused assets unloaded before "Loading" is loaded
                // asynchronously. There is no OnAll, because the scene is replaced.
                Globals.MachineTypeIDentification = NextLevelSlotMachineID;
                Globals.Instance.SelectMachineType(NextLevelSlotMachineID);
                Globals.mutedOn1 = Globals.MutedOn;
                if (Globals.client.newUser != null)
                    SendUserLeft();
                Globals.client.getSocketDisConected();
                System.GC.Collect();
                Resources.UnloadUnusedAssets();
                Application.LoadLevelAsync("Loading");


                break;
            // Uses the same status and checkbox swap as ShareGoToLevel, but answers with the
            // Facebook id as the body and does not change level.
            case ActionButtonBO.ActionType.PostOnTheWall:

                if (FreeCoinsButton == null)
                    PopUpGame.storeOpen = true;
                dict = new Dictionary<string, string>();
                dictAndroid = new Dictionary<string, string>();

                if (uICheckboxToken != null && uICheckboxToken.UICheckboxCheckBox.isChecked == false)
                {
                    dict["status"] = "off"; dictAndroid["status"] = "off";
                    this.ActionButton = uICheckboxToken.ActionButton;
                    this.ActionButton.MessageBody = string.Empty;
                }
                else if (uICheckboxToken != null && uICheckboxToken.UICheckboxCheckBox.isChecked == true)
                {
                    dict["status"] = "on"; dictAndroid["status"] = "on";
                }
                else if (uICheckboxToken == null && PopUpMessage != null)
                {
                    dict["status"] = "null"; dictAndroid["status"] = "null";
                }

                if (PopUpMessage != null)
                {
                    dict["name"] = PopUpMessage.Message.MessageTitle;
                    dictAndroid["name"] = PopUpMessage.Message.MessageTitle;
                }
                else
                {
                    dict["name"] = PopUpMessageGame.Message.MessageTitle;
                    dictAndroid["name"] = PopUpMessageGame.Message.MessageTitle;
                }
                dict["action"] = "share"; dictAndroid["action"] = "share";
                dict["package"] = "null"; dictAndroid["package"] = "null";
                dict["value"] = "null"; dictAndroid["value"] = "null";

                if (PopUpMessage != null)
                {
                    PopUpMessage.SendEventsToLocalytics(dict, dictAndroid);
                }
                else
                {
                    PopUpMessageGame.SendEventsToLocalytics(dict, dictAndroid);
                }

                responseMessage(Globals.facebookID);

                // OnAll and the feed run only when MessageBody is non-empty. With an empty body
                // this branch leaves the popup open. The same four-field split rule applies.
                if (this.ActionButton.MessageBody != string.Empty)
                {

                    string[] MessageBody = this.ActionButton.MessageBody.Split(';');
                    OnAll();
                    FB.Feed(
                     MessageBody[1],
                     MessageBody[3],
                     this.ActionButton.MessageTitle,
                     MessageBody[2],
                     MessageBody[0],
                     this.ActionButton.NotAction,
                     string.Empty,
                     this.ActionButton.MessageTitle,
                     MessageBody[3],
                     string.Empty,
                     new Dictionary<string, string[]>(),
                     FeedResult
                    );
                }
                break;

            // Records a "close" event, drains the message queue, answers and closes.
            case ActionButtonBO.ActionType.CloseALL:
                dict = new Dictionary<string, string>();
                dictAndroid = new Dictionary<string, string>();
                if (PopUpMessage != null)
                {
                    dict["name"] = PopUpMessage.Message.MessageTitle;
                    dictAndroid["name"] = PopUpMessage.Message.MessageTitle;
                }
                else
                {
                    dict["name"] = PopUpMessageGame.Message.MessageTitle;
                    dictAndroid["name"] = PopUpMessageGame.Message.MessageTitle;
                }
                dict["action"] = "close"; dictAndroid["action"] = "close";
                dict["status"] = "null"; dictAndroid["status"] = "null";
                dict["package"] = "null"; dictAndroid["package"] = "null";
                dict["value"] = "null"; dictAndroid["value"] = "null";

                if (PopUpMessage != null)
                {
                    PopUpMessage.SendEventsToLocalytics(dict, dictAndroid);
                }
                else
                {
                    PopUpMessageGame.SendEventsToLocalytics(dict, dictAndroid);
                }

                RemoveLastMessage();
                responseMessage(responseBody);
                OnAll();
                break;

            // Reached from Update when the timer expires, or from a click. The action label is the
            // fixed text "close 7 secs" whatever Action held. Unlike CloseALL, the queue is not
            // drained.
            case ActionButtonBO.ActionType.CloseTime:

                dict = new Dictionary<string, string>();
                dictAndroid = new Dictionary<string, string>();
                if (PopUpMessage != null)
                {
                    dict["name"] = PopUpMessage.Message.MessageTitle;
                    dictAndroid["name"] = PopUpMessage.Message.MessageTitle;
                }
                else
                {
                    dict["name"] = PopUpMessageGame.Message.MessageTitle;
                    dictAndroid["name"] = PopUpMessageGame.Message.MessageTitle;
                }
                dict["action"] = "close 7 secs"; dictAndroid["action"] = "close 7 secs";
                dict["status"] = "null"; dictAndroid["status"] = "null";
                dict["package"] = "null"; dictAndroid["package"] = "null";
                dict["value"] = "null"; dictAndroid["value"] = "null";

                if (PopUpMessage != null)
                {
                    PopUpMessage.SendEventsToLocalytics(dict, dictAndroid);
                }
                else
                {
                    PopUpMessageGame.SendEventsToLocalytics(dict, dictAndroid);
                }

                responseMessage(responseBody);
                OnAll();
                break;
            // Target of the checkbox rewrite. It records a "share" event with status "off",
            // answers and closes without draining the queue.
            case ActionButtonBO.ActionType.CloseSpecialForShare:

                dict = new Dictionary<string, string>();
                dictAndroid = new Dictionary<string, string>();
                if (PopUpMessage != null)
                {
                    dict["name"] = PopUpMessage.Message.MessageTitle;
                    dictAndroid["name"] = PopUpMessage.Message.MessageTitle;
                }
                else
                {
                    dict["name"] = PopUpMessageGame.Message.MessageTitle;
                    dictAndroid["name"] = PopUpMessageGame.Message.MessageTitle;
                }
                dict["action"] = "share"; dictAndroid["action"] = "share";
                dict["status"] = "off"; dictAndroid["status"] = "off";
                dict["package"] = "null"; dictAndroid["package"] = "null";
                dict["value"] = "null"; dictAndroid["value"] = "null";

                if (PopUpMessage != null)
                {
                    PopUpMessage.SendEventsToLocalytics(dict, dictAndroid);
                }
                else
                {
                    PopUpMessageGame.SendEventsToLocalytics(dict, dictAndroid);
                }

                responseMessage(responseBody);
                OnAll();
                break;

            // Any other action type records a "close" event, answers and closes the popup without
            // draining the queue.
            default:

                dict = new Dictionary<string, string>();
                dictAndroid = new Dictionary<string, string>();
                if (PopUpMessage != null)
                {
                    dict["name"] = PopUpMessage.Message.MessageTitle;
                    dictAndroid["name"] = PopUpMessage.Message.MessageTitle;
                }
                else
                {
                    dict["name"] = PopUpMessageGame.Message.MessageTitle;
                    dictAndroid["name"] = PopUpMessageGame.Message.MessageTitle;
                }
                dict["action"] = "close"; dictAndroid["action"] = "close";
                dict["status"] = "null"; dictAndroid["status"] = "null";
                dict["package"] = "null"; dictAndroid["package"] = "null";
                dict["value"] = "null"; dictAndroid["value"] = "null";

                if (PopUpMessage != null)
                {
                    PopUpMessage.SendEventsToLocalytics(dict, dictAndroid);
                }
                else
                {
                    PopUpMessageGame.SendEventsToLocalytics(dict, dictAndroid);
                }

                responseMessage(responseBody);
                OnAll();
                break;
        }
    }
}
