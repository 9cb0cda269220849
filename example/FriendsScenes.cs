// The scene table of the start, friends part: the lobby Popup's Free Coins, Friends and Online
// windows, and the LoadingFriend scene that leads to a friend's table. Other references are
// filled by the engine.
using UnityEngine;

public static class FriendsScenes
{
	public static void AddToLobby(Menu menu)
	{
		Engine.RegisterScene("LoadingFriend", LoadingFriend);
		// Free Coins: the Facebook friends to invite, one row each with its checkbox, the "all"
		// checkbox, the search field with its button, and the send button.
		FreeCoins1 freeCoins = Scenes.Add<FreeCoins1>("FreeCoins1");
		ChooseFriendsFaceBook choose = Scenes.Add<ChooseFriendsFaceBook>("ChooseFriendsFaceBook");
		GameObject row = Engine.MakePrefab("FriendRow", typeof(CheckboxToken), typeof(UICheckbox), typeof(FreeCoinsCheckBox), typeof(BoxCollider));
		CheckboxToken token = row.GetComponent<CheckboxToken>();
		token.Checkbox = row.GetComponent<UICheckbox>();
		token.FreeCoinsCheckBox = row.GetComponent<FreeCoinsCheckBox>();
		token.Label = Scenes.Child<UILabel>(row.transform, "RowName");
		choose.CheckboxTokenPrefab = token;
		CheckBoxAllFriendsFacebook all = Scenes.Button<CheckBoxAllFriendsFacebook>("CheckBoxAllFriendsFacebook");
		freeCoins.CheckboxAll = all.gameObject.AddComponent<UICheckbox>();
		freeCoins.CheckBox = all.collider;
		SerchButtonFree search = Scenes.Button<SerchButtonFree>("SerchButtonFree");
		freeCoins.SerchButtonFreeCol = search.collider;
		InputSerchFreeCoins input = Scenes.Add<InputSerchFreeCoins>("InputSerchFreeCoins");
		UIInput field = input.gameObject.AddComponent<UIInput>();
		input.Label = field.label = Scenes.Child<UILabel>(input, "SearchText");
		input.Label.text = "...";
		freeCoins.InputSerchFreeCoins = input;
		freeCoins.LabelNumbers = Scenes.Add<UILabel>("FreeCoinsAmount");
		freeCoins.collSend = Scenes.Button<SendInvite>("SendInvite").collider;

		// Friends: the player's card, and one card per friend, whose button plays at the friend's
		// table or sends him a gift.
		Friends1 friends = Scenes.Add<Friends1>("Friends1");
		friends.UserProfilePic = Scenes.Add<UITexture>("UserProfilePic");
		friends.UserProfilePic.material = new Material((Shader)null);
		friends.Friends = Scenes.Child<UISprite>(friends, "FriendsTitle");
		friends.colInvite = Scenes.Button<FreeCoinsButton>("InviteFriends").collider;
		ShowFriends showFriends = Scenes.Add<ShowFriends>("ShowFriends");
		GameObject card = Engine.MakePrefab("FriendToken", typeof(FriendToken));
		FriendToken friendToken = card.GetComponent<FriendToken>();
		FriendLevel button = Scenes.Child<FriendLevel>(card.transform, "FriendButton");
		button.FriendToken = friendToken;
		friendToken.SpriteSendGiftCol = button.gameObject.AddComponent<BoxCollider>();
		friendToken.SpriteSendGift = button.gameObject.AddComponent<UISprite>();
		friendToken.SpriteSendGift.spriteName = "sendGiftButton";
		friendToken.NameFriendLabel = Scenes.Child<UILabel>(card.transform, "FriendName");
		friendToken.cashFriendLabel = Scenes.Child<UILabel>(card.transform, "FriendCash");
		showFriends.FriendTokenPrefab = friendToken;

		// Online: a friend plays at a table; Yes opens the friends list, No closes the window.
		Online1 online = Scenes.Add<Online1>("Online1");
		ShowFriendsButton yes = Scenes.Button<ShowFriendsButton>("OnlineYes");
		online.SpriteYes = yes.gameObject.AddComponent<UISprite>();
		online.SpriteYesCol = yes.collider;
		PopUpExit no = Scenes.Button<PopUpExit>("OnlineNo");
		online.SpriteNo = no.gameObject.AddComponent<UISprite>();
		online.SpriteNoCol = no.collider;
	}

	static void LoadingFriend()
	{
		Scenes.Add<Globals>("Globals");
		LoadingLevelFriend loading = Scenes.Add<LoadingLevelFriend>("LoadingLevelFriend");
		loading.FPS = 10;
	}
}
