// Job tests of the build issue: the client reads what the game server pushes over the socket, and
// parses the login replies.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using AssemblyCSharp;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ClientTests
{
	[Fact]
	public void ClientRaisesTheEventsOfFramedSocketMessages()
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		Client client = new Client();
		int socketId = -1;
		List<int> betLines = null;
		MatrixGame grid = null;
		WinAnnouncement_list wins = null;
		List<BetGroupSlot> slots = null;
		int bettingRounds = 0;
		string name = null;
		// One signal per expected event, five in all. CountdownEvent throws on a signal past zero,
		// so an event raised twice fails inside its handler.
		CountdownEvent arrived = new CountdownEvent(5);
		client.GameSocketID += id => { socketId = id; arrived.Signal(); };
		client.BetEvent += (user, jackpot, lines) => { betLines = lines; arrived.Signal(); };
		client.SpinAnnouncementEvent += (w, s, free, mat) => { wins = w; slots = s; grid = mat; arrived.Signal(); };
		client.bettingRoundEvent += () => { bettingRounds++; arrived.Signal(); };
		client.GameStartEvent += players => { name = players[0].UserName; arrived.Signal(); };

		Thread server = new Thread(() =>
		{
			using (Socket peer = listener.AcceptSocket())
			{
				string win = "[{\"Amount\":\"15\",\"LineNumber\":\"3\",\"MessageId\":\"0\",\"NameOfWining\":\"Simple Pic\",\"WinType\":\"1\",\"PhotoList\":[{\"NumberOfPhoto\":\"7\",\"Line\":\"2\",\"Cell\":\"0\"}]}]";
				string slot = "<ArrayOfBetGroupSlot><BetGroupSlot UserId=\"42\" Lines=\"3 7\" Jackpot=\"1500\" WinSize=\"15\" Stars=\"1\" Level=\"3\" Amount=\"450\" JackpotBonos=\"0\" JackpotBonosStars=\"0\" JackpotBonosExperience=\"0\" /></ArrayOfBetGroupSlot>";
				// Frames end with ENDMSG and their fields are split by "datasep". This read ends
				// inside a frame and inside a separator, so the client has to keep the tail for
				// the next read.
				peer.Send(Encoding.ASCII.GetBytes("200datasep7ENDMSG25datasep42data"));
				// The pauses keep each Send a separate read on the client's side.
				Thread.Sleep(300);
				peer.Send(Encoding.ASCII.GetBytes("sep1500datasep3datasep7datasep12ENDMSG"));
				Thread.Sleep(300);
				// Two frames in one read, the spin (15) and the betting round (28), must each
				// raise their own event.
				peer.Send(Encoding.ASCII.GetBytes("15datasep" + win + "datasep" + slot + "datasep0datasep7datasep3datasep9datasep7datasep6datasep1datasep7datasep12datasep6datasep10datasep14datasep3datasep14datasep1datasep6ENDMSG28ENDMSG"));
				// A name's two-byte letter split between two reads.
				byte[] start = Encoding.UTF8.GetBytes("3datasep<ArrayOfPlayer><Player Location=\"0\" UserID=\"42\" UserName=\"Zoé\" TotalCash=\"100000\" /></ArrayOfPlayer>ENDMSG");
				// The cut falls just after 0xC3, the lead byte of "é" in UTF-8, and leaves its
				// second byte for the next read, so decoding each read on its own would break the
				// name.
				int split = Array.IndexOf(start, (byte)0xC3) + 1;
				Thread.Sleep(300);
				peer.Send(start, split, SocketFlags.None);
				Thread.Sleep(300);
				peer.Send(start, split, start.Length - split, SocketFlags.None);
				// Keeps the socket open until the client has handled everything; the close that
				// follows must make the client drop CSocket.
				Thread.Sleep(2000);
			}
		});
		server.Start();
		// Takes the address as a JSON list of IP and Port and connects the client to the listener.
		client.getIpANdPortResult("[{\"IP\":\"127.0.0.1\",\"Port\":\"" + port + "\"}]");

		Assert.True(arrived.Wait(5000));
		Assert.Equal(7, socketId);
		Assert.Equal(new List<int> { 3, 7, 12 }, betLines);
		Assert.Single(wins);
		Assert.Equal(15, wins[0].Amount);
		Assert.Equal(3, wins[0].LineNumber);
		Assert.Equal(42, slots[0].UserId);
		Assert.Equal(new List<int> { 3, 7 }, slots[0].Lines);
		Assert.Equal(7, grid.getLine(0, 2));
		Assert.Equal(7, grid.getLine(1, 2));
		Assert.Equal(9, grid.getLine(0, 0));
		Assert.Equal(1, bettingRounds);
		Assert.Equal("Zoé", name);
		// The server's close disconnects the client.
		Assert.True(SpinWait.SpinUntil(() => client.CSocket == null, 5000));
		client.getSocketDisConected();
		listener.Stop();
	}

	[Fact]
	public void AConnectionThatFailsIsShownAsLost()
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		// Stopping frees the port, so the connect is refused and the client has to flag the lost
		// connection.
		listener.Stop();
		Client client = new Client();
		// A static flag: set false first so only this connect can set it, and reset at the end for
		// later tests.
		Globals.NoInternetConnection = false;
		client.getIpANdPortResult("[{\"IP\":\"127.0.0.1\",\"Port\":\"" + port + "\"}]");
		Assert.True(Globals.NoInternetConnection);
		Assert.Null(client.CSocket);
		Globals.NoInternetConnection = false;
	}

	[Fact]
	public void ALevelRequestThatFailsLeavesTheLoadingScreenForTheLobby()
	{
		using (Game game = new Game("loading-lost"))
		{
			// The table's level request gets an empty reply.
			game.Server.EmptyReplies.Add("GoToLevelGroupSlot");
			game.Open("Level3");
			Assert.True(game.Until(() => Engine.SceneName == "Menu" && Game.Find<Menu>().LabelTot.text.StartsWith("CONNECTION LOST!")));
		}
	}

	[Fact]
	public void LoginRepliesFillTheSessionAndTheUser()
	{
		// Starts with no scene, so the "" below shows that the failed reply loaded none.
		Engine.Reset();
		Client client = new Client();
		bool loggedIn = false;
		client.LoginEvent += () => loggedIn = true;
		// The session comes as a quoted JSON string.
		client.LoginResult("\"3f2504e0-4f89-11d3-9a0c-0305e82c3301\"");
		Assert.True(loggedIn);
		Assert.Equal(new Guid("3f2504e0-4f89-11d3-9a0c-0305e82c3301"), client.Session);

		string reply = "{\"UserId\":\"42\",\"Session\":\"3f2504e0-4f89-11d3-9a0c-0305e82c3301\",\"UserCash\":\"100000\",\"LevelGame\":\"3\",\"MaxLevel\":\"9\",\"GameTypeID\":\"1\",\"CurrentLevelPoints\":\"20\",\"PointsToTheNextLevel\":\"500\",\"Stars\":\"1\",\"StarCurrentPoints\":\"1\",\"PointsToTheNextStar\":\"10\",\"Multiplier\":\"1\",\"RundToBigGiftTime\":\"0\",\"MagaRundToBigGiftTime\":\"5\",\"RundTimeLift\":\"00:10:00\",\"RundTime\":\"04:00:00\",\"IsGiftTime\":\"false\",\"isMessageCome\":\"false\"}";
		// A reply without UserCash throws and must not move on to the next scene.
		Assert.ThrowsAny<Exception>(() => client.GetUserGameInfoResult(reply.Replace("\"UserCash\":\"100000\",", "")));
		Engine.Step(0.03f);
		Assert.Equal("", Engine.SceneName);

		client.GetUserGameInfoResult(reply);
		Assert.Equal(42, client.uGameBO.UserId);
		Assert.Equal(100000, client.uGameBO.UserCash);
		Assert.Equal(3, Globals.MyLevel);
		// The reply's 5 is stored one lower, as 4.
		Assert.Equal(4, client.uGameBO.MagaRundToBigGiftTime);
		Engine.Step(0.03f);
		Assert.Equal("Beetween", Engine.SceneName);
	}
}
