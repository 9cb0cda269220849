// Job tests of the slot table's windows: a seat's profile card (add buddy, send gift), the pay table,
// the in-game store, inviting friends and in-game messages; then the rules they rest on.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using StandInServer;
using UnityEngine;
using Xunit;

public class TableWindowsTests
{
	static Game Start(string device, string facebookUser = null)
	{
		Game game = new Game(device, facebookUser, 5);
		game.Server.JoinDelayMs = 1000;
		game.Server.BetTimeMs = 60000;
		return game;
	}

	/// <summary>From the Login scene (the guest's click, or the Facebook sign-in at start) to a seat at the table of level 3, with a betting round's clock running.</summary>
	static SlotMachine Sit(Game game, bool guest = true)
	{
		if (guest)
		{
			Assert.True(game.Until(() => Globals.apn != ""));
			Game.Click("GuestLogin");
		}
		Assert.True(game.Until(() => Engine.SceneName == "Menu" && GameObject.Find("Level3") != null));
		Engine.Step(1f / 30f);
		Game.Click("Level3");
		Assert.True(game.Until(() => Engine.SceneName == "Slot Machine" && Game.Find<SlotMachine>().PlayerGames[0].existPlayer && Game.Find<SlotMachine>().timeleft));
		return Game.Find<SlotMachine>();
	}

	/// <summary>Another player who sits at the table of level 3.</summary>
	static TcpClient Join(GameServer server, string session)
	{
		TcpClient tcp = new TcpClient("127.0.0.1", server.SocketPort);
		byte[] b = new byte[64];
		string id = Encoding.ASCII.GetString(b, 0, tcp.GetStream().Read(b, 0, b.Length)).Replace("200datasep", "").Replace("ENDMSG", "");
		Game.Get(server, "SocketHandler", "Op=SetSocketID&Session=" + session + "&SocketID=" + id);
		Game.Get(server, "GroupSlotHandler", "Op=GoToLevelGroupSlot&Session=" + session + "&level=3");
		return tcp;
	}

	[Fact]
	public void J11_ASeatsProfileAddsABuddyAndSendsAGift()
	{
		using (Game game = Start("windows-j11"))
		{
			GameServer server = game.Server;
			SlotMachine machine = Sit(game);
			using (TcpClient other = Join(server, Game.Login(server, "windows-j11-other")))
			{
				long me = server.FindUser("windows-j11").Id, him = server.FindUser("windows-j11-other").Id;
				Assert.True(game.Until(() => machine.PlayerGames[1].existPlayer));
				ViewProfile profile = Game.Find<ViewProfile>();
				Assert.False(profile.UserProfileLabel.enabled);

				Game.Click("Seat1");
				// Both have the same cash; the earlier player ranks first.
				Assert.True(game.Until(() => profile.UserProfileLabel.enabled && profile.middlenumber == "2"));
				Assert.Equal("Guest" + him, profile.UserProfileLabel.text);
				Assert.Equal("100,000", profile.UserProfileCash.text);
				Game.Click("AddBuddy");
				Assert.True(game.Until(() => server.FriendsOf(me).Contains(him)));
				Assert.False(profile.UserProfileLabel.enabled);

				Game.Click("Seat1");
				Assert.True(game.Until(() => profile.SendGiftCol.enabled));
				Assert.False(profile.AddBuddyCol.enabled);
				Game.Click("SendGift");
				Assert.True(game.Until(() => server.GiftsOf(him).Count == 1));
				Assert.Equal(me, server.GiftsOf(him)[0].FromId);
			}
			Globals.client.getSocketDisConected();
		}
	}

	[Fact]
	public void J12_ThePayTablePagesSwapAndClose()
	{
		using (Game game = Start("windows-paytable"))
		{
			SlotMachine machine = Sit(game);
			PayTablePic pages = machine.PayTablePic;
			Game.Click("PayTable");
			Assert.Equal(-8f, pages.Background1.transform.localPosition.y);
			Game.Click("PayTableRight");
			Assert.Equal(-8f, pages.Background2.transform.localPosition.y);
			Assert.Equal(7200f, pages.Background1.transform.localPosition.y);
			Game.Click("PayTableLeft");
			Assert.Equal(-8f, pages.Background1.transform.localPosition.y);
			Game.Click("ExitPayTable");
			Assert.Equal(7200f, pages.Background1.transform.localPosition.y);
			Assert.Empty(machine.stack);
			Globals.client.getSocketDisConected();
		}
	}

	[Fact]
	public void J12_TheInGameStoreShowsTheBundlesAndAnUnpaidPurchaseLeavesTheCash()
	{
		using (Game game = Start("windows-store"))
		{
			GameServer server = game.Server;
			SlotMachine machine = Sit(game);
			ChooseBundle store = machine.PopUpGame.ChooseBundle;
			Game.Click("GoStoreGame");
			Assert.True(game.Until(() => store.ColBuyButoon.enabled));
			Assert.Equal(6, store.StoreTokens.Count);
			Assert.Equal("$ 0.99", store.StoreTokens[0].LabelPrice.text);
			// A click by name reaches the last row.
			Game.Click("BundlePick");
			Assert.Same(store.StoreTokens[5], store.StoreTokenChoze);
			Game.Click("Buy");
			Game.Click("PopUpGameExit");
			long me = server.FindUser("windows-store").Id;
			// The store tells the server that nothing was bought.
			Assert.True(game.Until(() => server.ActionsOf(me).Contains("10:1")));
			Assert.Equal(100000, server.FindUser("windows-store").Cash);
			Assert.Equal("100,000", machine.PlayerGames[0].cashPlayerLabel.text);
			Assert.False(machine.PopUpGame.PopupBackground.enabled);
			Globals.client.getSocketDisConected();
		}
	}

