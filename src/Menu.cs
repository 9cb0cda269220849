/*
 * Runs the lobby screen. Start hides the tutorial overlay, sets up the layout and sound icons, and
 * sends a series of server requests. Each request carries the session id, and each response
 * reaches a callback here that parses the JSON into objects stored in Globals or shown in the UI.
 * Update polls Globals flags every frame: connection lost or regained, Facebook finished, a
 * pending deep-link invite, the tutorial start, queued messages and socket registration. Other
 * scripts talk to this one by setting those flags. Messages from GetMessages are queued in
 * Globals.Messages and handed to PopUpMessage one at a time, while the Enable*Button properties
 * lock the lobby buttons. Facebook SDK results (friends, deep-link request ids) are merged with
 * the friend lists the server returns.
 */
using UnityEngine;
using System.Collections;
using AssemblyCSharp;
using System;
using System.Collections.Generic;
using Unity.Core.IO.ScriptSerialization;
using System.Globalization;
using SimpleJSON;
using Facebook;

/// <summary>
/// Lobby controller; the Inspector fields are overlay, popup and button widgets that the methods
/// below show, hide and move.
/// </summary>
public class Menu : MonoBehaviour {

	/// <summary>
	/// The types of ActionButton requests the lobby's other buttons send.
	/// </summary>
	public static class otherbuttonstatus
	{
		public const int sentgifts = 20;
	}

	public UILabel ProgressBar;
	public UIFilledSprite Foreground;
	/// <summary>
	/// Receives the response text; getUrL1 and getUrL2 call it only when the request succeeded and
	/// returned non-empty text.
	/// </summary>
	public delegate void GetWWW(string resolt);
	public FullScreen FullScreen;
	public SoundOnOff SoundOnOff;
	public MusicVolume MusicVolume;

	public enum GameState
	{
		Nuthing,
		wantright,
		wantleft,
		overleft,
		overright
		
		
	}



	/// <summary>
	/// Socket-id registration steps: SocketID(int) sets SocketID, Update sends the request and
	/// moves to isDaneSocketID, and Update returns to Nuthing once isGoToLevel is true.
	/// </summary>
	public enum MenuState
	{
		Nuthing,
		SocketID,
		isDaneSocketID
		
		
	}

	/// <summary>
	/// Fraction of the big-gift countdown, both values taken as float; for example 30 and 120 give
	/// 0.25, and a zero divisor gives Infinity or NaN rather than an exception.
	/// </summary>
	public float BonosPrsent
	{
		get
		{
			float x = Globals.client.uGameBO.RundToBigGiftTime;
			float y = Globals.client.uGameBO.MagaRundToBigGiftTime;
			return (x/y);
		}
	}

	public StartToturial StartToturial;
	/// <summary>
	/// Set by GetMessagesResolt when a Tutorial message arrives; Update uses it once to show the
	/// welcome overlay and then clears it.
	/// </summary>
	private bool runfirsttimetot;
	public UISprite SpriteBackGround;
	public UISprite Spritemark;
	public UILabel LabelTot;
	public UILabel LabelTotWelcome;
	public UILabel Labelstart;
	public Collider LabelstartCol;
	public UISprite Spritestart;
	public UILabel LabelLater;
	public Collider LabelLaterCol;
	public UISprite SpriteLater;

	/// <summary>
	/// EnableLevelsButton switches every entry, but its getter reads index 1, so the list needs at
	/// least two buttons; NextStep enables index 0 alone.
	/// </summary>
	public List<UIButton> SlotMachineLaunchButton = new List<UIButton>();
	/// <summary>
	/// Same pattern as SlotMachineLaunchButton: EnableiButtonButton reads index 1 and NextStep
	/// enables index 0.
	/// </summary>
	public List<UIButton> iButtonButton = new List<UIButton>();


	


	

	public PopUpMessage PopUpMessage;
	public ButtomBackGround ButtomBackGround;
	public TopBackGround TopBackGround;
	public UISprite BackgroundBg;
	public Camera camera1;
///////////////////////////////////MessagePoP
	public UISprite MessagePop;
	public UILabel MessageLabelNumber;
	public UISlicedSprite MessageIcon;
	public UISlicedSprite MessageTopButton;
	///////////////////////////////////
	public UISlicedSprite soundon;
	public UILabel NumberGiftsLabel;
	public Settings1 Settings1;
	public Popup Popup;
	public Friends1 Friends1;
	public Blocks Blocks;
	public GameState funGameState;
	/// <summary>
	/// True only while GetMessagesResolt works through one response after it has seen a
	/// FirstTimeLoginPopUp message; it is reset at the end of that method.
	/// </summary>
	public bool IfIsFirstLogin;
	/// <summary>
	/// EnableMenuFeturesButton reads index 0 of this list, so it must not be empty.
	/// </summary>
	public List<UIButton> MenuFetures = new List<UIButton>();

	
	/// <summary>
	/// Built by SocketID(int) and sent by Update on the next frame through SocketID(string).
	/// </summary>
	private string urlSocketID = string.Empty;
	public List<LockLevel> LockLevel = new List<LockLevel>();
	
	public float speed;
	/// <summary>
	/// Current MenuState step, advanced by SocketID(int) and by Update.
	/// </summary>
	public MenuState fun;
	
	
	/// <summary>
	/// Fixed culture for the cash label, so thousands separators are commas whatever the device
	/// locale is.
	/// </summary>
	CultureInfo ci = new CultureInfo("en-us");
	
	public bool isGoToLevel;
	
	public AudioSource audio1;
	/// <summary>
	/// Lock object held by both getUrL1 and getUrL2 for the whole request.
	/// </summary>
	private object objLock2 = new object();
	/// <summary>
	/// "-1" means no invite is pending; Callback stores a request id here and Update consumes it
	/// and sets it back to "-1".
	/// </summary>
	public string inviteid = "-1";
	
	public void OnMarketPurchase(string Url1)
	{
		// Hands the purchase URL to the shared client coroutine, with the Globals store handler as
		// the result callback.
		StartCoroutine( Globals.client.getUrL( Url1, Globals.ShoppingAtTheFacebookStoreresolt ) );
	}
	
	public void OnMarketCancelled()
	{
	}
	
	/// <summary>
	/// Serializes the ids to a JSON array (for example ["A","B"]) and URL-escapes it. The escaped
	/// text is posted in the form field keyShare; the session and share type go in the query
	/// string.
	/// </summary>
	public void WebShareJson(List<string> keyShare,int TypeShareID,GetWWW Callback)
	{
		string keyShareJson = string.Empty;
		JavaScriptSerializer serializer = new JavaScriptSerializer();
		keyShareJson = serializer.Serialize(keyShare);
		Debug.Log("Before " + keyShareJson);
		keyShareJson = WWW.EscapeURL(keyShareJson);
		string urlReal = "https://game-server.example/ashtestwebservice/FriendAndGiftHandler.ashx?Op=WebShares&Session="+Globals.client.Session.ToString()+"&TypeShareID="+TypeShareID;
		StartCoroutine( getUrL1( urlReal, "keyShare", keyShareJson, Callback ) );
	}
	
	/// <summary>
	/// Posts one form field and waits for the download. It keeps the text only when error is null,
	/// then disposes the request. The callback runs outside the lock and only for non-empty text,
	/// so failed requests and empty replies give no callback.
	/// </summary>
	public IEnumerator getUrL1(string Url,string Key,string Data,GetWWW Callback)
	{
		string temp = string.Empty;
		GetWWW Callback1;
		lock(objLock2)
		{
			Callback1 = Callback;
			WWWForm form = new WWWForm();
			form.AddField(Key, Data);
			WWW www1 = new WWW(Url, form);
			while(!www1.isDone)
			{
				// Yielding the WWW object lets Unity resume the coroutine when the download
				// finishes; the loop checks isDone again before going on.
				yield return www1;
			}
			if(www1.error == null)
			{
				temp = www1.text;
			}
			www1.Dispose();
		}
		if(temp != string.Empty && Callback1 != null)
		{
			Callback1(temp);
		}
	}
	
