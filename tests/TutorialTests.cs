// Job tests of the tutorial: a new player's prompt in the lobby, the tutorial table on its built-in
// data, and the real table after it; then the spin pressed before a line is picked.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class TutorialTests
{
	static bool Takes(string name)
	{
		GameObject go = GameObject.Find(name);
		return go != null && go.GetComponent<Collider>().enabled;
	}

	/// <summary>A new player logs in: the lobby offers the tutorial.</summary>
	static Menu Prompt(Game game)
	{
		game.Server.Tutorial = true;
		Menu menu = game.GuestToLobby();
		Assert.True(game.Until(() => Takes("TutorialStart")));
		return menu;
	}

	/// <summary>The first machine opens the tutorial table; Continue leads to the step where the hand
	/// points at line 3.</summary>
	static void ToFirstLine(Game game)
	{
		Game.Click("Level1");
		for (int step = 0; step < 4; step++)
		{
			Assert.True(game.Until(() => Takes("Continue")));
			Game.Click("Continue");
		}
		Assert.True(game.Until(() => Takes("Line3")));
	}

	/// <summary>Picks the line the hand points at, three times after line 3, as each is offered.</summary>
	static void PickLines(Game game, Hand hand)
	{
		foreach (int line in new int[] { 3, 2, 11, 6 })
		{
			Assert.True(game.Until(() => Takes("Line" + line)));
			Assert.True(hand.SpriteBackHand.enabled && hand.lineToken.lineid == line);
			Game.Click("Line" + line);
		}
	}

	[Fact]
	public void ANewPlayerPlaysTheTutorialThenTheRealTable()
	{
		using (Game game = new Game("tutorial-j14"))
		{
			Menu menu = Prompt(game);
			Assert.StartsWith("Before you start", menu.LabelTot.text);
			Assert.False(Takes("Level1"));
			Game.Click("TutorialLater");
			Assert.False(menu.LabelTot.enabled);
			Assert.True(Takes("Level3"));
			Game.Click("Settings");
			Assert.True(game.Until(() => Takes("Tutorial")));
			Game.Click("Tutorial");
			Assert.True(menu.LabelTot.enabled && Takes("TutorialStart"));
			Assert.False(Takes("Level3"));
			Game.Click("TutorialStart");
			Assert.Equal("Click to enter\nthe slot", menu.LabelTot.text);
			Assert.True(Takes("Level1") && !Takes("Level3"));
			ToFirstLine(game);

			// The hand points at each line to pick, the spin button bets them, Continue spins.
			Hand hand = Game.Find<Hand>();
			PickLines(game, hand);
			Assert.True(game.Until(() => Takes("BetButton") && Game.Find<PopUpGame>().LabelTot.text.StartsWith("Great!")));
			Game.Click("BetButton");
			Assert.True(game.Until(() => Takes("Continue")));
			UILabel announcement = Game.Find<Announcement>().NumberAnnouncementLabel;
			List<string> shown = new List<string>();
			Game.Click("Continue");
			Assert.True(game.Until(() =>
			{
				if (announcement.enabled && !shown.Contains(announcement.text)) shown.Add(announcement.text);
				return Takes("Continue");
			}, 60));
			Assert.Equal(new List<string> { "Line 3: YOUR WIN = $450", "Line 7: OTHERS WIN = $90" }, shown);

			// The second spin ends the tutorial: the player's own id and cash are back.
			Game.Click("Continue");
			Assert.True(game.Until(() => Takes("Continue"), 60));
			long id = game.Server.FindUser("tutorial-j14").Id;
			Assert.Equal(1, Globals.Tototurial);
			Assert.Equal(id, Globals.client.uGameBO.UserId);
			Assert.Equal(100000, Globals.client.uGameBO.UserCash);

			// Continue leads to the machine's real table, where the player sits with his cash.
			Game.Click("Continue");
			Assert.True(game.Until(() => Engine.SceneName == "Slot Machine" && Game.Find<SlotMachine>().PlayerGames[0].UserID == id));
			Assert.True(game.Until(() => Game.Find<SlotMachine>().PlayerGames[0].cashPlayerLabel.text == "100,000"));
			Assert.Equal("1", Globals.levelofslots);
		}
	}

	[Fact]
	public void LinesPickedByHandInTheRandomLinesTutorialReachItsLastLine()
	{
		using (Game game = new Game("tutorial-v2-lines"))
		{
			game.Server.TutorialVersion = 2;
			Prompt(game);
			Game.Click("TutorialStart");
			Game.Click("Level1");
			for (int step = 0; step < 4; step++)
			{
				Assert.True(game.Until(() => Takes("Continue")));
				Game.Click("Continue");
			}
			Game.Click("ClearButton");
			foreach (int line in new int[] { 1, 2, 4 })
			{
				Assert.True(game.Until(() => Takes("Line" + line)));
				Game.Click("Line" + line);
			}
			Assert.True(game.Until(() => Game.Find<PopUpGame>().LabelTot1.text == "Last line!"));
		}
	}

	[Fact]
	public void SpinBeforeALineIsPickedWaitsForTheLines()
	{
		using (Game game = new Game("tutorial-early-spin"))
		{
			Prompt(game);
			Game.Click("TutorialStart");
			ToFirstLine(game);
			SlotMachine machine = Game.Find<SlotMachine>();
			Game.Click("BetButton");
			Assert.False(game.Until(() => Takes("Continue") || machine.isBetengRuondEnd, 1));
			Assert.Empty(machine.BetButton.PickList);

			PickLines(game, Game.Find<Hand>());
			Assert.True(game.Until(() => Takes("BetButton")));
			Game.Click("BetButton");
			Assert.True(game.Until(() => Takes("Continue") && machine.isBetengRuondEnd));
		}
	}
}
