// Job tests of the slot table: open a machine from the lobby, pick lines and spin, see another
// player come, bet and go, leave; then the rules they rest on.
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using AssemblyCSharp;
using StandInServer;
using UnityEngine;
using Xunit;

public class TableTests
{
	/// <summary>
	/// Frame step of the offline tables; each frame a win is showing adds Dt to that line's shown
	/// time.
	/// </summary>
	const float Dt = 0.05f;

	[Fact]
	public void OpenAMachineFromTheLobby()
	{
		using (Game game = Game.Start(1, "table-j6"))
		{
			GameServer server = game.Server;
			PlayerGame seat = game.Sit().PlayerGames[0];
			User me = server.FindUser("table-j6");
			Assert.Equal(me.Id, seat.UserID);
			Assert.Equal("Guest" + me.Id, seat.Player.text);
			Assert.True(game.Until(() => seat.cashPlayerLabel.text == "100,000", 2));
			// Each reel shows its column of the table's starting grid: rows 165, 0 and -165.
			MatrixGame grid = Globals.client.newUser.BeginMatrix;
			for (int cell = 0; cell < 5; cell++)
			{
				Spinner reel = Game.Machine().Spinners[cell];
				for (int row = 0; row < 3; row++)
				{
					// Rows 0, 1 and 2 sit at y 165, 0 and -165.
					Token shown = reel.Tokens.Find(token => token.transform.localPosition.y == 165 * (1 - row));
					Assert.Equal(reel.TokenDic[grid.getLine(cell, row)], shown.Sprite.spriteName);
				}
			}
		}
	}

	[Fact]
	public void AMachineAboveThePlayersLevelOpensTheStore()
	{
		using (Game game = Game.Start(1, "table-j6-store"))
		{
			game.Open("Level5");
			Assert.True(game.Until(() => Engine.SceneName == "Store"));
		}
	}

	[Fact]
	public void PickLinesAndSpin()
	{
		// Seed 14 deals a first spin that wins on line 5.
		using (Game game = Game.Start(14, "table-j7"))
		{
			GameServer server = game.Server;
			SlotMachine machine = game.Sit();
			PlayerGame seat = machine.PlayerGames[0];
			WinAnnouncement_list wins = null;
			MatrixGame grid = null;
			// Keeps only the first spin's announcement, since a later one would replace the grid
			// checked below.
			Client.eventHandlerSpinAnnouncement spun = (w, s, f, m) => { if (grid == null) { wins = w; grid = m; } };
			Globals.client.SpinAnnouncementEvent += spun;
			try
			{
				// AutoSelect picks 4 lines; ClearButton empties the pick.
				Game.Click("AutoSelect");
				Assert.Equal(4, machine.BetButton.PickList.Count);
				Game.Click("ClearButton");
				Assert.Empty(machine.BetButton.PickList);
				foreach (int line in new int[] { 1, 2, 5, 6 })
				{
					Game.Click("Line" + line);
				}
				// The pick keeps the order of the clicks.
				Assert.Equal(new List<int> { 1, 2, 5, 6 }, machine.BetButton.PickList);
				Game.Click("BetButton");

				// The reels stop, then each winning line shows with its amount.
				UILabel announcement = machine.ShowWinLine.Announcement.NumberAnnouncementLabel;
				List<string> shown = new List<string>();
				// Wins show one at a time; each distinct text is gathered until there are as many
				// texts as wins.
				Assert.True(game.Until(() =>
				{
					if (announcement.enabled && !shown.Contains(announcement.text))
					{
						shown.Add(announcement.text);
					}
					return wins != null && shown.Count == wins.Count;
				}));
				Assert.NotEmpty(wins);
				foreach (WinAnnouncement win in wins)
				{
					Assert.Contains("Line " + win.LineNumber + ": YOUR WIN = $" + win.Amount * 30, shown);
				}
				for (int cell = 0; cell < 5; cell++)
				{
					Spinner reel = machine.Spinners[cell];
					Assert.True(reel.Idle);
					foreach (Token token in reel.Tokens)
					{
						// Tokens with a negative Line are off the three visible rows and are not
						// checked.
						if (token.Line >= 0)
						{
							Assert.Equal(reel.TokenDic[grid.getLine(cell, token.Line)], token.Sprite.spriteName);
							// Within 20 units of its row, so the reel stopped in place.
							Assert.True(Math.Abs(token.transform.localPosition.y - 165 * (1 - token.Line)) < 20);
						}
					}
				}

				// The cash is the server's figure: less the bet, plus the wins.
				long cash = server.FindUser("table-j7").Cash;
				Assert.True(game.Until(() => seat.cashPlayerLabel.text == Game.Cash(cash) && Globals.client.uGameBO.UserCash == cash));
				// No change for the next 2 seconds: the label must not jump to another figure
				// after matching the server.
				Assert.False(game.Until(() => seat.cashPlayerLabel.text != Game.Cash(cash), 2));
				Assert.Equal(Game.Cash(cash), seat.UserCashLabelOut.text);
			}
			finally
			{
				// Removed even when an assert fails, since Globals.client outlives this test.
				Globals.client.SpinAnnouncementEvent -= spun;
			}
		}
	}

