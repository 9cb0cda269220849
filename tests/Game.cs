// Test helper: the stand-in server in the test process, the setting GAME_SERVER pointing at it, and
// the start's scene table, stepped frame by frame as the host does.
using System;
using System.Net.Http;
using StandInServer;
using UnityEngine;

public sealed class Game : IDisposable
{
	public readonly GameServer Server;
	static readonly HttpClient http = new HttpClient();

	public Game(string device = "test-device", string facebookUser = null, int seed = 7)
	{
		Engine.Reset();
		Debug.quiet = true;
		Globals.client.getSocketDisConected();
		// Each game is a fresh start of the program: no Facebook friends from an earlier sign-in, no
		// messages left from an earlier lobby.
		Globals.invitable_friends = new System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, string>>();
		Globals.Messages.Clear();
		Globals.Tototurial = 1;
		Server = new GameServer(0, 0, seed) { JoinDelayMs = 300, BetTimeMs = 1500, PauseMs = 300 };
		// A test's player skips the tutorial, unless its test turns it on.
		Server.Tutorial = false;
		Server.Start();
		Environment.SetEnvironmentVariable("GAME_SERVER", "http://127.0.0.1:" + Server.HttpPort);
		Environment.SetEnvironmentVariable("DEVICE_ID", device);
		Environment.SetEnvironmentVariable("FB_USER", facebookUser);
		FB.Logout();
		Globals.client.Session = Globals.GuidZero;
		Scenes.Register();
		Engine.LoadFirst("Login");
		Engine.Step(1f / 30f);
	}

	/// <summary>Runs frames of 1/30 s until the condition holds, at most the given seconds of both game and real time.</summary>
	public bool Until(Func<bool> condition, float seconds = 20f)
	{
		return Engine.RunUntil(condition, seconds, 1f / 30f);
	}

	/// <summary>A player's click, as the host's "click NAME" sends it: only an object whose collider is on takes it.</summary>
	public static void Click(string name)
	{
		Xunit.Assert.StartsWith("sent", Host.Click(name));
	}

	/// <summary>Another player's request: the server's .ashx handler with its query; the reply.</summary>
	public static string Get(GameServer server, string handler, string query)
	{
		return http.GetStringAsync("http://127.0.0.1:" + server.HttpPort + "/webservice/" + handler + ".ashx?" + query).Result;
	}

	/// <summary>Another player logs in on his device; his session.</summary>
	public static string Login(GameServer server, string device)
	{
		return Get(server, "LoginHandler", "Op=Login&UDID=" + device).Trim('"');
	}

	public static T Find<T>() where T : UnityEngine.Object
	{
		return UnityEngine.Object.FindObjectOfType<T>();
	}

	/// <summary>Logs in as a guest from the Login scene and waits for the lobby.</summary>
	public Menu GuestToLobby()
	{
		Until(() => Globals.apn != "");
		Click("GuestLogin");
		Until(() => Engine.SceneName == "Menu" && Find<Menu>() != null);
		Engine.Step(1f / 30f);
		return Find<Menu>();
	}

	public void Dispose()
	{
		Globals.client.getSocketDisConected();
		Server.Dispose();
	}
}
