// Job tests of the slot table's windows: a seat's profile card (add buddy, send gift), the pay table,
// the in-game store, inviting friends and in-game messages; then the rules they rest on.
using System.Collections.Generic;
using StandInServer;
using UnityEngine;
using Xunit;

public class TableWindowsTests
{
	[Fact]
	public void ASeatsProfileAddsABuddyAndSendsAGift()
	{
		using (Game game = Game.Start(5, "windows-j11", 60000))
		{
			GameServer server = game.Server;
			SlotMachine machine = game.Sit();
			using (OtherPlayer other = new OtherPlayer(server, "windows-j11-other").Sit())
			{
				long me = server.FindUser("windows-j11").Id, him = server.FindUser("windows-j11-other").Id;
				Assert.True(game.Until(() => machine.PlayerGames[1].existPlayer));
				ViewProfile profile = Game.Find<ViewProfile>();
				// The card stays hidden until a seat is tapped.
				Assert.False(profile.UserProfileLabel.enabled);

				Game.Click("Seat1");
				// Both have the same cash; the earlier player ranks first.
				Assert.True(game.Until(() => profile.UserProfileLabel.enabled && profile.middlenumber == "2"));
				Assert.Equal("Guest" + him, profile.UserProfileLabel.text);
				Assert.Equal("100,000", profile.UserProfileCash.text);
				Game.Click("AddBuddy");
				Assert.True(game.Until(() => server.FriendsOf(me).Contains(him)));
				// Adding a buddy closes the card.
				Assert.False(profile.UserProfileLabel.enabled);

				Game.Click("Seat1");
				Assert.True(game.Until(() => profile.SendGiftCol.enabled));
				// Once they are friends, the card offers a gift instead of adding a buddy.
				Assert.False(profile.AddBuddyCol.enabled);
				Game.Click("SendGift");
				Assert.True(game.Until(() => server.GiftsOf(him).Count == 1));
				Assert.Equal(me, server.GiftsOf(him)[0].FromId);
			}
		}
	}

	[Fact]
	public void ThePayTablePagesSwapAndClose()
	{
		using (Game game = Game.Start(5, "windows-paytable", 60000))
		{
			SlotMachine machine = game.Sit();
			PayTablePic pages = machine.PayTablePic;
			Game.Click("PayTable");
			// A shown page sits at y -8; a hidden one is parked at 7200.
			Assert.Equal(-8f, pages.Background1.transform.localPosition.y);
			Game.Click("PayTableRight");
			Assert.Equal(-8f, pages.Background2.transform.localPosition.y);
			Assert.Equal(7200f, pages.Background1.transform.localPosition.y);
			Game.Click("PayTableLeft");
			Assert.Equal(-8f, pages.Background1.transform.localPosition.y);
			Game.Click("ExitPayTable");
			Assert.Equal(7200f, pages.Background1.transform.localPosition.y);
			// Closing leaves no window on the machine's stack.
			Assert.Empty(machine.stack);
		}
	}

	[Fact]
	public void OnATabletThePayTablesSecondExitLeavesWithItsPage()
	{
		using (Game game = Game.Start(5, "windows-paytable-tablet", 60000))
		{
			PayTablePic pages = game.Sit().PayTablePic;
			// Set after Sit, and reset in finally because the flag is global and would reach later
			// tests.
			Globals.simulate4G = true;
			try
			{
				Game.Click("PayTable");
				Game.Click("PayTableRight");
				Assert.Equal(new Vector3(400f, 265f, -500f), pages.ExitPayTable2.transform.localPosition);
				// A second Right from page two goes back to page one and parks the second exit at
				// 7000.
				Game.Click("PayTableRight");
				Assert.Equal(-8f, pages.Background1.transform.localPosition.y);
				Assert.Equal(7000f, pages.ExitPayTable2.transform.localPosition.y);
			}
			finally
			{
				Globals.simulate4G = false;
			}
		}
	}

	[Fact]
	public void TheInGameStoreShowsTheBundlesAndAnUnpaidPurchaseLeavesTheCash()
	{
		using (Game game = Game.Start(5, "windows-store", 60000))
		{
			GameServer server = game.Server;
			SlotMachine machine = game.Sit();
			ChooseBundle store = machine.PopUpGame.ChooseBundle;
			Game.Click("GoStoreGame");
			Assert.True(game.Until(() => store.ColBuyButoon.enabled));
			Assert.Equal(6, store.StoreTokens.Count);
			Assert.Equal("$ 0.99", store.StoreTokens[0].LabelPrice.text);
			// The rows are one radio group: a row above the picked one is picked.
			Game.Click("BundlePick#4");
			Game.Click("BundlePick#1");
			Assert.Same(store.StoreTokens[0], store.StoreTokenChoze);
			Game.Click("Buy");
			// Closing the store without paying.
			Game.Click("PopUpGameExit");
			long me = server.FindUser("windows-store").Id;
			// The store tells the server that nothing was bought.
			Assert.True(game.Until(() => server.ActionsOf(me).Contains("10:1")));
			Assert.Equal(100000, server.FindUser("windows-store").Cash);
			Assert.Equal("100,000", machine.PlayerGames[0].cashPlayerLabel.text);
			Assert.False(machine.PopUpGame.PopupBackground.enabled);
		}
	}

