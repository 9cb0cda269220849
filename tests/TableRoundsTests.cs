// Job tests of the table's rounds: auto-spin, free spins and the bonus round, each from the lobby
// as a player plays them; then a bet above the cash, and a bonus round without a zero result.
using System;
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;
using Xunit;

public class TableRoundsTests
{
	const float Dt = 0.05f;

	/// <summary>The server with its seed; the player logs in as a guest, sits at the machine of level 3
	/// and picks the lines, in the first betting round.</summary>
	static Game Sit(int seed, string device, params int[] lines)
	{
		Game game = Game.Start(seed, device);
		game.Server.ShowMs = 1500;
		game.Sit();
		foreach (int line in lines)
		{
			Game.Click("Line" + line);
		}
		return game;
	}

	/// <summary>Notes the text the label shows, once each.</summary>
	static void Note(UILabel label, List<string> shown)
	{
		if (label.enabled && !shown.Contains(label.text))
		{
			shown.Add(label.text);
		}
	}

	[Fact]
	public void AutoSpinBetsTheSameLinesEachRoundUntilStopped()
	{
		// Seed 2 deals no free spins or bonus in the first rounds.
		using (Game game = Sit(2, "rounds-j8", 1, 2))
		{
			SlotMachine machine = Game.Machine();
			long me = game.Server.FindUser("rounds-j8").Id;
			List<List<int>> bets = new List<List<int>>();
			Client.eventHandlerBetEvent bet = (user, jackpot, lines) => { if (user == me) { lock (bets) bets.Add(lines); } };
			Globals.client.BetEvent += bet;
			try
			{
				Host.Send("AutoSpin", "OnSelectionChange", " 25 Spins");
				Assert.Equal("Stop", machine.payTable.text);
				UILabel count = machine.PayTable.RoundSpriteLabel;
				Assert.True(game.Until(() => bets.Count == 1, 20));
				int left = int.Parse(count.text);
				Assert.True(game.Until(() => bets.Count == 2, 20));
				Assert.Equal(new List<int> { 1, 2 }, bets[0]);
				Assert.Equal(new List<int> { 1, 2 }, bets[1]);
				Assert.True(int.Parse(count.text) < left);

				Game.Click("PayTable");
				Assert.Equal("PAY TABLE", machine.payTable.text);
				Assert.False(game.Until(() => bets.Count > 2, 8));
				Assert.False(count.enabled);
			}
			finally
			{
				Globals.client.BetEvent -= bet;
			}
		}
	}

	[Fact]
	public void ThreeScattersWinFreeSpinsPaidAtTheFreeSpinRate()
	{
		// Seed 5 deals three scatters and a win on line 1 in the first spin, then three free spins of
		// which the second wins on line 2.
		using (Game game = Sit(5, "rounds-j9", 1, 2, 5, 6))
		{
			SlotMachine machine = Game.Machine();
			Game.Click("BetButton");
			game.Server.BetTimeMs = 60000;
			List<string> announced = new List<string>(), counted = new List<string>();
			UILabel counter = machine.FreeSpins.numberfreespin;
			UILabel announcement = machine.ShowWinLine.Announcement.NumberAnnouncementLabel;
			Assert.True(game.Until(() =>
			{
				Note(announcement, announced);
				Note(counter, counted);
				return counted.Count == 3 && announced.Count == 3;
			}, 60));
			Assert.Equal(new List<string> { "Win = 3 Free Spins", "Line 1: YOUR WIN = $150", "Line 2: YOUR WIN = $300" }, announced);
			Assert.Equal(new List<string> { "2", "1", "0" }, counted);

			// Bet 4 lines, 5 x 30 on line 1, then 5 x 30 x BetFree 2 in the free spin.
			long cash = 100000 - 120 + 150 + 300;
			Assert.True(game.Until(() => game.Server.FindUser("rounds-j9").Cash == cash && machine.PlayerGames[0].cashPlayerLabel.text == Game.Cash(cash)));
			Assert.Equal(Game.Cash(cash), machine.PlayerGames[0].UserCashLabelOut.text);
		}
	}