	/// <summary>
	/// A null list leaves its field as an empty string, and getUrL2 then leaves that field out of
	/// the form entirely.
	/// </summary>
	public void WebShareJsonForGifts(List<string> MyFriends,int GiftId,List<string> FacebookIds,GetWWW Callback)
	{
		string myFriendsJson = string.Empty;
		string facebookIdsJson = string.Empty;
		JavaScriptSerializer serializer = new JavaScriptSerializer();
		JavaScriptSerializer serializer1 = new JavaScriptSerializer();
		if(MyFriends != null)
		{
			myFriendsJson = serializer.Serialize(MyFriends);
			myFriendsJson = WWW.EscapeURL(myFriendsJson);
		}
		if(FacebookIds != null)
		{
			facebookIdsJson = serializer1.Serialize(FacebookIds);
			facebookIdsJson = WWW.EscapeURL(facebookIdsJson);
		}
		string urlReal = "https://game-server.example/ashtestwebservice/FriendAndGiftHandler.ashx?Op=setGiftToMyFriends&Session="+Globals.client.Session.ToString()+"&GiftId="+GiftId;
		StartCoroutine( getUrL2( urlReal, "MyFriends", myFriendsJson, "FacebookIds", facebookIdsJson, Callback ) );
	}
	
	/// <summary>
	/// Same flow as getUrL1, but with two form fields; a field whose data is empty is not added.
	/// </summary>
	public IEnumerator getUrL2(string Url,string Key,string Data,string Key1,string Data1,GetWWW Callback)
	{
		string temp = string.Empty;
		GetWWW Callback1;
		lock(objLock2)
		{
			Callback1 = Callback;
			WWWForm form = new WWWForm();
			if(Data != string.Empty)
			{
				form.AddField(Key, Data);
			}
			if(Data1 != string.Empty)
			{
				form.AddField(Key1, Data1);
			}
			WWW www1 = new WWW(Url, form);
			while(!www1.isDone)
			{
				yield return www1;
			}
			if(www1.error == null)
			{
				temp = www1.text;
			}
			www1.Dispose();
		}
		if(temp != string.Empty && Callback1 != null)
		{
			Callback1(temp);
		}
	}
	
	/// <summary>
	/// Pulls the first request id out of the deep-link text. For example,
	/// "a=1&amp;request_ids=123%2C456&amp;b=2" is split on '&amp;'. The segment containing
	/// request_ids= is split on '=' to give "123%2C456", and cutting at '%' keeps "123". If several
	/// segments match, the last one wins.
	/// </summary>
	protected void Callback(FBResult result)
	{
		string linkText = result.Text;
		
		if (linkText.Contains("request_ids="))
		{
			string[] pairs = linkText.Split('&');
			
			string[] pair = pairs;
			foreach (string t in pairs)
			{
				if (t.Contains("request_ids="))
				{
					pair = t.Split('=');
				}
				
			} // end of foreach (string t in pairs)
			string requestIds = string.Empty;
			
			requestIds = pair[1];
			
			
			string[] parts = requestIds.Split('%');
			// Update notices the changed value on the next frame and looks up the request through
			// the Graph API.
			inviteid = parts[0];
			
			
		} // end of   if (linkText.Contains("request_ids="))
		
		
	}
	
	/// <summary>
	/// Reports an app activation to Facebook, but only when the SDK is already initialized at this
	/// point.
	/// </summary>
	void Awake()
	{
		if (FB.IsInitialized)
		{
			FB.ActivateApp();
		}
		
	}
	
	
	
	
	void CallFBGetDeepLink()
	{
		// The SDK delivers the deep-link result to Callback, which may fill inviteid.
		FB.GetDeepLink(Callback);
		
	}

	/// <summary>
	/// pauseStatus false means the app is resuming, so the activation is reported again only on
	/// resume.
	/// </summary>
	void OnApplicationPause(bool pauseStatus)
	{
		if (!pauseStatus)
		{
			//App resume
			if (FB.IsInitialized)
			{
				FB.ActivateApp();
			}
		}
	}

	void Start()
	{

		// Retention flag 1 sends the same "2ndDR" event to both AppsFlyer and Facebook App Events.
		if(Globals.client.uGameBO.DayRetention == 1)
		{
			AppsFlyer.trackEvent("2ndDR","2ndDR");
			Dictionary<string,object>datas1= new  Dictionary<string,object>();
			datas1["af_param_4"]= 1;
			FB.AppEvents.LogEvent("2ndDR", 1, datas1);
		}

		CallFBGetDeepLink();
		// The tutorial and reconnect overlay starts hidden; Update, ShowConnectionLost and
		// NextStep turn parts of it back on.
		SpriteBackGround.enabled = false;
		Spritemark.enabled =false;
		Spritestart.enabled = false;
		LabelTot.enabled = false;
		LabelTotWelcome.enabled = false;
		Labelstart.enabled = false;
		LabelstartCol.enabled = false;
		LabelLater.enabled =false;
		LabelLaterCol.enabled =false;
		SpriteLater.enabled = false;
		// The store price list is fetched only while Globals.StoreList is null; once
		// GetAllBundleSaleResolt stores it, later lobby visits skip the request.
		if(Globals.StoreList == null)
		{
			GetAllBundleSale();
		}
		
		// PlayerPrefs.GetInt returns 0 for a missing key, so the Graph friends request runs until
		// APICallbackFriends sets the flag to 1 after reporting a count.
		if(FB.IsLoggedIn && PlayerPrefs.GetInt("FacebookFriendSent") == 0)
		{
			GetFriendsFaceBook();
		}

		GetFriendListInfoFromServer(Globals.client.uGameBO.UserId);
		// On return from the store, ActionButton type 10 is sent with "0" after a purchase and "1"
		// otherwise, and both store flags are cleared.
		if(Globals.ExitFromStore)
		{
			Globals.ExitFromStore = false;
			if(Globals.BuyFromStore)
			{
				SetActionButton(10,"0");
				Globals.BuyFromStore = false;
			}
			else
			{
				SetActionButton(10,"1");
			}
		}
		Globals.isMenu = false;
		// -1 is Unity's SleepTimeout.NeverSleep, which keeps the screen on in the lobby.
		Screen.sleepTimeout = -1;
		
		// A message notice locks all three button groups before fetching; GetMessagesResolt
		// unlocks them only if no message ends up queued.
		if(Globals.client.uGameBO.isMessageCome)
		{
			EnableLevelsButton = false;
			EnableiButtonButton = false;
			EnableMenuFeturesButton = false;
			Globals.client.uGameBO.isMessageCome = false;
			GetMessages();

		}


		
		if(Globals.simulate5G)
		{
			
			Globals.simulate5G = true;
			camera1.orthographicSize = 1.25f;
			BackgroundBg.transform.localScale = new Vector3(1370, 751.116f , 0);
			TopBackGround.transform.localPosition = new Vector3(0.555f , -1.608302f  , 0);
			TopBackGround.transform.localScale = new Vector3(0.937f, 0.873391f , 0.8733911f);
			
			ButtomBackGround.transform.localPosition = new Vector3(0.555f , 30.06798f  , 0);
			ButtomBackGround.transform.localScale = new Vector3(0.935f , 0.935f  , 0.8733911f);
		}
		
		if(Globals.simulate4G | Globals.simulateIPad ) 
		{
			
			// iPad simulation also forces simulate4G on, so the 4G check after the camera reset
			// applies to iPads as well.
			Globals.simulate4G = true;
			if(Globals.simulateIPad)
			{
				camera1.orthographicSize = 1.12f;
			}
			else
			{
				camera1.orthographicSize = 0.995f;
			}
			
		}
		
		System.GC.Collect();
		// Resets the camera to size 1 after the device branches. For 4G, which includes iPad after
		// the forcing above, 0.995 is then set again, so the 1.12 iPad value does not remain.
		camera1.orthographicSize = 1;

		
		if(Globals.simulate4G)
		{
			camera1.orthographicSize = 0.995f;
		}

		Prime31.Localytics.tagEvent("Landing Lobby");
		GetGiftsAndFriendsToSendGift1();
		MessagePop.enabled = false ;
		MessageLabelNumber.enabled = false ;
		MessageIcon.enabled = false ;
		MessageTopButton.enabled = false ;
		
		// The music icon uses its " x" variant only when music is at zero while effects are not.
		if(Globals.MusicVolume == 0 && Globals.FxVolume != 0)
		{
			MusicVolume.MessageIcon.spriteName = "M_Icon@2x~ipad x"; 
		}
		else
		{
			MusicVolume.MessageIcon.spriteName = "M_Icon@2x~ipad";
		}
		
		if(Screen.fullScreen == true)
		{
			FullScreen.LogOutsp.spriteName = "window_nofullscreen (1)"; 
		}
		else
		{
			FullScreen.LogOutsp.spriteName = "3393_3861_view-fullscreen_16x16";
		}
		
		
		
		Settings1.MusicSlider.sliderValue = Globals.MusicVolume1;
		Settings1.FxSlider.sliderValue = Globals.fxVolume1;
		getLevelInfo();
		
		
		// A MutedOn value of false means sound is off: it shows the off icon and stops SoundOnOff;
		// true shows the on icon and starts it.
		Globals.MutedOn = Globals.mutedOn1;
		
		if(Globals.MutedOn == false)
		{
			soundon.spriteName = "soundOffIcon~ipad";
			SoundOnOff.muted = true;
			SoundOnOff.state = SoundOnOff.State.stop;
		}
		else
		{
			soundon.spriteName = "soundOnIcon@2x~ipad";
			SoundOnOff.muted = false;
			SoundOnOff.state = SoundOnOff.State.start;
			
		}
		
		// A lock sprite is hidden when its level id is at most LevelGame and at most 9, or when it
		// equals one of the three LevelOpen values. With LevelGame 12, ids up to 9 open and higher
		// ids only if listed. The single | evaluates every comparison.
		foreach(LockLevel ll in LockLevel)
		{
			
			if((ll.locklevelid <= Globals.client.uGameBO.LevelGame && ll.locklevelid <= 9 ) 
			   | (ll.locklevelid == Globals.client.uGameBO.LevelOpen1 |
				  ll.locklevelid == Globals.client.uGameBO.LevelOpen2 |
				  ll.locklevelid == Globals.client.uGameBO.LevelOpen3 ) )
			{
				
				
				ll.LockLevelSprite.enabled = false;
				
				
			}
			else
			{
				ll.LockLevelSprite.enabled = true;
				
			}
			
		}
		isGoToLevel = false;
      
		// Formats with one decimal and then strips ".0": 1234567 becomes "1,234,567.0" and then
		// "1,234,567". The en-us culture keeps the comma out of any ".0" match.
		TopBackGround.UserCashLabel.text = Globals.client.uGameBO.UserCash.ToString("N01",ci).Replace( ".0",string.Empty);
		TopBackGround.LevelLabel.text = Globals.client.uGameBO.LevelGame.ToString();
		
		ProgressBar.text = Globals.client.uGameBO.CurrentLevelPoints.ToString() + " / " +  Globals.client.uGameBO.PointsToTheNextLevel.ToString();
		
		// Both operands are cast to float, so 250 of 1000 fills 0.25; a zero target gives Infinity
		// or NaN instead of throwing.
		Foreground.fillAmount = (float)Globals.client.uGameBO.CurrentLevelPoints / (float)Globals.client.uGameBO.PointsToTheNextLevel;
		GetMyGiftsCountAppId();
		foreach(Collider c in Settings1.coll)
		{
			c.enabled = false;
		}
		
	}
	