	[Fact]
	public void InviteFacebookFriendsFromAnEmptySeat()
	{
		// The last argument gives the Facebook user; its id "1000011" is looked up as a user at
		// the end.
		using (Game game = Game.Start(5, "windows-invite", 60000, "1000011:Ann Lee"))
		{
			GameServer server = game.Server;
			SlotMachine machine = game.Sit(false);
			ChooseInvite invite = machine.PopUpGame.ChooseInvite;
			Game.Click("Seat3");
			// The two people of the server's data file facebook.json.
			Assert.True(game.Until(() => invite.CheckboxTokens.Count == 2 && machine.PopUpGame.PopupExitCol.enabled));
			Assert.Equal("Dana Fox", invite.CheckboxTokens[0].Label.text);
			// 1,000 is 500 for each of the two friends, both ticked at first.
			Assert.True(game.Until(() => machine.PopUpGame.Invite1.LabelNumbers.text == "1,000"));
			// Unticking a friend's row drops the count by one friend's amount; only the ticked one is invited.
			Game.Click("InviteRow#1");
			Assert.True(game.Until(() => machine.PopUpGame.Invite1.LabelNumbers.text == "500"));
			Game.Click("SendInvite");
			Assert.True(game.Until(() => machine.PlayerGames[0].cashPlayerLabel.text == "100,500"));
			// The server credits the inviter 500 for the one friend sent.
			Assert.Equal(100000 + 500, server.FindUser("1000011").Cash);
			Assert.False(machine.PopUpGame.PopupBackground.enabled);
			Assert.False(machine.PopUpGame.PopupExitCol.enabled);
		}
	}

	[Fact]
	public void AMessageReachesTheTableAndItsButtonAnswersIt()
	{
		using (Game game = Game.Start(5, "windows-message", 60000))
		{
			GameServer server = game.Server;
			game.Sit();
			PopUpMessageGame popUp = Game.Find<PopUpMessageGame>();
			long me = server.FindUser("windows-message").Id;
			// Served over the server's own HTTP port, so the picture loads, as checked below.
			string picture = "http://127.0.0.1:" + server.HttpPort + "/pic/ok.png";
			server.QueueMessage(me, "{\"MessageID\":\"77\",\"messageType\":\"0\",\"Group\":\"0\",\"MessageTitle\":\"Hi\",\"MessageBody\":\"\",\"Picture\":\"" + picture
				+ "\",\"UserIDFrom\":\"0\",\"UserIDTo\":\"" + me + "\",\"Action\":[{\"ActionButtonID\":\"5\",\"Actiontype\":\"6\",\"Action\":\"\",\"IsCheckBox\":false,"
				+ "\"MessageTitle\":\"OK\",\"MessageBody\":\"\",\"NotAction\":\"\",\"Picture\":\"" + picture + "\",\"X\":\"0\",\"Y\":\"-200\",\"Z\":\"0\","
				+ "\"ScaleX\":\"200\",\"ScaleY\":\"80\",\"ScaleZ\":\"1\",\"TimeLeft\":\"00:00:00\"}]}");
			Assert.True(game.Until(() => popUp.textureBackGround.enabled));
			Assert.Single(popUp.TextureTokens);
			Assert.True(popUp.TextureTokens[0].TextureButton.UITextureTexture.enabled);
			Game.Click("MessageButton");
			// The answer is the message id and the button id from the JSON.
			Assert.True(game.Until(() => server.AnswersOf(me).Contains("77:5")));
			Assert.False(popUp.textureBackGround.enabled);
			// Answering destroys the button.
			Assert.Null(GameObject.Find("MessageButton"));
		}
	}

