// Job tests of the store purchase (unpaid, and paid by the test's own approval), the Settings window
// and the slot info blocks; then Buy with no bundle picked.
using System.Linq;
using Soomla.Store;
using StandInServer;
using UnityEngine;
using Xunit;

public class StoreSettingsTests
{
	/// <summary>From the lobby's Buy Coins (or a locked machine) to the Store scene, until its bundle rows are shown.</summary>
	static ChooseBundle ToStore(Game game, string button = "BuyCoins")
	{
		Game.Click(button);
		// The scene name can change before its ChooseBundle exists, so both are awaited before the
		// Find below.
		Assert.True(game.Until(() => Engine.SceneName == "Store" && Game.Find<ChooseBundle>() != null));
		ChooseBundle bundles = Game.Find<ChooseBundle>();
		// Rows arrive after the scene loads, and Buy stays disabled until then, so an earlier
		// click is not taken.
		Assert.True(game.Until(() => bundles.StoreTokens.Count > 0 && bundles.ColBuyButoon.enabled));
		return bundles;
	}

	/// <summary>Exit to the lobby and the action it reports on coming back.</summary>
	static string ExitStore(Game game, User user)
	{
		// Counting the "10:" reports first makes the wait below pass only on a new one, so Last
		// returns this exit's report and not one left by an earlier visit.
		int reports = game.Server.ActionsOf(user.Id).Count(a => a.StartsWith("10:"));
		Game.Click("ExitStore");
		Assert.True(game.Until(() => Engine.SceneName == "Menu" && game.Server.ActionsOf(user.Id).Count(a => a.StartsWith("10:")) > reports));
		return game.Server.ActionsOf(user.Id).Last(a => a.StartsWith("10:"));
	}

	/// <summary>Opens the lobby's Settings window.</summary>
	static Settings1 OpenSettings(Game game)
	{
		// The component is found while the window is closed; the window counts as open once its
		// music slider is enabled.
		Settings1 settings = Game.Find<Settings1>();
		Game.Click("Settings");
		Assert.True(game.Until(() => settings.MusicSlider.enabled));
		return settings;
	}

	[Fact]
	public void PickABundleBuyUnpaidAndExit()
	{
		using (Game game = new Game("store-j23"))
		{
			game.GuestToLobby();
			User user = game.Server.FindUser("store-j23");
			ChooseBundle bundles = ToStore(game);
			Assert.Equal(6, bundles.StoreTokens.Count);
			StoreToken picked = bundles.StoreTokens[4];
			picked.Checkbox.gameObject.SendMessage("OnClick");
			Assert.True(picked.Checkbox.isChecked);
			// The rows act as one radio group, so ticking one leaves exactly one ticked.
			Assert.Equal(1, bundles.StoreTokens.Count(t => t.Checkbox.isChecked));
			Assert.Same(picked, bundles.StoreTokenChoze);
			Assert.Equal("750,000", picked.LabelTotal.text);
			Assert.Equal("750", bundles.StarLabel.text);

			Game.Click("BuyCoins");
			// Runs a second of frames with a condition that never holds, giving an unpaid purchase
			// time to change the cash if it would.
			game.Until(() => false, 1f);
			// The cash is still the guest's 100,000 start, on both the server and the client.
			Assert.Equal(100000, user.Cash);
			Assert.Equal(100000, Globals.client.uGameBO.UserCash);
			// An exit after an unpaid purchase reports "10:1".
			Assert.Equal("10:1", ExitStore(game, user));
		}
	}

	[Fact]
	public void AnApprovedPurchaseCreditsTheBundleAndTheLobbyReportsIt()
	{
		using (Game game = new Game("store-paid"))
		{
			game.GuestToLobby();
			User user = game.Server.FindUser("store-paid");
			ToStore(game);
			// The approval covers the next purchase only, so it must come before the click.
			SoomlaStore.ApproveNextPurchaseForTest();
			Game.Click("BuyCoins");
			// 230,000 is the 100,000 start plus a 130,000 credit for the bundle picked by default.
			Assert.True(game.Until(() => Globals.client.uGameBO.UserCash == 230000));
			Assert.Equal(230000, user.Cash);
			// After a paid purchase, the exit reports "10:0".
			Assert.Equal("10:0", ExitStore(game, user));
			Assert.Equal("230,000", Game.Find<Menu>().TopBackGround.UserCashLabel.text);
		}
	}

