// Job tests of start-up, guest login, the login notice and log out.
using System;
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
	public void GuestLoginReachesTheLobbyAsTheSameUserOnEveryStart()
	{
		using (Game game = new Game("guest-device"))
		{
			Menu menu = game.GuestToLobby();
			StandInServer.User user = game.Server.FindUser("guest-device");
			Assert.Equal(Game.Cash(user.Cash), menu.TopBackGround.UserCashLabel.text);
			Assert.Equal(user.Level.ToString(), menu.TopBackGround.LevelLabel.text);
			Assert.Equal(user.Id, Globals.client.uGameBO.UserId);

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
		using (Game game = new Game())
		{
			string server = Environment.GetEnvironmentVariable("GAME_SERVER");
			Environment.SetEnvironmentVariable("GAME_SERVER", "http://127.0.0.1:1");
			Notification notification = Game.Find<Notification>();
			Game.Click("GuestLogin");
			Assert.True(game.Until(() => notification.Reconnect.SpriteButtonCol.enabled));
			Assert.True(notification.LabelTot.enabled);
			Assert.True(game.Until(() => Game.Find<GuestLogin>().GuestLoginButCol.enabled));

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
	public void RefusedLoginGivesTheGuestButtonBack()
	{
		using (Game game = new Game("refused-device"))
		{
			game.Server.RefusedDevices.Add("refused-device");
			GuestLogin guest = Game.Find<GuestLogin>();
			Game.Click("GuestLogin");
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
