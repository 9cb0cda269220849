// Job tests of start-up, guest login, the login notice and log out.
using System;
using System.Diagnostics;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Soomla.Store;
using UnityEngine;
using Xunit;

public class LoginTests
{
	[Fact]
	public void StartUpAnimatesTheLoaderFetchesPricesAndInitialisesFacebook()
	{
		using (Game game = new Game())
		{
			PreLoader preLoader = Game.Find<PreLoader>();
			Assert.True(preLoader.ShowLoader.enabled);
			Assert.True(game.Until(() => !preLoader.ShowLoader.enabled));
			Assert.True(FB.IsInitialized);
			Assert.Contains(SoomlaStore.Assets.GetCurrencyPacks(), pack => pack.ItemId == "coins_1");
			Assert.Equal("Login", Engine.SceneName);
		}
	}

	[Fact]
	public void StartUpInACommaCultureReadsThePricesAsSent()
	{
		CultureInfo culture = CultureInfo.CurrentCulture;
		IStoreAssets before = SoomlaStore.Assets;
		// de-DE writes decimals with a comma, yet the price 0.99 has to be read the same.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		try
		{
			using (Game game = new Game())
			{
				// A new asset set means start-up's price list has been read.
				Assert.True(game.Until(() => SoomlaStore.Assets != before));
				VirtualCurrencyPack pack = Array.Find(SoomlaStore.Assets.GetCurrencyPacks(), p => p.ItemId == "coins_1");
				Assert.Equal(0.99, ((PurchaseWithMarket)pack.PurchaseType).Price);
			}
		}
		finally
		{
			// Restored in finally, so a failure does not leave later tests in this culture.
			CultureInfo.CurrentCulture = culture;
		}
	}

	[Fact]
	public void StartUpGoesOnWhileTheConnectionCheckWaits()
	{
		using (Game game = new Game())
		{
			// Accepts connections but never answers, so every request hangs.
			TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
			silent.Start();
			// The WWW stub sends every request to GAME_SERVER.
			Environment.SetEnvironmentVariable("GAME_SERVER", "http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port);
			// A fresh engine and fresh scenes, so start-up runs again against the silent server.
			Engine.Reset();
			Scenes.Register();
			// The server that never answers goes away after 5 s at the latest.
			Timer closing = new Timer(state => silent.Stop(), null, 5000, Timeout.Infinite);
			Stopwatch watch = Stopwatch.StartNew();
			Engine.LoadFirst("Login");
			// Start-up must not wait on the check: LoadFirst has to return within 2 s.
			long started = watch.ElapsedMilliseconds;
			silent.Stop();
			closing.Dispose();
			Notification notification = Game.Find<Notification>();
			Assert.True(game.Until(() => notification.LabelTot.enabled && notification.LabelTot.text.StartsWith("No internet connection")));
			Assert.True(started < 2000);
		}
	}

	[Fact]
	public void GuestLoginReachesTheLobbyAsTheSameUserOnEveryStart()
	{
		using (Game game = new Game("guest-device"))
		{
			Menu menu = game.GuestToLobby();
			StandInServer.User user = game.Server.FindUser("guest-device");
			Assert.Equal(Game.Cash(user.Cash), menu.TopBackGround.UserCashLabel.text);
			Assert.Equal(user.Level.ToString(), menu.TopBackGround.LevelLabel.text);
			Assert.Equal(user.Id, Globals.client.uGameBO.UserId);

			// A fresh start on the same device must log in as the same user.
			Engine.Reset();
			Scenes.Register();
			Engine.LoadFirst("Login");
			game.GuestToLobby();
			Assert.Equal(user.Id, Globals.client.uGameBO.UserId);
		}
	}

	[Fact]
	public void FailedLoginShowsTheNoticeAndTryAgainHidesIt()
	{
		IStoreAssets before = SoomlaStore.Assets;
		using (Game game = new Game())
		{
			// The start-up's price list has come before the server goes away.
			Assert.True(game.Until(() => SoomlaStore.Assets != before));
			string server = Environment.GetEnvironmentVariable("GAME_SERVER");
			// Requests to this address fail, which makes the login fail.
			Environment.SetEnvironmentVariable("GAME_SERVER", "http://127.0.0.1:1");
			Notification notification = Game.Find<Notification>();
			Game.Click("GuestLogin");
			Assert.True(game.Until(() => notification.Reconnect.SpriteButtonCol.enabled));
			Assert.True(notification.LabelTot.enabled);
			Assert.True(game.Until(() => Game.Find<GuestLogin>().GuestLoginButCol.enabled));

			// Try again while still offline shows the no-connection notice; a login that then fails
			// shows the login notice again.
			Game.Click("TryAgain");
			Assert.True(game.Until(() => notification.LabelTot.text.StartsWith("No internet connection")));
			Game.Click("GuestLogin");
			// Waits without failing, so the assert below reports the text actually shown.
			game.Until(() => notification.LabelTot.text == "Login failed\nPlease try again", 5f);
			Assert.Equal("Login failed\nPlease try again", notification.LabelTot.text);
			Assert.True(game.Until(() => Game.Find<GuestLogin>().GuestLoginButCol.enabled));

			// Back to the working server; Try again must now hide the notice.
			Environment.SetEnvironmentVariable("GAME_SERVER", server);
			Game.Click("TryAgain");
			Assert.True(game.Until(() => !notification.LabelTot.enabled));
			game.Until(() => false, 1f);
			Assert.False(notification.SpriteBackGround.enabled);
			Assert.False(notification.Reconnect.LabelTryAgain.enabled);

			Menu menu = game.GuestToLobby();
			Assert.Equal(Game.Cash(game.Server.FindUser("test-device").Cash), menu.TopBackGround.UserCashLabel.text);
		}
	}

	[Fact]
	public void LoginByNameReachesTheServerAsThatUser()
	{
		using (Game game = new Game())
		{
			// "&" and "=" in the name and password have to survive the form's escaping for the
			// server to find "Ann & Bob".
			Game.Find<GuestLogin>().StartCoroutine(Globals.client.Login("Ann & Bob", "p&ss=1", 3, "2.9.1", "", 3, "Android", "en"));
			Assert.True(game.Until(() => Globals.client.Session != Globals.GuidZero));
			Assert.NotNull(game.Server.FindUser("Ann & Bob"));
		}
	}

	[Fact]
	public void RefusedLoginGivesTheGuestButtonBack()
	{
		using (Game game = new Game("refused-device"))
		{
			game.Server.RefusedDevices.Add("refused-device");
			GuestLogin guest = Game.Find<GuestLogin>();
			Game.Click("GuestLogin");
			// The button goes off at once and comes back only with the refused reply.
			Assert.False(guest.GuestLoginButCol.enabled);
			Assert.True(game.Until(() => guest.GuestLoginButCol.enabled));
			Assert.Equal("Login", Engine.SceneName);
		}
	}

	[Fact]
	public void LogOutReturnsToLoginAndAGuestCanLogInAgain()
	{
		using (Game game = new Game())
		{
			game.GuestToLobby();
			Game.Click("LogOut");
			Assert.True(game.Until(() => Engine.SceneName == "Login" && Game.Find<GuestLogin>() != null));
			Assert.Equal(Globals.GuidZero, Globals.client.Session);
			Menu menu = game.GuestToLobby();
			Assert.NotNull(menu);
			Assert.NotEqual(Globals.GuidZero, Globals.client.Session);
		}
	}
}
