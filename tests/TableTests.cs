// Job tests of the slot table: open a machine from the lobby, pick lines and spin, see another
// player come, bet and go, leave; then the rules they rest on.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using AssemblyCSharp;
using StandInServer;
using UnityEngine;
using Xunit;

public class TableTests
{
	const float Dt = 0.05f;

	/// <summary>The stand-in server with its seed, and the game started at its Login scene on the
	/// device.</summary>
	static Game Start(int seed, string device)
	{
		Game game = new Game(device, null, seed);
		game.Server.JoinDelayMs = 1000;
		game.Server.BetTimeMs = 4000;
		return game;
	}

	static bool Until(Func<bool> condition, float seconds = 10)
	{
		return Engine.RunUntil(condition, seconds, Dt);
	}

	static SlotMachine Machine()
	{
		return UnityEngine.Object.FindObjectOfType<SlotMachine>();
	}

	static string Cash(long cash)
	{
		return cash.ToString("N0", new CultureInfo("en-us"));
	}

	/// <summary>Logs in as a guest and opens a machine from the lobby.</summary>
	static void Open(string machine)
	{
		Assert.True(Until(() => Globals.apn != ""));
		Game.Click("GuestLogin");
		Assert.True(Until(() => Engine.SceneName == "Menu" && GameObject.Find(machine) != null));
		Engine.Step(Dt);
		Game.Click(machine);
	}

	/// <summary>Opens the machine of level 3 and waits until the player sits and a betting round's clock runs.</summary>
	static PlayerGame Sit()
	{
		Open("Level3");
		Assert.True(Until(() => Engine.SceneName == "Slot Machine" && Machine().PlayerGames[0].existPlayer && Machine().timeleft));
		return Machine().PlayerGames[0];
	}

	/// <summary>Another player at the table, speaking the protocol by itself.</summary>
	class Other : IDisposable
	{
		public TcpClient Tcp;
		public string Session;
		public StringBuilder Heard = new StringBuilder();

		public Other(GameServer server, string udid)
		{
			Session = Game.Login(server, udid);
			Tcp = new TcpClient("127.0.0.1", server.SocketPort);
			string id = Read("ENDMSG").Replace("200datasep", "").Replace("ENDMSG", "");
			Game.Get(server, "SocketHandler", "Op=SetSocketID&Session=" + Session + "&SocketID=" + id);
			Game.Get(server, "GroupSlotHandler", "Op=GoToLevelGroupSlot&Session=" + Session + "&level=3");
		}

		/// <summary>Reads what the socket has until the text is heard.</summary>
		public string Read(string until)
		{
			byte[] b = new byte[4096];
			Tcp.ReceiveTimeout = 5000;
			while (!Heard.ToString().Contains(until))
			{
				Heard.Append(Encoding.ASCII.GetString(b, 0, Tcp.GetStream().Read(b, 0, b.Length)));
			}
			return Heard.ToString();
		}

		public void Dispose()
		{
			Tcp.Close();
		}
	}

	[Fact]
	public void J6_OpenAMachineFromTheLobby()
	{
		using (Game game = Start(1, "table-j6"))
		{
			GameServer server = game.Server;
			PlayerGame seat = Sit();
			User me = server.FindUser("table-j6");
			Assert.Equal(me.Id, seat.UserID);
			Assert.Equal("Guest" + me.Id, seat.Player.text);
			Assert.True(Until(() => seat.cashPlayerLabel.text == "100,000", 2));
			// Each reel shows its column of the table's starting grid: rows 165, 0 and -165.
			MatrixGame grid = Globals.client.newUser.BeginMatrix;
			for (int cell = 0; cell < 5; cell++)
			{
				Spinner reel = Machine().Spinners[cell];
				for (int row = 0; row < 3; row++)
				{
					Token shown = reel.Tokens.Find(token => token.transform.localPosition.y == 165 * (1 - row));
					Assert.Equal(reel.TokenDic[grid.getLine(cell, row)], shown.Sprite.spriteName);
				}
			}
			Globals.client.getSocketDisConected();
		}
	}

	[Fact]
	public void J6_AMachineAboveThePlayersLevelOpensTheStore()
	{
		using (Game game = Start(1, "table-j6-store"))
		{
			GameServer server = game.Server;
			Open("Level5");
			Assert.True(Until(() => Engine.SceneName == "Store"));
		}
	}

