// Job tests of the gifts: send gifts to friends, collect gifts (one, all, send one back); then the rules
// and error paths they rest on. The other players speak HTTP by themselves.
using System.Linq;
using System.Net.Http;
using StandInServer;
using UnityEngine;
using Xunit;

public class GiftsTests
{
	/// <summary>The player of the session makes friends with the user.</summary>
	static void Befriend(Game game, string session, User user)
	{
		Game.Get(game.Server, "FriendAndGiftHandler", "Op=AddFriendship&Session=" + session + "&UserID=" + user.Id);
	}

	static bool LobbyButtonsWork()
	{
		return GameObject.Find("SendGifts").GetComponent<Collider>().enabled && GameObject.Find("Level1").GetComponent<Collider>().enabled;
	}

	/// <summary>The game's player (its device) with three friends; opens Send Gifts and waits for the friend rows.</summary>
	static ChooseFriends OpenSendGifts(Game game, string device, out User[] friends)
	{
		Game.Login(game.Server, device);
		User me = game.Server.FindUser(device);
		friends = new[] { "ann", "bob", "cy" }.Select(d => { Befriend(game, Game.Login(game.Server, device + d), me); return game.Server.FindUser(device + d); }).ToArray();
		Menu menu = game.GuestToLobby();
		ChooseFriends choose = Game.Find<ChooseFriends>();
		Game.Click("SendGifts");
		Assert.True(game.Until(() => choose.CheckboxTokens.Count == 3 && menu.Popup.PopupExitCol.enabled));
		// The rows are placed a frame after they are made.
		Engine.Step(1f / 30f);
		return choose;
	}

	[Fact]
	public void SendAGiftToTwoFriends()
	{
		using (Game game = new Game("gifts-j17"))
		{
			User[] friends;
			ChooseFriends choose = OpenSendGifts(game, "gifts-j17", out friends);
			Assert.Equal(friends.Select(f => f.Name), choose.CheckboxTokens.Select(row => row.Label.text));
			Assert.True(Game.Find<GiftStep2>().GiftPicStep2.enabled);
			// Of the server's two gifts, the first is shown and chosen.
			Assert.Equal(1, Game.Find<GiftStep1>().Gift.webGiftBO.GiftID);
			Assert.EndsWith("/gift.png", Game.Find<GiftStep2>().GiftPicUrl);
			// Every friend starts chosen; "all" unchooses them all, then the player picks two.
			Assert.All(choose.CheckboxTokens, row => Assert.True(row.Checkbox.isChecked));
			Game.Click("CheckBoxAllGift");
			Assert.All(choose.CheckboxTokens, row => Assert.False(row.Checkbox.isChecked));
			Game.Click(choose.CheckboxTokens[0].Checkbox);
			Game.Click(choose.CheckboxTokens[2].Checkbox);
			Game.Click("SendGift");
			Assert.True(game.Until(() => game.Server.GiftsOf(friends[2].Id).Count == 1));
			long me = game.Server.FindUser("gifts-j17").Id;
			Assert.Equal(me, game.Server.GiftsOf(friends[0].Id).Single().FromId);
			Assert.Empty(game.Server.GiftsOf(friends[1].Id));
			Assert.False(Game.Find<Popup>().PopupBackground.enabled);
			Assert.False(Game.Find<Popup>().PopupExitCol.enabled);
			Assert.True(LobbyButtonsWork());
		}
	}

	[Fact]
	public void SendGiftsSearchFindsAFriendByNameAndTheExitClosesTheWindow()
	{
		using (Game game = new Game("gifts-search"))
		{
			User[] friends;
			ChooseFriends choose = OpenSendGifts(game, "gifts-search", out friends);
			GameObject field = GameObject.Find("InputSerchSendGift");
			field.SendMessage("OnSelect", true);
			field.SendMessage("OnInput", friends[1].Name.ToLower());
			Game.Click("SerchButton");
			Assert.True(game.Until(() => choose.CheckboxTokens.Count == 1 && choose.CheckboxTokens[0].Label.text == friends[1].Name));
			Game.Click("PopUpExit");
			Assert.True(game.Until(() => choose.CheckboxTokens.Count == 0));
			Assert.False(Game.Find<Popup>().PopupBackground.enabled);
			Assert.False(GameObject.Find("LabelSend").GetComponent<UILabel>().enabled);
			Assert.True(LobbyButtonsWork());
		}
	}

