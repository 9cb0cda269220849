// Job tests of the friends windows: free coins for invites, the friends list with playing at a
// friend's table and sending a gift, the "friend online" window; then play now at a full table.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using StandInServer;
using UnityEngine;
using Xunit;

public class FriendsTests
{
	/// <summary>Another player, speaking the protocol by itself.</summary>
	sealed class Player : IDisposable
	{
		static readonly HttpClient http = new HttpClient();
		readonly GameServer server;
		public readonly string Session;
		public readonly long Id;
		TcpClient tcp;
		readonly StringBuilder heard = new StringBuilder();

		public Player(GameServer server, string udid)
		{
			this.server = server;
			Session = Get("LoginHandler", "Op=Login&UDID=" + udid).Trim('"');
			Id = server.FindUser(udid).Id;
		}

		public string Get(string handler, string query)
		{
			return http.GetStringAsync("http://127.0.0.1:" + server.HttpPort + "/webservice/" + handler + ".ashx?" + query + "&Session=" + Session).Result;
		}

		/// <summary>Sits at the table of level 3, with a socket when one is wanted.</summary>
		public Player Sit(bool socket = true)
		{
			if (socket)
			{
				tcp = new TcpClient("127.0.0.1", server.SocketPort);
				string id = Hear("ENDMSG").Replace("200datasep", "").Replace("ENDMSG", "");
				Get("SocketHandler", "Op=SetSocketID&SocketID=" + id);
			}
			Get("GroupSlotHandler", "Op=GoToLevelGroupSlot&level=3");
			return this;
		}

		/// <summary>What the socket has brought until the text is heard.</summary>
		public string Hear(string text)
		{
			byte[] b = new byte[4096];
			tcp.ReceiveTimeout = 5000;
			while (!heard.ToString().Contains(text)) heard.Append(Encoding.ASCII.GetString(b, 0, tcp.GetStream().Read(b, 0, b.Length)));
			return heard.ToString();
		}

		public void Dispose()
		{
			tcp?.Close();
		}
	}

	/// <summary>A player's click on a button the game made (a row, a card's button).</summary>
	static void Click(Collider button)
	{
		Assert.True(button.enabled);
		button.gameObject.SendMessage("OnClick");
	}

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
	public void J19_FreeCoinsInvitesTheChosenFacebookFriendsAndCreditsTheReward()
	{
		using (Game game = new Game("j19", "1000001:Ann Lee"))
		{
			Assert.True(game.Until(() => Engine.SceneName == "Menu" && Game.Find<Menu>() != null));
			ChooseFriendsFaceBook choose = Game.Find<ChooseFriendsFaceBook>();
			FreeCoins1 freeCoins = Game.Find<FreeCoins1>();
			Engine.Step(1f / 30f);
			Game.Click("FreeCoins");
			Assert.True(game.Until(() => choose.CheckboxTokenFriendFeed.Count == 2 && choose.CheckboxTokenFriendFeed.All(row => row.isPlayerPic)));
			Assert.Equal(new[] { "Dana Fox", "Eli Moss" }, choose.CheckboxTokenFriendFeed.Select(row => row.Label.text));

			Type("InputSerchFreeCoins", "eli");
			Assert.True(game.Until(() => choose.CheckboxTokenFriendFeed.Count == 1 && choose.CheckboxTokenFriendFeed[0].Label.text == "Eli Moss"));
			Game.Click("CheckBoxAllFriendsFacebook");
			Assert.True(game.Until(() => freeCoins.LabelNumbers.text == "0"));
			Game.Click("CheckBoxAllFriendsFacebook");
			Assert.True(game.Until(() => freeCoins.LabelNumbers.text == "500"));

			Game.Click("SendInvite");
			Assert.True(game.Until(() => Globals.client.uGameBO.UserCash == 100500 && !freeCoins.SendButton.enabled));
			Assert.False(Game.Find<Popup>().PopupExitCol.enabled);
			Assert.Equal(100500, game.Server.FindUser("1000001").Cash);
		}
	}

	[Fact]
	public void J20_TheFriendsListPlaysAtAFriendsTableAndSendsAGift()
	{
		using (Game game = new Game("j20-a"))
		using (Player b = new Player(game.Server, "j20-b"))
		using (Player c = new Player(game.Server, "j20-c"))
		{
			game.GuestToLobby();
			long me = Globals.client.uGameBO.UserId;
			b.Get("FriendAndGiftHandler", "Op=AddFriendship&UserID=" + me);
			c.Get("FriendAndGiftHandler", "Op=AddFriendship&UserID=" + me);
			b.Sit();
			Game.Click("Friends");
			Assert.True(game.Until(() => Card(b.Id) != null && Card(c.Id) != null));
			FriendToken playing = Card(b.Id), idle = Card(c.Id);
			Assert.Equal("playNowButton", playing.SpriteSendGift.spriteName);
			Assert.Equal("sendGiftButton", idle.SpriteSendGift.spriteName);

			Click(idle.SpriteSendGiftCol);
			Assert.True(game.Until(() => game.Server.GiftsOf(c.Id).Count == 1));
			Assert.Equal(me, game.Server.GiftsOf(c.Id)[0].FromId);

			Click(playing.SpriteSendGiftCol);
			Assert.True(game.Until(() => Engine.SceneName == "Slot Machine"
				&& Game.Find<SlotMachine>().PlayerGames.Any(seat => seat.existPlayer && seat.UserID == b.Id)));
			Assert.Contains("UserID=\"" + me + "\"", b.Hear("UserID=\"" + me + "\""));
		}
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void J25_AFriendAtATableOpensTheOnlineWindowOnEnteringTheLobby(bool yes)
	{
		using (Game game = new Game("j25-" + yes))
		using (Player me = new Player(game.Server, "j25-" + yes))
		using (Player b = new Player(game.Server, "j25-b"))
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
		using (Player b = new Player(game.Server, "full-b"))
		{
			game.GuestToLobby();
			b.Get("FriendAndGiftHandler", "Op=AddFriendship&UserID=" + Globals.client.uGameBO.UserId);
			b.Sit(false);
			for (int i = 0; i < 5; i++) new Player(game.Server, "full-" + i).Sit(false);
			Game.Click("Friends");
			Assert.True(game.Until(() => Card(b.Id) != null));
			FriendToken card = Card(b.Id);
			Click(card.SpriteSendGiftCol);
			Assert.True(game.Until(() => card.SpriteSendGift.spriteName == "slotFullButton"));
			Assert.False(Game.Find<Popup>().BottomVip.PreloaderMark.enabled);
			game.Until(() => false, 1f);
			Assert.Equal("Menu", Engine.SceneName);
		}
	}
}
