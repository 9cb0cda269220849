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
	static readonly HttpClient http = new HttpClient();

	static GameServer StartServer(int seed)
	{
		Engine.Reset();
		Globals.client.getSocketDisConected();
		GameServer server = new GameServer(0, 0, seed);
		server.JoinDelayMs = 800;
		server.BetTimeMs = 3000;
		server.PauseMs = 300;
		server.Start();
		Environment.SetEnvironmentVariable("GAME_SERVER", "http://127.0.0.1:" + server.HttpPort);
		Scenes.Register();
		return server;
	}

	static string Get(GameServer server, string handler, string query)
	{
		return http.GetStringAsync("http://127.0.0.1:" + server.HttpPort + "/webservice/" + handler + ".ashx?" + query).Result;
	}

	/// <summary>Runs frames of Dt until the condition holds or the seconds pass (real time: the
	/// server keeps the clock).</summary>
	static bool RunUntil(Func<bool> condition, float seconds)
	{
		System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
		while (clock.Elapsed.TotalSeconds < seconds)
		{
			if (condition())
			{
				return true;
			}
			Engine.Step(Dt);
			System.Threading.Thread.Sleep(5);
		}
		return condition();
	}

	/// <summary>A player's click: only an object whose collider is on takes it.</summary>
	static void Click(string name)
	{
		GameObject go = GameObject.Find(name);
		Assert.True(go.GetComponent<Collider>().enabled, name + " takes no click");
		go.SendMessage("OnClick");
	}

	static SlotMachine Machine()
	{
		return UnityEngine.Object.FindObjectOfType<SlotMachine>();
	}

	static string Cash(long cash)
	{
		return cash.ToString("N0", new CultureInfo("en-us"));
	}

	/// <summary>Logs in as a guest with the real requests and replies, opens the machine of level 3
	/// from the lobby and waits until the player sits.</summary>
	static PlayerGame Sit(GameServer server, string udid)
	{
		Globals.client.LoginResult(Get(server, "LoginHandler", "Op=Login&UDID=" + udid + "&Platform=3"));
		Globals.client.GetUserGameInfoResult(Get(server, "GroupSlotHandler", "Op=getUserGameInfo&Session=" + Globals.client.Session));
		Assert.True(RunUntil(() => Engine.SceneName == "Menu", 5));
		Click("Level3");
		Assert.True(RunUntil(() => Engine.SceneName == "Slot Machine" && Machine().PlayerGames[0].existPlayer, 5));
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
			Session = Get(server, "LoginHandler", "Op=Login&UDID=" + udid).Trim('"');
			Tcp = new TcpClient("127.0.0.1", server.SocketPort);
			string id = Read("ENDMSG").Replace("200datasep", "").Replace("ENDMSG", "");
			Get(server, "SocketHandler", "Op=SetSocketID&Session=" + Session + "&SocketID=" + id);
			Get(server, "GroupSlotHandler", "Op=GoToLevelGroupSlot&Session=" + Session + "&level=3");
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
		using (GameServer server = StartServer(1))
		{
			PlayerGame seat = Sit(server, "table-j6");
			User me = server.FindUser("table-j6");
			Assert.Equal(me.Id, seat.UserID);
			Assert.Equal("Guest" + me.Id, seat.Player.text);
			Assert.True(RunUntil(() => seat.cashPlayerLabel.text == "100,000", 2));
			// Each reel shows its column of the table's starting grid: rows 165, 0 and -165.
			MatrixGame grid = Globals.client.newUser.BeginMatrix;
			for (int cell = 0; cell < 5; cell++)
			{
				Spinner reel = Machine().Spinners[cell];
				foreach (Token token in reel.Tokens)
				{
					int row = 1 - (int)(token.transform.localPosition.y / 165);
					if (token.transform.localPosition.y % 165 == 0 && row >= 0 && row <= 2)
					{
						Assert.Equal(reel.TokenDic[grid.getLine(cell, row)], token.Sprite.spriteName);
					}
				}
			}
			Globals.client.getSocketDisConected();
		}
	}

	[Fact]
	public void J6_AMachineAboveThePlayersLevelOpensTheStore()
	{
		using (GameServer server = StartServer(1))
		{
			Globals.client.LoginResult(Get(server, "LoginHandler", "Op=Login&UDID=table-j6b&Platform=3"));
			Globals.client.GetUserGameInfoResult(Get(server, "GroupSlotHandler", "Op=getUserGameInfo&Session=" + Globals.client.Session));
			Assert.True(RunUntil(() => Engine.SceneName == "Menu", 5));
			Click("Level5");
			Assert.True(RunUntil(() => Engine.SceneName == "Store", 5));
		}
	}

	[Fact]
	public void J7_PickLinesAndSpin()
	{
		// Seed 14 deals a first spin that wins on lines 1 and 5.
		using (GameServer server = StartServer(14))
		{
			PlayerGame seat = Sit(server, "table-j7");
			SlotMachine machine = Machine();
			WinAnnouncement_list wins = null;
			MatrixGame grid = null;
			Client.eventHandlerSpinAnnouncement spun = (w, s, f, m) => { if (grid == null) { wins = w; grid = m; } };
			Globals.client.SpinAnnouncementEvent += spun;
			try
			{
				Click("AutoSelect");
				Assert.Equal(4, machine.BetButton.PickList.Count);
				Click("ClearButton");
				Assert.Empty(machine.BetButton.PickList);
				foreach (int line in new int[] { 1, 2, 5, 6 })
				{
					Click("Line" + line);
				}
				Assert.Equal(new List<int> { 1, 2, 5, 6 }, machine.BetButton.PickList);
				Click("BetButton");

				// The reels stop, then each winning line shows with its amount.
				UILabel announcement = machine.ShowWinLine.Announcement.NumberAnnouncementLabel;
				List<string> shown = new List<string>();
				Assert.True(RunUntil(() =>
				{
					if (announcement.enabled && !shown.Contains(announcement.text))
					{
						shown.Add(announcement.text);
					}
					return wins != null && shown.Count == wins.Count;
				}, 15));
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
				Assert.True(RunUntil(() => seat.cashPlayerLabel.text == Cash(cash) && Globals.client.uGameBO.UserCash == cash, 5));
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
		using (GameServer server = StartServer(2))
		{
			Sit(server, "table-j11");
			using (Other other = new Other(server, "table-j11-other"))
			{
				long id = server.FindUser("table-j11-other").Id;
				PlayerGame seat = Machine().PlayerGames[1];
				Assert.True(RunUntil(() => seat.existPlayer && seat.Player.text == "Guest" + id && seat.cashPlayerLabel.text == "100,000", 5));

				Assert.True(RunUntil(() => Get(server, "GroupSlotHandler", "Op=bettingRound&Session=" + other.Session + "&Lines=1A2") == "true", 5));
				Assert.True(RunUntil(() => seat.cashPlayerLabel.text == "99,940", 5));

				Get(server, "GroupSlotHandler", "Op=UserLeft&Session=" + other.Session + "&GroupSlotId=-1");
				Assert.True(RunUntil(() => !seat.existPlayer && !seat.Player.enabled, 5));
			}
			Globals.client.getSocketDisConected();
		}
	}

	[Fact]
	public void J13_LeaveTheTable()
	{
		using (GameServer server = StartServer(3))
		using (Other other = new Other(server, "table-j13-other"))
		{
			Sit(server, "table-j13");
			Socket socket = Globals.client.CSocket.ClientSocket;
			Click("BackButton");
			other.Read("13datasep" + server.FindUser("table-j13").Id + "ENDMSG");
			Assert.True(RunUntil(() => Engine.SceneName == "Menu", 5));
			Assert.Null(Globals.client.CSocket);
			Assert.True(RunUntil(() => socket.SafeHandle.IsClosed, 2));
		}
	}

	[Fact]
	public void TheClientLetsGoOfASocketTheServerCloses()
	{
		GameServer server = StartServer(4);
		Sit(server, "table-closed");
		Socket socket = Globals.client.CSocket.ClientSocket;
		server.Dispose();
		Assert.True(RunUntil(() => Globals.client.CSocket == null && socket.SafeHandle.IsClosed, 3));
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
			Click("AutoSelect");
			first = machine.BetButton.PickList.Contains(1);
		}
		Assert.True(first);
	}
}
