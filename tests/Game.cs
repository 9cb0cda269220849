// Test helper: the stand-in server in the test process, the setting GAME_SERVER pointing at it, and
// the start's scene table, stepped frame by frame as the host does; and another player beside the game.
using System;
using System.Globalization;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using StandInServer;
using UnityEngine;
using Xunit;

public sealed class Game : IDisposable
{
	public readonly GameServer Server;
	internal static readonly HttpClient http = new HttpClient();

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

	/// <summary>The stand-in server with its seed, which seats a player at a table after 1 s and gives
	/// each betting round the given time, and the game started at its Login scene on the device.</summary>
	public static Game Start(int seed, string device, int betTimeMs = 4000, string facebookUser = null)
	{
		Game game = new Game(device, facebookUser, seed);
		game.Server.JoinDelayMs = 1000;
		game.Server.BetTimeMs = betTimeMs;
		return game;
	}

	/// <summary>Runs frames of 1/30 s until the condition holds, at most the given seconds of both game and real time.</summary>
	public bool Until(Func<bool> condition, float seconds = 20f)
	{
		return Engine.RunUntil(condition, seconds, 1f / 30f);
	}

	/// <summary>A player's click, as the host's "click NAME" sends it: only an object whose collider is on takes it.</summary>
	public static void Click(string name)
	{
		Assert.StartsWith("sent", Host.Click(name));
	}

	/// <summary>A player's click on a part the game made (a copied row's part, a card's button): only while its collider is on.</summary>
	public static void Click(Component button)
	{
		Assert.True(button.collider.enabled, button.name + " takes no click");
		button.gameObject.SendMessage("OnClick");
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

	public static SlotMachine Machine()
	{
		return Find<SlotMachine>();
	}

	/// <summary>An amount as the game shows cash.</summary>
	public static string Cash(long cash)
	{
		return cash.ToString("N0", new CultureInfo("en-us"));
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

	/// <summary>From the Login scene (the guest's click, or the Facebook sign-in at start) to the lobby,
	/// where the player opens the machine.</summary>
	public void Open(string machine, bool guest = true)
	{
		if (guest)
		{
			Assert.True(Until(() => Globals.apn != ""));
			Click("GuestLogin");
		}
		Assert.True(Until(() => Engine.SceneName == "Menu" && GameObject.Find(machine) != null));
		Engine.Step(1f / 30f);
		Click(machine);
	}

	/// <summary>From the Login scene to a seat at the table of level 3, with a betting round's clock running: the table.</summary>
	public SlotMachine Sit(bool guest = true)
	{
		Open("Level3", guest);
		Assert.True(Until(() => Engine.SceneName == "Slot Machine" && Machine().PlayerGames[0].existPlayer && Machine().timeleft));
		return Machine();
	}

	public void Dispose()
	{
		Globals.client.getSocketDisConected();
		Server.Dispose();
	}
}

/// <summary>Another player, speaking the protocol by himself: logged in on his device.</summary>
public sealed class OtherPlayer : IDisposable
{
	readonly GameServer server;
	public readonly string Session;
	public readonly long Id;
	TcpClient tcp;
	readonly StringBuilder heard = new StringBuilder();

	public OtherPlayer(GameServer server, string udid)
	{
		this.server = server;
		Session = Game.Login(server, udid);
		Id = server.FindUser(udid).Id;
	}

	/// <summary>His request: the server's .ashx handler with its query and his session; the reply.</summary>
	public string Get(string handler, string query)
	{
		return Game.Get(server, handler, query + "&Session=" + Session);
	}

	/// <summary>Sits at the table of level 3, with a socket when one is wanted.</summary>
	public OtherPlayer Sit(bool socket = true)
	{
		if (socket)
		{
			tcp = new TcpClient("127.0.0.1", server.SocketPort);
			string id = Hear("ENDMSG").Replace("200datasep", "").Replace("ENDMSG", "");
			Get("SocketHandler", "Op=SetSocketID&SocketID=" + id);
		}
		Get("GroupSlotHandler", "Op=GoToLevelGroupSlot&level=3");
		return this;
	}

	/// <summary>What the socket has brought until the text is heard.</summary>
	public string Hear(string text)
	{
		byte[] b = new byte[4096];
		tcp.ReceiveTimeout = 5000;
		while (!heard.ToString().Contains(text)) heard.Append(Encoding.ASCII.GetString(b, 0, tcp.GetStream().Read(b, 0, b.Length)));
		return heard.ToString();
	}

	public void Dispose()
	{
		tcp?.Close();
	}
}