	private void GetFriendsFaceBook()
	{
		// Asks the Graph API for up to 1000 app-using friends; APICallbackFriends receives the
		// result.
		FB.API("/me/friends?limit=1000", HttpMethod.GET, APICallbackFriends);
	}

	/// <summary>
	/// Replaces Globals.friendFacebook and adds the invitable count. For example, 3 invitable plus
	/// 2 app friends gives 5; both zero leaves -1. The first nonzero count is reported to the
	/// server, AppsFlyer and Facebook. Otherwise the server is asked with -1, so the friend list is
	/// synced either way.
	/// </summary>
	private void APICallbackFriends(FBResult r) 
	{
		Dictionary<string, string> dicX = new Dictionary<string, string>();
		
		Globals.friendFacebook = FBUtil.getFriendsForFacebook1(FBUtil.DeserializeJSONFriends(r.Text));
		
		int AllFriendsCount = -1;
		
		if((Globals.invitable_friends.Count + Globals.friendFacebook.Count) > 0)
		{
			AllFriendsCount = Globals.invitable_friends.Count + Globals.friendFacebook.Count;
		}
		
		Debug.Log(Globals.invitable_friends.Count + " invitable_friends");
		Debug.Log(Globals.friendFacebook.Count + " friendFacebook");
		
		if(AllFriendsCount != -1 && PlayerPrefs.GetInt("FacebookFriendSent") == 0)
		{
			// The flag is stored before the request, so the count is reported at most once per
			// install even if the request fails.
			PlayerPrefs.SetInt("FacebookFriendSent",1);
			GetFriendFacebookListFromServer(AllFriendsCount);
			dicX.Add("af_quantity",AllFriendsCount+string.Empty);
			AppsFlyer.trackRichEvent("FB_COUNT", dicX);
			Dictionary<string,object>datas= new  Dictionary<string,object>();
			datas["Friends_count"]= AllFriendsCount;
			FB.AppEvents.LogEvent("Friends_count",1,datas);
			Debug.Log("SendAsk Localityics");
		}
		else
		{
			GetFriendFacebookListFromServer(-1);
		}
	}
	
	

	
	
	
	
	
	
	public void GetAllBundleSale()
	{
		string urlReal = "https://game-server.example/ashtestwebservice/BundleHandler.ashx?Op=GetAllBundleSale&Session="+Globals.client.Session.ToString();
		StartCoroutine( Globals.client.getUrL( urlReal, GetAllBundleSaleResolt));
		
		
	}
	
	
	
	/// <summary>
	/// Each bundle's long fields arrive as strings and go through long.Parse. A non-numeric value
	/// throws before Globals.StoreList is assigned, so the old value (null on first run) stays.
	/// </summary>
	public void GetAllBundleSaleResolt(string result)
	{




		JSONNode i = JSON.Parse(  result);
		List <InAppBundleFacebookSlotsBO>Bundle = new List<InAppBundleFacebookSlotsBO>();
		int Count = i.Count;
		for(int x=0;x<Count;x++)
		{
			InAppBundleFacebookSlotsBO InBO = new InAppBundleFacebookSlotsBO ();
			InBO.IsActive = i[x]["IsActive"].AsBool;
			InBO.BundleChipsAmount = long.Parse( (string)i[x]["BundleChipsAmount"]);
			InBO.ProductKey= i[x]["ProductKey"].AsInt;
			InBO.BundleID= (string )i[x]["BundleID"] ;
			InBO.BundlePrice= (string )i[x]["BundlePrice"] ;
			InBO.BundleType= i[x]["BundleType"].AsInt;
			InBO.FullDescription = (string )i[x]["FullDescription"] ;
			InBO.Picture= (string )i[x]["Picture"] ;
			InBO.SmallPicture= (string )i[x]["SmallPicture"] ;
			InBO.AdditionalAmount= long.Parse( (string)i[x]["AdditionalAmount"]);
			InBO.FacebookDescription= (string )i[x]["FacebookDescription"] ;
			InBO.BundleDescription = (string )i[x]["BundleDescription"] ;
			InBO.SaleDescription = (string )i[x]["SaleDescription"] ;
			InBO.StarPoint = long.Parse( (string)i[x]["StarPoint"]);
			InBO.FacebookPrice= (string )i[x]["FacebookPrice"] ;
			InBO.IsSelected = i[x]["IsSelected"].AsInt;
			
			string DT=(string)i[x]["SaleEndFormat"];  
			DateTime time;
			// Expects day first and a 12-hour clock with AM/PM in the invariant culture; text that
			// does not match gives DateTime.MaxValue, treated as a sale with no end.
			bool results = DateTime.TryParseExact(DT, "dd/MM/yyyy hh:mm:ss tt", CultureInfo.InvariantCulture,DateTimeStyles.None, out time);
			if (!results)
			{
				InBO.SaleEnd =  DateTime.MaxValue;
			}
			else
			{
				InBO.SaleEnd = time;
			}
			
			Bundle.Add(InBO);
		} // end of for
		
		// The key is BundleID with double quotes removed; Dictionary.Add throws on a duplicate id,
		// which also leaves Globals.StoreList unchanged.
		Dictionary<string,string>StoreList= new Dictionary<string, string>();
		
		foreach(InAppBundleFacebookSlotsBO B in Bundle)
		{
			StoreList.Add(B.BundleID.Replace("\"",string.Empty),B.BundlePrice);
			
		}
		
		Globals.StoreList = StoreList;
		
	}
	
	
	public void SetActionButton(int type,string str)
	{
		
		
		// The action type and its string go in the query string; the reply is read as a boolean.
		string urlReal = "https://game-server.example/ashtestwebservice/MessageHandler.ashx?Op=ActionButton&Session="+Globals.client.Session.ToString()+"&type="+type+"&str="+str;
		StartCoroutine( Globals.client.getUrL( urlReal, SetActionButtonResult ) );
	}
	