	[Fact]
	public void SendingWithNoFriendChosenSendsNothingAndKeepsTheWindowOpen()
	{
		using (Game game = new Game("gifts-none"))
		{
			User[] friends;
			ChooseFriends choose = OpenSendGifts(game, "gifts-none", out friends);
			Game.Click("CheckBoxAllGift");
			Game.Click("SendGift");
			game.Until(() => false, 1f);
			Assert.All(friends, f => Assert.Empty(game.Server.GiftsOf(f.Id)));
			Assert.True(Game.Find<Popup>().PopupBackground.enabled);
			Assert.Equal(3, choose.CheckboxTokens.Count);
			Assert.False(LobbyButtonsWork());
		}
	}

	[Fact]
	public void CollectOneThenAllAndSendOneBack()
	{
		using (Game game = new Game("gifts-j18"))
		{
			// Two friends send the player a gift before he logs in.
			Game.Login(game.Server, "gifts-j18");
			User me = game.Server.FindUser("gifts-j18");
			User[] senders = new User[2];
			for (int i = 0; i < 2; i++)
			{
				string session = Game.Login(game.Server, "gifts-j18-" + i);
				senders[i] = game.Server.FindUser("gifts-j18-" + i);
				Befriend(game, session, me);
				Game.http.PostAsync("http://127.0.0.1:" + game.Server.HttpPort + "/webservice/FriendAndGiftHandler.ashx?Op=setGiftToMyFriends&Session=" + session + "&GiftId=1",
					new StringContent("MyFriends=" + WWW.EscapeURL(WWW.EscapeURL("[\"" + me.Id + "\"]")), System.Text.Encoding.UTF8, "application/x-www-form-urlencoded")).Wait();
			}
			Menu menu = game.GuestToLobby();
			Assert.True(game.Until(() => menu.NumberGiftsLabel.text == "2"));
			ChooseGift choose = Game.Find<ChooseGift>();
			Game.Click("CollectGifts");
			Assert.True(game.Until(() => choose.GiftTokens.Count == 2 && menu.Popup.PopupExitCol.enabled));
			Assert.Equal(senders.Select(s => s.Name), choose.GiftTokens.Select(row => row.Label.text));
			Assert.All(choose.GiftTokens, row => Assert.Equal("$500", row.LabelGift.text));
			// Collecting one credits it and sends one back to its sender.
			long start = Globals.client.uGameBO.UserCash;
			Game.Click(choose.GiftTokens[0].CollectGiftList);
			string cash = Game.Cash(start + 500);
			Assert.True(game.Until(() => menu.TopBackGround.UserCashLabel.text == cash));
			Assert.Equal(me.Cash, Globals.client.uGameBO.UserCash);
			Assert.Equal(me.Id, game.Server.GiftsOf(senders[0].Id).Single().FromId);
			Assert.True(game.Until(() => choose.GiftTokens.Count == 1 && menu.NumberGiftsLabel.text == "1"));
			// "Collect all" credits the rest and closes the window.
			Game.Click("CollactAllGifts");
			cash = Game.Cash(start + 1000);
			Assert.True(game.Until(() => menu.TopBackGround.UserCashLabel.text == cash && LobbyButtonsWork() && !menu.Popup.PopupBackground.enabled));
			Assert.False(menu.Popup.PopupExitCol.enabled);
			Assert.Equal(me.Cash, Globals.client.uGameBO.UserCash);
			Assert.Empty(game.Server.GiftsOf(me.Id));
			Assert.Equal(me.Id, game.Server.GiftsOf(senders[1].Id).Single().FromId);
		}
	}
}