	[Fact]
	public void TheSeatsShowAnotherPlayerComeBetAndGo()
	{
		using (Game game = Game.Start(2, "table-j11"))
		{
			GameServer server = game.Server;
			game.Sit();
			using (OtherPlayer other = new OtherPlayer(server, "table-j11-other").Sit())
			{
				long id = server.FindUser("table-j11-other").Id;
				PlayerGame seat = Game.Machine().PlayerGames[1];
				Assert.True(game.Until(() => seat.existPlayer && seat.Player.text == "Guest" + id && seat.cashPlayerLabel.text == "100,000"));

				// Retried until the server takes the other player's bet; the 99,940 below is
				// 100,000 less a bet of 60.
				Assert.True(game.Until(() => Game.Get(server, "GroupSlotHandler", "Op=bettingRound&Session=" + other.Session + "&Lines=1A2") == "true"));
				Assert.True(game.Until(() => seat.cashPlayerLabel.text == "99,940"));

				Game.Get(server, "GroupSlotHandler", "Op=UserLeft&Session=" + other.Session + "&GroupSlotId=-1");
				Assert.True(game.Until(() => !seat.existPlayer && !seat.Player.enabled));
			}
		}
	}

	[Fact]
	public void TheTableSeatsThePlayersThoughTheirRosterCameWhileItLoaded()
	{
		using (Game game = Game.Start(2, "table-early"))
		using (OtherPlayer other = new OtherPlayer(game.Server, "table-early-other").Sit())
		{
			// The server sends the roster at once, while the client still loads the table.
			game.Server.JoinDelayMs = 0;
			other.Hear("3datasep");
			game.Open("Level3");
			Assert.True(game.Until(() => Engine.SceneName == "Slot Machine" && Game.Machine().PlayerGames[0].existPlayer && Game.Machine().PlayerGames[1].existPlayer));
			// The other player, seated first, is on seat 0; this client is on seat 1.
			Assert.Equal("Guest" + other.Id, Game.Machine().PlayerGames[0].Player.text);
			Assert.Equal("Guest" + game.Server.FindUser("table-early").Id, Game.Machine().PlayerGames[1].Player.text);
		}
	}

	[Fact]
	public void LeaveTheTable()
	{
		using (Game game = Game.Start(3, "table-j13"))
		using (OtherPlayer other = new OtherPlayer(game.Server, "table-j13-other").Sit())
		{
			game.Sit();
			// Taken before leaving, as CSocket is cleared on the way out.
			Socket socket = Globals.client.CSocket.ClientSocket;
			Game.Click("BackButton");
			// The other player hears that this user left.
			other.Hear("13datasep" + game.Server.FindUser("table-j13").Id + "ENDMSG");
			Assert.True(game.Until(() => Engine.SceneName == "Menu"));
			Assert.Null(Globals.client.CSocket);
			Assert.True(game.Until(() => socket.SafeHandle.IsClosed, 2));
		}
	}