	/// <summary>
	/// bool.Parse accepts "True" or "False" in any case and throws on other text. On true, all four
	/// popup states reset to Nuthing and messages are fetched again. On false, only states still
	/// Idle become NotMessageCame.
	/// </summary>
	public void SetActionButtonResult(string result)
	{
		
		if(bool.Parse(result))
		{
			
			Popup.funMessageStateFreeCoins = Popup.MessageState.Nuthing;
			Popup.funMessageStateSendGift = Popup.MessageState.Nuthing;
			Popup.funMessageStateCollectGift= Popup.MessageState.Nuthing;
			Popup.funMessageStateShowFriends = Popup.MessageState.Nuthing;
			
			GetMessages();
		}
		else
		{
			if(Popup.funMessageStateFreeCoins == Popup.MessageState.Idle)
			{
				Popup.funMessageStateFreeCoins = Popup.MessageState.NotMessageCame;
			}
			if(Popup.funMessageStateSendGift == Popup.MessageState.Idle)
			{
				Popup.funMessageStateSendGift = Popup.MessageState.NotMessageCame; 
			}
			
			if(Popup.funMessageStateCollectGift == Popup.MessageState.Idle)
			{
				Popup.funMessageStateCollectGift= Popup.MessageState.NotMessageCame; 
			}
			
			if(Popup.funMessageStateShowFriends == Popup.MessageState.Idle)
			{
				Popup.funMessageStateShowFriends= Popup.MessageState.NotMessageCame; 
			}
		}
		
		
	}
	
	
	
	// חזרה נפון פוסט בקשה מעסיס
	//============================================================================================
	public void APICallbackSendGift(FBResult r) 
	{   
		
		// Reads from.id of the request object that Update fetched by inviteid, then sends that
		// sender id as share type 13.
		JSONNode json = JSON.Parse(r.Text);
		
		string senderId = (string)json["from"]["id"];
		List<string> KeyShare = new List<string>();
		KeyShare.Add(senderId);
		SendAsk(KeyShare,13);
	}
	/// <summary>
	/// Thin wrapper over WebShareJson that uses SendAskResult as the callback.
	/// </summary>
	public void SendAsk(List<string> keyShare,int TypeShareID)
	{
		WebShareJson(keyShare,TypeShareID,SendAskResult);
		
	}
	
	
	
	/// <summary>
	/// The server's reply to a share is received here and discarded.
	/// </summary>
	public void SendAskResult(string temp1)
	{
	}
	
	/// <summary>
	/// Reuses the tutorial overlay widgets as a reconnect prompt after 0.3 s. StartToturial.id
	/// becomes "Reconnect", so the shared start button now carries that id until it is reset to
	/// "start".
	/// </summary>
	private IEnumerator ShowConnectionLost()
	{
		yield return new WaitForSeconds (0.3f);
		SpriteBackGround.enabled  = true;
		LabelTot.text = "CONNECTION LOST!"+"\n"+ "Click bellow to reconnect!" ;
		LabelTot.enabled = true;
		Labelstart.enabled = true;
		Labelstart.transform.localPosition = new Vector3(-5, -112 , -106);
		Labelstart.transform.localScale = new Vector3(50, 50, 1);
		Spritemark.enabled = false;
		LabelTot.transform.localPosition = new Vector3(2, -6, -100);
		LabelTot.transform.localScale = new Vector3(60, 60, 1);
		Labelstart.text = "Reconnect";
		StartToturial.id = "Reconnect";
		
		
		
		
		
		SpriteBackGround.transform.localPosition = new Vector3(0, -54, -105);
		SpriteBackGround.transform.localScale = new Vector3(700, 238, 0);

		Spritestart.enabled = true;
		Spritestart.transform.localPosition = new Vector3(-1, -116 , -100);
		Spritestart.transform.localScale = new Vector3(287.2f,88, 1);
		
		LabelstartCol.enabled = true;
		
		
		
	}
	/// <summary>
	/// Puts the overlay and start button back in their tutorial layout, hidden, with id "start";
	/// Update's Facebook branch applies the same reset.
	/// </summary>
	private IEnumerator HideConnectionLost()
	{
		yield return new WaitForSeconds (0f);
		SpriteBackGround.enabled  = false;
		LabelTot.enabled = false;
		Labelstart.enabled = false;
		Labelstart.transform.localPosition = new Vector3(-157, -179 , -100);
		Labelstart.transform.localScale = new Vector3(45, 45, 1);
		Labelstart.text = "Start Now";
		StartToturial.id = "start";
		
		
		Spritestart.enabled = false;
		Spritestart.transform.localPosition = new Vector3(-153, -179, -100);
		Spritestart.transform.localScale = new Vector3(287.2f , 88, 1);
		LabelstartCol.enabled = false;
		
	}
	// Update is called once per frame
	void Update () 
	{
		// Each flag here is a one-shot signal from another script: it is cleared before acting, so
		// the action runs once per setting.
		if(Globals.AllreadyCallFaceBook)
		{
			Globals.AllreadyCallFaceBook = false;
			
			SpriteBackGround.enabled  = false;
			LabelTot.enabled = false;
			Labelstart.enabled = false;
			Labelstart.transform.localPosition = new Vector3(-157, -179 , -100);
			Labelstart.transform.localScale = new Vector3(45, 45, 1);
			Labelstart.text = "Start Now";
			StartToturial.id = "start";
			
			
			Spritestart.enabled = false;
			Spritestart.transform.localPosition = new Vector3(-153, -179, -100);
			Spritestart.transform.localScale = new Vector3(287.2f , 88, 1);
			LabelstartCol.enabled = false;
		}
		// Shows the reconnect prompt; the delay lives in the coroutine so Update is not blocked.
		if(Globals.NoInternetConnection)
		{
			Globals.NoInternetConnection = false;
			StartCoroutine( ShowConnectionLost());
		}
		
		if(Globals.YesInternetConnection)
		{
			Globals.YesInternetConnection = false;
			StartCoroutine( HideConnectionLost());
		}
		
		
		// לינק דיפ 
		//============================================================================================
		if(inviteid != "-1" )
		{
			// Fetches the invite request through the Graph API and clears inviteid at once, so the
			// lookup is not repeated on the next frame.
			FB.API("/" + inviteid, HttpMethod.GET, APICallbackSendGift);
			inviteid = "-1";
		}
		
		// Shows the tutorial welcome once per Tutorial message. It records the current cash as
		// originalCash, locks every lobby button, and lays out the welcome text, arrow and
		// Start/Later buttons.
		if( Globals.Tototurial !=1  && runfirsttimetot )
		{
			Globals.originalCash = Globals.client.uGameBO.UserCash; 
			runfirsttimetot = false;
			EnableLevelsButton = false;
			EnableiButtonButton = false;
			EnableMenuFeturesButton = false;
			Spritestart.enabled = true;
			LabelstartCol.enabled = true;
			SpriteBackGround.enabled  = true;
			LabelTotWelcome.enabled = true;
			LabelLater.enabled = true;
			LabelLaterCol.enabled = true;
			SpriteLater.enabled = true;
			LabelTotWelcome.transform.localPosition = new Vector3(3, 218 , -100);
			LabelTotWelcome.transform.localScale = new Vector3(55, 58, 1);
			LabelTot.enabled = true;
			Labelstart.enabled = true;
			LabelTot.transform.localPosition = new Vector3(6.14685f, 15 , -100);
			LabelTot.transform.localScale = new Vector3(42, 45, 1);
			LabelTot.text = "Before you start, we will show" + "\n"  + "you how to play Slot & Party"   +"\n"  +   "The #1 MULTI-PLAYER slot!"  +"\n"  +"\n"   + "Follow the instructions and collect" +"\n"   + "YOUR SPECIAL GIFT!";
			Spritemark.enabled = true;
			Spritemark.transform.localPosition = new Vector3(-348.0757f,192.7985f, -89.99992f);
			Spritemark.transform.localScale = new Vector3(40.89134f,34.29596f, 2.338877f);
			Spritemark.transform.localRotation = Quaternion.Euler(0, 0, 90);
			SpriteBackGround.transform.localPosition = new Vector3(3, 4 , -90);
			SpriteBackGround.transform.localScale = new Vector3(672.7682f, 523 , 0);
		}
		
		// Shows queued messages one at a time, and only after the tutorial is done:
		// PopUpMessage.isRaun blocks the next one. The head of Globals.Messages is removed as it
		// is handed over.
		if (Globals.Tototurial == 1 && ! PopUpMessage.isRaun  && Globals.Messages.Count > 0 )
		{
			Popup.BottomVip.PreloaderMark.enabled = true;
			
			EnableLevelsButton = false;
			EnableiButtonButton = false;
			EnableMenuFeturesButton = false;
			PopUpMessage.isRaun = true;
			PopUpMessage.Message = Globals.Messages[0];
			Globals.Messages.RemoveAt(0);
			PopUpMessage.BackGroundPict = true;
			PopUpMessage.state = PopUpMessage.State.start;
			
		}


		// flagOnline is set by the friend-list result when any friend has a nonzero LevelGame; the
		// Online popup then opens once, after the tutorial.
		if(Globals.flagOnline && Globals.Tototurial == 1)
		{
			Globals.flagOnline = false;
			this.Popup.OnClick("Online");
		}
		
		// Rewrites the cash label only when the formatted value differs, using the same formatting
		// as Start.
		if(TopBackGround.UserCashLabel.text != Globals.client.uGameBO.UserCash.ToString("N01",ci).Replace( ".0",string.Empty))
		{
			TopBackGround.UserCashLabel.text = Globals.client.uGameBO.UserCash.ToString("N01",ci).Replace( ".0",string.Empty);
		}
		// Moves to isDaneSocketID before sending, so the registration request is issued only once.
		if(fun == MenuState.SocketID)
		{
			fun = MenuState.isDaneSocketID;
			SocketID(urlSocketID);
			
		}
		
		
		
		if(fun == MenuState.isDaneSocketID && isGoToLevel)
		{
			fun = MenuState.Nuthing;
			
		}
	}
	
	
	
