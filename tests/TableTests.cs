// Job tests of the slot table: open a machine from the lobby, pick lines and spin, see the other
// players come, bet and go, leave.
using System;
using System.Collections.Generic;
using System.Net.Http;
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

	/// <summary>Logs in as a guest with the real requests and replies, and waits for the lobby.</summary>
	static void LogIn(GameServer server, string udid)
	{
		Globals.client.LoginResult(Get(server, "LoginHandler", "Op=Login&UDID=" + udid + "&Platform=3"));
		Globals.client.GetUserGameInfoResult(Get(server, "GroupSlotHandler", "Op=getUserGameInfo&Session=" + Globals.client.Session));
		Assert.True(RunUntil(() => Engine.SceneName == "Menu", 10));
	}

	/// <summary>Runs frames of Dt until the condition holds or the seconds of game time pass.</summary>
	static bool RunUntil(Func<bool> condition, float seconds)
	{
		for (float t = 0; t < seconds; t += Dt)
		{
			if (condition())
			{
				return true;
			}
			Engine.Step(Dt);
			System.Threading.Thread.Sleep(1);
		}
		return condition();
	}

	static void Click(string name)
	{
		GameObject.Find(name).SendMessage("OnClick");
	}

	static SlotMachine Machine()
	{
		return UnityEngine.Object.FindObjectOfType<SlotMachine>();
	}

	/// <summary>Opens the machine of level 3 from the lobby and waits until the player sits.</summary>
	static PlayerGame Sit(GameServer server, string udid)
	{
		LogIn(server, udid);
		Click("Level3");
		Assert.True(RunUntil(() => Engine.SceneName == "Slot Machine" && Machine().PlayerGames[0].existPlayer, 10));
		return Machine().PlayerGames[0];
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
			Globals.client.getSocketDisConected();
		}
	}
}
