// Job tests of the lobby's messages with their buttons, and of the time bonus; then the mistake the
// time bonus checks for.
using System;
using AssemblyCSharp;
using StandInServer;
using UnityEngine;
using Xunit;

public class MessagesTests
{
	/// <summary>A player's click on the message button of this kind: on its picture if it has one.</summary>
	static void Press(PopUpMessage popUp, ActionButtonBO.ActionType type)
	{
		TextureToken token = popUp.TextureTokens.Find(t => t.ActionButton.actionType == type);
		// Clicks the picture when the token has one, else the token itself.
		Game.Click(token.TextureButton != null ? (Component)token.TextureButton : token);
	}

	/// <summary>Waits until the message with this title is shown with its picture.</summary>
	static bool Shown(Game game, PopUpMessage popUp, string title)
	{
		return game.Until(() => popUp.Message != null && popUp.Message.MessageTitle == title && popUp.textureBackGround.enabled);
	}

	[Fact]
	public void MessagesComeOneByOneAndTheirButtonsOpenTheStoreCreditTheGiftAndOpenTheLinkThenTheTableMessageAtTheFirstSeat()
	{
		// A guest whom the server's message file names: the welcome comes first, its Store button opens the store.
		using (Game game = new Game("welcome-device"))
		{
			Menu menu = game.GuestToLobby();
			Assert.True(Shown(game, menu.PopUpMessage, "Welcome"));
			Assert.NotNull(menu.PopUpMessage.textureBackGround.material.mainTexture);
			Assert.Contains(menu.PopUpMessage.TextureTokens, t => t.uILabelToken != null && t.uILabelToken.Label.enabled && t.uILabelToken.Label.text.StartsWith("Welcome to"));
			// The table buttons stay off while a message is up.
			Assert.False(menu.SlotMachineLaunchButton[0].isEnabled);
			Press(menu.PopUpMessage, ActionButtonBO.ActionType.Store);
			Assert.True(game.Until(() => Engine.SceneName == "Store" && Game.Find<Store>() != null));
		}

		// A Facebook player named there: the welcome closed, the gift for his friends collected, the news link opened; then at a table.
		using (Game game = new Game("fb-messages", "1000100:Mia Cole"))
		{
			Assert.True(game.Until(() => Game.Find<Menu>() != null));
			Menu menu = Game.Find<Menu>();
			User user = game.Server.FindUser("1000100");
			Assert.True(Shown(game, menu.PopUpMessage, "Welcome"));
			Press(menu.PopUpMessage, ActionButtonBO.ActionType.Close);
			Assert.True(Shown(game, menu.PopUpMessage, "Gift"));
			Press(menu.PopUpMessage, ActionButtonBO.ActionType.ApplyGift);
			// The gift adds 5,000: 100,000 becomes 105,000 on the label and on the server.
			Assert.True(game.Until(() => menu.TopBackGround.UserCashLabel.text == "105,000"));
			Assert.Equal(105000, user.Cash);
			Assert.True(Shown(game, menu.PopUpMessage, "News"));
			Press(menu.PopUpMessage, ActionButtonBO.ActionType.Url);
			Assert.Contains("https://slots.example/news", Application.OpenedURLs);
			Press(menu.PopUpMessage, ActionButtonBO.ActionType.Close);
			// Only after the last message do the lobby's buttons come back.
			Assert.True(game.Until(() => menu.SlotMachineLaunchButton[0].isEnabled && menu.MenuFetures[0].isEnabled));

			// Answered, they do not come again at the next start.
			Engine.Reset();
			Scenes.Register();
			Engine.LoadFirst("Login");
			Assert.True(game.Until(() => Game.Find<Menu>() != null));
			game.Until(() => false, 2f);
			// Answered messages do not come again, so the popup is not running.
			Assert.False(Game.Find<Menu>().PopUpMessage.isRaun);
			Assert.True(Game.Find<Menu>().SlotMachineLaunchButton[0].isEnabled);

			// At his first seat the file's table message comes; its CLOSE answers it.
			Game.Click("Level3");
			PopUpMessageGame table = null;
			Assert.True(game.Until(() => (table = Game.Find<PopUpMessageGame>()) != null && table.Message != null && table.textureBackGround.enabled));
			Assert.Equal("Table welcome", table.Message.MessageTitle);
			// Button 3 is recorded on the server as "MessageID:3".
			Game.Click("MessageButton#3");
			Assert.True(game.Until(() => game.Server.AnswersOf(user.Id).Contains(table.Message.MessageID + ":3") && !table.textureBackGround.enabled));
		}
	}

	[Fact]
	public void AMessagesPlayButtonOpensTheNextMachineBeforeAnyTableVisit()
	{
		using (Game game = new Game("welcome-device"))
		{
			// No table has loaded in this run yet.
			Globals.client.newUser = null;
			Menu menu = game.GuestToLobby();
			Assert.True(Shown(game, menu.PopUpMessage, "Welcome"));
			Press(menu.PopUpMessage, ActionButtonBO.ActionType.ShareGoToLevel);
			Assert.True(game.Until(() => Engine.SceneName == "Slot Machine" && Game.Find<SlotMachine>().PlayerGames[0].existPlayer));
			// The machine opened here is level 4.
			Assert.Equal("4", Globals.levelofslots);
		}
	}

	static string Action(int id, int type, bool checkBox, string notAction)
	{
		// IsCheckBox is a bare JSON boolean, while every other field is a quoted string.
		return "{\"ActionButtonID\":\"" + id + "\",\"Actiontype\":\"" + type + "\",\"Action\":\"\",\"IsCheckBox\":" + (checkBox ? "true" : "false")
			+ ",\"MessageTitle\":\"\",\"MessageBody\":\"\",\"NotAction\":\"" + notAction + "\",\"Picture\":\"\",\"X\":\"0\",\"Y\":\"0\",\"Z\":\"0\","
			+ "\"ScaleX\":\"1\",\"ScaleY\":\"1\",\"ScaleZ\":\"1\",\"TimeLeft\":\"00:00:00\"}";
	}