	public void GetMessages()
	{
		
		string urlReal = "https://game-server.example/ashtestwebservice/MessageHandler.ashx?Op=GetMessages&Session="+Globals.client.Session.ToString();
		StartCoroutine( Globals.client.getUrL( urlReal, GetMessagesResolt ) );
	}
	
	/// <summary>
	/// Builds a MessageBO, with its action buttons, for each element. A Tutorial message restarts
	/// the tutorial and is not queued. A FirstTimeLoginPopUp (with the tutorial not at 0) is not
	/// queued; it makes later messages in the same reply count only if the title contains "Bonus".
	/// LoginCount messages go to AppsFlyer and are queued only in that Bonus case. All other
	/// messages are queued.
	/// </summary>
	public void GetMessagesResolt(string result)
	{

		JSONNode i = JSON.Parse(  result);
		
		//  בנה רשימת הודעות 
		//============================================================================================
		int Count = i.Count;
		for(int x=0;x<Count;x++)
		{
			
			MessageBO MB = new MessageBO ();
			MB.MessageID =long.Parse( (string)i[x]["MessageID"]);
			MB.MessageBody =(string) i[x]["MessageBody"];
			// Message and action types come as integers cast straight to their enums.
			MB.messageType = (MessageBO.MessageType) i[x]["messageType"].AsInt;
			MB.Group = i[x]["Group"].AsInt;
			MB.MessageTitle=(string) i[x]["MessageTitle"] ;
			MB.Picture=(string) i[x]["Picture"] ;
			MB.UserIDFrom = long.Parse( (string)i[x]["UserIDFrom"]);
			MB.UserIDTo =long.Parse( (string)i[x]["UserIDTo"]);
			JSONNode j = i[x]["Action"];
			int Count1 = j.Count;
			for(int y=0;y<Count1;y++)
			{
				ActionButtonBO AB = new ActionButtonBO ();
				AB.Action = (string)i[x]["Action"][y]["Action"];
				AB.ActionButtonID = i[x]["Action"][y]["ActionButtonID"].AsInt;
				AB.actionType = (ActionButtonBO.ActionType) i[x]["Action"][y]["Actiontype"].AsInt;
				AB.IsCheckBox = i[x]["Action"][y]["IsCheckBox"].AsBool;
				AB.MessageBody = (string)i[x]["Action"][y]["MessageBody"];
				AB.MessageTitle =(string) i[x]["Action"][y]["MessageTitle"];
				AB.NotAction=(string) i[x]["Action"][y]["NotAction"];
				AB.Picture =(string) i[x]["Action"][y]["Picture"];
				AB.Color1 = (string) i[x]["Action"][y]["Color"];
				AB.ScaleX =(string) i[x]["Action"][y]["ScaleX"];
				AB.ScaleY =(string) i[x]["Action"][y]["ScaleY"];
				AB.ScaleZ =(string) i[x]["Action"][y]["ScaleZ"];
				// TimeSpan.Parse reads text such as "01:30:00" as 1 h 30 min and throws on text it
				// cannot read, which stops the whole reply from being processed.
				AB.TimeLeft = TimeSpan.Parse(  (string)i[x]["Action"][y]["TimeLeft"]);
				AB.X =(string) i[x]["Action"][y]["X"];
				AB.Y=(string) i[x]["Action"][y]["Y"];
				AB.Z=(string) i[x]["Action"][y]["Z"];

				MB.Action.Add(AB);
			} // end of for order + actions 
			

			
			
			if(MB.messageType == MessageBO.MessageType.LoginCount)
			{
				Debug.Log(MB.MessageTitle);
				AppsFlyer.trackEvent(MB.MessageTitle,MB.MessageTitle);
			}
			
			if(MB.messageType == MessageBO.MessageType.Tutorial )
			{
				Globals.Tototurial = 0;
				runfirsttimetot = true;
				Globals.TototurialLogo = 1;
			}
			
			// מטפל בהודעות לאחר משחק ראשון
			//============================================================================================
			else if(MB.messageType == MessageBO.MessageType.FirstTimeLoginPopUp && Globals.Tototurial != 0)
			{
				IfIsFirstLogin = true;
			}
			else if(IfIsFirstLogin)
			{
								if(MB.MessageTitle.Contains("Bonus"))
								{	
									Globals.Messages.Add(MB);
								}
				
				
			}
			//שאר ההודעות
			//============================================================================================
			else if(MB.messageType != MessageBO.MessageType.LoginCount)
			{
				Globals.Messages.Add(MB);
			}
		} // end of for  messages
		
		
		// Buttons are unlocked here only when nothing was queued; otherwise they stay locked while
		// Update shows the queue.
		if(Globals.Messages.Count == 0)
		{
			EnableLevelsButton = true;
			EnableiButtonButton = true;
			EnableMenuFeturesButton = true;
		}
		IfIsFirstLogin = false;
	}
	
	
	
