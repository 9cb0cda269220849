/*
 * Opens and closes a set of modal popups (gifts, friends, free coins, VIP stars, leaderboard,
 * settings, online prompt, info, help) by switching the enabled flags of NGUI sprites, labels and
 * colliders held by the panel components wired into its fields. OnClick(string) is the single
 * entry: it stores PopupID and uses PopupBackground.enabled as the open/closed flag, so the same
 * call either lays out and shows a popup or runs that popup's teardown. Opening a popup that needs
 * data starts a request through Globals.client.getUrL. The callback parses the JSON with
 * SimpleJSON into business objects, hands them to a panel and sets that panel's state to start.
 * Teardowns hide the widgets, destroy spawned tokens through the DestroyToken overloads, give the
 * three Menu buttons back and log a Localytics close event.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using AssemblyCSharp;
using Prime31;
using SimpleJSON;
using UnityEngine;

public class Popup : MonoBehaviour
{
	/// <summary>
	/// Three-valued state type used by the four funMessageState fields below.
	/// </summary>
	public enum MessageState
	{
		Nuthing,
		Idle,
		NotMessageCame
	}

	/// <summary>
	/// Full-screen overlay behind the popups. Every OnClick(string) call first turns it off. The
	/// open branch turns it back on after the popup is laid out, and the Settings, Online and Help
	/// branches turn it off again.
	/// </summary>
	public UITexture HideBackground;

	public UITexture HideBackgroundPopup;

	/// <summary>
	/// Attribute maps for Localytics events, kept in pairs with the same keys. OnClick replaces
	/// both with fresh dictionaries before each event, so keys from an earlier event do not carry
	/// over. Only dictAndroid is passed to tagEventWithAttributes.
	/// </summary>
	public Dictionary<string, string> dict = new Dictionary<string, string>();

	public Dictionary<string, string> dictAndroid = new Dictionary<string, string>();

	/// <summary>
	/// Its three Enable…Button flags are turned off by on() and turned back on by every teardown,
	/// so the menu takes no clicks while a popup is up.
	/// </summary>
	public Menu Menu;

	public BuyItemPopUp BuyItemPopUp;

	public GiftStep1 GiftStep1;

	public GiftStep2 GiftStep2;

	public GiftStepNew GiftStepNew;

	public CollectGifts1 CollectGifts1;

	public Friends1 Friends1;

	public Settings1 Settings1;

	public PopUpInfo1 PopUpInfo1;

	public FreeCoins1 FreeCoins1;

	public LeaderBoard1 LeaderBoard1;

	public Online1 Online1;

	public ChooseStar ChooseStar;

	public ShowLeader ShowLeader;

	public Vip1 Vip1;

	public ShowFriends ShowFriends;

	public ChooseGift ChooseGift;

	public ChooseFriends ChooseFriends;

	public ChooseFriendsFaceBook ChooseFriendsFaceBook;

	/// <summary>
	/// Shared popup frame. Its enabled flag is the open/closed state that OnClick(string) branches
	/// on, so each close path has to end by disabling it, or the next click would run the close
	/// branch again.
	/// </summary>
	public UISprite PopupBackground;

	public UISprite PopupExit;

	public UIButton CollectGifts;

	/// <summary>
	/// Collider of the exit button. on() enables it, but several open branches disable it again.
	/// For Send Gifts, only the parse of the server reply turns it back on.
	/// </summary>
	public Collider PopupExitCol;

	/// <summary>
	/// Id of the last popup requested through OnClick(string). The parameterless OnClick replays
	/// it, so a second call for the same id finds the frame enabled and closes that popup.
	/// </summary>
	public string PopupID = string.Empty;

	/// <summary>
	/// OffGiftCollect polls this flag and destroys no gift token until it is true.
	/// </summary>
	public bool isChooseGift = true;

	/// <summary>
	/// Set back to true when the collect-gifts popup finishes closing.
	/// </summary>
	public bool bol = true;

	public BottomVip BottomVip;

	public Dictionary<int, StarBO> infoDic = new Dictionary<int, StarBO>();

	/// <summary>
	/// Clicked from code each time the leaderboard opens.
	/// </summary>
	public MeButtonLeader MeButtonLeader;

	public bool flagformefriends;

	public Popup.MessageState funMessageStateFreeCoins;

	public Popup.MessageState funMessageStateSendGift;

	public Popup.MessageState funMessageStateCollectGift;

	public Popup.MessageState funMessageStateShowFriends;

	public UITexture PreloaderBackground;

	/// <summary>
	/// Preloader animation frame; Animate keeps it in the range 1 to 8.
	/// </summary>
	private int currentFrame;

	/// <summary>
	/// Each call waits 0.1 s, shows sprite "c0" plus currentFrame on BottomVip.PreloaderMark,
	/// advances the frame and starts a fresh copy of itself. One chain of coroutines therefore
	/// keeps running while the object stays active. The modulo turns 9 into 0, which is then bumped
	/// to 1, so the frames go c01, c02 … c08, c01. The sprite changes whether or not the mark is
	/// enabled; OnGift is what makes it visible.
	/// </summary>
	private IEnumerator Animate()
	{
		yield return new WaitForSeconds(0.1f);
		bool stop = false;
		this.BottomVip.PreloaderMark.spriteName = "c0" + this.currentFrame;
		this.currentFrame++;
		this.currentFrame %= 9;
		if (this.currentFrame == 0)
		{
			this.currentFrame = 1;
		}
		if (!stop)
		{
			base.StartCoroutine(this.Animate());
		}
		yield break;
	}

	/// <summary>
	/// Logs a "collect gifts" event with the second map only; the first parameter is not read.
	/// </summary>
	public void SendEventsToLocalytics(Dictionary<string, string> dict, Dictionary<string, string> dictAndroid)
	{
		Localytics.tagEventWithAttributes("collect gifts", dictAndroid);
	}

	/// <summary>
	/// Puts the popup system into its closed state. PopupBackground has to start disabled because
	/// OnClick(string) reads its enabled flag to choose between opening and closing. With it off,
	/// the first click on any button opens a popup.
	/// </summary>
	private void Start()
	{
		// The event is cleared first and Menu.OnMarketCancelled is added after. In the reverse
		// order the clear would drop the handler just added.
		Globals.ClearMarketCancelledEvent();
		Globals.runOnMarketCancelledEvent += new Globals.runOnMarketCancelled(this.Menu.OnMarketCancelled);
		this.BottomVip.PreloaderMark.enabled = false;
		this.PreloaderBackground.enabled = false;
		// The animation starts from frame 1; the mark itself stays hidden until OnGift shows it.
		this.currentFrame = 1;
		base.StartCoroutine(this.Animate());
		this.PopupBackground.enabled = false;
		this.PopupExit.enabled = false;
		this.PopupExitCol.enabled = false;
		this.HideBackground.enabled = false;
		this.HideBackgroundPopup.enabled = false;
		// Seeds both maps. The guard checks only dict and relies on the two maps holding the same
		// keys, because Dictionary.Add throws on a key that is already present.
		if (!this.dict.ContainsKey("action"))
		{
			this.dict.Add("action", "close");
			this.dictAndroid.Add("action", "close");
			this.dict.Add("package", "null");
			this.dictAndroid.Add("package", "null");
			this.dict.Add("value", "null");
			this.dictAndroid.Add("value", "null");
		}
	}

	private void Update()
	{
	}

	/// <summary>
	/// Requests the received gifts for the current session. getUrL runs as a coroutine and passes
	/// the response text to GetMyGiftsResult.
	/// </summary>
	private void GetMyGifts()
	{
		string url = "https://gamehub.example/ashtestwebservice/FriendAndGiftHandler.ashx?Op=GetMyGifts&Session=" + Globals.client.Session.ToString();
		base.StartCoroutine(Globals.client.getUrL(url, new Client.GetWWW(this.GetMyGiftsResult)));
	}

	/// <summary>
	/// Turns the gift array into MyGiftBO items for the collect-gifts list. An empty array gives an
	/// empty list, and ChooseGift is still started.
	/// </summary>
	private void GetMyGiftsResult(string result)
	{
		JSONNode node = JSON.Parse(result);
		List<MyGiftBO> list = new List<MyGiftBO>();
		int count = node.Count;
		for (int i = 0; i < count; i++)
		{
			MyGiftBO item = new MyGiftBO();
			item.FacebookID = (string)node[i]["FacebookID"];
			string description = (string)node[i]["Description"];
			int multiplier = node[i]["Multiplier"].AsInt;
			// The amount is every digit of the description run together. "500 coins" gives 500 and
			// "1,000" gives 1000, and with Multiplier 3 the first shows as "$1500". A description
			// with no digits leaves an empty string, which Convert.ToInt32 rejects with a
			// FormatException.
			int amount = Convert.ToInt32(Regex.Replace(description, "[^\\d]", string.Empty));
			item.Description = "$" + multiplier * amount;
			item.GiftID = node[i]["GiftID"].AsInt;
			item.GiftUserId = node[i]["GiftUserId"].AsInt;
			item.isGiftBack = node[i]["isGiftBack"].AsBool;
			item.Nickname = (string)node[i]["Nickname"];
			// A missing nickname (null, empty or the literal "Null") falls back to the "$…" amount
			// text built above, so the row still has a label.
			if (item.Nickname == "Null" || item.Nickname == string.Empty || item.Nickname == null)
			{
				item.Nickname = item.Description;
			}
			item.PicUrl = (string)node[i]["PicUrl"];
			// UserID arrives as text and is parsed to long. Text that is not a number throws, and
			// then no list reaches CollectGifts1.
			item.UserID = long.Parse((string)node[i]["UserID"]);
			item.UserPictureUrl = (string)node[i]["UserPictureUrl"];
			list.Add(item);
		}
		// MyGifts is assigned before ChooseGift's state is set, so whatever start triggers sees
		// the complete list.
		this.CollectGifts1.MyGifts = list;
		this.ChooseGift.state = ChooseGift.State.start;
	}

	/// <summary>
	/// Requests the gift catalogue and the friends who can receive a gift; the reply goes to
	/// GetGiftsAndFriendsToSendGiftResolt.
	/// </summary>
	private void GetGiftsAndFriendsToSendGift()
	{
		string url = "https://gamehub.example/ashtestwebservice/FriendAndGiftHandler.ashx?Op=GetGiftsAndFriendsToSendGift&Session=" + Globals.client.Session.ToString();
		base.StartCoroutine(Globals.client.getUrL(url, new Client.GetWWW(this.GetGiftsAndFriendsToSendGiftResolt)));
	}

	/// <summary>
	/// Parses the send-gift reply. WebGift feeds the gift preview in GiftStep1 and UserGift the
	/// recipient list in GiftStep2. Completing this method is what re-enables the exit collider
	/// that the Send Gifts branch of OnClick turned off, so that popup can be closed only after a
	/// reply has been parsed.
	/// </summary>
	public void GetGiftsAndFriendsToSendGiftResolt(string result)
	{
		JSONNode node = JSON.Parse(result);
		WebUserGiftBO items = new WebUserGiftBO();
		items.WebGift = new List<WebGiftBO>();
		JSONNode webGifts = node["WebGift"];
		int j = 0;
		for (int num = webGifts.Count; j < num; j++)
		{
			WebGiftBO webGiftBO = new WebGiftBO();
			// Amount is parsed from text as long. GiftType and typeShareID are plain int casts, so
			// a number outside either enum still becomes an enum value.
			webGiftBO.Amount = long.Parse((string)node["WebGift"][j]["Amount"]);
			webGiftBO.Description = (string)node["WebGift"][j]["Description"];
			webGiftBO.GiftID = node["WebGift"][j]["GiftID"].AsInt;
			webGiftBO.GiftType = (GiftShareResponseBO.GiftTypes)node["WebGift"][j]["GiftType"].AsInt;
			webGiftBO.Picture = (string)node["WebGift"][j]["Picture"];
			webGiftBO.ProductKey = node["WebGift"][j]["ProductKey"].AsInt;
			webGiftBO.SmallPicture = (string)node["WebGift"][j]["SmallPicture"];
			webGiftBO.typeShareID = (WebGiftBO.TypeShareID)node["WebGift"][j]["typeShareID"].AsInt;
			items.WebGift.Add(webGiftBO);
			// The first gift is the one shown and chosen, as giftid and GiftPicUrl below.
			this.GiftStep1.Gift.webGiftBO = items.WebGift[0];
		}
		// Index 0 needs at least one gift. An empty WebGift array makes this line throw, and the
		// later steps, including re-enabling PopupExitCol, do not run.
		this.GiftStep1.Gift.giftid = items.WebGift[0].GiftID;
		this.GiftStep1.Gift.GiftPicUrl = items.WebGift[0].Picture;
		items.UserGift = new List<UserClientBO>();
		JSONNode userGifts = node["UserGift"];
		int l = 0;
		for (int num2 = userGifts.Count; l < num2; l++)
		{
			UserClientBO userClientBO = new UserClientBO();
			userClientBO.FacebookID = (string)node["UserGift"][l]["FacebookID"];
			userClientBO.Nickname = (string)node["UserGift"][l]["Nickname"];
			userClientBO.PictureUrl = (string)node["UserGift"][l]["PictureUrl"];
			// Numeric user fields arrive as strings and go through long.Parse, which throws on
			// null or non-numeric text and stops the whole parse.
			userClientBO.StarCurrentLevelPoints = long.Parse((string)node["UserGift"][l]["StarCurrentLevelPoints"]);
			userClientBO.StarPointsToTheNextLevel = long.Parse((string)node["UserGift"][l]["StarPointsToTheNextLevel"]);
			userClientBO.Stars = node["UserGift"][l]["Stars"].AsInt;
			userClientBO.UserID = long.Parse((string)node["UserGift"][l]["UserID"]);
			userClientBO.UserCash = long.Parse((string)node["UserGift"][l]["UserCash"]);
			// Friends without a nickname are skipped, so GiftStep2 may get fewer entries than
			// UserGift holds.
			if (userClientBO.Nickname != string.Empty && userClientBO.Nickname != null)
			{
				items.UserGift.Add(userClientBO);
			}
		}
		this.GiftStep2.UserClients = items.UserGift;
		// Raised only after giftid and GiftPicUrl have been assigned, so the new picture data is
		// in place when the flag turns true.
		this.GiftStep1.isChngeTheGiftPic = true;
		this.PopupExitCol.enabled = true;
	}

	/// <summary>
	/// Requests the friend list of the given user, keyed by user id rather than by session; the
	/// reply goes to GetFriendListInfoResult.
	/// </summary>
	public void GetFriendListInfo(long UserID)
	{
		string url = "https://gamehub.example/ashtestwebservice/FriendAndGiftHandler.ashx?Op=GetFriendListInfo&UserID=" + UserID;
		base.StartCoroutine(Globals.client.getUrL(url, new Client.GetWWW(this.GetFriendListInfoResult)));
	}

	/// <summary>
	/// Fills the friends popup. MyUser becomes the profile shown by Friends1. The Friends array,
	/// minus entries with no nickname, becomes the list in ShowFriends.
	/// </summary>
	public void GetFriendListInfoResult(string resolt)
	{
		JSONNode node = JSON.Parse(resolt);
		FriendListinfoBO items = new FriendListinfoBO();
		items.UserID = long.Parse((string)node["UserID"]);
		JSONNode friends = node["Friends"];
		UserClientBO userClientBO = new UserClientBO();
		userClientBO.Level = node["MyUser"]["Level"].AsInt;
		userClientBO.LevelGame = node["MyUser"]["LevelGame"].AsInt;
		userClientBO.FacebookID = (string)node["MyUser"]["FacebookID"];
		userClientBO.Nickname = (string)node["MyUser"]["Nickname"];
		userClientBO.PictureUrl = (string)node["MyUser"]["PictureUrl"];
		userClientBO.StarCurrentLevelPoints = long.Parse((string)node["MyUser"]["StarCurrentLevelPoints"]);
		userClientBO.StarPointsToTheNextLevel = long.Parse((string)node["MyUser"]["StarPointsToTheNextLevel"]);
		userClientBO.Stars = node["MyUser"]["Stars"].AsInt;
		userClientBO.UserID = long.Parse((string)node["MyUser"]["UserID"]);
		userClientBO.UserCash = long.Parse((string)node["MyUser"]["UserCash"]);
		// The profile is handed over and getpro raised before the friends loop. A parse error in a
		// friend entry therefore leaves the profile set but ShowFriends not started.
		this.Friends1.myUserClientBO = userClientBO;
		this.Friends1.getpro = true;
		int count = friends.Count;
		items.Friends = new List<UserClientBO>();
		for (int i = 0; i < count; i++)
		{
			UserClientBO userClientBO2 = new UserClientBO();
			userClientBO2.Level = node["Friends"][i]["Level"].AsInt;
			userClientBO2.LevelGame = node["Friends"][i]["LevelGame"].AsInt;
			userClientBO2.FacebookID = (string)node["Friends"][i]["FacebookID"];
			userClientBO2.Nickname = (string)node["Friends"][i]["Nickname"];
			userClientBO2.PictureUrl = (string)node["Friends"][i]["PictureUrl"];
			userClientBO2.StarCurrentLevelPoints = long.Parse((string)node["Friends"][i]["StarCurrentLevelPoints"]);
			userClientBO2.StarPointsToTheNextLevel = long.Parse((string)node["Friends"][i]["StarPointsToTheNextLevel"]);
			userClientBO2.Stars = node["Friends"][i]["Stars"].AsInt;
			userClientBO2.UserID = long.Parse((string)node["Friends"][i]["UserID"]);
			userClientBO2.UserCash = long.Parse((string)node["Friends"][i]["UserCash"]);
			if (userClientBO2.Nickname != string.Empty && userClientBO2.Nickname != null)
			{
				items.Friends.Add(userClientBO2);
			}
		}
		this.ShowFriends.UserClient = items.Friends;
		// Started last, after UserClient holds the filtered list.
		this.ShowFriends.state = ShowFriends.State.start;
	}

	/// <summary>
	/// Same request as GetFriendListInfo, but the reply is routed to the leaderboard parser.
	/// </summary>
	public void GetFriendListInfoForLeader(long UserID)
	{
		string url = "https://gamehub.example/ashtestwebservice/FriendAndGiftHandler.ashx?Op=GetFriendListInfo&UserID=" + UserID;
		base.StartCoroutine(Globals.client.getUrL(url, new Client.GetWWW(this.GetFriendListInfoForLeaderResult)));
	}

	/// <summary>
	/// Builds the leaderboard list from the same kind of reply. Unlike the friends parser, it skips
	/// Level and LevelGame for MyUser, does not filter MyUser by nickname, and appends MyUser as
	/// the last entry of the list given to ShowLeader.
	/// </summary>
	public void GetFriendListInfoForLeaderResult(string resolt)
	{
		JSONNode node = JSON.Parse(resolt);
		FriendListinfoBO items = new FriendListinfoBO();
		items.UserID = long.Parse((string)node["UserID"]);
		JSONNode friends = node["Friends"];
		UserClientBO userClientBO = new UserClientBO();
		userClientBO.FacebookID = (string)node["MyUser"]["FacebookID"];
		userClientBO.Nickname = (string)node["MyUser"]["Nickname"];
		userClientBO.PictureUrl = (string)node["MyUser"]["PictureUrl"];
		userClientBO.StarCurrentLevelPoints = long.Parse((string)node["MyUser"]["StarCurrentLevelPoints"]);
		userClientBO.StarPointsToTheNextLevel = long.Parse((string)node["MyUser"]["StarPointsToTheNextLevel"]);
		userClientBO.Stars = node["MyUser"]["Stars"].AsInt;
		userClientBO.UserID = long.Parse((string)node["MyUser"]["UserID"]);
		userClientBO.UserCash = long.Parse((string)node["MyUser"]["UserCash"]);
		int count = friends.Count;
		items.Friends = new List<UserClientBO>();
		for (int i = 0; i < count; i++)
		{
			UserClientBO userClientBO2 = new UserClientBO();
			userClientBO2.FacebookID = (string)node["Friends"][i]["FacebookID"];
			userClientBO2.Nickname = (string)node["Friends"][i]["Nickname"];
			userClientBO2.PictureUrl = (string)node["Friends"][i]["PictureUrl"];
			userClientBO2.StarCurrentLevelPoints = long.Parse((string)node["Friends"][i]["StarCurrentLevelPoints"]);
			userClientBO2.StarPointsToTheNextLevel = long.Parse((string)node["Friends"][i]["StarPointsToTheNextLevel"]);
			userClientBO2.Stars = node["Friends"][i]["Stars"].AsInt;
			userClientBO2.UserID = long.Parse((string)node["Friends"][i]["UserID"]);
			userClientBO2.UserCash = long.Parse((string)node["Friends"][i]["UserCash"]);
			if (userClientBO2.Nickname != string.Empty && userClientBO2.Nickname != null)
			{
				items.Friends.Add(userClientBO2);
			}
		}
		// The user goes in after all friends: with two named friends the list is friend, friend,
		// user.
		items.Friends.Add(userClientBO);
		this.ShowLeader.UserClient = items.Friends;
		this.ShowLeader.state = ShowLeader.State.start;
	}

	/// <summary>
	/// Closes the friends popup. It first waits, polling every 0.01 s, until
	/// ShowFriends.isShowFriends is true. It then disables every friend token, empties the list and
	/// leaves each object's destruction to its own DestroyToken coroutine. PopupBackground stays
	/// enabled until the end, so OnClick still treats the popup as open during the wait.
	/// </summary>
	public IEnumerator OffFriends()
	{
		this.PopupExit.enabled = false;
		this.Friends1.UIScrollBar.foreground.enabled = false;
		this.Friends1.UIScrollBar.background.enabled = false;
		while (!this.ShowFriends.isShowFriends)
		{
			yield return new WaitForSeconds(0.01f);
		}
		foreach (FriendToken current in this.ShowFriends.FriendTokens)
		{
			current.IsEnabled = false;
		}
		// Each token is taken off the list before its destroy coroutine starts. FriendTokens is
		// empty right away, even though the objects may live on until their picture flag is set.
		while (this.ShowFriends.FriendTokens.Count > 0)
		{
			FriendToken t = this.ShowFriends.FriendTokens[0];
			this.ShowFriends.FriendTokens.RemoveAt(0);
			base.StartCoroutine(this.DestroyToken(t));
		}
		this.ShowFriends.FriendTokens.Clear();
		this.Menu.EnableLevelsButton = true;
		this.Menu.EnableiButtonButton = true;
		this.Menu.EnableMenuFeturesButton = true;
		this.PopupBackground.enabled = false;
		this.Friends1.UserProfileLabel.enabled = false;
		this.Friends1.UserProfile.enabled = false;
		this.Friends1.UserProfilePic.enabled = false;
		this.Friends1.UserProfileCash.enabled = false;
		this.Friends1.Star.enabled = false;
		this.Friends1.Sign.enabled = false;
		this.Friends1.InviteButton.enabled = false;
		this.Friends1.colInvite.enabled = false;
		this.Friends1.LeaderButton.enabled = false;
		this.Friends1.colLeader.enabled = false;
		this.Friends1.Friends.enabled = false;
		this.Friends1.SpriteTitle.enabled = false;
		this.Friends1.Title.enabled = false;
		yield break;
	}

	/// <summary>
	/// Clears the current friend tokens like OffFriends but keeps the frame and profile widgets up.
	/// It then calls showfriends to load the given user's list into the same popup.
	/// </summary>
	public IEnumerator OffFriendsAndDisply(long UserID)
	{
		this.Friends1.UIScrollBar.foreground.enabled = false;
		this.Friends1.UIScrollBar.background.enabled = false;
		while (!this.ShowFriends.isShowFriends)
		{
			yield return new WaitForSeconds(0.01f);
		}
		foreach (FriendToken current in this.ShowFriends.FriendTokens)
		{
			current.IsEnabled = false;
		}
		while (this.ShowFriends.FriendTokens.Count > 0)
		{
			FriendToken t = this.ShowFriends.FriendTokens[0];
			this.ShowFriends.FriendTokens.RemoveAt(0);
			base.StartCoroutine(this.DestroyToken(t));
		}
		this.ShowFriends.FriendTokens.Clear();
		this.showfriends(UserID);
		yield break;
	}

	/// <summary>
	/// Waits, polling every 0.01 s, until the token's isPlayerPic is true, then destroys its
	/// GameObject; if the flag never turns true, the coroutine keeps polling. The overload is
	/// chosen by the token's static type. Friend and checkbox tokens wait on isPlayerPic, gift
	/// tokens wait on both picture flags, and leader and star tokens do not wait.
	/// </summary>
	public IEnumerator DestroyToken(FriendToken t)
	{
		while (!t.isPlayerPic)
		{
			yield return new WaitForSeconds(0.01f);
		}
		NGUITools.DestroyImmediate(t.gameObject);
		yield return new WaitForSeconds(0.01f);
		yield break;
	}

	/// <summary>
	/// Closes the collect-gifts popup. If ids were gathered in ChooseGift.FacebookIds, they go to
	/// CallAppRequestAsDirectRequest before the list is cleared; clearing first would pass an empty
	/// list.
	/// </summary>
	public IEnumerator OffGiftCollect()
	{
		if (this.ChooseGift.FacebookIds.Count > 0)
		{
			this.ChooseGift.CallAppRequestAsDirectRequest(this.ChooseGift.FacebookIds);
		}
		else
		{
			this.Menu.EnableLevelsButton = true;
			this.Menu.EnableiButtonButton = true;
			this.Menu.EnableMenuFeturesButton = true;
		}
		this.CollectGifts1.UIScrollBar.foreground.enabled = false;
		this.CollectGifts1.UIScrollBar.background.enabled = false;
		this.ChooseGift.FacebookIds.Clear();
		foreach (GiftToken current in this.ChooseGift.GiftTokens)
		{
			current.IsEnabled = false;
		}
		// Gift tokens are only destroyed once isChooseGift is true. The GiftTokens list itself is
		// not emptied here; only its objects are destroyed.
		while (!this.isChooseGift)
		{
			yield return new WaitForSeconds(0.01f);
		}
		foreach (GiftToken t in this.ChooseGift.GiftTokens)
		{
			base.StartCoroutine(this.DestroyToken(t));
		}
		// MyGifts is emptied so the next open shows only what GetMyGiftsResult delivers.
		this.CollectGifts1.MyGifts.Clear();
		this.bol = true;
		this.Menu.EnableLevelsButton = true;
		this.Menu.EnableiButtonButton = true;
		this.Menu.EnableMenuFeturesButton = true;
		this.PopupBackground.enabled = false;
		this.PopupExit.enabled = false;
		this.PopupExitCol.enabled = false;
		this.CollectGifts1.TitleLabel.enabled = false;
		this.CollectGifts1.LeftPicture.enabled = false;
		this.CollectGifts1.Title.enabled = false;
		this.CollectGifts1.SpriteTitle.enabled = false;
		this.CollectGifts1.SpriteAll.enabled = false;
		this.CollectGifts1.SpriteAllCol.enabled = false;
		yield break;
	}

	/// <summary>
	/// Closes the VIP popup once ChooseStar.isShowStars is true. Star tokens are disabled, taken
	/// off StarTokens and destroyed, starTokenList is cleared, and the Vip1 and BottomVip purchase
	/// widgets are hidden.
	/// </summary>
	public IEnumerator OffVip()
	{
		while (!this.ChooseStar.isShowStars)
		{
			yield return new WaitForSeconds(0.01f);
		}
		foreach (StarToken current in this.ChooseStar.StarTokens)
		{
			current.IsEnabled = false;
		}
		while (this.ChooseStar.StarTokens.Count > 0)
		{
			StarToken t = this.ChooseStar.StarTokens[0];
			this.ChooseStar.StarTokens.RemoveAt(0);
			base.StartCoroutine(this.DestroyToken(t));
		}
		this.ChooseStar.StarTokens.Clear();
		this.ChooseStar.starTokenList.Clear();
		this.PopupBackground.enabled = false;
		this.PopupExit.enabled = false;
		this.Menu.EnableLevelsButton = true;
		this.Menu.EnableiButtonButton = true;
		this.Menu.EnableMenuFeturesButton = true;
		this.Vip1.SpriteTopRow.enabled = false;
		this.Vip1.GetLabel.enabled = false;
		this.Vip1.UISlider.enabled = false;
		this.Vip1.Background.enabled = false;
		this.Vip1.Foreground.enabled = false;
		this.Vip1.ProgressBarcenter.enabled = false;
		this.Vip1.StarBefore.enabled = false;
		this.Vip1.StarAfter.enabled = false;
		this.Vip1.SpriteHeader.enabled = false;
		this.Vip1.SpritePrice.enabled = false;
		this.Vip1.SpritePorcahse.enabled = false;
		this.Vip1.LabelPorchasecoins.enabled = false;
		this.Vip1.LabelPrice.enabled = false;
		this.BottomVip.Update2.enabled = false;
		this.BottomVip.Update3.enabled = false;
		this.BottomVip.Update4.enabled = false;
		this.BottomVip.Update5.enabled = false;
		this.BottomVip.Update2Col.enabled = false;
		this.BottomVip.Update3Col.enabled = false;
		this.BottomVip.Update4Col.enabled = false;
		this.BottomVip.Update5Col.enabled = false;
		this.BottomVip.LabelPorcahse2.enabled = false;
		this.BottomVip.LabelPorcahse3.enabled = false;
		this.BottomVip.LabelPorcahse4.enabled = false;
		this.BottomVip.LabelPorcahse5.enabled = false;
		this.BottomVip.LabelPrice2.enabled = false;
		this.BottomVip.LabelPrice3.enabled = false;
		this.BottomVip.LabelPrice4.enabled = false;
		this.BottomVip.LabelPrice5.enabled = false;
		yield break;
	}

	/// <summary>
	/// Leader tokens are destroyed at once; the short wait afterwards only delays the end of the
	/// coroutine.
	/// </summary>
	public IEnumerator DestroyToken(LeaderToken t)
	{
		NGUITools.DestroyImmediate(t.gameObject);
		yield return new WaitForSeconds(0.01f);
		yield break;
	}

	/// <summary>
	/// Closes the leaderboard. The null check lets it close even when ShowLeader.LeaderTokens has
	/// not been created.
	/// </summary>
	public IEnumerator OffLeader()
	{
		if (this.ShowLeader.LeaderTokens != null)
		{
			foreach (LeaderToken t in this.ShowLeader.LeaderTokens)
			{
				base.StartCoroutine(this.DestroyToken(t));
			}
		}
		this.LeaderBoard1.SpriteBackGround1.enabled = false;
		this.LeaderBoard1.SpriteStar1.enabled = false;
		this.LeaderBoard1.UserProfileCash1.enabled = false;
		this.LeaderBoard1.UserProfileLabel1.enabled = false;
		this.LeaderBoard1.UserProfilePic1.enabled = false;
		this.LeaderBoard1.SpriteBackGround2.enabled = false;
		this.LeaderBoard1.SpriteStar2.enabled = false;
		this.LeaderBoard1.UserProfileCash2.enabled = false;
		this.LeaderBoard1.UserProfileLabel2.enabled = false;
		this.LeaderBoard1.UserProfilePic2.enabled = false;
		this.LeaderBoard1.SpriteBackGround3.enabled = false;
		this.LeaderBoard1.SpriteStar3.enabled = false;
		this.LeaderBoard1.UserProfileCash3.enabled = false;
		this.LeaderBoard1.UserProfileLabel3.enabled = false;
		this.LeaderBoard1.UserProfilePic3.enabled = false;
		this.LeaderBoard1.FriendsButton.enabled = false;
		// Sprite names are reset along with hiding, so the next open shows the all-players button
		// pressed and the friends button off.
		this.LeaderBoard1.FriendsButton.spriteName = "friendsButtOff";
		this.LeaderBoard1.LeftSprite.enabled = false;
		this.LeaderBoard1.RightSprite.enabled = false;
		this.LeaderBoard1.LeftSpriteCol.enabled = false;
		this.LeaderBoard1.RightSpriteCol.enabled = false;
		this.LeaderBoard1.LeftSpriteBegin.enabled = false;
		this.LeaderBoard1.LeftSpriteBeginCol.enabled = false;
		this.LeaderBoard1.RightSpriteMe.enabled = false;
		this.LeaderBoard1.RightSpriteMeCol.enabled = false;
		this.LeaderBoard1.FriendsButtonCol.enabled = false;
		this.LeaderBoard1.AllButtonSprite.enabled = false;
		this.LeaderBoard1.AllButtonSprite.spriteName = "allplayersButtPress";
		this.LeaderBoard1.SpriteLeaderBoard.enabled = false;
		this.LeaderBoard1.AllButtonCol.enabled = false;
		// One 0.01 s wait separates hiding the board from hiding the frame. Until then
		// PopupBackground is still enabled, and OnClick treats the popup as open.
		yield return new WaitForSeconds(0.01f);
		this.PopupBackground.enabled = false;
		this.PopupExit.enabled = false;
		this.Menu.EnableLevelsButton = true;
		this.Menu.EnableiButtonButton = true;
		this.Menu.EnableMenuFeturesButton = true;
		yield break;
	}

	/// <summary>
	/// Closes the free-coins popup. facebookChoosing is taken as a count out of the friend-feed
	/// token list. The values 0 and -1 skip the report; -1 is what OnClick passes on a plain close.
	/// </summary>
	public void OffFreeGift(int facebookChoosing)
	{
		if (facebookChoosing != 0 && facebookChoosing != -1)
		{
			// Percentage of the token list, with integer division: 3 out of 8 gives 300 / 8 = 37.
			// Count is read here, before the loop below empties the list. Moved after the loop,
			// Count would be 0 and the division would throw DivideByZeroException.
			int value = facebookChoosing * 100 / this.ChooseFriendsFaceBook.CheckboxTokenFriendFeed.Count;
			this.Menu.SetActionButton(28, value.ToString());
		}
		this.Menu.EnableLevelsButton = true;
		this.Menu.EnableiButtonButton = true;
		this.Menu.EnableMenuFeturesButton = true;
		this.HideBackground.enabled = false;
		this.FreeCoins1.UIScrollBar.foreground.enabled = false;
		this.FreeCoins1.UIScrollBar.background.enabled = false;
		this.PopupBackground.enabled = false;
		this.PopupExit.enabled = false;
		this.PopupExitCol.enabled = false;
		this.FreeCoins1.RightPicture.enabled = false;
		this.FreeCoins1.Title.enabled = false;
		this.FreeCoins1.SpriteTitle.enabled = false;
		this.FreeCoins1.SpriteGetFree.enabled = false;
		this.FreeCoins1.SpriteSearch.enabled = false;
		this.FreeCoins1.SendButton.enabled = false;
		this.FreeCoins1.LabelNumbers.enabled = false;
		this.FreeCoins1.CheckboxAll.checkSprite.enabled = false;
		this.FreeCoins1.Background.enabled = false;
		this.FreeCoins1.Label.enabled = false;
		this.FreeCoins1.SerchButtonFreeColPress.enabled = false;
		this.FreeCoins1.collSend.enabled = false;
		this.FreeCoins1.CheckBox.enabled = false;
		this.FreeCoins1.SerchButtonFreeCol.enabled = false;
		this.FreeCoins1.SpriteSearchLabel.enabled = false;
		this.FreeCoins1.InputSerchFreeCoins.Background.enabled = false;
		this.FreeCoins1.InputSerchFreeCoins.Label.enabled = false;
		this.FreeCoins1.InputSerchFreeCoins.Search.enabled = false;
		// Select-all is left checked and, further down, the search text is set to "..." so the
		// next open starts from these values.
		this.FreeCoins1.CheckboxAll.isChecked = true;
		foreach (CheckboxToken current in this.ChooseFriendsFaceBook.CheckboxTokenFriendFeed)
		{
			current.IsEnabled = false;
		}
		while (this.ChooseFriendsFaceBook.CheckboxTokenFriendFeed.Count > 0)
		{
			CheckboxToken t = this.ChooseFriendsFaceBook.CheckboxTokenFriendFeed[0];
			this.ChooseFriendsFaceBook.CheckboxTokenFriendFeed.RemoveAt(0);
			base.StartCoroutine(this.DestroyToken(t));
		}
		this.ChooseFriendsFaceBook.CheckboxTokenFriendFeed.Clear();
		this.FreeCoins1.InputSerchFreeCoins.Label.text = "...";
	}

	/// <summary>
	/// Closes the newer send-gift popup. It marks GiftStep1 closed, destroys the ChooseFriends
	/// checkbox tokens shared by both gift popups, and hides the GiftStepNew widgets along with the
	/// GiftStep1 title that OnGiftNew showed.
	/// </summary>
	public void OffGiftNew()
	{
		this.HideBackground.enabled = false;
		if (this.GiftStep1 != null)
		{
			this.GiftStep1.isClose = true;
		}
		this.GiftStepNew.UIScrollBar.foreground.enabled = false;
		this.GiftStepNew.UIScrollBar.background.enabled = false;
		foreach (CheckboxToken current in this.ChooseFriends.CheckboxTokens)
		{
			current.IsEnabled = false;
		}
		// Same pattern as the other teardowns: each token is removed from the list first, then
		// destroyed by a coroutine that waits for its picture flag.
		while (this.ChooseFriends.CheckboxTokens.Count > 0)
		{
			CheckboxToken t = this.ChooseFriends.CheckboxTokens[0];
			this.ChooseFriends.CheckboxTokens.RemoveAt(0);
			base.StartCoroutine(this.DestroyToken(t));
		}
		this.ChooseFriends.CheckboxTokens.Clear();
		this.Menu.EnableLevelsButton = true;
		this.Menu.EnableiButtonButton = true;
		this.Menu.EnableMenuFeturesButton = true;
		this.GiftStepNew.collSend.enabled = false;
		this.GiftStepNew.CheckBox.enabled = false;
		this.GiftStepNew.CheckboxAll.isChecked = true;
		this.GiftStepNew.Background.enabled = false;
		this.GiftStepNew.Label.enabled = false;
		this.GiftStepNew.GiftPicStep2.enabled = false;
		this.GiftStepNew.SendButton.enabled = false;
		this.GiftStepNew.LabelSend.enabled = false;
		this.GiftStepNew.LabelNotification.enabled = false;
		this.GiftStepNew.UIScrollBar.foreground.enabled = false;
		this.GiftStepNew.UIScrollBar.background.enabled = false;
		this.GiftStepNew.InputSerchSendGift.Background.enabled = false;
		this.GiftStepNew.InputSerchSendGift.Label.enabled = false;
		this.GiftStepNew.InputSerchSendGift.Search.enabled = false;
		this.GiftStepNew.SerchButtonCol.enabled = false;
		this.GiftStepNew.SerchButtonColPress.enabled = false;
		this.GiftStepNew.SpriteSearch.enabled = false;
		this.GiftStepNew.CheckboxAll.checkSprite.enabled = false;
		this.GiftStep1.Title.enabled = false;
		this.GiftStep1.SpriteTitle.enabled = false;
		this.PopupBackground.enabled = false;
		this.PopupExit.enabled = false;
		this.PopupExitCol.enabled = false;
	}

	/// <summary>
	/// Closes the original send-gift popup. It hides the GiftStep1 and GiftStep2 widgets and the
	/// shared ChooseFriends tokens. Unlike OffGiftNew it leaves PopupExitCol alone, since the close
	/// branch of OnClick has already disabled it.
	/// </summary>
	public void OffGift()
	{
		this.HideBackground.enabled = false;
		if (this.GiftStep1 != null)
		{
			this.GiftStep1.isClose = true;
		}
		this.GiftStep2.UIScrollBar.foreground.enabled = false;
		this.GiftStep2.UIScrollBar.background.enabled = false;
		foreach (CheckboxToken current in this.ChooseFriends.CheckboxTokens)
		{
			current.IsEnabled = false;
		}
		while (this.ChooseFriends.CheckboxTokens.Count > 0)
		{
			CheckboxToken t = this.ChooseFriends.CheckboxTokens[0];
			this.ChooseFriends.CheckboxTokens.RemoveAt(0);
			base.StartCoroutine(this.DestroyToken(t));
		}
		this.ChooseFriends.CheckboxTokens.Clear();
		this.Menu.EnableLevelsButton = true;
		this.Menu.EnableiButtonButton = true;
		this.Menu.EnableMenuFeturesButton = true;
		this.PopupBackground.enabled = false;
		this.PopupExit.enabled = false;
		this.GiftStep1.TitleLabel.enabled = false;
		this.GiftStep1.RightPicture.enabled = false;
		this.GiftStep1.Title.enabled = false;
		this.GiftStep1.SpriteTitle.enabled = false;
		this.GiftStep1.SpriteSelect.enabled = false;
		this.GiftStep2.GiftPicStep2.enabled = false;
		this.GiftStep2.SendButton.enabled = false;
		this.GiftStep2.LabelSend.enabled = false;
		this.GiftStep2.LabelNotification.enabled = false;
		this.GiftStep2.CheckboxAll.checkSprite.enabled = false;
		this.GiftStep2.Background.enabled = false;
		this.GiftStep2.Label.enabled = false;
		this.GiftStep2.InputSerchSendGift.Background.enabled = false;
		this.GiftStep2.InputSerchSendGift.Label.enabled = false;
		this.GiftStep2.InputSerchSendGift.Search.enabled = false;
		this.GiftStep2.SerchButtonCol.enabled = false;
		this.GiftStep2.SerchButtonColPress.enabled = false;
		this.GiftStep2.SpriteSearch.enabled = false;
		this.GiftStep1.Gift.GiftPic.enabled = false;
		this.GiftStep1.Gift.sendingGif.enabled = false;
		this.GiftStep1.Gift.colSelect.enabled = false;
		this.GiftStep2.collSend.enabled = false;
		this.GiftStep2.CheckBox.enabled = false;
		// Select-all is checked again for the next open.
		this.GiftStep2.CheckboxAll.isChecked = true;
	}

	/// <summary>
	/// Hides the yes/no buttons of the online prompt and the shared frame, then gives the menu
	/// buttons back.
	/// </summary>
	public void OffOnline()
	{
		this.Online1.SpriteNo.enabled = false;
		this.Online1.SpriteYes.enabled = false;
		this.Online1.SpriteNoCol.enabled = false;
		this.Online1.SpriteYesCol.enabled = false;
		this.Menu.EnableLevelsButton = true;
		this.Menu.EnableiButtonButton = true;
		this.Menu.EnableMenuFeturesButton = true;
		this.PopupBackground.enabled = false;
		this.PopupExit.enabled = false;
	}

	/// <summary>
	/// Undoes OnSettings. The settings popup borrows GiftStep1's TitleLabel, RightPicture and Title
	/// for its header, so these are hidden here together with the Settings1 sliders, labels and
	/// every collider in Settings1.coll.
	/// </summary>
	public void OffSettings()
	{
		// Privacy, Terms and Help close the window here too, so its exit is turned off with it.
		this.PopupExitCol.enabled = false;
		this.Menu.EnableLevelsButton = true;
		this.Menu.EnableiButtonButton = true;
		this.Menu.EnableMenuFeturesButton = true;
		this.GiftStep1.TitleLabel.enabled = false;
		this.GiftStep1.RightPicture.enabled = false;
		this.GiftStep1.SpriteSelect.enabled = false;
		this.GiftStep1.SpriteTitle.enabled = false;
		this.GiftStep1.Title.enabled = false;
		this.PopupBackground.enabled = false;
		this.PopupExit.enabled = false;
		this.Settings1.FXLabel.enabled = false;
		this.Settings1.MusicLabel.enabled = false;
		this.Settings1.BackgroundFx.enabled = false;
		this.Settings1.ForegroundFx.enabled = false;
		this.Settings1.ThumbFx.enabled = false;
		this.Settings1.BackgroundMusic.enabled = false;
		this.Settings1.ForegroundMusic.enabled = false;
		this.Settings1.ThumbMusic.enabled = false;
		this.Settings1.MusicSlider.enabled = false;
		this.Settings1.FxSlider.enabled = false;
		this.Settings1.SoundIcon.enabled = false;
		this.Settings1.SoundTopButton.enabled = false;
		this.Settings1.TurnMusicOffLabel.enabled = false;
		this.Settings1.SpritePlan.enabled = false;
		this.Settings1.SpriteToturial.enabled = false;
		this.Settings1.LabelPlan.enabled = false;
		this.Settings1.LabelToturial.enabled = false;
		this.Settings1.SpriteTC.enabled = false;
		this.Settings1.LabelTC.enabled = false;
		this.Settings1.SpriteRealHelp.enabled = false;
		this.Settings1.LabelRealHelp.enabled = false;
		this.Settings1.SpritePrivacy.enabled = false;
		this.Settings1.LabelPrivacy.enabled = false;
		foreach (Collider current in this.Settings1.coll)
		{
			current.enabled = false;
		}
	}

	public IEnumerator DestroyToken(CheckboxToken t)
	{
		while (!t.isPlayerPic)
		{
			yield return new WaitForSeconds(0.01f);
		}
		NGUITools.DestroyImmediate(t.gameObject);
		yield return new WaitForSeconds(0.01f);
		yield break;
	}

	/// <summary>
	/// A gift token is destroyed only once both isGiftPic and isPlayerPic are true, checked every
	/// 0.01 s.
	/// </summary>
	public IEnumerator DestroyToken(GiftToken t)
	{
		while (!t.isGiftPic || !t.isPlayerPic)
		{
			yield return new WaitForSeconds(0.01f);
		}
		NGUITools.DestroyImmediate(t.gameObject);
		yield return new WaitForSeconds(0.01f);
		yield break;
	}

	/// <summary>
	/// Star tokens are destroyed right away, without waiting on any flag.
	/// </summary>
	public IEnumerator DestroyToken(StarToken t)
	{
		NGUITools.DestroyImmediate(t.gameObject);
		yield return new WaitForSeconds(0.01f);
		yield break;
	}

	/// <summary>
	/// Shows the first step of the original send-gift popup. It also makes the preloader mark
	/// visible; Animate has been cycling its frames since Start.
	/// </summary>
	public void OnGift()
	{
		this.BottomVip.PreloaderMark.enabled = true;
		this.GiftStep1.SpriteSelect.enabled = true;
		this.GiftStep1.SpriteTitle.enabled = true;
		this.GiftStep1.RightPicture.enabled = true;
		this.GiftStep1.Title.enabled = true;
		this.GiftStep2.collSend.enabled = true;
		this.GiftStep2.CheckBox.enabled = true;
	}

	/// <summary>
	/// Shows the newer send-gift popup. Its gift picture comes from Globals.giftidPicture rather
	/// than from a server reply, and ChooseFriends is started only after every widget is enabled.
	/// </summary>
	public void OnGiftNew()
	{
		this.GiftStepNew.LabelSend.enabled = true;
		this.GiftStepNew.SendButton.enabled = true;
		this.GiftStepNew.collSend.enabled = true;
		this.GiftStepNew.collSend.enabled = true;
		this.GiftStepNew.CheckBox.enabled = true;
		this.GiftStepNew.Background.enabled = true;
		this.GiftStepNew.Label.enabled = true;
		this.GiftStepNew.GiftPicUrl = Globals.giftidPicture;
		this.GiftStepNew.GiftPict = true;
		this.GiftStepNew.GiftPicStep2.enabled = true;
		this.GiftStepNew.LabelNotification.enabled = true;
		this.GiftStepNew.InputSerchSendGift.Background.enabled = true;
		this.GiftStepNew.InputSerchSendGift.Label.enabled = true;
		this.GiftStepNew.InputSerchSendGift.Search.enabled = true;
		this.GiftStepNew.SerchButtonCol.enabled = true;
		this.GiftStepNew.SerchButtonColPress.enabled = true;
		this.GiftStepNew.SpriteSearch.enabled = true;
		this.GiftStepNew.CheckboxAll.checkSprite.enabled = true;
		this.GiftStep1.Title.enabled = true;
		this.GiftStep1.SpriteTitle.enabled = true;
		this.ChooseFriends.state = ChooseFriends.State.start;
	}

	/// <summary>
	/// Shows the settings popup on top of GiftStep1's title widgets, sets the two volume sliders
	/// and enables all colliders in Settings1.coll, mirroring OffSettings.
	/// </summary>
	public void OnSettings()
	{
		this.GiftStep1.TitleLabel.enabled = true;
		this.GiftStep1.RightPicture.enabled = true;
		this.GiftStep1.Title.enabled = true;
		this.Settings1.FXLabel.enabled = true;
		this.Settings1.MusicLabel.enabled = true;
		this.Settings1.FXLabel.enabled = true;
		this.Settings1.MusicLabel.enabled = true;
		this.Settings1.BackgroundFx.enabled = true;
		this.Settings1.ForegroundFx.enabled = true;
		this.Settings1.ThumbFx.enabled = true;
		this.Settings1.BackgroundMusic.enabled = true;
		this.Settings1.ForegroundMusic.enabled = true;
		this.Settings1.ThumbMusic.enabled = true;
		this.Settings1.SoundIcon.enabled = true;
		this.Settings1.SoundTopButton.enabled = true;
		this.Settings1.TurnMusicOffLabel.enabled = true;
		this.Settings1.SpritePlan.enabled = true;
		this.Settings1.SpriteToturial.enabled = true;
		this.Settings1.LabelPlan.enabled = true;
		this.Settings1.LabelToturial.enabled = true;
		this.Settings1.SpriteTC.enabled = true;
		this.Settings1.LabelTC.enabled = true;
		this.Settings1.SpriteRealHelp.enabled = true;
		this.Settings1.LabelRealHelp.enabled = true;
		this.Settings1.SpritePrivacy.enabled = true;
		this.Settings1.LabelPrivacy.enabled = true;
		// MutedOn being true restores the stored volumes; otherwise both sliders show zero. The
		// sliders' OnSliderChange writes the stored volumes, so they are put back after it.
		if (Globals.MutedOn)
		{
			this.Settings1.MusicSlider.sliderValue = Globals.MusicVolume;
			this.Settings1.FxSlider.sliderValue = Globals.FxVolume;
		}
		else
		{
			float musicVolume = Globals.MusicVolume;
			float fxVolume = Globals.FxVolume;
			this.Settings1.MusicSlider.sliderValue = 0f;
			this.Settings1.FxSlider.sliderValue = 0f;
			Globals.MusicVolume = musicVolume;
			Globals.FxVolume = fxVolume;
		}
		this.Settings1.MusicSlider.enabled = true;
		this.Settings1.FxSlider.enabled = true;
		foreach (Collider current in this.Settings1.coll)
		{
			current.enabled = true;
		}
	}

	/// <summary>
	/// Enables nothing; the info popup shows only the frame that OnClick lays out.
	/// </summary>
	public void OnPopUpInfo()
	{
	}

	/// <summary>
	/// Shows the free-coins widgets; OffFreeGift hides the same set.
	/// </summary>
	public void OnFreeCoins()
	{
		this.FreeCoins1.collSend.enabled = true;
		this.FreeCoins1.CheckBox.enabled = true;
		this.FreeCoins1.SerchButtonFreeCol.enabled = true;
		this.FreeCoins1.RightPicture.enabled = true;
		this.FreeCoins1.Title.enabled = true;
		this.FreeCoins1.SpriteGetFree.enabled = true;
		this.FreeCoins1.SpriteTitle.enabled = true;
		this.FreeCoins1.SpriteSearch.enabled = true;
		this.FreeCoins1.LabelNumbers.enabled = true;
		this.FreeCoins1.SendButton.enabled = true;
		this.FreeCoins1.CheckboxAll.checkSprite.enabled = true;
		this.FreeCoins1.Background.enabled = true;
		this.FreeCoins1.Label.enabled = true;
		this.FreeCoins1.SerchButtonFreeColPress.enabled = true;
		this.FreeCoins1.InputSerchFreeCoins.Background.enabled = true;
		this.FreeCoins1.InputSerchFreeCoins.Label.enabled = true;
		this.FreeCoins1.InputSerchFreeCoins.Search.enabled = true;
		this.FreeCoins1.SpriteSearchLabel.enabled = true;
	}

	/// <summary>
	/// Shows the collect-gifts header and the select-all sprite with its collider; OffGiftCollect
	/// hides them.
	/// </summary>
	public void OnGiftCollect()
	{
		this.CollectGifts1.SpriteTitle.enabled = true;
		this.CollectGifts1.LeftPicture.enabled = true;
		this.CollectGifts1.Title.enabled = true;
		this.CollectGifts1.SpriteAll.enabled = true;
		this.CollectGifts1.SpriteAllCol.enabled = true;
	}

	/// <summary>
	/// LeaderButton is drawn, but its collider colLeader is disabled, so the button takes no clicks
	/// from this popup.
	/// </summary>
	public void OnFriends()
	{
		this.Friends1.UserProfileLabel.enabled = true;
		this.Friends1.UserProfile.enabled = true;
		this.Friends1.UserProfilePic.enabled = true;
		this.Friends1.UserProfileCash.enabled = true;
		this.Friends1.Star.enabled = true;
		this.Friends1.SpriteTitle.enabled = true;
		this.Friends1.Title.enabled = true;
		this.Friends1.InviteButton.enabled = true;
		this.Friends1.colInvite.enabled = true;
		this.Friends1.LeaderButton.enabled = true;
		this.Friends1.colLeader.enabled = false;
		this.Friends1.Friends.enabled = true;
	}

	/// <summary>
	/// Parameterless handler of the kind NGUI calls on a clicked object. It replays the stored
	/// PopupID, so while that popup is open the call runs its close branch.
	/// </summary>
	public void OnClick()
	{
		this.OnClick(this.PopupID);
	}

	/// <summary>
	/// Lays out the large frame for the friends popup, disables the exit collider, requests
	/// UserId's friend list and shows the Friends1 profile widgets. The layout checks run in order
	/// and later matches win. With only simulate5G set, the frame sits at (50, -15), scaled 1525 ×
	/// 855, with the exit at x 760. If the device model also matches, position and scale become
	/// (51, -15) and 1439 × 855 while the exit stays at 760.
	/// </summary>
	public void showfriends(long UserId)
	{
		this.PopupBackground.spriteName = "PopUpBig";
		this.PopupBackground.transform.localPosition = new Vector3(40f, -15f, 0f);
		this.PopupBackground.transform.localScale = new Vector3(1460f, 855f, 0f);
		this.PopupExit.transform.localPosition = new Vector3(715f, 360f, -63.94487f);
		if (Globals.simulate5G)
		{
			this.PopupBackground.transform.localPosition = new Vector3(50f, -15f, 0f);
			this.PopupBackground.transform.localScale = new Vector3(1525f, 855f, 0f);
			this.PopupExit.transform.localPosition = new Vector3(760f, 360f, -63.94487f);
		}
		if (Globals.simulate4G || Globals.simulateIPad)
		{
			this.PopupBackground.transform.localPosition = new Vector3(48f, -15f, 0f);
			this.PopupBackground.transform.localScale = new Vector3(1300f, 855f, 0f);
			this.PopupExit.transform.localPosition = new Vector3(650f, 360f, -63.94487f);
		}
		// Device-model substring matches adjust only the frame, not the exit button.
		if (Globals.DeviceModel.Contains("LGE LG-D") || Globals.DeviceModel.Contains("HTC One_M8") || Globals.DeviceModel.Contains("LGE Nexus 5") || Globals.DeviceModel.Contains("Sony C660") || Globals.DeviceModel.Contains("Sony D650"))
		{
			this.PopupBackground.transform.localPosition = new Vector3(51f, -15f, 0f);
			this.PopupBackground.transform.localScale = new Vector3(1439f, 855f, 0f);
		}
		this.PopupExitCol.enabled = false;
		this.GetFriendListInfo(UserId);
		this.OnFriends();
	}

	/// <summary>
	/// Requests the VIP star table and bundle offers for the session; the reply goes to
	/// GetStarInfoResult.
	/// </summary>
	public void GetStarInfo()
	{
		string url = "https://gamehub.example/ashtestwebservice/GroupSlotHandler.ashx?Op=GetStarInfo&Session=" + Globals.client.Session.ToString();
		base.StartCoroutine(Globals.client.getUrL(url, new Client.GetWWW(this.GetStarInfoResult)));
	}

	/// <summary>
	/// Parses the VIP reply. Star2 to Star5 are four optional purchase bundles, each read by an
	/// identical block and handed to the matching BottomVip slot. Star is the benefit table handed
	/// to ChooseStar, which is started last.
	/// </summary>
	public void GetStarInfoResult(string resolt)
	{
		// Writes the raw reply to the Unity log.
		Debug.Log(resolt);
		JSONNode node = JSON.Parse(resolt);
		StarInfoBO starInfoBO = new StarInfoBO();
		starInfoBO.Star = new List<StarBO>();
		InAppBundleFacebookSlotsBO inAppBundleFacebookSlotsBO = new InAppBundleFacebookSlotsBO();
		// A slot whose text reads "null" is stored as null in its BottomVip slot; any other value
		// is read field by field.
		string bundleText = (string)node["Star2"];
		if (bundleText != "null")
		{
			string saleEndText = (string)node["Star2"]["SaleEndFormat"];
			DateTime saleEnd;
			// The sale end has to match the 12-hour pattern with an AM/PM marker exactly, in
			// invariant culture. A 24-hour time, a missing marker or a missing field makes
			// TryParseExact fail, and SaleEnd becomes DateTime.MaxValue instead of throwing.
			if (!DateTime.TryParseExact(saleEndText, "dd/MM/yyyy hh:mm:ss tt", CultureInfo.InvariantCulture, DateTimeStyles.None, out saleEnd))
			{
				inAppBundleFacebookSlotsBO.SaleEnd = DateTime.MaxValue;
			}
			else
			{
				inAppBundleFacebookSlotsBO.SaleEnd = saleEnd;
			}
			// Amounts and StarPoint go through long.Parse, which throws on missing or non-numeric
			// text and ends the whole parse before ChooseStar is started.
			inAppBundleFacebookSlotsBO.AdditionalAmount = long.Parse((string)node["Star2"]["AdditionalAmount"]);
			inAppBundleFacebookSlotsBO.BundleChipsAmount = long.Parse((string)node["Star2"]["BundleChipsAmount"]);
			inAppBundleFacebookSlotsBO.BundleID = (string)node["Star2"]["BundleID"];
			inAppBundleFacebookSlotsBO.BundlePrice = (string)node["Star2"]["BundlePrice"];
			inAppBundleFacebookSlotsBO.BundleType = node["Star2"]["BundleType"].AsInt;
			inAppBundleFacebookSlotsBO.FacebookDescription = (string)node["Star2"]["FacebookDescription"];
			inAppBundleFacebookSlotsBO.BundleDescription = (string)node["Star2"]["BundleDescription"];
			inAppBundleFacebookSlotsBO.FullDescription = (string)node["Star2"]["FullDescription"];
			inAppBundleFacebookSlotsBO.IsActive = node["Star2"]["IsActive"].AsBool;
			inAppBundleFacebookSlotsBO.Picture = (string)node["Star2"]["Picture"];
			inAppBundleFacebookSlotsBO.ProductKey = node["Star2"]["ProductKey"].AsInt;
			inAppBundleFacebookSlotsBO.SaleDescription = (string)node["Star2"]["SaleDescription"];
			inAppBundleFacebookSlotsBO.SmallPicture = (string)node["Star2"]["SmallPicture"];
			inAppBundleFacebookSlotsBO.StarPoint = long.Parse((string)node["Star2"]["StarPoint"]);
			inAppBundleFacebookSlotsBO.StarPercent = node["Star2"]["StarPercent"].AsInt;
			inAppBundleFacebookSlotsBO.StarUp = node["Star2"]["StarUp"].AsInt;
			inAppBundleFacebookSlotsBO.Level = node["Star2"]["Level"].AsInt;
			starInfoBO.Star2 = inAppBundleFacebookSlotsBO;
		}
		else
		{
			starInfoBO.Star2 = null;
		}
		// Star3 repeats the Star2 block with its own fields and goes to BottomVip slot 3.
		InAppBundleFacebookSlotsBO inAppBundleFacebookSlotsBO2 = new InAppBundleFacebookSlotsBO();
		string bundleText2 = (string)node["Star3"];
		if (bundleText2 != "null")
		{
			string saleEndText2 = (string)node["Star3"]["SaleEndFormat"];
			DateTime saleEnd2;
			if (!DateTime.TryParseExact(saleEndText2, "dd/MM/yyyy hh:mm:ss tt", CultureInfo.InvariantCulture, DateTimeStyles.None, out saleEnd2))
			{
				inAppBundleFacebookSlotsBO2.SaleEnd = DateTime.MaxValue;
			}
			else
			{
				inAppBundleFacebookSlotsBO2.SaleEnd = saleEnd2;
			}
			inAppBundleFacebookSlotsBO2.AdditionalAmount = long.Parse((string)node["Star3"]["AdditionalAmount"]);
			inAppBundleFacebookSlotsBO2.BundleChipsAmount = long.Parse((string)node["Star3"]["BundleChipsAmount"]);
			inAppBundleFacebookSlotsBO2.BundleID = (string)node["Star3"]["BundleID"];
			inAppBundleFacebookSlotsBO2.BundlePrice = (string)node["Star3"]["BundlePrice"];
			inAppBundleFacebookSlotsBO2.BundleType = node["Star3"]["BundleType"].AsInt;
			inAppBundleFacebookSlotsBO2.FacebookDescription = (string)node["Star3"]["FacebookDescription"];
			inAppBundleFacebookSlotsBO2.BundleDescription = (string)node["Star3"]["BundleDescription"];
			inAppBundleFacebookSlotsBO2.FullDescription = (string)node["Star3"]["FullDescription"];
			inAppBundleFacebookSlotsBO2.IsActive = node["Star3"]["IsActive"].AsBool;
			inAppBundleFacebookSlotsBO2.Picture = (string)node["Star3"]["Picture"];
			inAppBundleFacebookSlotsBO2.ProductKey = node["Star3"]["ProductKey"].AsInt;
			inAppBundleFacebookSlotsBO2.SaleDescription = (string)node["Star3"]["SaleDescription"];
			inAppBundleFacebookSlotsBO2.SmallPicture = (string)node["Star3"]["SmallPicture"];
			inAppBundleFacebookSlotsBO2.StarPoint = long.Parse((string)node["Star3"]["StarPoint"]);
			inAppBundleFacebookSlotsBO2.StarPercent = node["Star3"]["StarPercent"].AsInt;
			inAppBundleFacebookSlotsBO2.StarUp = node["Star3"]["StarUp"].AsInt;
			inAppBundleFacebookSlotsBO2.Level = node["Star3"]["Level"].AsInt;
			starInfoBO.Star3 = inAppBundleFacebookSlotsBO2;
		}
		else
		{
			starInfoBO.Star3 = null;
		}
		// Star4 repeats the same block and goes to slot 4.
		InAppBundleFacebookSlotsBO inAppBundleFacebookSlotsBO3 = new InAppBundleFacebookSlotsBO();
		string bundleText3 = (string)node["Star4"];
		if (bundleText3 != "null")
		{
			string saleEndText3 = (string)node["Star4"]["SaleEndFormat"];
			DateTime saleEnd3;
			if (!DateTime.TryParseExact(saleEndText3, "dd/MM/yyyy hh:mm:ss tt", CultureInfo.InvariantCulture, DateTimeStyles.None, out saleEnd3))
			{
				inAppBundleFacebookSlotsBO3.SaleEnd = DateTime.MaxValue;
			}
			else
			{
				inAppBundleFacebookSlotsBO3.SaleEnd = saleEnd3;
			}
			inAppBundleFacebookSlotsBO3.AdditionalAmount = long.Parse((string)node["Star4"]["AdditionalAmount"]);
			inAppBundleFacebookSlotsBO3.BundleChipsAmount = long.Parse((string)node["Star4"]["BundleChipsAmount"]);
			inAppBundleFacebookSlotsBO3.BundleID = (string)node["Star4"]["BundleID"];
			inAppBundleFacebookSlotsBO3.BundlePrice = (string)node["Star4"]["BundlePrice"];
			inAppBundleFacebookSlotsBO3.BundleType = node["Star4"]["BundleType"].AsInt;
			inAppBundleFacebookSlotsBO3.FacebookDescription = (string)node["Star4"]["FacebookDescription"];
			inAppBundleFacebookSlotsBO3.BundleDescription = (string)node["Star4"]["BundleDescription"];
			inAppBundleFacebookSlotsBO3.FullDescription = (string)node["Star4"]["FullDescription"];
			inAppBundleFacebookSlotsBO3.IsActive = node["Star4"]["IsActive"].AsBool;
			inAppBundleFacebookSlotsBO3.Picture = (string)node["Star4"]["Picture"];
			inAppBundleFacebookSlotsBO3.ProductKey = node["Star4"]["ProductKey"].AsInt;
			inAppBundleFacebookSlotsBO3.SaleDescription = (string)node["Star4"]["SaleDescription"];
			inAppBundleFacebookSlotsBO3.SmallPicture = (string)node["Star4"]["SmallPicture"];
			inAppBundleFacebookSlotsBO3.StarPoint = long.Parse((string)node["Star4"]["StarPoint"]);
			inAppBundleFacebookSlotsBO3.StarPercent = node["Star4"]["StarPercent"].AsInt;
			inAppBundleFacebookSlotsBO3.StarUp = node["Star4"]["StarUp"].AsInt;
			inAppBundleFacebookSlotsBO3.Level = node["Star4"]["Level"].AsInt;
			starInfoBO.Star4 = inAppBundleFacebookSlotsBO3;
		}
		else
		{
			starInfoBO.Star4 = null;
		}
		// Star5 repeats the same block and goes to slot 5.
		InAppBundleFacebookSlotsBO inAppBundleFacebookSlotsBO4 = new InAppBundleFacebookSlotsBO();
		string bundleText4 = (string)node["Star5"];
		if (bundleText4 != "null")
		{
			string saleEndText4 = (string)node["Star5"]["SaleEndFormat"];
			DateTime saleEnd4;
			if (!DateTime.TryParseExact(saleEndText4, "dd/MM/yyyy hh:mm:ss tt", CultureInfo.InvariantCulture, DateTimeStyles.None, out saleEnd4))
			{
				inAppBundleFacebookSlotsBO4.SaleEnd = DateTime.MaxValue;
			}
			else
			{
				inAppBundleFacebookSlotsBO4.SaleEnd = saleEnd4;
			}
			inAppBundleFacebookSlotsBO4.AdditionalAmount = long.Parse((string)node["Star5"]["AdditionalAmount"]);
			inAppBundleFacebookSlotsBO4.BundleChipsAmount = long.Parse((string)node["Star5"]["BundleChipsAmount"]);
			inAppBundleFacebookSlotsBO4.BundleID = (string)node["Star5"]["BundleID"];
			inAppBundleFacebookSlotsBO4.BundlePrice = (string)node["Star5"]["BundlePrice"];
			inAppBundleFacebookSlotsBO4.BundleType = node["Star5"]["BundleType"].AsInt;
			inAppBundleFacebookSlotsBO4.FacebookDescription = (string)node["Star5"]["FacebookDescription"];
			inAppBundleFacebookSlotsBO4.BundleDescription = (string)node["Star5"]["BundleDescription"];
			inAppBundleFacebookSlotsBO4.FullDescription = (string)node["Star5"]["FullDescription"];
			inAppBundleFacebookSlotsBO4.IsActive = node["Star5"]["IsActive"].AsBool;
			inAppBundleFacebookSlotsBO4.Picture = (string)node["Star5"]["Picture"];
			inAppBundleFacebookSlotsBO4.ProductKey = node["Star5"]["ProductKey"].AsInt;
			inAppBundleFacebookSlotsBO4.SaleDescription = (string)node["Star5"]["SaleDescription"];
			inAppBundleFacebookSlotsBO4.SmallPicture = (string)node["Star5"]["SmallPicture"];
			inAppBundleFacebookSlotsBO4.StarPoint = long.Parse((string)node["Star5"]["StarPoint"]);
			inAppBundleFacebookSlotsBO4.StarPercent = node["Star5"]["StarPercent"].AsInt;
			inAppBundleFacebookSlotsBO4.StarUp = node["Star5"]["StarUp"].AsInt;
			inAppBundleFacebookSlotsBO4.Level = node["Star5"]["Level"].AsInt;
			starInfoBO.Star5 = inAppBundleFacebookSlotsBO4;
		}
		else
		{
			starInfoBO.Star5 = null;
		}
		// An empty Star array gives an empty table, and ChooseStar is still started.
		JSONNode stars = node["Star"];
		int count = stars.Count;
		for (int i = 0; i < count; i++)
		{
			StarBO item = new StarBO();
			// Benefit is an int cast to StarBO.BenefitType; the five per-level values are kept as
			// text for each row.
			item.Benefit = (StarBO.BenefitType)node["Star"][i]["Benefit"].AsInt;
			item.Info_Text = (string)node["Star"][i]["Info_Text"];
			item.Star1 = (string)node["Star"][i]["Star1"];
			item.Star2 = (string)node["Star"][i]["Star2"];
			item.Star3 = (string)node["Star"][i]["Star3"];
			item.Star4 = (string)node["Star"][i]["Star4"];
			item.Star5 = (string)node["Star"][i]["Star5"];
			item.Invisble = node["Star"][i]["Invisble"].AsInt;
			starInfoBO.Star.Add(item);
		}
		// The table and all four slots are assigned before ChooseStar.state is set to start.
		this.ChooseStar.StarObject = starInfoBO.Star;
		this.BottomVip.InAppBundleFacebookSlots2 = starInfoBO.Star2;
		this.BottomVip.InAppBundleFacebookSlots3 = starInfoBO.Star3;
		this.BottomVip.InAppBundleFacebookSlots4 = starInfoBO.Star4;
		this.BottomVip.InAppBundleFacebookSlots5 = starInfoBO.Star5;
		this.ChooseStar.state = ChooseStar.State.start;
	}

	/// <summary>
	/// Shows the shared frame and exit button and disables the three Menu buttons. Enabling
	/// PopupBackground here is what makes the next OnClick take the close branch. Most open
	/// branches then move or resize the frame, and many disable the exit collider again.
	/// </summary>
	public void on()
	{
		this.GiftStep1.Title.spriteName = "Title@2x~iphone";
		this.PopupExitCol.enabled = true;
		this.PopupBackground.enabled = true;
		this.PopupExit.enabled = true;
		this.Menu.EnableLevelsButton = false;
		this.Menu.EnableiButtonButton = false;
		this.Menu.EnableMenuFeturesButton = false;
	}

	/// <summary>
	/// Opens or closes the popup named by buttonid. If PopupBackground is disabled, it calls on()
	/// and runs the open branch for that id; otherwise it runs the close branch for the id just
	/// stored. The id checks are separate ifs, but the ids differ, so at most one branch per side
	/// runs. An id with no open branch shows just the empty frame and overlay.
	/// </summary>
	public void OnClick(string buttonid)
	{
		// The overlay is cleared on every call; the open branch turns it on again further down for
		// the popups that use it.
		this.HideBackground.enabled = false;
		// Stored before branching, so a later close replays this id.
		this.PopupID = buttonid;
		if (!this.PopupBackground.enabled)
		{
			this.on();
			// The overlay is enlarged to the same scale on the simulated 5G, 4G and simulateIPad
			// screens.
			if (Globals.simulate5G)
			{
				this.HideBackground.transform.localScale = new Vector3(1570f, 880f, 1.22964f);
			}
			if (Globals.simulate4G || Globals.simulateIPad)
			{
				this.HideBackground.transform.localScale = new Vector3(1570f, 880f, 1.22964f);
			}
			// Send Gifts: the exit collider stays off until GetGiftsAndFriendsToSendGiftResolt
			// turns it on after the reply is parsed. The GiftStep1 title and picture are set to
			// this popup's size before the request starts.
			if (this.PopupID == "Send Gifts")
			{
				this.PopupExitCol.enabled = false;
				this.GiftStep1.isClose = false;
				this.GiftStep1.RightPicture.spriteName = "giftBox@2x~iphone";
				this.PopupBackground.spriteName = "PopUpBig";
				this.PopupBackground.transform.localPosition = new Vector3(40f, -15f, 0f);
				this.PopupBackground.transform.localScale = new Vector3(1460f, 855f, 0f);
				this.PopupExit.transform.localPosition = new Vector3(715f, 360f, -63.94487f);
				this.GiftStep1.Title.transform.localPosition = new Vector3(0f, 8.5f, 12.95157f);
				this.GiftStep1.Title.transform.localScale = new Vector3(8f, 1.9f, 1f);
				this.GiftStep1.RightPicture.transform.localPosition = new Vector3(3.8f, 8.5f, 12.95159f);
				this.GiftStep1.RightPicture.transform.localScale = new Vector3(0.8039666f, 3.362813f, 1f);
				// Screen overrides run in order and the last match wins. With simulate4G set, the
				// frame is at (48, -15) scaled 1300 × 855 with the exit at x 650, even if
				// simulate5G is also set.
				if (Globals.simulate5G)
				{
					this.PopupBackground.transform.localPosition = new Vector3(50f, -15f, 0f);
					this.PopupBackground.transform.localScale = new Vector3(1525f, 855f, 0f);
					this.PopupExit.transform.localPosition = new Vector3(760f, 360f, -63.94487f);
				}
				if (Globals.simulate4G || Globals.simulateIPad)
				{
					this.PopupBackground.transform.localPosition = new Vector3(48f, -15f, 0f);
					this.PopupBackground.transform.localScale = new Vector3(1300f, 855f, 0f);
					this.PopupExit.transform.localPosition = new Vector3(650f, 360f, -63.94487f);
				}
				if (Globals.DeviceModel.Contains("LGE LG-D") || Globals.DeviceModel.Contains("HTC One_M8") || Globals.DeviceModel.Contains("LGE Nexus 5") || Globals.DeviceModel.Contains("Sony C660") || Globals.DeviceModel.Contains("Sony D650"))
				{
					this.PopupBackground.transform.localPosition = new Vector3(51f, -15f, 0f);
					this.PopupBackground.transform.localScale = new Vector3(1439f, 855f, 0f);
				}
				this.GetGiftsAndFriendsToSendGift();
				this.OnGift();
			}
			// Send Gifts New: same frame layout as Send Gifts but no request; OnGiftNew shows the
			// widgets and starts ChooseFriends.
			if (this.PopupID == "Send Gifts New")
			{
				this.PopupExitCol.enabled = false;
				this.PopupBackground.spriteName = "PopUpBig";
				this.PopupBackground.transform.localPosition = new Vector3(40f, -15f, 0f);
				this.PopupBackground.transform.localScale = new Vector3(1460f, 855f, 0f);
				this.PopupExit.transform.localPosition = new Vector3(715f, 360f, -63.94487f);
				if (Globals.simulate5G)
				{
					this.PopupBackground.transform.localPosition = new Vector3(50f, -15f, 0f);
					this.PopupBackground.transform.localScale = new Vector3(1525f, 855f, 0f);
					this.PopupExit.transform.localPosition = new Vector3(760f, 360f, -63.94487f);
				}
				if (Globals.simulate4G || Globals.simulateIPad)
				{
					this.PopupBackground.transform.localPosition = new Vector3(48f, -15f, 0f);
					this.PopupBackground.transform.localScale = new Vector3(1300f, 855f, 0f);
					this.PopupExit.transform.localPosition = new Vector3(650f, 360f, -63.94487f);
				}
				if (Globals.DeviceModel.Contains("LGE LG-D") || Globals.DeviceModel.Contains("HTC One_M8") || Globals.DeviceModel.Contains("LGE Nexus 5") || Globals.DeviceModel.Contains("Sony C660") || Globals.DeviceModel.Contains("Sony D650"))
				{
					this.PopupBackground.transform.localPosition = new Vector3(51f, -15f, 0f);
					this.PopupBackground.transform.localScale = new Vector3(1439f, 855f, 0f);
				}
				this.OnGiftNew();
			}
			// Collect Gifts: the menu buttons are turned off again (on() has already done so) and
			// the exit collider is disabled. The CollectGifts1 title and picture are moved to this
			// popup's layout, with a smaller picture on the 4G and simulateIPad screens. Then
			// GetMyGifts fetches the list.
			if (this.PopupID == "Collect Gifts")
			{
				this.Menu.EnableLevelsButton = false;
				this.Menu.EnableiButtonButton = false;
				this.Menu.EnableMenuFeturesButton = false;
				this.PopupBackground.spriteName = "PopUpBig";
				this.PopupBackground.transform.localPosition = new Vector3(40f, -15f, 0f);
				this.PopupBackground.transform.localScale = new Vector3(1460f, 855f, 0f);
				this.PopupExit.transform.localPosition = new Vector3(715f, 360f, -63.94487f);
				this.PopupExitCol.enabled = false;
				this.CollectGifts1.Title.transform.localPosition = new Vector3(10.08289f, 355f, 12.95157f);
				this.CollectGifts1.Title.transform.localScale = new Vector3(1000.086f, 60f, 1f);
				this.CollectGifts1.LeftPicture.spriteName = "GiftBox";
				this.CollectGifts1.LeftPicture.transform.localPosition = new Vector3(-500f, -60f, 0f);
				this.CollectGifts1.LeftPicture.transform.localScale = new Vector3(330f, 420f, 1f);
				if (Globals.simulate5G)
				{
					this.PopupBackground.transform.localPosition = new Vector3(50f, -15f, 0f);
					this.PopupBackground.transform.localScale = new Vector3(1525f, 855f, 0f);
					this.PopupExit.transform.localPosition = new Vector3(760f, 360f, -63.94487f);
				}
				if (Globals.simulate4G || Globals.simulateIPad)
				{
					this.PopupBackground.transform.localPosition = new Vector3(48f, -15f, 0f);
					this.PopupBackground.transform.localScale = new Vector3(1300f, 855f, 0f);
					this.PopupExit.transform.localPosition = new Vector3(650f, 360f, -63.94487f);
					this.CollectGifts1.LeftPicture.transform.localScale = new Vector3(250f, 320f, 1f);
					this.CollectGifts1.LeftPicture.transform.localPosition = new Vector3(-460f, -60f, 0f);
				}
				if (Globals.DeviceModel.Contains("LGE LG-D") || Globals.DeviceModel.Contains("HTC One_M8") || Globals.DeviceModel.Contains("LGE Nexus 5") || Globals.DeviceModel.Contains("Sony C660") || Globals.DeviceModel.Contains("Sony D650"))
				{
					this.PopupBackground.transform.localPosition = new Vector3(51f, -15f, 0f);
					this.PopupBackground.transform.localScale = new Vector3(1439f, 855f, 0f);
				}
				this.GetMyGifts();
				this.Menu.GetMyGiftsCountAppId();
				this.OnGiftCollect();
			}
			// Show Friends always opens on the signed-in user's own list, taken from
			// Globals.client.uGameBO.UserId.
			if (this.PopupID == "Show Friends")
			{
				this.showfriends(Globals.client.uGameBO.UserId);
			}
			// PopUpInfo uses a small frame centred at the origin.
			if (this.PopupID == "PopUpInfo")
			{
				this.PopupBackground.spriteName = "PopUpBig";
				this.PopupBackground.transform.localPosition = new Vector3(0f, 0f, 0f);
				this.PopupBackground.transform.localScale = new Vector3(674f, 458f, 0f);
				this.PopupExit.transform.localPosition = new Vector3(323.5059f, 214.7246f, -63.94487f);
				this.OnPopUpInfo();
			}
			// FreeCoins: frame laid out like the gift popups, exit collider off, widgets from
			// OnFreeCoins; OffFreeGift undoes them.
			if (this.PopupID == "FreeCoins")
			{
				this.Menu.EnableLevelsButton = false;
				this.Menu.EnableiButtonButton = false;
				this.Menu.EnableMenuFeturesButton = false;
				this.PopupExitCol.enabled = false;
				this.PopupBackground.spriteName = "PopUpBig";
				this.PopupBackground.transform.localPosition = new Vector3(40f, -15f, 0f);
				this.PopupBackground.transform.localScale = new Vector3(1460f, 855f, 0f);
				this.PopupExit.transform.localPosition = new Vector3(715f, 360f, -63.94487f);
				if (Globals.simulate5G)
				{
					this.PopupBackground.transform.localPosition = new Vector3(50f, -15f, 0f);
					this.PopupBackground.transform.localScale = new Vector3(1525f, 855f, 0f);
					this.PopupExit.transform.localPosition = new Vector3(760f, 360f, -63.94487f);
				}
				if (Globals.simulate4G || Globals.simulateIPad)
				{
					this.PopupBackground.transform.localPosition = new Vector3(48f, -15f, 0f);
					this.PopupBackground.transform.localScale = new Vector3(1300f, 855f, 0f);
					this.PopupExit.transform.localPosition = new Vector3(650f, 360f, -63.94487f);
				}
				if (Globals.DeviceModel.Contains("LGE LG-D") || Globals.DeviceModel.Contains("HTC One_M8") || Globals.DeviceModel.Contains("LGE Nexus 5") || Globals.DeviceModel.Contains("Sony C660") || Globals.DeviceModel.Contains("Sony D650"))
				{
					this.PopupBackground.transform.localPosition = new Vector3(51f, -15f, 0f);
					this.PopupBackground.transform.localScale = new Vector3(1439f, 855f, 0f);
				}
				this.OnFreeCoins();
			}
			// Vip: the star request starts before the layout is set. The widgets are enabled here,
			// while the table and bundles arrive through GetStarInfoResult once getUrL delivers
			// the reply.
			if (this.PopupID == "Vip")
			{
				this.PopupExitCol.enabled = false;
				this.GetStarInfo();
				this.PopupBackground.spriteName = "PopUpBig";
				this.PopupBackground.transform.localPosition = new Vector3(48f, -47f, 0f);
				this.PopupBackground.transform.localScale = new Vector3(1300f, 785f, 0f);
				this.PopupExit.transform.localPosition = new Vector3(730f, 373f, -63.94487f);
				this.Vip1.SpriteTopRow.enabled = true;
				this.Vip1.GetLabel.enabled = true;
				this.Vip1.UISlider.enabled = true;
				this.Vip1.Background.enabled = true;
				this.Vip1.Foreground.enabled = true;
				this.Vip1.ProgressBarcenter.enabled = true;
				this.Vip1.StarBefore.enabled = true;
				this.Vip1.StarAfter.enabled = true;
				this.Vip1.SpriteHeader.enabled = true;
				this.Vip1.SpritePrice.enabled = true;
				this.Vip1.SpritePorcahse.enabled = true;
				this.Vip1.LabelPorchasecoins.enabled = true;
				this.Vip1.LabelPrice.enabled = true;
				// getpro is raised after all Vip1 widgets are enabled.
				this.Vip1.getpro = true;
				// On 5G the header is widened and the exit moved to x 790; the frame keeps the
				// base Vip position and scale.
				if (Globals.simulate5G)
				{
					this.Vip1.SpriteHeader.transform.localScale = new Vector3(1570f, 64.86337f, 1f);
					this.Vip1.SpriteHeader.transform.localPosition = new Vector3(41f, 373f, 0f);
					this.PopupBackground.transform.localPosition = new Vector3(48f, -47f, 0f);
					this.PopupExit.transform.localPosition = new Vector3(790f, 372f, -63.94487f);
					this.PopupBackground.transform.localScale = new Vector3(1300f, 785f, 0f);
				}
				if (Globals.simulate4G || Globals.simulateIPad)
				{
					this.Vip1.SpriteHeader.transform.localPosition = new Vector3(41f, 373f, 0f);
					this.PopupBackground.transform.localPosition = new Vector3(48f, -47f, 0f);
					this.PopupBackground.transform.localScale = new Vector3(1300f, 785f, 0f);
					this.PopupExit.transform.localPosition = new Vector3(650f, 372f, -63.94487f);
				}
			}
			// LeaderBoard: MeButtonLeader.OnClick runs first, then the static ShowLeader index
			// window is set to 3 and 11 on every open. The friends button is shown with its
			// collider off, while the all-players button and the arrows are clickable.
			if (this.PopupID == "LeaderBoard")
			{
				this.MeButtonLeader.OnClick();
				this.PopupBackground.spriteName = "PopUpBig";
				this.PopupBackground.transform.localPosition = new Vector3(40f, -15f, 0f);
				this.PopupBackground.transform.localScale = new Vector3(1460f, 855f, 0f);
				this.PopupExit.transform.localPosition = new Vector3(715f, 360f, -63.94487f);
				ShowLeader.StartIndex = 3;
				ShowLeader.LastIndex = 11;
				this.LeaderBoard1.SpriteBackGround1.enabled = true;
				this.LeaderBoard1.SpriteStar1.enabled = true;
				this.LeaderBoard1.UserProfileCash1.enabled = true;
				this.LeaderBoard1.UserProfileLabel1.enabled = true;
				this.LeaderBoard1.UserProfilePic1.enabled = true;
				this.LeaderBoard1.SpriteBackGround2.enabled = true;
				this.LeaderBoard1.SpriteStar2.enabled = true;
				this.LeaderBoard1.UserProfileCash2.enabled = true;
				this.LeaderBoard1.UserProfileLabel2.enabled = true;
				this.LeaderBoard1.UserProfilePic2.enabled = true;
				this.LeaderBoard1.SpriteBackGround3.enabled = true;
				this.LeaderBoard1.SpriteStar3.enabled = true;
				this.LeaderBoard1.UserProfileCash3.enabled = true;
				this.LeaderBoard1.UserProfileLabel3.enabled = true;
				this.LeaderBoard1.UserProfilePic3.enabled = true;
				this.LeaderBoard1.FriendsButton.enabled = true;
				this.LeaderBoard1.LeftSprite.enabled = true;
				this.LeaderBoard1.RightSprite.enabled = true;
				this.LeaderBoard1.LeftSpriteCol.enabled = true;
				this.LeaderBoard1.RightSpriteCol.enabled = true;
				this.LeaderBoard1.LeftSpriteBegin.enabled = true;
				this.LeaderBoard1.LeftSpriteBeginCol.enabled = true;
				this.LeaderBoard1.RightSpriteMe.enabled = true;
				this.LeaderBoard1.RightSpriteMeCol.enabled = true;
				this.LeaderBoard1.FriendsButtonCol.enabled = false;
				this.LeaderBoard1.AllButtonSprite.enabled = true;
				this.LeaderBoard1.AllButtonCol.enabled = true;
				this.LeaderBoard1.SpriteLeaderBoard.enabled = true;
				if (Globals.simulate5G)
				{
					this.PopupBackground.transform.localPosition = new Vector3(50f, -15f, 0f);
					this.PopupBackground.transform.localScale = new Vector3(1525f, 855f, 0f);
					this.PopupExit.transform.localPosition = new Vector3(760f, 360f, -63.94487f);
				}
				if (Globals.simulate4G || Globals.simulateIPad)
				{
					this.PopupBackground.transform.localPosition = new Vector3(48f, -15f, 0f);
					this.PopupBackground.transform.localScale = new Vector3(1300f, 855f, 0f);
					this.PopupExit.transform.localPosition = new Vector3(650f, 360f, -63.94487f);
				}
				if (Globals.DeviceModel.Contains("LGE LG-D") || Globals.DeviceModel.Contains("HTC One_M8") || Globals.DeviceModel.Contains("LGE Nexus 5") || Globals.DeviceModel.Contains("Sony C660") || Globals.DeviceModel.Contains("Sony D650"))
				{
					this.PopupBackground.transform.localPosition = new Vector3(51f, -15f, 0f);
					this.PopupBackground.transform.localScale = new Vector3(1439f, 855f, 0f);
				}
			}
			// Overlay on for every popup opened above. The Settings, Online and Help branches come
			// after this line and turn it off again; placed before it, they would leave the
			// overlay showing.
			this.HideBackground.enabled = true;
			// Settings borrows GiftStep1's title label and right picture, retitled "Settings" and
			// resized; OffSettings hides them again.
			if (this.PopupID == "Settings")
			{
				this.HideBackground.enabled = false;
				this.PopupBackground.spriteName = "PopUpBig";
				this.GiftStep1.TitleLabel.text = "Settings";
				this.GiftStep1.RightPicture.spriteName = "logoSettings@2x~iphone";
				this.PopupBackground.transform.localPosition = new Vector3(5f, 10f, 0f);
				this.PopupBackground.transform.localScale = new Vector3(674f, 550f, 0f);
				this.PopupExit.transform.localPosition = new Vector3(323.5059f, 270f, -63.94487f);
				this.GiftStep1.Title.transform.localPosition = new Vector3(0.07150926f, 6.881667f, 12.95159f);
				this.GiftStep1.Title.transform.localScale = new Vector3(3.93678f, 1.394154f, 1f);
				this.GiftStep1.RightPicture.transform.localPosition = new Vector3(1.786442f, 6.964233f, 12.95159f);
				this.GiftStep1.RightPicture.transform.localScale = new Vector3(0.673863f, 2.818619f, 1f);
				this.OnSettings();
			}
			// Online logs an "opened" event with a "play with friend" value of "null". It switches
			// the frame to the lobby sprite and hides the exit sprite, leaving the exit collider
			// as on() set it.
			if (this.PopupID == "Online")
			{
				this.dict = new Dictionary<string, string>();
				this.dictAndroid = new Dictionary<string, string>();
				this.dict["play with friend"] = "null";
				this.dictAndroid["play with friend"] = "null";
				this.dict["action"] = "opened";
				this.dictAndroid["action"] = "opened";
				Localytics.tagEventWithAttributes("play with friends popup", this.dictAndroid);
				this.HideBackground.enabled = false;
				this.PopupBackground.spriteName = "LobbyPopUp";
				this.Online1.SpriteNo.enabled = true;
				this.Online1.SpriteYes.enabled = true;
				this.Online1.SpriteNoCol.enabled = true;
				this.Online1.SpriteYesCol.enabled = true;
				this.PopupBackground.transform.localPosition = new Vector3(10f, 40f, 0f);
				this.PopupBackground.transform.localScale = new Vector3(674f, 314f, 0f);
				this.PopupExit.enabled = false;
			}
			// Help does not use the popup frame. It disables PopupBackground again, so the next
			// OnClick takes the open branch rather than a close branch, and Menu's tutorial prompt
			// widgets are shown instead, with the menu buttons left disabled. The close branch has
			// no Help case.
			if (this.PopupID == "Help")
			{
				this.HideBackground.enabled = false;
				this.PopupExit.enabled = false;
				this.PopupExitCol.enabled = false;
				this.PopupBackground.enabled = false;
				this.Menu.EnableLevelsButton = false;
				this.Menu.EnableiButtonButton = false;
				this.Menu.EnableMenuFeturesButton = false;
				this.Menu.Spritestart.enabled = true;
				this.Menu.LabelstartCol.enabled = true;
				this.Menu.SpriteBackGround.enabled = true;
				this.Menu.LabelTotWelcome.enabled = true;
				this.Menu.LabelTotWelcome.transform.localPosition = new Vector3(3f, 218f, -100f);
				this.Menu.LabelTotWelcome.transform.localScale = new Vector3(55f, 58f, 1f);
				this.Menu.LabelTot.enabled = true;
				this.Menu.Labelstart.enabled = true;
				this.Menu.LabelLater.enabled = true;
				this.Menu.LabelLaterCol.enabled = true;
				this.Menu.SpriteLater.enabled = true;
				this.Menu.LabelTot.transform.localPosition = new Vector3(6.14685f, 15f, -100f);
				this.Menu.LabelTot.transform.localScale = new Vector3(42f, 45f, 1f);
				this.Menu.LabelTot.text = "Before you start, we will show\nyou how to play Slot & Party\nThe #1 MULTI-PLAYER slot!\n\nFollow the instructions and collect\nYOUR SPECIAL GIFT!";
				this.Menu.Spritemark.transform.localPosition = new Vector3(-348.0757f, 192.7985f, -89.99992f);
				this.Menu.Spritemark.transform.localScale = new Vector3(40.89134f, 34.29596f, 2.338877f);
				this.Menu.Spritemark.transform.localRotation = Quaternion.Euler(0f, 0f, 90f);
				this.Menu.SpriteBackGround.transform.localPosition = new Vector3(3f, 4f, -90f);
				this.Menu.SpriteBackGround.transform.localScale = new Vector3(672.7682f, 523f, 0f);
			}
		}
		else
		{
			// Close branch: the overlay and exit collider go off first, whatever the id.
			this.HideBackground.enabled = false;
			this.PopupExitCol.enabled = false;
			// Send Gifts closes without an analytics event.
			if (this.PopupID == "Send Gifts")
			{
				this.OffGift();
			}
			// Send Gifts New logs a "send gifts" close with gift, turned and to set to "null". It
			// then sets the CollectGifts1 title and picture and GiftStep1's title back to a
			// smaller layout before OffGiftNew hides the widgets. The menu buttons are re-enabled
			// here as well as inside OffGiftNew.
			if (this.PopupID == "Send Gifts New")
			{
				this.dict = new Dictionary<string, string>();
				this.dictAndroid = new Dictionary<string, string>();
				this.dict["action"] = "close";
				this.dictAndroid["action"] = "close";
				this.dict["gift"] = "null";
				this.dictAndroid["gift"] = "null";
				this.dict["turned"] = "null";
				this.dictAndroid["turned"] = "null";
				this.dict["to"] = "null";
				this.dictAndroid["to"] = "null";
				Localytics.tagEventWithAttributes("send gifts", this.dictAndroid);
				this.CollectGifts1.LeftPicture.spriteName = "giftBox@2x~iphone";
				this.CollectGifts1.Title.transform.localPosition = new Vector3(10.08289f, 144.6578f, 12.95157f);
				this.CollectGifts1.Title.transform.localScale = new Vector3(555.086f, 46.00717f, 1f);
				this.CollectGifts1.LeftPicture.transform.localPosition = new Vector3(-247.4204f, 147.3822f, 12.95157f);
				this.CollectGifts1.LeftPicture.transform.localScale = new Vector3(95.0148f, 93.01433f, 1f);
				this.GiftStep1.Title.transform.localPosition = new Vector3(0.07150927f, 4.383569f, 12.95159f);
				this.GiftStep1.Title.transform.localScale = new Vector3(3.93678f, 1.394154f, 1f);
				this.GiftStep1.RightPicture.transform.localPosition = new Vector3(1.786442f, 4.46613f, 12.95159f);
				this.GiftStep1.RightPicture.transform.localScale = new Vector3(0.673863f, 2.818619f, 1f);
				this.OffGiftNew();
				this.Menu.EnableLevelsButton = true;
				this.Menu.EnableiButtonButton = true;
				this.Menu.EnableMenuFeturesButton = true;
			}
			// Collect Gifts and Show Friends close through coroutines. Until those coroutines
			// disable PopupBackground, OnClick still counts the popup as open.
			if (this.PopupID == "Collect Gifts")
			{
				this.dict = new Dictionary<string, string>();
				this.dictAndroid = new Dictionary<string, string>();
				this.dict["action"] = "close";
				this.dictAndroid["action"] = "close";
				Localytics.tagEventWithAttributes("collect gifts", this.dictAndroid);
				base.StartCoroutine(this.OffGiftCollect());
			}
			if (this.PopupID == "Show Friends")
			{
				this.dict = new Dictionary<string, string>();
				this.dictAndroid = new Dictionary<string, string>();
				this.dict["action"] = "close";
				this.dictAndroid["action"] = "close";
				Localytics.tagEventWithAttributes("friends", this.dictAndroid);
				base.StartCoroutine(this.OffFriends());
			}
			if (this.PopupID == "Settings")
			{
				this.OffSettings();
			}
			// PopUpInfo closes inline: the frame, the exit and the PopUpInfo1 title and next-level
			// labels are hidden, and the menu buttons come back.
			if (this.PopupID == "PopUpInfo")
			{
				this.PopupBackground.enabled = false;
				this.PopupExit.enabled = false;
				this.Menu.EnableLevelsButton = true;
				this.Menu.EnableiButtonButton = true;
				this.Menu.EnableMenuFeturesButton = true;
				this.PopUpInfo1.NextLevelLabel.enabled = false;
				this.PopUpInfo1.NextLevelBonusLabel.enabled = false;
				this.PopUpInfo1.NextLevelBetLabel.enabled = false;
				this.PopUpInfo1.NextLevelPointsLabel.enabled = false;
				this.PopUpInfo1.title.enabled = false;
			}
			// FreeCoins logs "invite friends" with null attributes and calls OffFreeGift with -1,
			// which skips the percentage report.
			if (this.PopupID == "FreeCoins")
			{
				this.Menu.EnableLevelsButton = true;
				this.Menu.EnableiButtonButton = true;
				this.Menu.EnableMenuFeturesButton = true;
				this.dict = new Dictionary<string, string>();
				this.dictAndroid = new Dictionary<string, string>();
				this.dict["action"] = "close";
				this.dictAndroid["action"] = "close";
				this.dict["from"] = "null";
				this.dictAndroid["from"] = "null";
				this.dict["turned"] = "null";
				this.dictAndroid["turned"] = "null";
				this.dict["friends invited"] = "null";
				this.dictAndroid["friends invited"] = "null";
				Localytics.tagEventWithAttributes("invite friends", this.dictAndroid);
				this.OffFreeGift(-1);
			}
			// Vip logs a close with package and value set to "null", the same keys Start seeds,
			// and then runs the OffVip coroutine.
			if (this.PopupID == "Vip")
			{
				this.dict = new Dictionary<string, string>();
				this.dictAndroid = new Dictionary<string, string>();
				this.dict["action"] = "close";
				this.dictAndroid["action"] = "close";
				this.dict["package"] = "null";
				this.dictAndroid["package"] = "null";
				this.dict["value"] = "null";
				this.dictAndroid["value"] = "null";
				Localytics.tagEventWithAttributes("vip", this.dictAndroid);
				base.StartCoroutine(this.OffVip());
			}
			// LeaderBoard logs a close with a null view, then runs OffLeader.
			if (this.PopupID == "LeaderBoard")
			{
				this.dict = new Dictionary<string, string>();
				this.dictAndroid = new Dictionary<string, string>();
				this.dict["action"] = "close";
				this.dictAndroid["action"] = "close";
				this.dict["view"] = "null";
				this.dictAndroid["view"] = "null";
				Localytics.tagEventWithAttributes("leader board", this.dictAndroid);
				base.StartCoroutine(this.OffLeader());
			}
			// Online logs the prompt again with action "action" and play with friend "no", then
			// hides it through OffOnline.
			if (this.PopupID == "Online")
			{
				this.dict = new Dictionary<string, string>();
				this.dictAndroid = new Dictionary<string, string>();
				this.dict["action"] = "action";
				this.dictAndroid["action"] = "action";
				this.dict["play with friend"] = "no";
				this.dictAndroid["play with friend"] = "no";
				Localytics.tagEventWithAttributes("play with friends popup", this.dictAndroid);
				this.OffOnline();
			}
		}
	}
}