	[Fact]
	public void AMessageWithABlankPictureAndTwoCheckboxesShowsWithEachCheckbox()
	{
		using (Game game = new Game("checkbox-device"))
		{
			Menu menu = game.GuestToLobby();
			// Actions 4 and 5 are checkboxes whose NotAction names buttons 2 and 3, and each of
			// those buttons must end up with its checkbox.
			game.Server.QueueMessage(Globals.client.uGameBO.UserId, "{\"MessageID\":\"77\",\"messageType\":\"0\",\"Group\":\"0\",\"MessageTitle\":\"Share\",\"MessageBody\":\"\","
				+ "\"Picture\":\"http://game-server.example/pic/share.png\",\"UserIDFrom\":\"0\",\"UserIDTo\":\"0\",\"Action\":[" + Action(1, 14, false, "") + ","
				+ Action(2, 6, false, "") + "," + Action(3, 22, false, "") + "," + Action(4, 6, true, "2") + "," + Action(5, 6, true, "3") + "]}");
			Game.Click("FreeCoins");
			Assert.True(Shown(game, menu.PopUpMessage, "Share"));
			Assert.True(menu.PopUpMessage.TextureTokens.Find(t => t.ActionButton.ActionButtonID == 2).uICheckboxToken != null);
			Assert.True(menu.PopUpMessage.TextureTokens.Find(t => t.ActionButton.ActionButtonID == 3).uICheckboxToken != null);
		}
	}

	[Fact]
	public void TimeBonusCountsDownThenCollectCreditsTheGiftAndTheMegaBonusAndStartsAgain()
	{
		using (Game game = new Game("bonus-device"))
		{
			// The first wait is 6 s and each later one 3 s, so the label starts between 00:00:01
			// and 00:00:06 and reads 02 or 03 after a collect.
			game.Server.FirstBonusTime = TimeSpan.FromSeconds(6);
			game.Server.BonusTime = TimeSpan.FromSeconds(3);
			Menu menu = game.GuestToLobby();
			User user = game.Server.FindUser("bonus-device");
			TimeBonus bonus = Game.Find<TimeBonus>();
			Assert.Matches("^00:00:0[1-6]$", bonus.numberBONUSLabel.text);
			Assert.True(game.Until(() => bonus.numberBONUSLabel.text == "Collect"));
			// A second tap before the reply collects nothing more.
			Prime31.Localytics.Calls.Clear();
			Game.Click("TimeBonus");
			Game.Click("TimeBonus");
			Assert.True(game.Until(() => bonus.numberBONUSLabel.text != "Collect"));
			Assert.Matches("^00:00:0[2-3]$", bonus.numberBONUSLabel.text);
			// One collect of 1,000 turns 100,000 into 101,000, with exactly one analytics call
			// despite the double tap.
			Assert.True(game.Until(() => menu.TopBackGround.UserCashLabel.text == "101,000"));
			Assert.Equal(101000, user.Cash);
			Assert.Single(Prime31.Localytics.Calls, call => call.Contains("bonus collect"));

			// The server's fifth collect brings the mega bonus as well.
			user.BonusRounds = 4;
			Assert.True(game.Until(() => bonus.numberBONUSLabel.text == "Collect"));
			Game.Click("TimeBonus");
			// 101,000 + 11,000 = 112,000: the usual 1,000 and the mega bonus together.
			Assert.True(game.Until(() => menu.TopBackGround.UserCashLabel.text == "112,000"));
			Assert.Equal(112000, user.Cash);
		}
	}

	[Fact]
	public void ABonusStillCountingUpWhenThePlayerLeavesTheLobbyIsAllThereOnReturn()
	{
		using (Game game = new Game("bonus-leave"))
		{
			game.Server.FirstBonusTime = TimeSpan.FromSeconds(1);
			game.GuestToLobby();
			Assert.True(game.Until(() => Game.Find<TimeBonus>().numberBONUSLabel.text == "Collect"));
			Game.Click("TimeBonus");
			Assert.True(game.Until(() => Globals.client.uGameBO.UserCash > 100000));
			Game.Click("BuyCoins");
			Assert.True(game.Until(() => Engine.SceneName == "Store" && Game.Find<ChooseBundle>() != null));
			Game.Click("ExitStore");
			Assert.True(game.Until(() => Engine.SceneName == "Menu" && Game.Find<Menu>() != null));
			// One frame for the lobby to draw its labels after the return.
			Engine.Step(1f / 30f);
			// The label must show the collected 1,000, not the cash from before the collect.
			Assert.Equal("101,000", Game.Find<Menu>().TopBackGround.UserCashLabel.text);
		}
	}

	[Fact]
	public void CollectBeforeTheTimeIsUpAsksNothing()
	{
		using (Game game = new Game("early-device"))
		{
			Menu menu = game.GuestToLobby();
			TimeBonus bonus = Game.Find<TimeBonus>();
			Prime31.Localytics.Calls.Clear();
			Game.Click("TimeBonus");
			game.Until(() => false, 1f);
			Assert.DoesNotContain(Prime31.Localytics.Calls, call => call.Contains("bonus collect"));
			// The default wait is about ten minutes, so after a second it reads 00:09:5x and the
			// early tap has sent nothing.
			Assert.Matches("^00:09:5[0-9]$", bonus.numberBONUSLabel.text);
			Assert.Equal("100,000", menu.TopBackGround.UserCashLabel.text);
		}
	}
}