	public void GetGiftsAndFriendsToSendGift1()
	{
		string urlReal = "https://game-server.example/ashtestwebservice/FriendAndGiftHandler.ashx?Op=GetGiftsAndFriendsToSendGift&Session="+Globals.client.Session.ToString();
		StartCoroutine( Globals.client.getUrL( urlReal, GetGiftsAndFriendsToSendGift1Resolt) );
	}
	
	/// <summary>
	/// Reads the gift list and the friends to send gifts to, skipping friends with an empty or null
	/// nickname. The friends go to the gift popup and the first gift fills the Globals gift fields.
	/// An empty WebGift list throws at index 0, and an amount above int.MaxValue throws in
	/// int.Parse.
	/// </summary>
	public void GetGiftsAndFriendsToSendGift1Resolt(string result)
	{

		JSONNode i = JSON.Parse(  result);
		WebUserGiftBO WUGBO = new WebUserGiftBO();
		WUGBO.WebGift = new List<WebGiftBO>();
		JSONNode kj =  i["WebGift"];
		int Count =kj.Count;
		for(int x=0;x<Count;x++)
		{
			WebGiftBO WGBO = new WebGiftBO ();
			WGBO.Amount = long.Parse( (string)  i["WebGift"][x]["Amount"]);
			WGBO.Description = (string)i["WebGift"][x]["Description"] ;
			WGBO.GiftID = i["WebGift"][x]["GiftID"].AsInt;
			WGBO.Picture =(string)i["WebGift"][x]["Picture"] ;
			WUGBO.WebGift.Add(WGBO);
		} // end of for
		WUGBO.UserGift = new List<UserClientBO>();
		kj =  i["UserGift"];
		Count =kj.Count;
		for(int x=0;x<Count;x++)
		{
			UserClientBO UCBO = new UserClientBO ();
			UCBO.FacebookID = (string) i["UserGift"][x]["FacebookID"];
			UCBO.Nickname =(string) i["UserGift"][x]["Nickname"];
			UCBO.PictureUrl =(string) i["UserGift"][x]["PictureUrl"];
			UCBO.StarCurrentLevelPoints = long.Parse((string)  i["UserGift"][x]["StarCurrentLevelPoints"]);
			UCBO.StarPointsToTheNextLevel =  long.Parse((string)  i["UserGift"][x]["StarPointsToTheNextLevel"]);
			UCBO.Stars = i["UserGift"][x]["Stars"].AsInt;
			UCBO.UserID = long.Parse((string)  i["UserGift"][x]["UserID"]);
			UCBO.UserCash = long.Parse((string)  i["UserGift"][x]["UserCash"]);
			if(UCBO.Nickname != string.Empty  & UCBO.Nickname != null )
			{
				WUGBO.UserGift.Add(UCBO);
			}
		}
		Popup.GiftStepNew.UserClients = WUGBO.UserGift;
		Globals.giftid = WUGBO.WebGift[0].GiftID.ToString();
		Globals.giftidamount = int.Parse( WUGBO.WebGift[0].Amount.ToString());
		Globals.giftidDescription = WUGBO.WebGift[0].Description;
		Globals.giftidPicture = WUGBO.WebGift[0].Picture;
	}
	
	
	public void GetMyGiftsCountAppId()
	{
		
		string urlReal = "https://game-server.example/ashtestwebservice/FriendAndGiftHandler.ashx?Op=GetMyGiftsCountAppId&Session="+Globals.client.Session.ToString();
		StartCoroutine( Globals.client.getUrL( urlReal, GetMyGiftsCountAppIdResult) );
		
	}
	
	public void GetMyGiftsCountAppIdResult(string resolt)
	{
		// int.Parse throws on non-numeric text, leaving the label unchanged.
		int Count = int.Parse(resolt);
		NumberGiftsLabel.text = Count.ToString();
		
	}
	
	/// <summary>
	/// Only stores the URL and sets the state; Update sends the request on the next frame through
	/// the private string overload.
	/// </summary>
	public void SocketID(int socketid)
	{
		urlSocketID = "https://game-server.example/ashtestwebservice/SocketHandler.ashx?Op=SetSocketID&Session="+Globals.client.Session.ToString()+"&SocketID="+socketid;
		
		fun = MenuState.SocketID;
	}
	
	/// <summary>
	/// Fills Globals.client.newUser for the slot scene. The matrix is Lines by Cell, read from
	/// BeginMatrix._line[row]._line[col] and stored with setLine(col, row, value). For example, 3
	/// lines and 5 cells fill 15 entries, with col 0 to 4 and row 0 to 2. Players, turn times and
	/// jackpot values follow, and then the Loading scene is loaded.
	/// </summary>
	public void GoToLevelGroupSlotResolt(string temp)
	{
		JSONNode i = JSON.Parse(  temp);
		//  בנה מטריצה
		//============================================================================================
		Globals.client.newUser = new NewUserGroupSlot ();
		int Cell = i["Cell"].AsInt;
		int Lines =  i["Lines"].AsInt;
		Globals.client.newUser.BeginMatrix = new MatrixGame (Lines, Cell);
		
		//  בנה מטריצה
		//============================================================================================
		
		
		for (int loop=0;loop<Lines;loop++)
		{
			for (int loop1=0;loop1<Cell;loop1++)
			{
				Globals.client.newUser.BeginMatrix.setLine(loop1,loop,i["BeginMatrix"]["_line"][loop]["_line"][loop1].AsInt );
				
			}
		}
		
		Globals.client.newUser.BetFree = i["BetFree"].AsInt;
		Globals.client.newUser.BonosTurnTime = i["BonosTurnTime"].AsInt;
		Globals.client.newUser.BetLevel = i["BetLevel"].AsInt;
		Globals.client.newUser.CurrentState = (NewUserGroupSlot.GameState)  i["CurrentState"].AsInt;
		Globals.client.newUser.MaxPlayer = i["MaxPlayer"].AsInt;
		Globals.client.newUser.NumberLineBet = i["NumberLineBet"].AsInt;
		Globals.client.newUser.NumberOfPictures = i["NumberOfPictures"].AsInt;
		Globals.client.newUser.NumberOfPossibleLines = i["NumberOfPossibleLines"].AsInt;
		
		
		
		//  בנה שחקנים
		//============================================================================================
		JSONNode j = i["Player"];
		int Count = j.Count;
		List<Player> ListPlayer = new List<Player>();
		for (int loop=0;loop<Count;loop++)
		{
			Player PT = new Player ();
			PT.FacebookID = (string) i["Player"][loop]["FacebookID"];
			PT.PictureUrl = (string) i["Player"][loop]["PictureUrl"];
			PT.Location =  i["Player"][loop]["Location"].AsInt;
			PT.StarCurrentPoints = long.Parse( (string) i["Player"][loop]["StarCurrentPoints"] );
			PT.PointsToTheNextStar = long.Parse( (string)i["Player"][loop]["PointsToTheNextStar"] );
			PT.Stars =  i["Player"][loop]["Stars"].AsInt;
			PT.TotalCash = long.Parse( (string) i["Player"][loop]["TotalCash"]);
			PT.UserID = long.Parse( (string) i["Player"][loop]["UserID"]);
			PT.UserName = (string) i["Player"][loop]["UserName"];
			// j[loop] is the same node as i["Player"][loop]; its BetLines array gives each
			// player's bet line list.
			int countBetLines = j[loop]["BetLines"].Count;
			PT.BetLines = new List<int>();
			for (int BetLoop=0;BetLoop<countBetLines;BetLoop++)
			{
				
				PT.BetLines.Add(i["Player"][loop]["BetLines"][BetLoop].AsInt);
				
			}
			ListPlayer.Add (PT);
		}
		Globals.client.newUser.Player = ListPlayer;
		
		
		Globals.client.newUser.TurnTime = i["TurnTime"].AsInt;
		Globals.client.newUser.TurnTimeBuffuer = i["TurnTimeBuffuer"].AsInt;
		Globals.client.newUser.Jackpot = i["Jackpot"].AsInt;
		Globals.client.newUser.JackpotBuyIn = i["JackpotBuyIn"].AsInt;
		Globals.client.newUser.PercentBetToHome = i["PercentBetToHome"].AsInt;
		Globals.client.newUser.PercentJackpotToHome = i["PercentJackpotToHome"].AsInt;
		
		// Frees memory and unused assets before switching scenes, then starts the load from a
		// coroutine.
		System.GC.Collect();
		Resources. UnloadUnusedAssets();
		StartCoroutine(waitToloadLevel());
	}
	
