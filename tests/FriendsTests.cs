// Job tests of the friends windows: free coins for invites, the friends list with playing at a
// friend's table and sending a gift, the "friend online" window; then play now at a full table, and
// the friends list opened again with more invitable friends than it shows.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class FriendsTests
{
	/// <summary>
	/// Focuses the field, types and leaves it, as a player's input would.
	/// </summary>
	static void Type(string field, string text)
	{
		Host.Send(field, "OnSelect", "true");
		Host.Send(field, "OnInput", text);
		Host.Send(field, "OnSelect", "false");
	}

	/// <summary>The friends list's card of the player with this id, or null.</summary>
	static FriendToken Card(long id)
	{
		return Game.Find<ShowFriends>().FriendTokens.Find(card => card.UserClient.UserID == id);
	}

	[Fact]
	public void FreeCoinsInvitesTheChosenFacebookFriendsAndCreditsTheReward()
	{
		using (Game game = new Game("j19", "1000001:Ann Lee"))
		{
			Assert.True(game.Until(() => Engine.SceneName == "Menu" && Game.Find<Menu>() != null));
			ChooseFriendsFaceBook choose = Game.Find<ChooseFriendsFaceBook>();
			FreeCoins1 freeCoins = Game.Find<FreeCoins1>();
			Engine.Step(1f / 30f);
			Game.Click("FreeCoins");
			// Both rows must be there with their pictures before the list counts as shown.
			Assert.True(game.Until(() => choose.CheckboxTokenFriendFeed.Count == 2 && choose.CheckboxTokenFriendFeed.All(row => row.isPlayerPic)));
			// The invitable ones: the people of the server's data file facebook.json.
			Assert.Equal(new[] { "Dana Fox", "Eli Moss" }, choose.CheckboxTokenFriendFeed.Select(row => row.Label.text));

			Type("InputSerchFreeCoins", "eli");
			Assert.True(game.Until(() => choose.CheckboxTokenFriendFeed.Count == 1 && choose.CheckboxTokenFriendFeed[0].Label.text == "Eli Moss"));
			// The first click clears every box and the second ticks them again; the reward shown
			// follows the ticked rows.
			Game.Click("CheckBoxAllFriendsFacebook");
			Assert.True(game.Until(() => freeCoins.LabelNumbers.text == "0"));
			Game.Click("CheckBoxAllFriendsFacebook");
			Assert.True(game.Until(() => freeCoins.LabelNumbers.text == "500"));

			Game.Click("SendInvite");
			// 100,000 + 500 = 100,500, on the client and on the server alike.
			Assert.True(game.Until(() => Globals.client.uGameBO.UserCash == 100500 && !freeCoins.SendButton.enabled));
			Assert.False(Game.Find<Popup>().PopupExitCol.enabled);
			Assert.Equal(100500, game.Server.FindUser("1000001").Cash);
		}
	}

	[Fact]
	public void TheFriendsListPlaysAtAFriendsTableAndSendsAGift()
	{
		using (Game game = new Game("j20-a"))
		using (OtherPlayer b = new OtherPlayer(game.Server, "j20-b"))
		using (OtherPlayer c = new OtherPlayer(game.Server, "j20-c"))
		{
			game.GuestToLobby();
			long me = Globals.client.uGameBO.UserId;
			// Both become my friends through the server before the list opens; only b sits, so the
			// two cards differ.
			b.Get("FriendAndGiftHandler", "Op=AddFriendship&UserID=" + me);
			c.Get("FriendAndGiftHandler", "Op=AddFriendship&UserID=" + me);
			b.Sit();
			Game.Click("Friends");
			Assert.True(game.Until(() => Card(b.Id) != null && Card(c.Id) != null));
			FriendToken playing = Card(b.Id), idle = Card(c.Id);
			Assert.Equal("playNowButton", playing.SpriteSendGift.spriteName);
			Assert.Equal("sendGiftButton", idle.SpriteSendGift.spriteName);

			Game.Click(idle.SpriteSendGiftCol);
			Assert.True(game.Until(() => game.Server.GiftsOf(c.Id).Count == 1));
			Assert.Equal(me, game.Server.GiftsOf(c.Id)[0].FromId);

			Game.Click(playing.SpriteSendGiftCol);
			Assert.True(game.Until(() => Engine.SceneName == "Slot Machine"
				&& Game.Find<SlotMachine>().PlayerGames.Any(seat => seat.existPlayer && seat.UserID == b.Id)));
			// Joining b's table must tell b about me: b hears a message with my UserID.
			Assert.Contains("UserID=\"" + me + "\"", b.Hear("UserID=\"" + me + "\""));
		}
	}

	[Fact]
	public void TheFriendsListOpenedAgainShowsEachInvitableFriendOnce()
	{
		using (Game game = new Game("again"))
		{
			Assert.True(game.Until(() => !Game.Find<PreLoader>().ShowLoader.enabled));
			// 60 more Facebook users who do not play: with facebook.json's two, 62 invitable, of whom the list shows 50.
			for (int i = 0; i < 60; i++)
				Game.http.GetStringAsync("http://127.0.0.1:" + game.Server.HttpPort + "/graph/login?user=20000" + i + ":Friend" + i).Wait();
			// The next Facebook press signs in as this user.
			Environment.SetEnvironmentVariable("FB_USER", "1000001:Ann Lee");
			Game.Click("FacebookLogin");
			Assert.True(game.Until(() => Engine.SceneName == "Menu" && Game.Find<Menu>() != null));
			ShowFriends show = Game.Find<ShowFriends>();
			Popup popup = Game.Find<Popup>();
			Engine.Step(1f / 30f);
			Game.Click("Friends");
			Assert.True(game.Until(() => show.FriendTokens.Count == 50 && popup.PopupExitCol.enabled));
			Game.Click("PopUpExit");
			// Closing must empty the list and give back the Friends button, so the second open
			// starts from no cards.
			Assert.True(game.Until(() => show.FriendTokens.Count == 0 && GameObject.Find("Friends").GetComponent<Collider>().enabled));

			Game.Click("Friends");
			Assert.True(game.Until(() => show.FriendTokens.Count == 50 && popup.PopupExitCol.enabled));
			// Fifty distinct names: opening again must not repeat a friend.
			Assert.Equal(50, show.FriendTokens.Select(card => card.NameFriendLabel.text).Distinct().Count());
		}
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void AFriendAtATableOpensTheOnlineWindowOnEnteringTheLobby(bool yes)
	{
		// me uses the game's device, so me.Id is the user the game logs in as; the friendship and
		// b's seat exist before the lobby opens.
		using (Game game = new Game("j25-" + yes))
		using (OtherPlayer me = new OtherPlayer(game.Server, "j25-" + yes))
		using (OtherPlayer b = new OtherPlayer(game.Server, "j25-b"))
		{
			b.Get("FriendAndGiftHandler", "Op=AddFriendship&UserID=" + me.Id);
			b.Sit(false);
			game.GuestToLobby();
			Online1 online = Game.Find<Online1>();
			Popup popup = Game.Find<Popup>();
			Assert.True(game.Until(() => online.SpriteYesCol.enabled));
			Game.Click(yes ? "OnlineYes" : "OnlineNo");
			if (yes) Assert.True(game.Until(() => Card(b.Id) != null && popup.Friends1.UserProfileLabel.enabled && !online.SpriteYes.enabled));
			else Assert.True(game.Until(() => !popup.PopupBackground.enabled && !online.SpriteNo.enabled && GameObject.Find("Friends").GetComponent<Collider>().enabled));
		}
	}

	[Fact]
	public void PlayNowAtAFullTableMarksTheCardFullAndStaysInTheLobby()
	{
		using (Game game = new Game("full-a"))
		using (OtherPlayer b = new OtherPlayer(game.Server, "full-b"))
		{
			game.GuestToLobby();
			b.Get("FriendAndGiftHandler", "Op=AddFriendship&UserID=" + Globals.client.uGameBO.UserId);
			b.Sit(false);
			// Five more players sit, so b's table is full when the card is pressed.
			for (int i = 0; i < 5; i++) new OtherPlayer(game.Server, "full-" + i).Sit(false);
			Game.Click("Friends");
			Assert.True(game.Until(() => Card(b.Id) != null));
			FriendToken card = Card(b.Id);
			Game.Click(card.SpriteSendGiftCol);
			Assert.True(game.Until(() => card.SpriteSendGift.spriteName == "slotFullButton"));
			Assert.False(Game.Find<Popup>().BottomVip.PreloaderMark.enabled);
			// A second of frames shows that no late reply still opens the table.
			game.Until(() => false, 1f);
			Assert.Equal("Menu", Engine.SceneName);
		}
	}
}