	[Fact]
	public void BuyTakesNoClickUntilTheRowsShowWithABundlePicked()
	{
		using (Game game = new Game("store-none"))
		{
			game.GuestToLobby();
			Game.Click("BuyCoins");
			Assert.True(game.Until(() => Engine.SceneName == "Store" && Game.Find<ChooseBundle>() != null));
			ChooseBundle bundles = Game.Find<ChooseBundle>();
			// One frame at 30 per second, so the checks below see the store before its rows show.
			Engine.Step(1f / 30f);
			Assert.False(bundles.ColBuyButoon.enabled);
			Assert.True(bundles.StoreTokenChoze == null);
			Assert.True(game.Until(() => bundles.ColBuyButoon.enabled));
			// Once Buy is enabled a row is already picked, so Buy is never taken with no bundle.
			Assert.True(bundles.StoreTokenChoze.Checkbox.isChecked);
		}
	}

	[Fact]
	public void SettingsAreKeptAcrossScenesAndTheLinksCloseTheWindow()
	{
		using (Game game = new Game("settings-j24"))
		{
			game.GuestToLobby();
			User user = game.Server.FindUser("settings-j24");
			// A locked machine also leads to the store; after the round trip, the Settings window
			// below belongs to a reloaded lobby.
			ToStore(game, "Level5");
			ExitStore(game, user);
			Menu menu = Game.Find<Menu>();
			Settings1 settings = OpenSettings(game);
			// Globals.MutedOn is true while the sound plays: the first click sets it false and the
			// music volume to 0.
			Game.Click("SoundOnOff");
			Assert.False(Globals.MutedOn);
			Assert.Equal(0f, menu.SoundOnOff.AudioMusic.volume);
			Game.Click("SoundOnOff");
			Assert.True(Globals.MutedOn);
			// Slider values reach the music source and Globals.FxVolume at once, with no click.
			settings.MusicSlider.sliderValue = 0.25f;
			settings.FxSlider.sliderValue = 0.75f;
			Assert.Equal(0.25f, menu.SoundOnOff.AudioMusic.volume);
			Assert.Equal(0.75f, Globals.FxVolume);
			// Read first, so the toggle is checked from either starting mode.
			bool full = Screen.fullScreen;
			Game.Click("FullScreen");
			Assert.Equal(!full, Screen.fullScreen);
			Game.Click("PopUpExit");
			Assert.False(settings.MusicSlider.enabled);
			// Closing the window enables the lobby's Settings button again.
			Assert.True(GameObject.Find("Settings").GetComponent<Collider>().enabled);

			ToStore(game);
			ExitStore(game, user);
			settings = OpenSettings(game);
			// The volumes outlive two more scene changes.
			Assert.Equal(0.25f, settings.MusicSlider.sliderValue);
			Assert.Equal(0.75f, settings.FxSlider.sliderValue);
			Assert.Equal(0.25f, Globals.MusicVolume);
			Game.Click("PopUpExit");

			foreach (string link in new[] { "Privacy", "Terms", "Help" })
			{
				OpenSettings(game);
				// Cleared each time, so Single counts only this link's URL.
				Application.OpenedURLs.Clear();
				Game.Click(link);
				Assert.Single(Application.OpenedURLs);
				Assert.False(settings.MusicSlider.enabled);
				Assert.False(Game.Find<Popup>().PopupExitCol.enabled);
				Assert.True(GameObject.Find("Settings").GetComponent<Collider>().enabled);
			}
		}
	}