	[Fact]
	public void J7_PickLinesAndSpin()
	{
		// Seed 14 deals a first spin that wins on line 5.
		using (Game game = Start(14, "table-j7"))
		{
			GameServer server = game.Server;
			PlayerGame seat = Sit();
			SlotMachine machine = Machine();
			WinAnnouncement_list wins = null;
			MatrixGame grid = null;
			Client.eventHandlerSpinAnnouncement spun = (w, s, f, m) => { if (grid == null) { wins = w; grid = m; } };
			Globals.client.SpinAnnouncementEvent += spun;
			try
			{
				Game.Click("AutoSelect");
				Assert.Equal(4, machine.BetButton.PickList.Count);
				Game.Click("ClearButton");
				Assert.Empty(machine.BetButton.PickList);
				foreach (int line in new int[] { 1, 2, 5, 6 })
				{
					Game.Click("Line" + line);
				}
				Assert.Equal(new List<int> { 1, 2, 5, 6 }, machine.BetButton.PickList);
				Game.Click("BetButton");

				// The reels stop, then each winning line shows with its amount.
				UILabel announcement = machine.ShowWinLine.Announcement.NumberAnnouncementLabel;
				List<string> shown = new List<string>();
				Assert.True(Until(() =>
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
						if (token.Line >= 0)
						{
							Assert.Equal(reel.TokenDic[grid.getLine(cell, token.Line)], token.Sprite.spriteName);
							Assert.True(Math.Abs(token.transform.localPosition.y - 165 * (1 - token.Line)) < 20);
						}
					}
				}

				// The cash is the server's figure: less the bet, plus the wins.
				long cash = server.FindUser("table-j7").Cash;
				Assert.True(Until(() => seat.cashPlayerLabel.text == Cash(cash) && Globals.client.uGameBO.UserCash == cash));
				Assert.False(Until(() => seat.cashPlayerLabel.text != Cash(cash), 2));
				Assert.Equal(Cash(cash), seat.UserCashLabelOut.text);
			}
			finally
			{
				Globals.client.SpinAnnouncementEvent -= spun;
				Globals.client.getSocketDisConected();
			}
		}
	}

	[Fact]
	public void J11_TheSeatsShowAnotherPlayerComeBetAndGo()
	{
		using (Game game = Start(2, "table-j11"))
		{
			GameServer server = game.Server;
			Sit();
			using (Other other = new Other(server, "table-j11-other"))
			{
				long id = server.FindUser("table-j11-other").Id;
				PlayerGame seat = Machine().PlayerGames[1];
				Assert.True(Until(() => seat.existPlayer && seat.Player.text == "Guest" + id && seat.cashPlayerLabel.text == "100,000"));

				Assert.True(Until(() => Game.Get(server, "GroupSlotHandler", "Op=bettingRound&Session=" + other.Session + "&Lines=1A2") == "true"));
				Assert.True(Until(() => seat.cashPlayerLabel.text == "99,940"));

				Game.Get(server, "GroupSlotHandler", "Op=UserLeft&Session=" + other.Session + "&GroupSlotId=-1");
				Assert.True(Until(() => !seat.existPlayer && !seat.Player.enabled));
			}
			Globals.client.getSocketDisConected();
		}
	}

	[Fact]
	public void TheTableSeatsThePlayersThoughTheirRosterCameWhileItLoaded()
	{
		using (Game game = Start(2, "table-early"))
		using (Other other = new Other(game.Server, "table-early-other"))
		{
			// The server sends the roster at once, while the client still loads the table.
			game.Server.JoinDelayMs = 0;
			other.Read("3datasep");
			Open("Level3");
			Assert.True(Until(() => Engine.SceneName == "Slot Machine" && Machine().PlayerGames[0].existPlayer && Machine().PlayerGames[1].existPlayer));
			Assert.Equal("Guest" + game.Server.FindUser("table-early-other").Id, Machine().PlayerGames[0].Player.text);
			Assert.Equal("Guest" + game.Server.FindUser("table-early").Id, Machine().PlayerGames[1].Player.text);
			Globals.client.getSocketDisConected();
		}
	}

	[Fact]
	public void J13_LeaveTheTable()
	{
		using (Game game = Start(3, "table-j13"))
		using (Other other = new Other(game.Server, "table-j13-other"))
		{
			Sit();
			Socket socket = Globals.client.CSocket.ClientSocket;
			Game.Click("BackButton");
			other.Read("13datasep" + game.Server.FindUser("table-j13").Id + "ENDMSG");
			Assert.True(Until(() => Engine.SceneName == "Menu"));
			Assert.Null(Globals.client.CSocket);
			Assert.True(Until(() => socket.SafeHandle.IsClosed, 2));
		}
	}

	[Fact]
	public void TheClientLetsGoOfASocketTheServerCloses()
	{
		Game game = Start(4, "table-closed");
		Sit();
		Socket socket = Globals.client.CSocket.ClientSocket;
		game.Server.Dispose();
		Assert.True(Until(() => Globals.client.CSocket == null && socket.SafeHandle.IsClosed, 3));
	}

	/// <summary>A table built without a server, with the given lines to bet.</summary>
	static SlotMachine OfflineTable(int numberLineBet)
	{
		Engine.Reset();
		Scenes.Register();
		Globals.MachineTypeIDentification = "Atlasa";
		Globals.client.newUser = new NewUserGroupSlot();
		Globals.client.newUser.NumberLineBet = numberLineBet;
		Globals.client.newUser.NumberOfPossibleLines = 9;
		List<string> grid = new List<string>();
		for (int i = 0; i < 15; i++)
		{
			grid.Add("1");
		}
		Globals.client.newUser.BeginMatrix = new MatrixGame(3, 5, grid);
		Engine.LoadFirst("Slot Machine");
		Engine.Step(Dt);
		return Machine();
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