	[Fact]
	public void TheBonusRoundPaysThePickedAmounts()
	{
		// Seed 54 deals three bonus symbols on line 2 in the first spin; the round then holds 350,
		// 50 and the zero.
		using (Game game = Sit(54, "rounds-j10", 1, 2, 5, 6))
		{
			SlotMachine machine = Game.Machine();
			BonosGroupSlot[] bonos = null;
			Client.eventHandlerBonus dealt = b => bonos = b;
			Globals.client.BonusEvent += dealt;
			try
			{
				Game.Click("BetButton");
				game.Server.BetTimeMs = 60000;
				List<string> announced = new List<string>();
				UILabel announcement = machine.ShowWinLine.Announcement.NumberAnnouncementLabel;
				Assert.True(game.Until(() =>
				{
					Note(announcement, announced);
					return machine.Bonus.ShowBonus;
				}, 20));
				Assert.Contains("Table Won BONUS", announced);
				Assert.Equal(new long[] { 350, 50, 0 }, Array.ConvertAll(bonos, b => b.Amount));

				for (int i = 0; i < bonos.Length; i++)
				{
					ShowBonusToken token = machine.Bonus.showBonusToken[i];
					Game.Click("BonusToken" + token.ID);
					Assert.True(game.Until(() => token.Labelwin.text == bonos[i].Amount.ToString()));
					Assert.True(game.Until(() => !machine.Bonus.isOnClick));
				}

				long cash = 100000 - 120 + 400;
				Assert.True(game.Until(() => !machine.Bonus.ShowBonus && game.Server.FindUser("rounds-j10").Cash == cash));
				Assert.True(game.Until(() => machine.PlayerGames[0].cashPlayerLabel.text == Game.Cash(cash) && machine.WinnerPlayers[0].WinnercashLabel.text == "400"));
			}
			finally
			{
				Globals.client.BonusEvent -= dealt;
			}
		}
	}

	[Fact]
	public void ABetAboveTheCashOffersTheStore()
	{
		using (Game game = Sit(2, "rounds-cash", 1, 2))
		{
			game.Server.FindUser("rounds-cash").Cash = 50;
			Game.Click("BetButton");
			PopUpGame popUp = Game.Machine().PopUpGame;
			Assert.True(game.Until(() => popUp.PopupID == "Store" && popUp.PopupBackground.enabled));
			Assert.Equal(50, game.Server.FindUser("rounds-cash").Cash);
		}
	}

	[Fact]
	public void ABonusRoundWithoutAZeroEndsAtItsLastResult()
	{
		Engine.Reset();
		Scenes.Register();
		Globals.MachineTypeIDentification = "Atlasa";
		Globals.client.newUser = new NewUserGroupSlot();
		Globals.client.newUser.BeginMatrix = new MatrixGame(3, 5, new List<string>(new string[15]).ConvertAll(s => "1"));
		Engine.LoadFirst("Slot Machine");
		Engine.Step(Dt);
		Bonus bonus = Game.Machine().Bonus;
		BonosGroupSlot first = new BonosGroupSlot(), last = new BonosGroupSlot();
		first.ID = 1;
		first.Amount = 500;
		last.ID = 2;
		last.Amount = 300;
		Game.Machine().onBonus(new BonosGroupSlot[] { first, last });
		Engine.Step(Dt);
		Game.Click("BonusToken1");
		Assert.True(Engine.RunUntil(() => !bonus.isOnClick, 15, Dt));
		Assert.False(bonus.isGameOver);
		Game.Click("BonusToken2");
		Assert.True(bonus.isGameOver);
		Assert.Equal("messGameOver", bonus.OverBonus.spriteName);
	}
}