	[Fact]
	public void TheClientLetsGoOfASocketTheServerCloses()
	{
		Game game = Game.Start(4, "table-closed");
		game.Sit();
		// Taken before the server goes, since CSocket is then set to null.
		Socket socket = Globals.client.CSocket.ClientSocket;
		game.Server.Dispose();
		Assert.True(game.Until(() => Globals.client.CSocket == null && socket.SafeHandle.IsClosed, 3));
	}

	/// <summary>A table built without a server, with the given lines to bet.</summary>
	static SlotMachine OfflineTable(int numberLineBet)
	{
		// Clears the engine and registers the scenes again, so nothing from an earlier test is
		// left.
		Engine.Reset();
		Scenes.Register();
		Globals.MachineTypeIDentification = "Atlasa";
		Globals.client.newUser = new NewUserGroupSlot();
		Globals.client.newUser.NumberLineBet = numberLineBet;
		Globals.client.newUser.NumberOfPossibleLines = 9;
		List<string> grid = new List<string>();
		// 15 cells for 3 rows by 5 reels, all the same token.
		for (int i = 0; i < 15; i++)
		{
			grid.Add("1");
		}
		Globals.client.newUser.BeginMatrix = new MatrixGame(3, 5, grid);
		Engine.LoadFirst("Slot Machine");
		Engine.Step(Dt);
		return Game.Machine();
	}

	/// <summary>A spin of the offline table whose wins are on the given lines.</summary>
	static void SpinWinning(SlotMachine machine, params int[] lines)
	{
		WinAnnouncement_list wins = new WinAnnouncement_list();
		foreach (int line in lines)
		{
			// Every win pays 5.
			wins.Add(new WinAnnouncement(line, "Simple Pic", 5, new List<Photo>()));
		}
		machine.onSpinAnnouncement(wins, new List<BetGroupSlot>(), 0, Globals.client.newUser.BeginMatrix);
	}

	[Fact]
	public void TheWinsOfASpinThatStopsWhileThoseBeforeItShowComeAfterThem()
	{
		SlotMachine machine = OfflineTable(4);
		UILabel announcement = machine.ShowWinLine.Announcement.NumberAnnouncementLabel;
		// How long each line's win shows, in the order they come.
		Dictionary<string, float> shown = new Dictionary<string, float>();
		Func<bool> note = () =>
		{
			if (announcement.enabled)
			{
				string line = announcement.text.Split(':')[0];
				shown[line] = (shown.ContainsKey(line) ? shown[line] : 0) + Dt;
			}
			return false;
		};
		SpinWinning(machine, 1, 2, 4);
		// Runs until the first spin's first win shows, up to 15 seconds; the second spin then
		// stops while the first spin's wins are still showing.
		Assert.True(Engine.RunUntil(() => note() || shown.Count > 0, 15, Dt));
		SpinWinning(machine, 3);
		Engine.RunUntil(note, 10, Dt);
		Assert.Equal(new List<string> { "Line 1", "Line 2", "Line 4", "Line 3" }, new List<string>(shown.Keys));
		// Each win shows for more than 1.5 seconds, so none is cut short by the later spin.
		Assert.All(shown.Values, seconds => Assert.True(seconds > 1.5f));
	}

	[Fact]
	public void TheRoundTimerLaysOutASingleLineBar()
	{
		SlotMachine machine = OfflineTable(1);
		Assert.Equal(129f, machine.ProgressBarTime.element[0].transform.localScale.x);
	}

	[Fact]
	public void RandomLinesCanStartWithTheFirstLine()
	{
		SlotMachine machine = OfflineTable(8);
		bool first = false;
		for (int i = 0; i < 10 && !first; i++)
		{
			Game.Click("AutoSelect");
			first = machine.BetButton.PickList.Contains(1);
		}
		Assert.True(first);
	}
}