	[Fact]
	public void AGuestWhoConnectsFacebookFromATableMessageHasItAnsweredWithHisFacebookId()
	{
		using (Game game = Game.Start(5, "windows-connect", 60000))
		{
			GameServer server = game.Server;
			// A guest: no Facebook id in this run.
			Globals.facebookID = string.Empty;
			game.Sit();
			PopUpMessageGame popUp = Game.Find<PopUpMessageGame>();
			long me = server.FindUser("windows-connect").Id;
			// The id the Facebook connect takes in this run; the answer carries it after the
			// message and button ids.
			System.Environment.SetEnvironmentVariable("FB_USER", "1000031:Ann Lee");
			server.QueueMessage(me, "{\"MessageID\":\"78\",\"messageType\":\"0\",\"Group\":\"0\",\"MessageTitle\":\"Connect\",\"MessageBody\":\"\",\"Picture\":\"http://game-server.example/pic/connect.png\","
				+ "\"UserIDFrom\":\"0\",\"UserIDTo\":\"" + me + "\",\"Action\":[{\"ActionButtonID\":\"5\",\"Actiontype\":\"10\",\"Action\":\"\",\"IsCheckBox\":false,"
				+ "\"MessageTitle\":\"\",\"MessageBody\":\"\",\"NotAction\":\"\",\"Picture\":\"\",\"X\":\"0\",\"Y\":\"0\",\"Z\":\"0\",\"ScaleX\":\"1\",\"ScaleY\":\"1\",\"ScaleZ\":\"1\",\"TimeLeft\":\"00:00:00\"}]}");
			Assert.True(game.Until(() => popUp.textureBackGround.enabled));
			Game.Click("MessageButton");
			Assert.True(game.Until(() => server.AnswersOf(me).Contains("78:5:1000031")));
		}
	}

	/// <summary>
	/// A guest's friend from the server has no Facebook id: closing the window with nobody invited
	/// reports nothing, the seats take taps again, a search finds him without Facebook friends, and
	/// sending to him closes the window.
	/// </summary>
	[Fact]
	public void InvitingAFriendWithoutFacebook()
	{
		using (Game game = Game.Start(5, "windows-friend", 60000))
		{
			GameServer server = game.Server;
			Game.Login(server, "windows-friend");
			long me = server.FindUser("windows-friend").Id;
			// The second user adds this one as a friend, so the invite list has one row.
			Game.Get(server, "FriendAndGiftHandler", "Op=AddFriendship&Session=" + Game.Login(server, "windows-friend-2") + "&UserID=" + me);
			long friend = server.FindUser("windows-friend-2").Id;
			SlotMachine machine = game.Sit();
			ChooseInvite invite = machine.PopUpGame.ChooseInvite;
			// With no Facebook friends, the rows come from the server's friends only.
			Globals.invitable_friends = null;

			Game.Click("Seat2");
			Assert.True(game.Until(() => invite.CheckboxTokens.Count == 1 && machine.PopUpGame.PopupExitCol.enabled));
			Game.Click("PopUpGameExit");
			// Closing with nobody invited clears the rows.
			Assert.True(game.Until(() => !machine.PopUpGame.PopupBackground.enabled && invite.CheckboxTokens.Count == 0));

			Game.Click("Seat2");
			Assert.True(game.Until(() => invite.CheckboxTokens.Count == 1 && machine.PopUpGame.PopupExitCol.enabled));
			// Kept so that the search below must yield a new row, not the listed one.
			object listed = invite.CheckboxTokens[0];
			invite.gifttStep.InputSerchSendInvite.Label.text = friend.ToString();
			Game.Click("SearchInvite");
			Assert.True(game.Until(() => invite.CheckboxTokens.Count == 1 && !ReferenceEquals(invite.CheckboxTokens[0], listed) && invite.CheckboxTokens[0].Label.text == "Guest" + friend));
			Game.Click("SendInvite");
			Assert.True(game.Until(() => server.ActionsOf(me).Contains("28:100")));
			// Only one "28:" action: the earlier close with nobody invited reported none.
			Assert.Single(server.ActionsOf(me), action => action.StartsWith("28:"));
			Assert.False(machine.PopUpGame.PopupBackground.enabled);
		}
	}

	[Fact]
	public void TheInviteListDrawsFromAllOfManyFacebookFriends()
	{
		using (Game game = Game.Start(5, "windows-many", 60000))
		{
			SlotMachine machine = game.Sit();
			ChooseInvite invite = machine.PopUpGame.ChooseInvite;
			Globals.invitable_friends = new List<Dictionary<string, string>>();
			// 51 friends, named F00 to F50.
			for (int i = 0; i < 51; i++)
			{
				Globals.invitable_friends.Add(new Dictionary<string, string> { { "id", "many" + i }, { "name", "F" + i.ToString("00") }, { "url", "" } });
			}
			// Seeds Unity's random numbers so the draw is the same each run.
			UnityEngine.Random.InitState(1);
			Game.Click("Seat1");
			// 50 of the 51 are drawn; the first of them is among them.
			Assert.True(game.Until(() => invite.CheckboxTokens.Count >= 50 && machine.PopUpGame.PopupExitCol.enabled));
			Assert.Contains(invite.CheckboxTokens, token => token.Label.text == "F00");
			// Reset, as the list is global and later tests would otherwise see these 51 friends.
			Globals.invitable_friends = new List<Dictionary<string, string>>();
		}
	}
}
