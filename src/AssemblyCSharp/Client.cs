/*
 * Connects the game to its servers in two ways and turns server replies into C# events. HTTP
 * requests run as Unity coroutines through getUrL, whose callbacks parse the reply: LoginResult
 * stores the session, and GetUserGameInfoResult fills uGameBO and then loads a scene.
 * getSocketConected opens a TCP connection, wraps it in a CSocket and runs that object's
 * StartActivity on its own thread. Socket messages, as BodyParser objects, pass through
 * ExecutorMessages, which looks up the handler that the constructor mapped to each message type;
 * the handler decodes the parts (JSON, XML or hand-split XML) and raises the matching public event
 * through an on... method. Shared state includes the session, the socket id, the bet-line count
 * and Globals flags.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using SimpleJSON;
using UnityEngine;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.IO;


namespace AssemblyCSharp
{
	public class Client
	{
		/// <summary>
		/// Signatures of the events below. Each on... method raises its event only when at least
		/// one handler is attached.
		/// </summary>
		public delegate void eventHandler();
		
		public delegate void eventHandlerString(string s);
		public delegate void eventHandlerSocketID(int SocketID);
		public delegate void eventNewUserAnnouncement(Player ps);
		public delegate void eventHandlerPlayerArray(Player[] ps);
		public delegate void eventHandlerSpinAnnouncement(WinAnnouncement_list winAnnouncements, List<BetGroupSlot> BetGroupSlots ,int freeSpin,MatrixGame mat);
		public delegate void eventHandlerBetEvent(long UserID ,long Jackpot ,List<int> Lines);
		public delegate void eventHandlerSpinFreeAnnouncement(List<BetGroupSlot> BetGroupSlots);
		public delegate void eventHandlerSpinFree(WinAnnouncement_list winAnnouncements,int freeSpin,MatrixGame mat);
		public delegate void eventHandlerBonus(BonosGroupSlot[] bonosGroupSlot);
		public delegate void eventHandlerBonusAnnouncement(List<BetGroupSlot> BetGroupSlots);
		public delegate void eventHandlerUserLeft(long UserId);
		public delegate void eventHandlerUserInfo(UserLevelInfoBO userLevelInfo);
		public delegate void GetWWW(String resolt);
		
		/// <summary>
		/// Handlers run on whatever thread calls the on... method. For socket messages, that is the
		/// thread that called ExecutorMessages.
		/// </summary>
		public event eventHandlerPlayerArray GameStartEvent;
		public event eventHandlerString BettingRoundEndEvent;
		public event eventHandlerString BonusEndEvent;
		public event eventNewUserAnnouncement NewUserAnnouncementEvent;
		public event eventHandlerSocketID GameSocketID;
		public event eventHandlerBetEvent BetEvent;
		public event eventHandler LoginEvent;
		public event eventHandler SpinEvent;
		public event eventHandlerSpinAnnouncement SpinAnnouncementEvent;
		public event eventHandlerSpinFree SpinFreeEvent;
		public event eventHandlerSpinFreeAnnouncement SpinFreeAnnouncementEvent;
		public event eventHandlerBonus BonusEvent;
		public event eventHandlerBonusAnnouncement BonusAnnouncementEvent;
		public event eventHandlerUserLeft UserLeftEvent;
		public event eventHandlerUserInfo UserInfoEvent;
		
		public event eventHandlerString GameEndEvent;
		public event eventHandlerString NotHaveEnoughCashEvent;

		public event eventHandler bettingRoundEvent;

		
		
		/// <summary>
		/// Stays -1 until a SocketID message is handled.
		/// </summary>
		protected int socketid = -1;
		public int Socketid
		{
			get { return socketid; }
			set { socketid = value; }
		}
		/// <summary>
		/// Null means no connection is held. getSocketDisConected clears it before disconnecting,
		/// and getSocketConected waits for it to be null.
		/// </summary>
		protected CSocket cSocket = null;
		public CSocket CSocket
		{
			get { return cSocket; }
			set { cSocket = value; }
		}
		private NewUserGroupSlot _NewUser = null;
		public NewUserGroupSlot NewUser
		{
			get { return _NewUser; }
			set { _NewUser = value; }
		}
		/// <summary>
		/// A second name for NewUser; both names read and write the same field.
		/// </summary>
		public NewUserGroupSlot newUser
		{
			get { return NewUser; }
			set { NewUser = value; }
		}
		/// <summary>
		/// Reset to 0 by the GameStart, NewUserAnnouncement and UserLeft handlers. Each Bet message
		/// adds its count of line numbers: parts "7","500","1","3","5" add 3.
		/// </summary>
		public int NumberOfBetLine = 0;
		
		
		private UserGameBO _uGameBO = new UserGameBO();
		public UserGameBO uGameBO
		{
			get { return _uGameBO; }
			set { _uGameBO = value; }
		}
		
		private UserLevelInfoBO _userLevelInfo = new UserLevelInfoBO();
		public UserLevelInfoBO userLevelInfo
		{
			get { return _userLevelInfo; }
			set { _userLevelInfo = value; }
		}
		
		/// <summary>
		/// Guid.Empty until LoginResult parses a reply. A failed login request sets it to
		/// Globals.GuidZero instead.
		/// </summary>
		private Guid _Session = Guid.Empty;
		public Guid Session
		{
			get { return _Session; }
			set { _Session = value; }
		}

		protected delegate void MessageHandler(BodyParser msg);

		/// <summary>
		/// Cleared when the betting-round event throws; it is exposed through IsAlive.
		/// </summary>
		protected bool isAlive = true;

		protected bool isStartGame = false;

		/// <summary>
		/// A first-in first-out queue guarded by locking the queue object itself. setMessage fills
		/// it and getMessage drains it.
		/// </summary>
		protected Queue<BodyParser> Message = new Queue<BodyParser>();

		/// <summary>
		/// Filled once in the constructor. A message whose type has no entry is skipped by
		/// ExecutorMessages.
		/// </summary>
		protected Dictionary<BodyParser.InGameTypes, MessageHandler> messageHandlersFunction = new Dictionary<BodyParser.InGameTypes, MessageHandler>();


		/// <summary>
		/// The socket endpoint used by getSocketConected; getIpANdPortResult replaces both values
		/// before connecting.
		/// </summary>
		protected String ip = "192.168.100.13";
		protected int port = 11000;

		/// <summary>
		/// Created lazily by Instance(); lockObject guards that creation.
		/// </summary>
		protected static Client instance = null;
		private static System.Object lockObject = new System.Object();

		/// <summary>
		/// Feeds LongRandom.
		/// </summary>
		System.Random r = new System.Random();

		/// <summary>
		/// Held while a handler runs, so two threads never dispatch messages at the same time.
		/// </summary>
		protected System.Object lockMessage = new System.Object();

		/// <summary>
		/// Held by getUrL and getUrLWeb for the whole request.
		/// </summary>
		private object objLock = new object();

		public Client()
		{
			storeMessageDelegatesInGame();
		}

		/// <summary>
		/// Double-checked creation. The outer check skips the lock once the instance exists, and
		/// the inner check stops two threads that both saw null from each creating one.
		/// </summary>
		public static Client Instance()
		{
			if (instance == null)
			{
				lock (lockObject)
				{
					if (instance == null)
					{		
						
						instance = new Client();
					}
				}
			}
			
			return instance;
		}
		/// <summary>
		/// A flat parser. It removes every brace and double quote, splits on commas and then on
		/// colons. For example, {"a":"1","b":"2"} gives a→1 and b→2. A value holding a colon is cut
		/// at it ("10:20" keeps "10"), an entry without a colon throws IndexOutOfRangeException,
		/// and for a repeated key the first value is kept.
		/// </summary>
		public static Dictionary<string, string> getJason(string json)
		{
			
			json = json.Replace("{", string.Empty);
			json = json.Replace("}", string.Empty);
			json = json.Replace("\"", string.Empty);
			Dictionary<string, string> dic = new Dictionary<string, string>();
			string[] pair;
			
			string[] entries = json.Split(new Char[] { ',' });
			foreach(string entry in entries)
			{
				pair = entry.Split(new Char[] { ':' });
				if(!dic.ContainsKey(pair[0]))
				dic.Add(pair[0],pair[1]);
			}
			return dic;
			
		}
		/// <summary>
		/// A GetWWW callback that does nothing with the reply.
		/// </summary>
		public void IgnoreResult(String result){
		}
		
		/// <summary>
		/// Holds the request made by getUrLWeb.
		/// </summary>
		private WWW www;
		
		/// <summary>
		/// The request, for the caller to start as a coroutine. The values are escaped, and the password
		/// is posted in a form, out of the address.
		/// </summary>
		public IEnumerator Login(String UserLogin , String  UserPassword , int Platform , String Version , String Apn , int DeviceID , String DeviceName , String Language )
		{
			string Url = "https://slots-server.example/testwebservice/LoginHandler.ashx?Op=Login" + "&UserName=" + Uri.EscapeDataString(UserLogin) + "&Platform=" + Platform + "&Version=" + Uri.EscapeDataString(Version) + "&Apn=" + Uri.EscapeDataString(Apn) + "&DeviceID=" + DeviceID + "&DeviceName=" + Uri.EscapeDataString(DeviceName) + "&Language=" + Uri.EscapeDataString(Language) + "";
			WWWForm form = new WWWForm();
			form.AddField("Password", UserPassword);
			// The returned enumerator does nothing until it is started. A successful reply goes to
			// LoginResult, and the int arguments are added to the URL unescaped.
			return Login(Url, form);
		}
		
		/// <summary>
		/// Sends a GET, or a POST when Form is given, and yields the WWW until isDone. It keeps the
		/// body only when there is no error, and calls Callback with it once the request is
		/// disposed.
		/// </summary>
		public IEnumerator getUrL(string Url , GetWWW Callback , WWWForm Form = null)
		{
			string body = string.Empty;
			GetWWW Callback1;

			lock(objLock)
			{
				Callback1 = Callback;
				WWW www1 = Form == null ? new WWW(Url) : new WWW(Url, Form);
				while(!www1.isDone)
				{
					yield return www1;
				}
				// On success, ActionButton requests mark the connection as present. Any other URL
				// that downloaded zero bytes sets LoginFailed.
				if (www1.error == null)
				{
					
					body = www1.text;
					if(Url.Contains("MessageHandler.ashx?Op=ActionButton"))
					{
							Globals.YesInternetConnection = true;
					}
					else if(www1.bytesDownloaded == 0)
					{
						Globals.LoginFailed = true;
					}
				
				}
				else
				{
					Debug.Log(Url.Split('?')[0]+"Failed");
					// Only these endpoints turn a request error into a global flag; every other
					// URL just logs. A failed login request also reaches the login scripts as a
					// login with a zero session, which gives the pressed button back.
					if(Url.Contains("LoginHandler.ashx?Op=Login"))
					{
						Globals.LoginFailed = true;
						Session = Globals.GuidZero;
						onLoginEvent();
					}
					
					else if(Url.Contains("MessageHandler.ashx?Op=ActionButton"))
					{
						Globals.NoInternetConnection = true;
					}
					
					else if(Url.Contains("BundleHandler.ashx?Op=GetAllBundle") || Url.Contains("SocketHandler.ashx"))
					{
						Globals.NoInternetConnection = true;
					}
				}
				www1.Dispose();
			}

			// An empty body, from an error or from an empty reply, skips the callback.
			if(body!=string.Empty && Callback1!=null)
			{
				Callback1(body);
			}

		}
		
		/// <summary>
		/// GET only. Unlike getUrL it sets no global flags, and it calls Callback only when there
		/// is no error.
		/// </summary>
		public IEnumerator getUrLWeb(string Url , GetWWW Callback)
		{
			lock(objLock)
			{
				www = new WWW(Url);
				yield return www;
				string body = www.text;
				
				if (www.error == null && Callback!=null)
				{
					Callback(body);
				}
				www.Dispose();
			}
		}
		
		/// <summary>
		/// The reply is a quoted GUID, so the quotes are removed first. A reply that is not a GUID
		/// makes the Guid constructor throw, and LoginEvent is then not raised.
		/// </summary>
		public void LoginResult(String reply)
		{
			reply = reply.Replace("\"", string.Empty);
			Session = new Guid(reply);
			onLoginEvent();
		}
		
		private IEnumerator Login(String Url, WWWForm Form)
		{
			return getUrL(Url , LoginResult , Form ); 
			
		}

		/// <summary>
		/// Fields read with int.Parse, long.Parse or bool.Parse throw on a bad value, which stops
		/// the remaining assignments and the scene load below. Fields read with .AsInt use
		/// SimpleJSON's conversion instead.
		/// </summary>
		public void GetUserGameInfoResult(String reply)
		{
			JSONNode Json = JSON.Parse(reply);
			uGameBO.CurrentLevelPoints = int.Parse((String)Json["CurrentLevelPoints"]);
			uGameBO.GameTypeID = int.Parse((String)Json["GameTypeID"]);
			uGameBO.IsGiftTime = bool.Parse((String)Json["IsGiftTime"]);
			uGameBO.isMessageCome = bool.Parse((String)Json["isMessageCome"]);
			uGameBO.LevelGame = int.Parse((String)Json["LevelGame"]);
			Globals.MyLevel = uGameBO.LevelGame;
			uGameBO.MaxLevel = int.Parse((String)Json["MaxLevel"]);
			// Stored one less than received: 5 becomes 4.
			uGameBO.MagaRundToBigGiftTime = int.Parse((String)Json["MagaRundToBigGiftTime"])-1;
			uGameBO.MyShare = (String)Json["MyShare"];
			uGameBO.PointsToTheNextLevel = int.Parse((String)Json["PointsToTheNextLevel"]);
			uGameBO.RundTime = (String)Json["RundTime"];
			uGameBO.RundTimeLift = (String)Json["RundTimeLift"];
			uGameBO.RundToBigGiftTime = int.Parse((String)Json["RundToBigGiftTime"]);
			uGameBO.Session = new Guid((String)Json["Session"]);
			uGameBO.UserCash = int.Parse((String)Json["UserCash"]);
			uGameBO.UserId = int.Parse((String)Json["UserId"]);
			uGameBO.Stars = int.Parse((String)Json["Stars"]);
			uGameBO.StarCurrentPoints = long.Parse((String)Json["StarCurrentPoints"]);
			uGameBO.PointsToTheNextStar = long.Parse((String)Json["PointsToTheNextStar"]);

			uGameBO.Multiplier = int.Parse((String)Json["Multiplier"]);

			uGameBO.ToturialVersion = Json["ToturialVersion"].AsInt;
			uGameBO.FinishToturial = Json["FinishToturial"].AsInt;

			uGameBO.PopAboveSpin = Json["PopAboveSpin"].AsInt;
			uGameBO.PopAboveRandomSpin = Json["PopAboveRandomSpin"].AsInt;
			uGameBO.PopAboveRandomAuto = Json["PopAboveRandomAuto"].AsInt;
			uGameBO.PopSelectLinesSpin = Json["PopSelectLinesSpin"].AsInt;

			uGameBO.PopAboveSpin = Json["PopAboveSpin"].AsInt;
			uGameBO.PopAboveRandomSpin = Json["PopAboveRandomSpin"].AsInt;
			uGameBO.PopAboveRandomAuto = Json["PopAboveRandomAuto"].AsInt;
			uGameBO.PopSelectLinesSpin = Json["PopSelectLinesSpin"].AsInt;
			
			
			uGameBO.ToturialVersion = Json["ToturialVersion"].AsInt;
			uGameBO.FinishToturial = Json["FinishToturial"].AsInt;

			uGameBO.LongSpinsAppflyer = Json["LongSpinsAppflyer"].AsInt;
			uGameBO.ShortSpinsAppflyer = Json["ShortSpinsAppflyer"].AsInt;
			uGameBO.MediumSpinsAppflyer = Json["MediumSpinsAppflyer"].AsInt;

			uGameBO.DayRetention = Json["DayRetention"].AsInt;
			uGameBO.LevelOpen1 = Json["LevelOpen1"].AsInt;
			uGameBO.LevelOpen2 = Json["LevelOpen2"].AsInt;
			uGameBO.LevelOpen3 = Json["LevelOpen3"].AsInt;



			// Turns the remaining time into a local clock time: "01:30:00" read at 12:00 gives
			// 13:30.
			TimeSpan RundTimeLift = TimeSpan.Parse((String)Json["RundTimeLift"]);
			uGameBO.RundTimeLiftDate = DateTime.Now + RundTimeLift;
			GC.Collect();
			
			
			Resources.UnloadUnusedAssets();
			// Reached only when every field above parsed.
			Application.LoadLevelAsync("Beetween");

			
		}

		/// <summary>
		/// Waits 0.01 seconds, then starts loading the Menu scene asynchronously.
		/// </summary>
		private IEnumerator waitToloadLevel(){
			yield return new WaitForSeconds(0.01f);
			Application.LoadLevelAsync("Menu");
			
		}
		
		
		IEnumerator PerformDownload (string url)
		{
			var www = new WWW(url);
			yield return www;
			
			if(www.error == null) {
			}
		}

		/// <summary>
		/// Yields the request, so a caller coroutine resumes only once it has finished.
		/// </summary>
		private IEnumerator WaitForRequest(WWW www)
		{
			yield return www;
		}

		
		/// <summary>
		/// Blocks the calling thread, because the DNS lookup and Connect are synchronous. On
		/// success, the new CSocket becomes the current one before its thread starts.
		/// </summary>
		public void getSocketConected()
		{
			Socket handler = null;
			try
			{
				// A previous CSocket is released first: getSocketDisConected clears the field, so
				// the wait below ends at once.
				getSocketDisConected();
				while(cSocket!=null){
					Thread.Sleep(100);
				}
				
				// Only a host name containing "www" goes through DNS. The first address returned
				// overwrites ip, so later connections skip the lookup.
				if(ip.Contains("www"))
				{
					IPAddress[] ipAddresses = Dns.GetHostAddresses(ip);
					foreach (IPAddress address in ipAddresses){
						ip = address.ToString();
						
						break;
					}
				}
				
				// Only IPv4 stream sockets are created. An IPv6 literal or resolved address fails
				// here, as a connection that fails.
				IPEndPoint remoteEndPoint = new IPEndPoint(IPAddress.Parse(ip), port);
				handler = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
				handler.Connect(remoteEndPoint);
				cSocket = new CSocket(this,handler);
				Thread t = new Thread(cSocket.StartActivity);
				t.Start();
			}    
			catch (Exception )
			{
				// A failed connection closes its socket and is shown as a lost connection.
				if (handler != null)
				{
					handler.Close();
				}
				Globals.NoInternetConnection = true;
			}
		}
		
		/// <summary>
		/// Clearing the field first lets getSocketConected's wait end and keeps later callers off
		/// the old socket. setClientNull runs before the asynchronous disconnect, whose callback is
		/// on the CSocket. Any exception is swallowed, and the field stays null either way.
		/// </summary>
		public void getSocketDisConected()
		{
			try{
				
				if (cSocket != null) 
				{	
					// The local copy shadows the field, so the lines below act on the old
					// connection after the field is cleared.
					CSocket cSocket = this.cSocket;
					this.cSocket = null;
					cSocket.setClientNull();
					cSocket.ClientSocket.BeginDisconnect(true, new AsyncCallback(cSocket.AcceptCallbackClientManagerCall), cSocket.ClientSocket);

				}
			}catch(Exception ){
				
			}
		}


		/// <summary>
		/// Polls for 1000 microseconds. A socket that is readable with 0 bytes available means the
		/// peer closed it, and Connected being false also counts as closed. cSocket must not be
		/// null.
		/// </summary>
		public bool SocketConnected()
		{
			return !((cSocket.ClientSocket.Poll(1000, SelectMode.SelectRead) && (cSocket.ClientSocket.Available == 0)) || !cSocket.ClientSocket.Connected);
		}
		
		
		/// <summary>
		/// Expects a JSON array of objects with IP and Port. Each entry overwrites the previous
		/// one, so the last entry wins, and an empty array keeps the current endpoint.
		/// </summary>
		public void getIpANdPortResult(string result)
		{
			
			var Json = JSON.Parse(result);
			
			for (int index = 0; index < Json.Count; index++)
			{
				ip = (String)Json[index]["IP"];
				port = int.Parse((String)Json[index]["Port"]);
			}

			getSocketConected();
		}
		
		/// <summary>
		/// Splits on the literal "[,]" and then removes the remaining brackets: "[a][,][b]" gives
		/// "a" and "b".
		/// </summary>
		public string[] getObject(string s) {
			string[] delimiting = new string[] { "[,]"};
			string[] parts = s.Split(delimiting, StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < parts.Count(); i++)
			{
				parts[i] = parts[i].Replace("[", "");
				parts[i] = parts[i].Replace("]", "");
			}
			return parts;         
		}
		
		public void SendBonos(int id)
		{
			try{
			}catch(Exception ){

			}
		}
			
		/// <summary>
		/// An exception thrown by an event handler propagates back to the message handler that
		/// called this method, and most of those catch it and disconnect.
		/// </summary>
		public void onGameStart(Player[] ps)
		{
			if (GameStartEvent != null)
				GameStartEvent(ps);
		}
		
		public void onNewUserAnnouncement(Player ps)
		{
			if (NewUserAnnouncementEvent != null)
				NewUserAnnouncementEvent(ps);
		}
		
		public void onGameSocketID(int SocketID)
		{

			if (GameSocketID != null)
				GameSocketID(SocketID);
		}
		/// <summary>
		/// Unlike the other on... methods, this one swallows exceptions thrown by handlers, so a
		/// failing BetEvent handler does not end the connection.
		/// </summary>
		public void onBetEvent(long UserID, long Jackpot , List<int> Lines)
		{
			if (BetEvent != null)
			{
				try{
					BetEvent(UserID, Jackpot,Lines);
					
				}catch(Exception ){
					
				}
			}
		}
		
		public void onLoginEvent()
		{
			if (LoginEvent != null)
				LoginEvent();
		}
		
		public void onSpinEvent()
		{
			if (SpinEvent != null)
				SpinEvent();
		}
		public void onSpinAnnouncement(WinAnnouncement_list winAnnouncements, List<BetGroupSlot> BetGroupSlots,int freeSpin ,  MatrixGame mat)
		{
			if (SpinAnnouncementEvent != null)
				SpinAnnouncementEvent(winAnnouncements, BetGroupSlots,freeSpin,mat);
		}
		
		public void onSpinFree(WinAnnouncement_list winAnnouncements,int freeSpin , MatrixGame mat)
		{
			if (SpinFreeEvent != null)
				SpinFreeEvent(winAnnouncements,freeSpin,mat);
		}
		
		public void onSpinFreeAnnouncement(List<BetGroupSlot> BetGroupSlots)
		{
			if (SpinFreeAnnouncementEvent != null)
				SpinFreeAnnouncementEvent(BetGroupSlots);
		}
		public void onBonus(BonosGroupSlot[] bonosGroupSlot)
		{
			if (BonusEvent != null)
				BonusEvent(bonosGroupSlot);
		}
		public void onBonusAnnouncement(List<BetGroupSlot> BetGroupSlots)
		{
			if (BonusAnnouncementEvent != null)
				BonusAnnouncementEvent(BetGroupSlots);
		}
		public void onUserLeft(long UserId)
		{
			
			if (UserLeftEvent != null)
				UserLeftEvent(UserId);
		}
		
		public void onUserInfo(UserLevelInfoBO userLevelInfo)
		{
			if (UserInfoEvent != null)
				UserInfoEvent(userLevelInfo);
		}
		public void onBettingRoundEndEvent(string s)
		{
			if (BettingRoundEndEvent != null)
				BettingRoundEndEvent(s);
		}
		
		public void onBonusEndEvent(string s)
		{
			if (BonusEndEvent != null)
				BonusEndEvent(s);
		}

		
		public void onNotHaveEnoughCash(string str)
		{
			if (NotHaveEnoughCashEvent != null)
				NotHaveEnoughCashEvent(str);
		}
		
		public void onGameEndEvent(string str)
		{
			if (GameEndEvent != null)
				GameEndEvent(str);
		}
		
		public void onbettingRoundEvent()
		{
			if (bettingRoundEvent != null)
				bettingRoundEvent();
		}


		/// <summary>
		/// A plain field with no lock, unlike IsStartGame, which locks on this instance.
		/// </summary>
		public bool IsAlive
		{
			get { return isAlive; }
			set { isAlive = value; }
		}
		
		public bool IsStartGame
		{
			set { lock(this){ isStartGame = value; }}
			get {lock(this){ return isStartGame; }}
		}

		/// <summary>
		/// Runs the messages in order. The try surrounds the whole loop, so the first exception
		/// stops the rest of the list and is swallowed.
		/// </summary>
		public void ExecutorMessages(List<BodyParser> messages)
		{
			try
			{
				lock(lockMessage)
				{
					foreach(BodyParser body in messages)
					{
						if (messageHandlersFunction.ContainsKey(body.Type))
						{
							messageHandlersFunction[body.Type](body);
						}
					}
				}
			}
			catch(Exception){

			}
			
		}

		/// <summary>
		/// Here, exceptions from the handler reach the caller.
		/// </summary>
		public void ExecutorMessages(BodyParser message)
		{
			lock(lockMessage)
			{
				if (messageHandlersFunction.ContainsKey(message.Type))
				{
					messageHandlersFunction[message.Type](message);
				}
			}
		}

		/// <summary>
		/// Returns null when the queue is empty and never waits.
		/// </summary>
		public BodyParser getMessage()
		{
			BodyParser result = null;
			lock(Message)
			{
				if (Message.Count > 0)
					result = Message.Dequeue();
			}
			return result;
		}
		public void setMessage(BodyParser msg)
		{
			lock(Message)
			{
				Message.Enqueue(msg);
			}
		}

		public virtual void StartActivity(object stateInfo)
		{
			try
			{
			}
			catch (Exception )
			{
			}
		}

		/// <summary>
		/// Copies length items starting at index. With 18 parts, index 3 and length 15 take parts 3
		/// to 17. A range past the end of data throws.
		/// </summary>
		public string[] SubArray(string[] data, int index, int length)
		{
			string[] result = new string[length];
			Array.Copy(data, index, result, 0, length);
			return result;
		}

		/// <summary>
		/// 18 types are mapped. Dictionary.Add throws on a duplicate key, so each type can appear
		/// only once.
		/// </summary>
		private void storeMessageDelegatesInGame()
		{
			messageHandlersFunction = new Dictionary<BodyParser.InGameTypes, MessageHandler>();
			messageHandlersFunction.Add(BodyParser.InGameTypes.GameStart, GameStartMessageHandling);
			messageHandlersFunction.Add(BodyParser.InGameTypes.SocketID, SocketIDMessageHandling);
			messageHandlersFunction.Add(BodyParser.InGameTypes.bettingRound, bettingRoundMessageHandling);
			messageHandlersFunction.Add(BodyParser.InGameTypes.bettingRoundEnd, bettingRoundEndHandling);
			messageHandlersFunction.Add(BodyParser.InGameTypes.Bet, BetMessageHandling);
			messageHandlersFunction.Add(BodyParser.InGameTypes.Spin, SpinMessageHandling);
			messageHandlersFunction.Add(BodyParser.InGameTypes.SpinAnnouncement, SpinAnnouncementMessageHandling);
			messageHandlersFunction.Add(BodyParser.InGameTypes.SpinFree, SpinFreeMessageHandling);
			messageHandlersFunction.Add(BodyParser.InGameTypes.SpinFreeAnnouncement, SpinFreeAnnouncementMessageHandling);
			messageHandlersFunction.Add(BodyParser.InGameTypes.Bonus, BonusMessageHandling);
			messageHandlersFunction.Add(BodyParser.InGameTypes.BonusAnnouncement, BonusAnnouncementMessageHandling);
			messageHandlersFunction.Add(BodyParser.InGameTypes.BonusEnd, BonusEndHandling);
			messageHandlersFunction.Add(BodyParser.InGameTypes.GameEnd, GameEndHandling);
			messageHandlersFunction.Add(BodyParser.InGameTypes.NotHaveEnoughCash, NotHaveEnoughCashHandling);
			
			messageHandlersFunction.Add(BodyParser.InGameTypes.NewUserAnnouncement, NewUserAnnouncementMessageHandling);
			messageHandlersFunction.Add(BodyParser.InGameTypes.UserLeft, UserLeftMessageHandling);
			messageHandlersFunction.Add(BodyParser.InGameTypes.UserInfo, UserInfoMessageHandling);
			messageHandlersFunction.Add(BodyParser.InGameTypes.MessageCame,MessageCameMessageHandling);
		}

		/// <summary>
		/// BodyParts[0] is a JSON array of messages, each with an Action array whose TimeLeft is
		/// parsed by TimeSpan.Parse.
		/// </summary>
		private void MessageCameMessageHandling(BodyParser msg)
		{
			try{
				
				var Json = JSON.Parse(msg.BodyParts[0]);
				for (int index = 0; index < Json.Count; index++)
				{
					
					MessageBO message;
					message = new MessageBO();
					message.messageType = (MessageBO.MessageType)Json[index]["messageType"].AsInt;
					message.MessageID = long.Parse((String)Json[index]["MessageID"]);
					message.MessageBody = (String)Json[index]["MessageBody"];
					message.Group = Json[index]["Group"].AsInt;
					message.MessageTitle = (String)Json[index]["MessageTitle"];
					message.Picture = (String)Json[index]["Picture"];
					message.UserIDFrom = long.Parse((String)Json[index]["UserIDFrom"]);
					message.UserIDTo = long.Parse((String)Json[index]["UserIDTo"]);

					JSONNode ActionList = Json[index]["Action"];
					for (int i = 0; i < ActionList.Count; i++)
					{
						
						ActionButtonBO actionButton = new ActionButtonBO();
						actionButton.Action = (String)Json[index]["Action"][i]["Action"];
						actionButton.ActionButtonID = Json[index]["Action"][i]["ActionButtonID"].AsInt;
						actionButton.actionType = (ActionButtonBO.ActionType)Json[index]["Action"][i]["Actiontype"].AsInt;
						actionButton.IsCheckBox = Json[index]["Action"][i]["IsCheckBox"].AsBool;
						actionButton.MessageBody = (String)Json[index]["Action"][i]["MessageBody"];
						actionButton.MessageTitle = (String)Json[index]["Action"][i]["MessageTitle"];
						actionButton.NotAction = (String)Json[index]["Action"][i]["NotAction"];
						actionButton.Picture = (String)Json[index]["Action"][i]["Picture"];
						actionButton.Color1 = (String)Json[index]["Action"][i]["Color"];
						actionButton.ScaleX = (String)Json[index]["Action"][i]["ScaleX"];
						actionButton.ScaleY = (String)Json[index]["Action"][i]["ScaleY"];
						actionButton.ScaleZ = (String)Json[index]["Action"][i]["ScaleZ"];
						actionButton.TimeLeft = TimeSpan.Parse((String)Json[index]["Action"][i]["TimeLeft"]);
						actionButton.X = (String)Json[index]["Action"][i]["X"];
						actionButton.Y = (String)Json[index]["Action"][i]["Y"];
						actionButton.Z = (String)Json[index]["Action"][i]["Z"];
						
						message.Action.Add(actionButton);
					}
					
					// The two round-count types only raise flags. Any other message is kept only
					// if it has at least one action.
					if(message.messageType == MessageBO.MessageType.RoundsNumber)
					{
						Globals.flagToBackLobby = true;
					}
					else if(message.messageType == MessageBO.MessageType.PopRoundsNumber)
					{
						Globals.flagWarningMessage = true;
					}
					else if(message.Action.Count > 0){
						Globals.Messages.Add(message);
					}
					
				}}
				catch(Exception ){
					// Any parse error ends the connection. Messages already added to
					// Globals.Messages stay.
					cSocket.Disconnect();
				}
		}
		
		private void BonusEndHandling(BodyParser msg){
			try{
				onBonusEndEvent("BonusRoundEnd");
			} catch (Exception){
					cSocket.Disconnect();
			}
		}

		
		/// <summary>
		/// Updates the shared userLevelInfo object in place and passes that same instance to
		/// handlers. Errors are swallowed without disconnecting, and fields set before the failure
		/// keep their new values.
		/// </summary>
		private void UserInfoMessageHandling(BodyParser msg)
		{
			try{
				
				var Json = JSON.Parse(msg.BodyParts[0]);
				userLevelInfo.UserCash = int.Parse((String)Json["UserCash"]);
				userLevelInfo.PointsToTheNextLevel = long.Parse((String)Json["PointsToTheNextLevel"]);
				userLevelInfo.CurrentLevelPoints = long.Parse((String)Json["CurrentLevelPoints"]);
				userLevelInfo.LevelGame = int.Parse((String)Json["LevelGame"]);
				userLevelInfo.Stars = int.Parse((String)Json["Stars"]);
				userLevelInfo.PointsToTheNextStar = long.Parse((String)Json["PointsToTheNextStar"]);
				userLevelInfo.StarCurrentPoints = long.Parse((String)Json["StarCurrentPoints"]);
				
				onUserInfo(userLevelInfo);
				
				
			} catch (Exception ){
			}
		}
		
		
		
		/// <summary>
		/// The player list is in BodyParts[1], and only its first player is announced. Bad XML
		/// (null) or an empty list throws here and is swallowed.
		/// </summary>
		private void NewUserAnnouncementMessageHandling(BodyParser msg)
		{
			try{

				NumberOfBetLine = 0;

				Player[] ps = PlayerListObject(msg.BodyParts[1]);

				onNewUserAnnouncement(ps[0]);
			} catch (Exception){
				
			}
		}
		
		/// <summary>
		/// BodyParts[0] holds the id of the user who left; a non-numeric id is swallowed.
		/// </summary>
		private void UserLeftMessageHandling(BodyParser msg)
		{
			try{

				NumberOfBetLine = 0;

				long id = long.Parse(msg.BodyParts[0]);
				
				onUserLeft(id);
			} catch (Exception ){
				
			}
		}
		
		
		/// <summary>
		/// PlayerListObject returns null on bad XML, and that null is passed on to GameStartEvent
		/// handlers.
		/// </summary>
		private void GameStartMessageHandling(BodyParser msg)
		{
			
			try{
				NumberOfBetLine = 0;
				Player[] ps = PlayerListObject(msg.BodyParts[0]);
				onGameStart(ps);
				
			}catch (Exception ){
				
			}
		}
		
		/// <summary>
		/// The event fires before the field is set, so handlers reading Socketid still see the old
		/// value.
		/// </summary>
		private void SocketIDMessageHandling(BodyParser msg)
		{
			
			try{
				onGameSocketID(int.Parse(msg.BodyParts[0]));
				socketid = int.Parse(msg.BodyParts[0]);
			}catch (Exception ){
				
			}
		}

	

		/// <summary>
		/// Failure clears isAlive instead of disconnecting.
		/// </summary>
		private void bettingRoundMessageHandling(BodyParser msg)
		{
			try{
				onbettingRoundEvent();
			} catch (Exception ){
				isAlive = false;
			}
		}
		
		private void bettingRoundEndHandling(BodyParser msg)
		{
			try{

				onBettingRoundEndEvent("bettingRoundEnd");
				
			} catch (Exception ){
				cSocket.Disconnect();
			}
		}
		
		/// <summary>
		/// The parts are the user id, the jackpot, then one line number per part. If any part fails
		/// to parse, nothing is added to NumberOfBetLine and the socket is disconnected.
		/// </summary>
		private void BetMessageHandling(BodyParser msg)
		{
			try{

				long UserId = long.Parse(msg.BodyParts[0]);
				long Jackpot = long.Parse(msg.BodyParts[1]);
				List<Int32> Lines = new List<int>();
				for(int i = 2 ; i < msg.BodyParts.Count() ; i++ ){
					Lines.Add(int.Parse(msg.BodyParts[i]));
				}
				NumberOfBetLine+=Lines.Count;
				onBetEvent(UserId,Jackpot,Lines);
				
			} catch (Exception ){
				cSocket.Disconnect();
			}
		}
		
		private void SpinMessageHandling(BodyParser msg)
		{
			try{
				onSpinEvent();
			} catch (Exception ){
				cSocket.Disconnect();
			}
		}
				
		/// <summary>
		/// The parts are win announcements as JSON, bet slots as XML, the free-spin count, then the
		/// cell values.
		/// </summary>
		private void SpinAnnouncementMessageHandling(BodyParser msg)
		{
			try{
				WinAnnouncement_list winAnnouncements = WinAnnouncement_listObjectFromJson(msg.BodyParts[0]);
				
				List<BetGroupSlot> BetGroupSlots = BetGroupSlotObject1(msg.BodyParts[1]);

				int freeSpin = int.Parse(msg.BodyParts[2]);
				// Rewrites msg.BodyParts. With 18 parts, 15 remain for MatrixGame(3,5,...).
				msg.BodyParts = SubArray(msg.BodyParts, 3, msg.BodyParts.Length - 3);
				
				MatrixGame mat = new MatrixGame(3,5,msg.BodyParts.ToList());
				onSpinAnnouncement(winAnnouncements, BetGroupSlots.ToList(),freeSpin , mat);
				
			} catch (Exception ){
				cSocket.Disconnect();
			}
		}
		
		/// <summary>
		/// Same layout as a spin announcement without the bet slots, so the cell values start at
		/// part 2.
		/// </summary>
		private void SpinFreeMessageHandling(BodyParser msg)
		{
			try{
				
				WinAnnouncement_list winAnnouncements = WinAnnouncement_listObjectFromJson(msg.BodyParts[0]);
				int freeSpin = int.Parse(msg.BodyParts[1]);

				msg.BodyParts = SubArray(msg.BodyParts, 2, msg.BodyParts.Length - 2);
				
				MatrixGame mat = new MatrixGame(3,5,msg.BodyParts.ToList());
				onSpinFree(winAnnouncements,freeSpin , mat);
				
			} catch (Exception ){
				cSocket.Disconnect();
			}
		}
		
		/// <summary>
		/// Uses the parser that also reads each slot's Lines attribute.
		/// </summary>
		private void SpinFreeAnnouncementMessageHandling(BodyParser msg)
		{
			try{
				
				List<BetGroupSlot> BetGroupSlots = BetGroupSlotObject1(msg.BodyParts[0]).ToList();
				
				onSpinFreeAnnouncement(BetGroupSlots);
				
			} catch (Exception ){
				cSocket.Disconnect();
			}
		}
		
		/// <summary>
		/// BonosGroupSlotObject returns null on bad XML, and that null is passed on to handlers.
		/// </summary>
		private void BonusMessageHandling(BodyParser msg)
		{
			try{

				BonosGroupSlot[] bonosGroupSlots = BonosGroupSlotObject(msg.BodyParts[0]);
				
				onBonus(bonosGroupSlots);
				
			} catch (Exception ){
				cSocket.Disconnect();
			}
		}
		
		/// <summary>
		/// Uses the parser that reads no Lines attribute.
		/// </summary>
		private void BonusAnnouncementMessageHandling(BodyParser msg)
		{
			try{
				
				List<BetGroupSlot> BetGroupSlots = BetGroupSlotObjectForBonus(msg.BodyParts[0]).ToList();
				
				onBonusAnnouncement(BetGroupSlots);
				
			} catch (Exception ){
				cSocket.Disconnect();
			}
		}
		
		private void NotHaveEnoughCashHandling(BodyParser msg)
		{
			try{
				onNotHaveEnoughCash("Not Have Enough Cash");
			} catch (Exception ){
				cSocket.Disconnect();
			}
		}
		
		private void GameEndHandling(BodyParser msg)
		{
			try{
				onGameEndEvent("Game End");
			} catch (Exception ){
				cSocket.Disconnect();
			}
		}

		/// <summary>
		/// Reduces 8 random bytes modulo the range, takes the absolute value and adds min, giving a
		/// value from min up to max minus 1. For min 10 and max 20, a draw of -37 gives -7, then 7,
		/// then 17. Equal bounds divide by zero.
		/// </summary>
		long LongRandom(long min, long max)
		{
			byte[] buf = new byte[8];
			r.NextBytes(buf);
			long longRand = BitConverter.ToInt64(buf, 0);
			
			return (Math.Abs(longRand % (max - min)) + min);
		}

		
		
		/// <summary>
		/// Any failure returns null. XmlResolver is null, so no external resource is resolved, and
		/// both readers are closed in finally.
		/// </summary>
		public static Player PlayerObject(string xml)  {
			StringReader stringReader = null;
			XmlTextReader xmlReader = null;
			try {
				XmlSerializer serializer = new XmlSerializer(typeof(Player));
				stringReader = new StringReader(xml);
				xmlReader = new XmlTextReader(stringReader);
				xmlReader.XmlResolver = null;
				return (Player)serializer.Deserialize(xmlReader);
			}
			catch { return null; }
			finally
			{
				if (stringReader != null)
					stringReader.Close();
				if (xmlReader != null)
					xmlReader.Close();
			}
		}


		
		/// <summary>
		/// Same pattern as PlayerObject, for an array of players.
		/// </summary>
		public static Player[] PlayerListObject(string xml)  {
			StringReader stringReader = null;
			XmlTextReader xmlReader = null;
			try {
				
				
				XmlSerializer serializer = new XmlSerializer(typeof(Player[]));
				stringReader = new StringReader(xml);
				xmlReader = new XmlTextReader(stringReader);
				xmlReader.XmlResolver = null;
				return (Player[])serializer.Deserialize(xmlReader);
				
			}			
			catch {
				return null; }
			finally
			{
				if (stringReader != null)
					stringReader.Close();
				if (xmlReader != null)
					xmlReader.Close();
			}
		}
		
		
		/// <summary>
		/// Same pattern as PlayerObject, for bonus slots.
		/// </summary>
		public static BonosGroupSlot[] BonosGroupSlotObject(string xml)  {
			StringReader stringReader = null;
			XmlTextReader xmlReader = null;
			try {
				
				
				XmlSerializer serializer = new XmlSerializer(typeof(BonosGroupSlot[]));
				stringReader = new StringReader(xml);
				xmlReader = new XmlTextReader(stringReader);
				xmlReader.XmlResolver = null;
				return (BonosGroupSlot[])serializer.Deserialize(xmlReader);
				
			}			
			catch {
				return null; }
			finally
			{
				if (stringReader != null)
					stringReader.Close();
				if (xmlReader != null)
					xmlReader.Close();
			}
		}
		
		
		/// <summary>
		/// Splits the XML text by hand and does not use a parser. After the wrapper is removed,
		/// entries split on "&gt;&lt;", and each entry's attributes split on a quote followed by a
		/// space, then on '='. Inner entries end in " /", which has no '=' and is skipped.
		/// </summary>
		public static List<BetGroupSlot> BetGroupSlotObjectForBonus(string xml)  {
			Dictionary<String , String > dic = new Dictionary<string, string>();
			List<BetGroupSlot> arr = new List<BetGroupSlot>();
			
			xml = xml.Replace("<ArrayOfBetGroupSlot><", string.Empty);
			xml = xml.Replace("/></ArrayOfBetGroupSlot>", string.Empty);
			string[] entries = xml.Split(new string[] {"><"}, StringSplitOptions.RemoveEmptyEntries);
			
			foreach(string entry in entries)
			{
				string attributes = entry.Replace("BetGroupSlot ",string.Empty);
				// For Amount="5" Level="2", this gives Amount="5 and Level="2. Once the quotes are
				// removed and the text is split on '=', these become Amount→5 and Level→2.
				string[] pairs = attributes.Split(new string[] {"\" "}, StringSplitOptions.RemoveEmptyEntries);


				foreach(String pair in pairs)
				{
					string unquoted = pair.Replace("\"",string.Empty);
					string[] keyValue = unquoted.Split(new Char[] { '=' });
					if(keyValue.Count() > 1)
						dic[keyValue[0]] = keyValue[1] ;
					
				}
				// dic is never cleared, so an attribute missing from one entry keeps the previous
				// entry's value. A key missing from the first entry throws KeyNotFoundException,
				// which reaches the calling message handler.
				BetGroupSlot a = new BetGroupSlot();
				
				a.Amount = long.Parse(dic["Amount"]);
				a.Jackpot = long.Parse(dic["Jackpot"]);
				a.JackpotBonos = long.Parse(dic["JackpotBonos"]);
				a.JackpotBonosExperience = long.Parse(dic["JackpotBonosExperience"]);
				a.JackpotBonosStars = long.Parse(dic["JackpotBonosStars"]);
				a.Level = int.Parse(dic["Level"]);
				a.Stars = int.Parse(dic["Stars"]);
				a.UserId = long.Parse(dic["UserId"]);
				
				a.WinSize = long.Parse(dic["WinSize"]);
				
				arr.Add(a);
			}
			return arr;
		}
		
		
		/// <summary>
		/// Same hand splitting as BetGroupSlotObjectForBonus, plus the Lines attribute.
		/// </summary>
		public static List<BetGroupSlot> BetGroupSlotObject1(string xml)  {
			Dictionary<String , String > dic = new Dictionary<string, string>();
			List<BetGroupSlot> arr = new List<BetGroupSlot>();
			
			xml = xml.Replace("<ArrayOfBetGroupSlot><", string.Empty);
			xml = xml.Replace("/></ArrayOfBetGroupSlot>", string.Empty);
			string[] entries = xml.Split(new string[] {"><"}, StringSplitOptions.RemoveEmptyEntries);
			
			foreach(string entry in entries)
			{
				string attributes = entry.Replace("BetGroupSlot ",string.Empty);
				string[] pairs = attributes.Split(new string[] {"\" "}, StringSplitOptions.RemoveEmptyEntries);
				
				
				foreach(String pair in pairs)
				{
					string unquoted = pair.Replace("\"",string.Empty);
					string[] keyValue = unquoted.Split(new Char[] { '=' });
					if(keyValue.Count() > 1)
						dic[keyValue[0]] = keyValue[1] ;
					
				}
				BetGroupSlot a = new BetGroupSlot();
				
				a.Amount = long.Parse(dic["Amount"]);
				a.Jackpot = long.Parse(dic["Jackpot"]);
				a.JackpotBonos = long.Parse(dic["JackpotBonos"]);
				a.JackpotBonosExperience = long.Parse(dic["JackpotBonosExperience"]);
				a.JackpotBonosStars = long.Parse(dic["JackpotBonosStars"]);
				a.Level = int.Parse(dic["Level"]);
				
				// Lines holds numbers separated by spaces: "1 4 9" gives 1, 4 and 9. An empty
				// Lines value reaches int.Parse("") and throws.
				string[] lines = dic["Lines"].Split(new Char[] { ' ' });
				a.Lines = new List<int>();
				foreach(String s in lines){
					a.Lines.Add(int.Parse(s));
				}
				a.Stars = int.Parse(dic["Stars"]);
				a.UserId = long.Parse(dic["UserId"]);
				
				a.WinSize = long.Parse(dic["WinSize"]);

				arr.Add(a);
			}
			return arr;
		}
		
		
		
		
		/// <summary>
		/// Same pattern as PlayerObject, for an array of bet slots.
		/// </summary>
		public static BetGroupSlot[] BetGroupSlot_listObject(string xml) {
			StringReader stringReader = null;
			XmlTextReader xmlReader = null;
			try {
				XmlSerializer serializer = new XmlSerializer(typeof(BetGroupSlot[]));
				stringReader = new StringReader(xml);
				xmlReader = new XmlTextReader(stringReader);
				xmlReader.XmlResolver = null;
				return (BetGroupSlot[])serializer.Deserialize(xmlReader);
			}
			catch (Exception ) { return null; }
			finally
			{
				if (stringReader != null)
					stringReader.Close();
				if (xmlReader != null)
					xmlReader.Close();
			}
		}


		/// <summary>
		/// Same pattern as PlayerObject, for a win announcement list.
		/// </summary>
		public static WinAnnouncement_list WinAnnouncement_listObject(string xml)  {
			StringReader stringReader = null;
			XmlTextReader xmlReader = null;
			try {
				XmlSerializer serializer = new XmlSerializer(typeof(WinAnnouncement_list));
				stringReader = new StringReader(xml);
				xmlReader = new XmlTextReader(stringReader);
				xmlReader.XmlResolver = null;
				return (WinAnnouncement_list)serializer.Deserialize(xmlReader);
			}
			catch { return null; }
			finally
			{
				if (stringReader != null)
					stringReader.Close();
				if (xmlReader != null)
					xmlReader.Close();
			}
		}
		

		/// <summary>
		/// Expects a JSON array and returns an empty list for an empty array. Amount and MessageId
		/// go through long.Parse, which throws on a bad value, while the other numbers use .AsInt.
		/// </summary>
		public static WinAnnouncement_list WinAnnouncement_listObjectFromJson(string jsonString)  {
			WinAnnouncement_list winAnnouncements = new WinAnnouncement_list();
			var Json = JSON.Parse(jsonString);
			for (int index = 0; index < Json.Count; index++)
			{
				
				WinAnnouncement winAnnouncement = new WinAnnouncement();
				winAnnouncement.Amount = long.Parse((String)Json[index]["Amount"]);
				winAnnouncement.LineNumber = Json[index]["LineNumber"].AsInt;
				winAnnouncement.MessageId = long.Parse((String)Json[index]["MessageId"]);
				winAnnouncement.NameOfWining = (String)Json[index]["NameOfWining"];
				winAnnouncement.WinType = (WinAnnouncement.WinTypes)Json[index]["WinType"].AsInt;
				
				// Each photo gives one cell position and a photo number.
				int count = Json[index]["PhotoList"].Count ;
				winAnnouncement.PhotoList = new List<Photo>();
				for(int i = 0 ; i < count ; i++)
				{
					Photo photo = new Photo();
					photo.Cell = Json[index]["PhotoList"][i]["Cell"].AsInt;
					photo.Line = Json[index]["PhotoList"][i]["Line"].AsInt;
					photo.NumberOfPhoto = Json[index]["PhotoList"][i]["NumberOfPhoto"].AsInt;

					winAnnouncement.PhotoList.Add(photo);
				}
				
				winAnnouncements.Add(winAnnouncement);
				
			}
			
			return winAnnouncements;
		}
	}
}