	private IEnumerator waitToloadLevel()
	{
		yield return new WaitForSeconds (0.01f);
		// Starts loading the Loading scene asynchronously after the short wait.
		Application.LoadLevelAsync("Loading");
	}
	
	/// <summary>
	/// The server returns the Facebook ids it already has; ids in Globals.friendFacebook missing
	/// from it are joined with 'G'. For example, local [a,b,c] against server [b] sends
	/// FacebookList=aGc. When nothing is new the request still goes out with an empty list.
	/// </summary>
	private void GetFriendFacebookListFromServerResult(string temp)
	{
		
		JSONNode i = JSON.Parse(  temp);
		List<string> GetList = new List<string>();
		
		int Count = i.Count;
		for (int loop=0;loop<Count;loop++)
		{
			GetList.Add((string) i[loop]);
		} // enfd of for
		
		// Compare
		
		List<string> SendServer = new List<string> ();
		foreach(string str in Globals.friendFacebook)
		{
			if(! GetList.Contains(str))
			{
				SendServer.Add(str);
			}
		}
		
		// Send To Web Service 
		
		string urlReal = "https://game-server.example/ashtestwebservice/FriendAndGiftHandler.ashx?Op=setFriendFacebook&Session="+Globals.client.Session+"&FacebookList=";
		int Count1 = 0;
		foreach(string str in SendServer)
		{
			if(Count1 == 0)
			{
				Count1 = 1;
				urlReal = urlReal+str;
			}
			else
			{
				urlReal =  urlReal+"G"+str;
			}
		} // enfd of for
		StartCoroutine( Globals.client.getUrL( urlReal, Globals.client.IgnoreResult ));
	}
	
	private void GetFriendFacebookListFromServer(int facebookCount)
	{
		
		// Fb_Count carries the friend total on the first report and -1 on other calls.
		string urlReal =  "https://game-server.example/ashtestwebservice/FriendAndGiftHandler.ashx?Op=GetFriendFacebook&Session="+Globals.client.Session.ToString()+"&Fb_Count="+facebookCount;
		
		
		StartCoroutine( Globals.client.getUrL( urlReal, GetFriendFacebookListFromServerResult) );
	}

	
	private void GetGiftsAndFriendsToSendGift()
	{
		
		string urlReal = "https://game-server.example/ashtestwebservice/FriendAndGiftHandler.ashx?Op=GetGiftsAndFriendsToSendGift&Session="+Globals.client.Session.ToString();
		StartCoroutine( Globals.client.getUrL( urlReal, GetGiftsAndFriendsToSendGiftResolt) );
	}
	
	/// <summary>
	/// Parses gifts as GetGiftsAndFriendsToSendGift1Resolt does, with ProductKey and SmallPicture
	/// added, but sets neither the Globals gift fields nor the popup list.
	/// </summary>
	public void GetGiftsAndFriendsToSendGiftResolt(string result)
	{
		

		JSONNode i = JSON.Parse(  result);
		WebUserGiftBO WUGBO = new WebUserGiftBO();
		WUGBO.WebGift = new List<WebGiftBO>();
		JSONNode kj =  i["WebGift"];
		int Count =kj.Count;
		for(int x=0;x<Count;x++)
		{
			WebGiftBO WGBO = new WebGiftBO ();
			WGBO.Amount = long.Parse( (string)  i["WebGift"][x]["Amount"]);
			WGBO.Description = (string)i["WebGift"][x]["Description"] ;
			WGBO.GiftID = i["WebGift"][x]["GiftID"].AsInt;
			WGBO.Picture =(string)i["WebGift"][x]["Picture"] ;
			WGBO.ProductKey = i["WebGift"][x]["ProductKey"].AsInt;
			WGBO.SmallPicture =(string)i["WebGift"][x]["SmallPicture"] ;
			WUGBO.WebGift.Add(WGBO);
		} // end of for
		WUGBO.UserGift = new List<UserClientBO>();
		kj =  i["UserGift"];
		Count =kj.Count;
		for(int x=0;x<Count;x++)
		{
			UserClientBO UCBO = new UserClientBO ();
			UCBO.FacebookID = (string) i["UserGift"][x]["FacebookID"];
			UCBO.Nickname =(string) i["UserGift"][x]["Nickname"];
			UCBO.PictureUrl =(string) i["UserGift"][x]["PictureUrl"];
			UCBO.StarCurrentLevelPoints = long.Parse((string)  i["UserGift"][x]["StarCurrentLevelPoints"]);
			UCBO.StarPointsToTheNextLevel =  long.Parse((string)  i["UserGift"][x]["StarPointsToTheNextLevel"]);
			UCBO.Stars = i["UserGift"][x]["Stars"].AsInt;
			UCBO.UserID = long.Parse((string)  i["UserGift"][x]["UserID"]);
			UCBO.UserCash = long.Parse((string)  i["UserGift"][x]["UserCash"]);
			if(UCBO.Nickname != string.Empty  & UCBO.Nickname != null )
			{
				WUGBO.UserGift.Add(UCBO);
			}
		}
		
		
	}
	
	private void SocketID(string Url)
	{
		// Sends the stored registration URL; the reply is passed to IgnoreResult.
		StartCoroutine( Globals.client.getUrL( Url, Globals.client.IgnoreResult ) );
	}

	/// <summary>
	/// The getter checks only element 1 and returns true when that button is disabled; the setter
	/// enables or disables every button in the list. Fewer than two entries makes the getter throw.
	/// </summary>
	public bool EnableLevelsButton
	{
		get
		{
			if(! SlotMachineLaunchButton[1].isEnabled)
			{
				return true;
			}
			return false;
		}
		set
		{
			if(value)
			{
				foreach(UIButton uib in  SlotMachineLaunchButton)
				{
					uib.isEnabled = true;
				}
			}
			else
			{
				foreach(UIButton uib in  SlotMachineLaunchButton)
				{
					uib.isEnabled = false;
				}
			}
		}
		
	}


	
	/// <summary>
	/// Same shape as EnableLevelsButton, applied to iButtonButton, with the getter reading element
	/// 1.
	/// </summary>
	public bool EnableiButtonButton
	{
		get
		{
			if(! iButtonButton[1].isEnabled)
			{
				return true;
			}
			return false;
		}
		set
		{
			if(value)
			{
				foreach(UIButton uib in  iButtonButton)
				{
					uib.isEnabled = true;
				}
			}
			else
			{
				foreach(UIButton uib in  iButtonButton)
				{
					uib.isEnabled = false;
				}
			}
		}
		
	}
	
	/// <summary>
	/// Same shape again for MenuFetures, but the getter reads element 0.
	/// </summary>
	public bool EnableMenuFeturesButton
	{
		get
		{
			if(! MenuFetures[0].isEnabled)
			{
				return true;
			}
			return false;
		}
		set
		{
			if(value)
			{
				foreach(UIButton uib in  MenuFetures)
				{
					uib.isEnabled = true;
				}
			}
			else
			{
				foreach(UIButton uib in  MenuFetures)
				{
					uib.isEnabled = false;
				}
			}
		}
		
	}
	
