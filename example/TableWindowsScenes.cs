// The scene table of the start, the slot table's windows: the pop-up window with a seat's profile
// card, the invite list and the in-game store, the pay table, the deal and the message pop-up.
using UnityEngine;

public static class TableWindowsScenes
{
	/// <summary>A widget of the parent, off until its window shows it.</summary>
	static T Hidden<T>(Component parent, string name) where T : Behaviour
	{
		T widget = Scenes.Child<T>(parent, name);
		widget.enabled = false;
		return widget;
	}

	/// <summary>An object holding a widget, a script and a collider: a button the widget draws (the widget takes the click first).</summary>
	static T Button<T, W>(string name, out W widget) where T : Component where W : Component
	{
		GameObject go = Engine.Make(name, typeof(W), typeof(T), typeof(BoxCollider));
		widget = go.GetComponent<W>();
		return go.GetComponent<T>();
	}

	public static void AddToTable(SlotMachine machine)
	{
		PopUpGame popUp = Scenes.Once<PopUpGame>("PopUpGame");
		machine.PopUpGame = popUp;
		popUp.PopupExitCol = Scenes.Button<PopUpGameExit>("PopUpGameExit").collider;

		// The profile card of a seat, hidden until a seat is tapped.
		ViewProfile profile = Scenes.Add<ViewProfile>("ViewProfile");
		AddBuddyGame addBuddy = Scenes.Button<AddBuddyGame>("AddBuddy");
		profile.AddBuddyGame = addBuddy;
		profile.AddBuddyCol = addBuddy.collider;
		SendGiftGame sendGift = Scenes.Button<SendGiftGame>("SendGift");
		profile.SendGiftGame = sendGift;
		profile.SendGiftCol = sendGift.collider;
		profile.UserProfileLabel = Hidden<UILabel>(profile, "UserProfileLabel");
		profile.UserProfileCash = Hidden<UILabel>(profile, "UserProfileCash");
		profile.AddBuddyLabel = Hidden<UILabel>(profile, "AddBuddyLabel");
		profile.AddBuddyLabel.text = "Add buddy";
		profile.SendGiftLabel = Hidden<UILabel>(profile, "SendGiftLabel");
		profile.SendGiftLabel.text = "Send gift";
		profile.LabelNotification = Hidden<UILabel>(profile, "LabelNotification");
		profile.LeaderLocation = Hidden<UISprite>(profile, "LeaderLocation");
		profile.LeaderLabel = Scenes.Child<UILabel>(profile, "ProfileRank");
		addBuddy.collider.enabled = false;
		sendGift.collider.enabled = false;

		// The invite list: its send button, "select all" and the search.
		Invite1 invite = Scenes.Add<Invite1>("Invite1");
		ChooseInvite chooseInvite = Scenes.Button<ChooseInvite>("SendInvite");
		invite.collSend = chooseInvite.collider;
		UICheckbox all;
		CheckBoxAllInvite checkAll = Button<CheckBoxAllInvite, UICheckbox>("InviteAll", out all);
		invite.CheckboxAll = all;
		invite.CheckBox = checkAll.collider;
		SerchButtonInvite search = Scenes.Button<SerchButtonInvite>("SearchInvite");
		invite.SerchButtonCol = search.collider;
		invite.InputSerchSendInvite = Scenes.Add<InputSerchSendInvite>("InviteSearchInput");
		invite.InputSerchSendInvite.Label = Scenes.Child<UILabel>(invite.InputSerchSendInvite, "InviteSearchText");
		invite.InputSerchSendInvite.Label.text = "...";
		// A friend's row: its checkbox takes a click, and the count follows the rows chosen.
		GameObject friendRow = Engine.MakePrefab("InviteRow", typeof(CheckboxTokenInvite), typeof(UICheckbox), typeof(ChooseInviteCheckBox), typeof(BoxCollider));
		CheckboxTokenInvite friendToken = friendRow.GetComponent<CheckboxTokenInvite>();
		friendToken.Checkbox = friendRow.GetComponent<UICheckbox>();
		friendToken.ChooseInviteCheckBox = friendRow.GetComponent<ChooseInviteCheckBox>();
		chooseInvite.CheckboxTokenPrefab = friendToken;

		// The in-game store: a row per bundle, picked by its checkbox (one of the rows' radio buttons), and the buy button.
		ChooseBundle bundles = Scenes.Add<ChooseBundle>("ChooseBundle");
		StoreToken row = Engine.MakePrefab("Bundle", typeof(StoreToken)).GetComponent<StoreToken>();
		UICheckbox pick;
		Button<StoreCheckBox, UICheckbox>("BundlePick", out pick).transform.parent = row.transform;
		pick.startsChecked = false;
		pick.radioButtonRoot = bundles.transform;
		bundles.StarLabel = Scenes.Add<UILabel>("StoreStars");
		pick.GetComponent<StoreCheckBox>().StarLabel = bundles.StarLabel;
		row.Checkbox = pick;
		// The picked row starts as the prefab.
		bundles.StoreTokenPrefab = bundles.StoreTokenChoze = row;
		UISprite buy;
		bundles.ColBuyButoon = Button<BuyCoins, UISprite>("Buy", out buy).collider;
		bundles.BuyBut = buy;

		// The pay table: two pages with their exits, and the arrows that swap them; off screen
		// until the pay table button is pressed.
		PayTablePic pages = Scenes.Add<PayTablePic>("PayTablePic");
		pages.Background1 = Scenes.Add<UISprite>("PayTablePage1");
		pages.Background2 = Scenes.Add<UISprite>("PayTablePage2");
		UISprite exit;
		Button<ExitPayTable, UISprite>("ExitPayTable", out exit);
		pages.ExitPayTable = exit;
		Button<ExitPayTable, UISprite>("ExitPayTable2", out exit);
		pages.ExitPayTable2 = exit;
		pages.Background1.transform.localPosition = new Vector3(0, 7200, -500);
		pages.ExitPayTable.transform.localPosition = new Vector3(10, 7200, -500);
		pages.ExitPayTable2.transform.localPosition = new Vector3(10, 7200, -500);
		Scenes.Button<MoveLeft>("PayTableLeft");
		Scenes.Button<MoveRight>("PayTableRight");

		Scenes.Button<Deal>("Deal");
		Scenes.Button<GoStoreGame>("GoStoreGame");

		// The message pop-up; its buttons are copies of a prefab, with a picture and a text.
		PopUpMessageGame messages = Scenes.Add<PopUpMessageGame>("PopUpMessageGame");
		TextureToken token = Engine.MakePrefab("MessageButton", typeof(TextureToken), typeof(BoxCollider)).GetComponent<TextureToken>();
		token.ColButton = token.collider;
		token.TextureButton = Scenes.Button<UITextureToken>("MessagePicture");
		token.TextureButton.transform.parent = token.transform;
		token.TextureButton.textureToken = token;
		token.uILabelToken = Scenes.Child<UILabelToken>(token, "MessageText");
		token.uICheckboxToken = Scenes.None<UICheckboxToken>();
		token.Menu = Scenes.None<Menu>();
		token.PopUpMessage = Scenes.None<PopUpMessage>();
		token.FreeCoinsButton = Scenes.None<FreeCoinsButton>();
		token.SendGiftsButton = Scenes.None<SendGiftsButton>();
		token.GoStore = Scenes.None<GoStore>();
		messages.TextureTokenPrefab = token;
	}
}