	[Fact]
	public void ReopeningSettingsWhileTheSoundIsOffKeepsTheVolumesForSoundOn()
	{
		using (Game game = new Game("settings-muted"))
		{
			Menu menu = game.GuestToLobby();
			Settings1 settings = OpenSettings(game);
			settings.MusicSlider.sliderValue = 0.3f;
			settings.FxSlider.sliderValue = 0.6f;
			Game.Click("SoundOnOff");
			Game.Click("PopUpExit");
			OpenSettings(game);
			// While the sound is off, the reopened window shows the music at 0, yet sound on
			// brings back 0.3 and 0.6.
			Assert.Equal(0f, settings.MusicSlider.sliderValue);
			Game.Click("SoundOnOff");
			Assert.Equal(0.3f, menu.SoundOnOff.AudioMusic.volume);
			Assert.Equal(0.6f, Globals.FxVolume);
		}
	}

	[Fact]
	public void TheTableSoundsFollowTheLobbySettings()
	{
		using (Game game = new Game("settings-table"))
		{
			Menu menu = game.GuestToLobby();
			// Set in the lobby; the table reads them when it loads.
			menu.Settings1.MusicSlider.sliderValue = 0.2f;
			menu.Settings1.FxSlider.sliderValue = 0.4f;
			Game.Click("Level3");
			Assert.True(game.Until(() => Engine.SceneName == "Slot Machine" && Game.Find<SlotMachine>() != null));
			// One frame, so the table's SoundOnOff has applied the volumes.
			Engine.Step(1f / 30f);
			SoundOnOff sound = Game.Find<SlotMachine>().SoundOnOff;
			Assert.Equal(0.2f, sound.AudioMusic.volume);
			Assert.All(sound.FxElements, fx => Assert.Equal(0.4f, fx.volume));
			Assert.All(sound.ChooseBetSound, button => Assert.Equal(0.4f, button.volume));
		}
	}

	[Fact]
	public void BackInTheLobbyTheMusicIconIsCrossedOnlyWhileTheEffectsPlay()
	{
		using (Game game = new Game("settings-icon"))
		{
			Menu menu = game.GuestToLobby();
			User user = game.Server.FindUser("settings-icon");
			menu.Settings1.MusicSlider.sliderValue = 0f;
			menu.Settings1.FxSlider.sliderValue = 0f;
			ToStore(game);
			ExitStore(game, user);
			// The icon is set when the lobby loads: with both volumes at 0 it is not crossed.
			Assert.Equal("M_Icon@2x~ipad", Game.Find<Menu>().MusicVolume.MessageIcon.spriteName);

			Game.Find<Menu>().Settings1.FxSlider.sliderValue = 0.5f;
			ToStore(game);
			ExitStore(game, user);
			// With effects at 0.5 and music at 0, the icon is crossed.
			Assert.Equal("M_Icon@2x~ipad x", Game.Find<Menu>().MusicVolume.MessageIcon.spriteName);
		}
	}

	[Fact]
	public void AnInfoButtonShowsItsMachineAndClosesTheOther()
	{
		using (Game game = new Game("info-j25"))
		{
			game.GuestToLobby();
			Blocks blocks = Game.Find<Blocks>();
			InfoBlock third = blocks.infoBlockDic[3], fifth = blocks.infoBlockDic[5];
			// The block's text comes from the server; waiting for it keeps the click from opening
			// an empty block.
			Assert.True(game.Until(() => third.totalLines == "Total Lines: 9"));
			Game.Click("Info3");
			Assert.True(third.Background.enabled && third.TotalLines.enabled);
			Assert.Equal("Betting Lines: 4", third.bettingLines);
			Assert.Equal("Bet Per Line: 30", third.perBetLine);
			Assert.Equal("Buy-in: 0", third.Jackpot);
			// Opening another block closes the open one.
			Game.Click("Info5");
			Assert.True(fifth.Background.enabled);
			Assert.False(third.Background.enabled || third.TotalLines.enabled);
		}
	}
}