	[Fact]
	public void J12_InviteFacebookFriendsFromAnEmptySeat()
	{
		using (Game game = Start("windows-invite", "1000011:Ann Lee"))
		{
			GameServer server = game.Server;
			SlotMachine machine = Sit(game, false);
			ChooseInvite invite = machine.PopUpGame.ChooseInvite;
			Game.Click("Seat3");
			Assert.True(game.Until(() => invite.CheckboxTokens.Count == 2 && machine.PopUpGame.PopupExitCol.enabled));
			Assert.Equal("Dana Fox", invite.CheckboxTokens[0].Label.text);
			Game.Click("SendInvite");
			// The reward for two friends reaches the player's seat.
			Assert.True(game.Until(() => machine.PlayerGames[0].cashPlayerLabel.text == "101,000"));
			Assert.Equal(100000 + 2 * 500, server.FindUser("1000011").Cash);
			Assert.False(machine.PopUpGame.PopupBackground.enabled);
			Globals.client.getSocketDisConected();
		}
	}

	[Fact]
	public void J12_AMessageReachesTheTableAndItsButtonAnswersIt()
	{
		using (Game game = Start("windows-message"))
		{
			GameServer server = game.Server;
			SlotMachine machine = Sit(game);
			PopUpMessageGame popUp = Game.Find<PopUpMessageGame>();
			long me = server.FindUser("windows-message").Id;
			string picture = "http://127.0.0.1:" + server.HttpPort + "/pic/ok.png";
			server.QueueMessage(me, "{\"MessageID\":\"77\",\"messageType\":\"0\",\"Group\":\"0\",\"MessageTitle\":\"Hi\",\"MessageBody\":\"\",\"Picture\":\"" + picture
				+ "\",\"UserIDFrom\":\"0\",\"UserIDTo\":\"" + me + "\",\"Action\":[{\"ActionButtonID\":\"5\",\"Actiontype\":\"6\",\"Action\":\"\",\"IsCheckBox\":false,"
				+ "\"MessageTitle\":\"OK\",\"MessageBody\":\"\",\"NotAction\":\"\",\"Picture\":\"" + picture + "\",\"X\":\"0\",\"Y\":\"-200\",\"Z\":\"0\","
				+ "\"ScaleX\":\"200\",\"ScaleY\":\"80\",\"ScaleZ\":\"1\",\"TimeLeft\":\"00:00:00\"}]}");
			Assert.True(game.Until(() => popUp.textureBackGround.enabled));
			Assert.Single(popUp.TextureTokens);
			Assert.True(popUp.TextureTokens[0].TextureButton.UITextureTexture.enabled);
			Game.Click("MessageButton");
			Assert.True(game.Until(() => server.AnswersOf(me).Contains("77:5")));
			Assert.False(popUp.textureBackGround.enabled);
			Assert.Null(GameObject.Find("MessageButton"));
			Globals.client.getSocketDisConected();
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
		using (Game game = Start("windows-friend"))
		{
			GameServer server = game.Server;
			Game.Login(server, "windows-friend");
			long me = server.FindUser("windows-friend").Id;
			Game.Get(server, "FriendAndGiftHandler", "Op=AddFriendship&Session=" + Game.Login(server, "windows-friend-2") + "&UserID=" + me);
			long friend = server.FindUser("windows-friend-2").Id;
			SlotMachine machine = Sit(game);
			ChooseInvite invite = machine.PopUpGame.ChooseInvite;
			Globals.invitable_friends = null;

			Game.Click("Seat2");
			Assert.True(game.Until(() => invite.CheckboxTokens.Count == 1 && machine.PopUpGame.PopupExitCol.enabled));
			Game.Click("PopUpGameExit");
			Assert.True(game.Until(() => !machine.PopUpGame.PopupBackground.enabled && invite.CheckboxTokens.Count == 0));

			Game.Click("Seat2");
			Assert.True(game.Until(() => invite.CheckboxTokens.Count == 1 && machine.PopUpGame.PopupExitCol.enabled));
			object listed = invite.CheckboxTokens[0];
			invite.gifttStep.InputSerchSendInvite.Label.text = friend.ToString();
			Game.Click("SearchInvite");
			Assert.True(game.Until(() => invite.CheckboxTokens.Count == 1 && !ReferenceEquals(invite.CheckboxTokens[0], listed) && invite.CheckboxTokens[0].Label.text == "Guest" + friend));
			Game.Click("SendInvite");
			Assert.True(game.Until(() => server.ActionsOf(me).Contains("28:100")));
			Assert.Single(server.ActionsOf(me), action => action.StartsWith("28:"));
			Assert.False(machine.PopUpGame.PopupBackground.enabled);
			Globals.client.getSocketDisConected();
		}
	}

	[Fact]
	public void TheInviteListDrawsFromAllOfManyFacebookFriends()
	{
		using (Game game = Start("windows-many"))
		{
			SlotMachine machine = Sit(game);
			ChooseInvite invite = machine.PopUpGame.ChooseInvite;
			Globals.invitable_friends = new List<Dictionary<string, string>>();
			for (int i = 0; i < 51; i++)
			{
				Globals.invitable_friends.Add(new Dictionary<string, string> { { "id", "many" + i }, { "name", "F" + i.ToString("00") }, { "url", "" } });
			}
			UnityEngine.Random.InitState(1);
			Game.Click("Seat1");
			// 50 of the 51 are drawn; the first of them is among them.
			Assert.True(game.Until(() => invite.CheckboxTokens.Count >= 50 && machine.PopUpGame.PopupExitCol.enabled));
			Assert.Contains(invite.CheckboxTokens, token => token.Label.text == "F00");
			Globals.invitable_friends = new List<Dictionary<string, string>>();
			Globals.client.getSocketDisConected();
		}
	}
}
