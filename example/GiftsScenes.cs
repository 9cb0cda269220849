// The lobby's gift windows on its Popup: "Send Gifts" (the gift, friend rows with checkboxes, "all",
// the search field and button, send) and "Collect Gifts" (gift rows with collect and send-back buttons,
// "collect all"). Other references are filled by the engine.
using UnityEngine;

public static class GiftsScenes
{
	public static void AddToLobby(Menu menu)
	{
		Popup popup = Scenes.Once<Popup>("Popup");

		// "Send Gifts" and "Send Gifts New" show one friends screen: ChooseFriends, SerchButton and
		// the "all" checkbox read GiftStepNew's parts whichever window is open.
		GiftStepNew screen = Scenes.Add<GiftStepNew>("GiftStepNew");
		SendGift send = Scenes.Button<SendGift>("SendGift");
		screen.collSend = send.collider;
		screen.SendButton = send.gameObject.AddComponent<UISprite>();
		screen.LabelSend = Scenes.Label("LabelSend", "Send");
		CheckBoxAllGift all = Engine.Make("CheckBoxAllGift", typeof(UICheckbox), typeof(BoxCollider), typeof(CheckBoxAllGift)).GetComponent<CheckBoxAllGift>();
		screen.CheckboxAll = all.GetComponent<UICheckbox>();
		screen.CheckBox = all.collider;
		screen.Label = Scenes.Label("LabelAll", "All");
		screen.Background = Scenes.Add<UISlicedSprite>("AllBackground");
		screen.GiftPicStep2 = Scenes.Add<UITexture>("GiftPicStep2");
		screen.LabelNotification = Scenes.Add<UILabel>("LabelNotification");
		screen.UIScrollBar = Scenes.Add<UIScrollBar>("FriendsScrollBar");
		InputSerchSendGift input = Engine.Make("InputSerchSendGift", typeof(UIInput), typeof(InputSerchSendGift)).GetComponent<InputSerchSendGift>();
		input.Label = input.GetComponent<UIInput>().label = Scenes.Label("SearchText", "...");
		screen.InputSerchSendGift = input;
		screen.SerchButtonCol = Scenes.Button<SerchButton>("SerchButton").collider;
		screen.SerchButtonColPress = Scenes.Add<BoxCollider>("SerchButtonPress");
		screen.SpriteSearch = Scenes.Add<UISprite>("SpriteSearch");
		GiftStep2 step2 = Scenes.Add<GiftStep2>("GiftStep2");
		step2.collSend = screen.collSend;
		step2.CheckBox = screen.CheckBox;
		step2.CheckboxAll = screen.CheckboxAll;
		step2.Background = screen.Background;
		step2.Label = screen.Label;
		step2.GiftPicStep2 = screen.GiftPicStep2;
		step2.SendButton = screen.SendButton;
		step2.LabelSend = screen.LabelSend;
		step2.LabelNotification = screen.LabelNotification;
		step2.UIScrollBar = screen.UIScrollBar;
		step2.InputSerchSendGift = input;
		step2.SerchButtonCol = screen.SerchButtonCol;
		step2.SerchButtonColPress = screen.SerchButtonColPress;
		step2.SpriteSearch = screen.SpriteSearch;

		// A friend row: its checkbox takes the click.
		GameObject friendRow = Engine.MakePrefab("FriendRow", typeof(CheckboxToken), typeof(UICheckbox), typeof(BoxCollider));
		friendRow.GetComponent<CheckboxToken>().Checkbox = friendRow.GetComponent<UICheckbox>();
		Scenes.Once<ChooseFriends>("ChooseFriends").CheckboxTokenPrefab = friendRow.GetComponent<CheckboxToken>();

		// "Collect Gifts": the lobby's button, a gift row with its own collect and send-back buttons, and "collect all".
		popup.CollectGifts = UnityEngine.Object.FindObjectOfType<CollectGiftButton>().GetComponent<UIButton>();
		Scenes.Once<CollectGifts1>("CollectGifts1").SpriteAllCol = Scenes.Button<CollactAllGifts>("CollactAllGifts").collider;
		GiftToken giftRow = Engine.MakePrefab("GiftRow", typeof(GiftToken)).GetComponent<GiftToken>();
		CollectGift collect = Scenes.Part<CollectGift>("CollectGift", giftRow, out giftRow.CollectGift);
		collect.CollectGiftCol = collect.collider;
		giftRow.CollectGiftList = collect;
		UISprite backSprite;
		SendBackGift back = Scenes.Part<SendBackGift>("SendBackGift", giftRow, out backSprite);
		back.BackGifCol = back.collider;
		back.BackGif = backSprite;
		giftRow.SendBackGiftList = back;
		Scenes.Once<ChooseGift>("ChooseGift").GiftTokenPrefab = giftRow;
	}
}