	void getLevelInfo()
	{
		string urlReal = "https://game-server.example/ashtestwebservice/GroupSlotHandler.ashx?Op=getLevelInfo&Session="+Globals.client.Session.ToString();
		StartCoroutine( Globals.client.getUrL( urlReal, getLevelInfoResult ) );
	}
	/// <summary>
	/// Copies line, bet and jackpot text into the Blocks entry for each level the reply lists;
	/// levels without an entry in infoBlockDic are skipped.
	/// </summary>
	void getLevelInfoResult(string temp)
	{
		JSONNode j = JSON.Parse(  temp );
		int Count = j.Count;
		for (int loop=0;loop<Count;loop++)
		{
			int TmpLevel = j[loop]["Level"].AsInt;
			if(Blocks.infoBlockDic.ContainsKey(TmpLevel))
			{
				Blocks.infoBlockDic[TmpLevel].totalLines =(string)j[loop]["TotalLines"];
				Blocks.infoBlockDic[TmpLevel].bettingLines =(string)j[loop]["BetingLine"];
				Blocks.infoBlockDic[TmpLevel].perBetLine = (string)j[loop]["BetPerLine"];
				Blocks.infoBlockDic[TmpLevel].Jackpot =(string) j[loop]["Jackpot"];
				
			}
		} // end of for
	}
	
		public void GetFriendListInfoFromServer(long UserID)
		{
		
		Debug.Log(UserID);
		// Unlike the other requests, this one is keyed by user id and carries no session.
		string urlReal = "https://game-server.example/ashtestwebservice/FriendAndGiftHandler.ashx?Op=GetFriendListInfo&UserID="+UserID;
		
		
		StartCoroutine( Globals.client.getUrL( urlReal, GetFriendListFromServerInfoResult) );
	}
	
	
	/// <summary>
	/// Parses the caller's own record and the friend list, dropping friends with an empty or null
	/// nickname. It then rebuilds the popup and id lists used elsewhere.
	/// </summary>
	public void GetFriendListFromServerInfoResult(string resolt)
	{
		Debug.Log("GetFriendListInfoFromServer "+resolt);
		JSONNode JBO = JSON.Parse(  resolt);
		
		FriendListinfoBO Result = new FriendListinfoBO();
		
		Result.UserID = long.Parse( (string) JBO["UserID"] );
		JSONNode Friends = JBO["Friends"];
		
		UserClientBO UC = new UserClientBO();
		
		UC.Level = JBO["MyUser"]["Level"].AsInt;
		UC.LevelGame = JBO["MyUser"]["LevelGame"].AsInt;
		UC.FacebookID = (string) JBO["MyUser"]["FacebookID"];
		UC.Nickname =(string) JBO["MyUser"]["Nickname"];
		UC.PictureUrl =(string) JBO["MyUser"]["PictureUrl"];
		UC.StarCurrentLevelPoints = long.Parse((string)  JBO["MyUser"]["StarCurrentLevelPoints"]);
		UC.StarPointsToTheNextLevel =  long.Parse((string)  JBO["MyUser"]["StarPointsToTheNextLevel"]);
		UC.Stars = JBO["MyUser"]["Stars"].AsInt;
		UC.UserID = long.Parse((string)  JBO["MyUser"]["UserID"]);
		UC.UserCash = long.Parse((string)  JBO["MyUser"]["UserCash"]);
		
		int Count = Friends.Count;
		Result.Friends = new List<UserClientBO>();
		for (int loop=0;loop<Count;loop++)
		{
			UserClientBO UCBO = new UserClientBO ();
			UCBO.Level = JBO["Friends"][loop]["Level"].AsInt;
			UCBO.LevelGame = JBO["Friends"][loop]["LevelGame"].AsInt;
			UCBO.FacebookID = (string) JBO["Friends"][loop]["FacebookID"];
			UCBO.Nickname =(string) JBO["Friends"][loop]["Nickname"];
			UCBO.PictureUrl =(string) JBO["Friends"][loop]["PictureUrl"];
			UCBO.StarCurrentLevelPoints = long.Parse((string)  JBO["Friends"][loop]["StarCurrentLevelPoints"]);
			UCBO.StarPointsToTheNextLevel =  long.Parse((string)  JBO["Friends"][loop]["StarPointsToTheNextLevel"]);
			UCBO.Stars = JBO["Friends"][loop]["Stars"].AsInt;
			UCBO.UserID = long.Parse((string)  JBO["Friends"][loop]["UserID"]);
			UCBO.UserCash = long.Parse((string)  JBO["Friends"][loop]["UserCash"]);
			if(UCBO.Nickname != string.Empty  & UCBO.Nickname != null )
			{
				Result.Friends.Add(UCBO);
			}
		}
		
		Globals.FriendsFromServer = Result.Friends;
		// Both globals refer to the same list instance, so a change through one is seen through
		// the other.
		Globals.AllFriends = Result.Friends;
		
		List<UserClientBO>TempInvitable = new List<UserClientBO>();
		
		
		TempInvitable = Globals.MakeFacebookInvitable_FriendsOnly();
		
		// Server friends who are also in invitable_friends are added to AllFriendsForPoUp. The
		// invitable list is appended after them. The lists are rebuilt on each lobby start.
		Globals.AllFriendsForPoUp.Clear();
		Globals.AllMyFriends.Clear();
		Globals.AllFriendsLong.Clear();
		foreach(UserClientBO UCBO in Result.Friends)
		{
			if(Globals.invitable_friends != null)
			{
				foreach(Dictionary<String,String> singleFriend in Globals.invitable_friends)
				{
					// Indexing "id" throws if an invitable entry lacks that key; a server friend
					// matching several entries is added once per match.
					if(singleFriend["id"] == UCBO.FacebookID)
					{
						Globals.AllFriendsForPoUp.Add(UCBO);
					}
				}
			}
			
		}
		
		Globals.AllFriendsForPoUp.AddRange(TempInvitable);
		
		
		
		// Rebuilds the id lists from the server friends; any friend with a nonzero LevelGame sets
		// flagOnline, which Update turns into the Online popup.
		foreach(UserClientBO UCBO1 in Globals.AllFriends)
		{
			Globals.AllMyFriends.Add(UCBO1.FacebookID);
			Globals.AllFriendsLong.Add(UCBO1.UserID);
			if(UCBO1.LevelGame != 0)
			{
				if(!Globals.flagOnline)
				{
					Globals.flagOnline = true;
				}
			}
		}
		
		
		
	}

	/// <summary>
	/// Second tutorial step: records cash again, enables only the first slot and info buttons,
	/// hides the Start/Later controls, and moves the arrow and text to the slot entry.
	/// </summary>
	public void NextStep()
	{
		Globals.originalCash = Globals.client.uGameBO.UserCash;
		SlotMachineLaunchButton[0].isEnabled =true;
		iButtonButton[0].isEnabled = true;
		Labelstart.enabled = false;
		LabelTotWelcome.enabled = false;
		Spritestart.enabled = false;
		LabelstartCol.enabled = false;
		LabelLater.enabled = false;
		LabelLaterCol.enabled = false;
		SpriteLater.enabled = false;
		Spritemark.enabled = true;
		LabelTot.transform.localPosition = new Vector3(-143.1697f, 140 , -100);
		LabelTot.transform.localScale = new Vector3(42, 45, 1);
		LabelTot.text = "Click to enter"+"\n"+ "the slot";
		Spritemark.transform.localPosition = new Vector3(-305.4647f,192.7985f, -89.99992f);
		Spritemark.transform.localScale = new Vector3(40.89134f,34.29596f, 2.338877f);
		Spritemark.transform.localRotation = Quaternion.Euler(0, 0, 90);
		SpriteBackGround.transform.localPosition = new Vector3(-141, 142 , -90);
		SpriteBackGround.transform.localScale = new Vector3(295, 145, 1);
		
	}

}
