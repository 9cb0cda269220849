/*
 * Builds a popup from a server message and reports what the player does with it. Update steps
 * State from start to picUplode to Idle: it turns each entry of Message.Action into a TextureToken
 * (a label, picture, countdown or checkbox) and keeps these hidden until the background picture
 * has downloaded. Each token gets a reference back to this component. Its public methods answer
 * the message server, send Facebook app requests to up to 50 random friends, or credit a gift,
 * whose amount is counted into UserCash over many frames. When the server answers -1 a new login
 * starts, and Update polls Globals until the new session or Facebook ID appears; Off, Offfrompopup
 * and OffAllPictures destroy or hide the tokens.
 */
using UnityEngine;
using System.Collections;
using Facebook;
using System;
using System.Collections.Generic;
using System.Linq;
using AssemblyCSharp;
using SimpleJSON;
using ArabicSupport;



public class PopUpMessage : MonoBehaviour
{

	/// <summary>
	/// Cloned by AddToken once for every action that is not a checkbox.
	/// </summary>
	public TextureToken						 TextureTokenPrefab;
	/// <summary>
	/// Cloned in Update for each checkbox action whose NotAction names an existing token's button
	/// ID.
	/// </summary>
	public UICheckboxToken					 UICheckboxTokenPrefab;
	/// <summary>
	/// Stays hidden until Update reveals it after GetTextureBack has applied the downloaded
	/// picture; the Off methods hide it again.
	/// </summary>
	public UITexture						textureBackGround;
	public bool 							BackGroundPict = false ;
	public string 							BackGroundPicUrl ;
	/// <summary>
	/// Update does work only in start and picUplode, so setting start (with Message.Action filled)
	/// is what triggers a build.
	/// </summary>
	public State 							state;
	/// <summary>
	/// Update builds only when Action is non-empty, and Off and Offfrompopup clear Action so the
	/// same message is not built twice.
	/// </summary>
	public MessageBO						Message;
	/// <summary>
	/// Set only by GetTextureBack, and only once the shader is found; Update will not leave
	/// picUplode until this is true, and GetTexture copies it into each picture's enabled flag.
	/// </summary>
	public bool 							isBackGroundDane;
	public bool 							isRaun;
	/// <summary>
	/// One entry per non-checkbox action, in action order; checkbox tokens hang off these entries
	/// rather than being listed here.
	/// </summary>
	public List<TextureToken> 				TextureTokens = new List<TextureToken>();
	public Menu 							Menu;
	public FreeCoinsButton					FreeCoinsButton;
	public SendGiftsButton					SendGiftsButton;
	public GoStore							  GoStore;
	/// <summary>
	/// Event attributes name, action, status, package and value; Start seeds each key with "null"
	/// and Update rebuilds both dictionaries when a message opens.
	/// </summary>
	public Dictionary<string,string> 		 dict = new Dictionary<string, string>();
	public Dictionary<string,string>		dictAndroid = new Dictionary<string, string>();
	public List<UserClientBO> 				UserClients;
	public string 							DirectRequestTitle = "Slot & Party";
	/// <summary>
	/// Built when the component is created, so it holds whatever Globals.facebookName was at that
	/// moment; CallAppRequestAsDirectRequest builds its own text at call time.
	/// </summary>
	public string 							DirectRequestMessage = Globals.facebookName + " is now playing Slot & Party, hurry up and enter now to play together";
	/// <summary>
	/// Facebook IDs for the pending app request; RandomFriends appends to it and Callback clears
	/// it.
	/// </summary>
	public List<string> 					facebook = new List<string>();
	/// <summary>
	/// Read together with isFaecbookLogin: Update sends these through responseMessage once
	/// Globals.facebookID becomes non-empty.
	/// </summary>
	public int 								ActionButtonId ;
	public long 							Messageid;
	public bool 							isFaecbookLogin = false;
	/// <summary>
	/// Set by Login so Update fetches game info once the new session is no longer GuidZero.
	/// </summary>
	private bool 							isLoginFromHere = false;
	private string 							idfa =string.Empty ;
	/// <summary>
	/// Pool drawn from without replacement by randomFriend.
	/// </summary>
	List<UserClientBO> 						friendsToPick = new List<UserClientBO>();
	/// <summary>
	/// ActionButtonIDR, MessageidR and msgBody are stored by RandomFriends, so that Callback can
	/// report the Facebook result against the right message.
	/// </summary>
	int 									ActionButtonIDR = -1;
	long 									MessageidR = -1;
	string                                  msgBody = string.Empty;
	/// <summary>
	/// Recipient IDs joined by commas; Callback resets it to empty after each request.
	/// </summary>
	private string                          DirectRequestTo = string.Empty;
	private object 							objLock = new object();

	public delegate void GetPic(TextureToken t, Texture2D pic);
	public delegate void GetPic1(Texture t , Texture2D pic);

	/// <summary>
	/// Fills the event dictionaries with "null" placeholders; the ContainsKey check keeps Add from
	/// throwing when the keys are already present.
	/// </summary>
	void Start()
	{
		if(!dict.ContainsKey("name"))
		{
		dict.Add("name", "null");
		dictAndroid.Add("name", "null");
		dict.Add("action", "null");
		dictAndroid.Add("action", "null");
		dict.Add("status", "null");
		dictAndroid.Add("status", "null");
		dict.Add("package", "null");
		dictAndroid.Add("package", "null");
		dict.Add("value", "null");
		dictAndroid.Add("value", "null");
		}
	}
	/// <summary>
	/// Tags a Localytics "popup" event with the attributes in dictAndroid.
	/// </summary>
	public void SendEventsToLocalytics(Dictionary<string,string> dict,Dictionary<string,string> dictAndroid)
	{
			Prime31.Localytics.tagEventWithAttributes("popup", dictAndroid);
	}

	/// <summary>
	/// The reply goes to Globals.client.GetUserGameInfoResult; Update calls this once a login
	/// started by Login has produced a session.
	/// </summary>
	public void getUserGameInfo(string session)
	{
		string url = "https://game-host.example/ashtestwebservice/GroupSlotHandler.ashx?Op=getUserGameInfo" + "&Session=" + session;
		StartCoroutine(Globals.client.getUrL(url, Globals.client.GetUserGameInfoResult));
	}
	/// <summary>
	/// Takes one friend out of the pool at random, so a friend is never picked twice. Random.Range
	/// with int bounds excludes the upper bound, so with 5 friends the index is 0 to 4. The caller
	/// must make sure the pool is not empty; RandomFriends checks the count before every call.
	/// </summary>
	public UserClientBO randomFriend()
	{
		UserClientBO returnValue = null;
		if(friendsToPick.Count == 1)
		{
			returnValue = friendsToPick[0];
		}
		else
		{
			returnValue = friendsToPick[UnityEngine.Random.Range(0,friendsToPick.Count)];
		}
		
		friendsToPick.Remove(returnValue);
		return returnValue;
	}
	/// <summary>
	/// Builds a pool from the server friends that have a Facebook ID, plus every invitable friend.
	/// It draws up to 50 of them at random, sorts them by nickname and sends them one Facebook app
	/// request. The message and button IDs are stored for Callback, which reports the outcome to
	/// the server.
	/// </summary>
	public void RandomFriends(long Messageid, int ActionButtonID, string msgbody)
	{
        friendsToPick.Clear();
		UserClients = Globals.FriendsFromServer;
		if(UserClients!= null)
		{
			foreach (UserClientBO item in UserClients)
			{
				// Friends without a Facebook ID cannot receive an app request, so they never enter
				// the pool.
				if (item.FacebookID == string.Empty || item.FacebookID == null )
				{
					continue;
				}
				else
				{
					friendsToPick.Add(item);					
				}
			}
		}
		MessageidR = Messageid;
		ActionButtonIDR = ActionButtonID;
		msgBody = msgbody;
		if(Globals.invitable_friends !=null)
		{
			// Invitable friends come as dictionaries with name, id and url keys, filled by
			// APICallbackFriends.
			foreach (var item in Globals.invitable_friends) 
			{
				UserClientBO client = new UserClientBO();
				client.Nickname = item["name"];
				client.FacebookID = item["id"];
				client.PictureUrl = item["url"];
				friendsToPick.Add(client);
			}
		}
		List<UserClientBO> sendTo = new List<UserClientBO>();
		// Fifty draws at most: with 12 friends in the pool the first 12 draws empty it and the
		// other 38 iterations do nothing.
		for (int i = 0; i < 50; i++) 
		{
			if(friendsToPick.Count > 0)
			{
			UserClientBO client = new UserClientBO();
				client = randomFriend();
				sendTo.Add (client);
			}
		}
		
		// Orders recipients by nickname, so the IDs in the request follow alphabetical order
		// instead of draw order.
		sendTo.Sort(sortUserClientBO);

		foreach (var item in sendTo) {
			facebook.Add(item.FacebookID);
		}
		
        // With no recipients no request is sent, so Callback never runs and no response reaches
        // the server.
        if(facebook.Count != 0)
        {
			CallAppRequestAsDirectRequest( facebook );
        }
	}
	/// <summary>
	/// String.CompareTo compares culture-sensitively, which decides the recipient order.
	/// </summary>
	public int sortUserClientBO(UserClientBO p1, UserClientBO p2)
	{
		return p1.Nickname.CompareTo(p2.Nickname);
	}

	// check for on click on button in popup and send to server response message for counter 
	    public void responseMessagePopUp(long MessageidR , int ActionButtonID , string msgBody )
		{
			// The reply goes to responseMessagePopUpResolt, which reads it as the ID of the gift
			// to apply.
			string url1 = "https://game-host.example/ashtestwebservice/MessageHandler.ashx?Op=responseMessage&Session=" + Globals.client.Session.ToString()
						 + "&MessageId=" + MessageidR + "&ActionButtonID=" + ActionButtonID + "&msgBody=" + msgBody;
			StartCoroutine(Globals.client.getUrL(url1,responseMessagePopUpResolt));
		}

		/// <summary>
		/// The reply is a quoted number: "\"42\"" loses its quotes, becomes 42 and is passed to
		/// ApplyMyGift as GiftUserId. A reply that is not an integer makes int.Parse throw.
		/// </summary>
		public void responseMessagePopUpResolt(string resolt)
		{
			string r = resolt.Replace("\"",string.Empty);
			int ApplyMyGiftCount = int.Parse (r);
			ApplyMyGift(ApplyMyGiftCount, 1 );
		}
		


		public void ApplyMyGift(int GiftUserId , int Level)
	    {
			// The server's JSON reply is handled by ApplyMyGiftResult1.
			string url = "https://game-host.example/ashtestwebservice/FriendAndGiftHandler.ashx?Op=ApplyMyGift&GiftUserId=" + GiftUserId + "&Level=1";
		    StartCoroutine(Globals.client.getUrL(url, ApplyMyGiftResult1));
		}
		private void ApplyMyGiftResult1(string result)
		{
			// Amount comes as a string and is parsed to long; only a positive amount is counted
			// into the cash, so a zero reply changes nothing.
			JSONNode json = JSON.Parse(result);
			GiftShareResponseBO response = new GiftShareResponseBO();
			response.Amount = long.Parse((string)json["Amount"]);
			response.ProductKey = json["ProductKey"].AsInt;

			if(response.Amount > 0)
			{
				StartCoroutine(CountUpCash(response.Amount));
			}
			
		}
		// The part of a credited amount not yet counted into the cash; it is added at once when the
		// window closes before the count-up ends.
		long counting;

		/// <summary>
		/// Adds whatever CountUpCash has not yet added, so a gift is credited in full even if the
		/// component goes away during the count-up.
		/// </summary>
		void OnDestroy()
		{
			Globals.client.uGameBO.UserCash += counting;
		}

		/// <summary>
		/// Splits Amount into about 100 equal steps and adds one step per wait, so the cash display
		/// rises gradually. For 1055 the step is 10: 105 steps of 10, then a final step of 5. For
		/// 50 the step would be 0, so it becomes 1, giving 50 steps of 1. counting is raised first
		/// and lowered with each step, so OnDestroy can add what is left.
		/// </summary>
		IEnumerator CountUpCash(long Amount)
		{
			List<long> steps = new List<long>();
			counting += Amount;
			long step = Amount/100;
			if(step == 0)
			{
				step = 1;
			}
			while(Amount > 0)
			{
				if(Amount > step)
				{
					steps.Add(step);
					Amount = Amount - step;
				}
				else
				{
					steps.Add(Amount);
					Amount = 0;
				}
			}
			foreach(var item in steps)
			{
				Globals.client.uGameBO.UserCash += item;
				counting -= item;
				// A 0.001-second wait resumes on a later frame, so in practice one step is added
				// per frame.
				yield return new WaitForSeconds(0.001f);
			}
		}

	/// <summary>
	/// Logs an AppsFlyer event, then joins the IDs into DirectRequestTo and splits them back into
	/// the array that FB.AppRequest takes. The Facebook result comes back through Callback.
	/// </summary>
	private void CallAppRequestAsDirectRequest (List<string> facebook1)
    {
			AppsFlyer.trackEvent ("invite friends", "invite friends");
            facebook = facebook1;
            foreach (string item in facebook) 
            {
              if(DirectRequestTo == string.Empty)
              {
                  DirectRequestTo = item;
              }
              else
              {
                  DirectRequestTo = DirectRequestTo + "," + item;
              }
            }
                FB.AppRequest (
                     Globals.facebookName + " is now playing Slot & Party, hurry up and enter now to play together",// Contact request text(2 lines max) -- Required
                    DirectRequestTo.Split(','), //list reciepient String[]-- Optional 
                    null, //Filter for the invitable Friend list(suggested/ app_users/ app_non_users/ none) List<object> -- 
                    null,
                    null, //int -Optional
                    string.Empty, //String - data to pass back when any query is sucess User ID of Sender(String) -- Optional
                    "Slot & Party",//Button title for the direct request
                    Callback
                    );
    }

    /// <summary>
    /// Reads the Facebook reply. A "request" key means the request was sent, and the stored button
    /// ID is reported. A cancel with "cancelled" true, or an "error_code", is reported with button
    /// ID -1. In every case the recipient string and ID list are cleared for the next request.
    /// </summary>
    void Callback (FBResult result)
    {
        DirectRequestTo = string.Empty;
        JSONNode json = JSON.Parse(result.Text);
        if(json.ContainsKey("request"))
        {
            responseMessagePopUp(MessageidR , ActionButtonIDR , msgBody);
        }
        if(json.ContainsKey("cancelled"))
        {
			bool cancelled = bool.Parse((string)json["cancelled"]);
			if(cancelled == true)
			{
				responseMessagePopUp(MessageidR , -1 , msgBody);
			}
        }
        if(json.ContainsKey("error_code"))
        {
            responseMessagePopUp(MessageidR , -1 , msgBody);
        }
        facebook.Clear();
    }

	  
   /// <summary>
   /// Handles two logins by polling Globals each frame. After Login, it waits for a non-zero
   /// session and then fetches game info. After a Facebook login flagged by isFaecbookLogin, it
   /// waits for a Facebook ID and sends it as the message body.
   /// </summary>
   void Update()
	{
		if(isLoginFromHere && Globals.client.Session != Globals.GuidZero)
		{
			isLoginFromHere = false;
			getUserGameInfo(Globals.client.Session.ToString());
		}
		if(isFaecbookLogin && Globals.facebookID != string.Empty)
		{
			isFaecbookLogin = false;
			responseMessage(Globals.facebookID,ActionButtonId,Messageid);
		}

		// Builds the popup once: it tags an "opened" event, starts the background download and
		// creates the tokens. Checkbox actions are held back so they can be attached after every
		// other token exists.
		if(state == State.start )
		{
			if(Message.Action.Count > 0)
			{
				dict = new Dictionary<string, string>() ;
				dictAndroid = new Dictionary<string, string>() ;
				dict["name"] = Message.MessageTitle;
				dictAndroid["name"] = Message.MessageTitle;

				dict["action"] = "opened";
				dictAndroid["action"] = "opened";

				dict["status"] = "null";
				dictAndroid["status"] = "null";

				dict["package"] = "null";
				dictAndroid["package"] = "null";
				
				dict["value"] = "null";
				dictAndroid["value"] = "null";

				SendEventsToLocalytics(dict,dictAndroid);

				BackGroundPicUrl = Message.Picture; 

				isBackGroundDane = false;

				StartCoroutine(GetTextureBack(BackGroundPicUrl ));

			
				// Clearing first drops tokens left in the list, so the checkbox matching below
				// sees only this message's buttons.
				TextureTokens.Clear();
				List<ActionButtonBO> temp = new List<ActionButtonBO>();

				for (int i = 0; i < Message.Action.Count; i++) 
				{
					if(Message.Action[i].IsCheckBox == false)/// lo checkBox
					{
						AddToken(Message.Action[i],Message.MessageID);
					}
					else
					{
						temp.Add(Message.Action[i]);
					}
				}
				// A checkbox's NotAction holds the ActionButtonID of the token it belongs to; a
				// checkbox whose ID matches no token is never created.
				foreach (var item in temp) {
					foreach (var item1 in TextureTokens) {
						int actionButtonId = -1;
						// TryParse writes 0 when parsing fails, overwriting the -1, so an
						// unparsable NotAction matches a token whose button ID is 0.
						int.TryParse(item.NotAction,out actionButtonId);
						if(actionButtonId == item1.ActionButton.ActionButtonID)
						{
							item1.uICheckboxToken = Instantiate(UICheckboxTokenPrefab) as UICheckboxToken;
							item1.uICheckboxToken.transform.parent = transform;
							// The check sprite and back stay hidden until the background is ready;
							// the picUplode branch below turns them on.
							item1.uICheckboxToken.UICheckboxCheckBox.checkSprite.enabled = false;
							item1.uICheckboxToken.Back.enabled = false;
							item1.uICheckboxToken.transform.localPosition = new Vector3(float.Parse(item.X),float.Parse(item.Y),float.Parse(item.Z));
							item1.uICheckboxToken.transform.localScale = new Vector3(1,1,1);
							item1.uICheckboxToken.ActionButton = item;
						}
					}
				}
				state = State.picUplode;
			}
		}

		
		
		// Runs once the background picture has been applied: it hides the preloader, shows every
		// label, checkbox and picture that AddToken left hidden, then sets state to Idle so this
		// runs only once.
		if(isBackGroundDane && state == State.picUplode)
		{
			Menu.Popup.BottomVip.PreloaderMark.enabled = false;
			state = State.Idle;
			foreach (var item in TextureTokens) {
				if(item.uILabelToken != null)
				{
					item.uILabelToken.Label.enabled = true;
				}
				if(item.uICheckboxToken != null)
				{
					item.uICheckboxToken.UICheckboxCheckBox.checkSprite.enabled = true;
					item.uICheckboxToken.Back.enabled = true;
				}
				if(item.TextureButton != null)
				{
					item.TextureButton.UITextureTexture.enabled = true;
				}					
				
			}
			Menu.Popup.HideBackgroundPopup.enabled = true;
			// Both device flags give the same cover scale for the two hide backgrounds.
			if (Globals.simulate5G == true) 
			{
				Menu.Popup.HideBackground.transform.localScale = new Vector3 (1570, 880, 1.22964f);
				Menu.Popup.HideBackgroundPopup.transform.localScale = new Vector3 (1570, 880, 1.22964f);
			}
			if (Globals.simulate4G == true || Globals.simulateIPad == true) 
			{
				Menu.Popup.HideBackground.transform.localScale = new Vector3 (1570	, 880, 1.22964f);
				Menu.Popup.HideBackgroundPopup.transform.localScale = new Vector3 (1570	, 880, 1.22964f);
			}
			textureBackGround.enabled = true;
		}
	}

	/// <summary>
	/// Creates one token for an action and configures it by actionType. Action holds either the
	/// index of a friend in a friend list or "-1" for the player. A friend index beyond the list
	/// clears the picture or label, so that friend is not shown. Picture tokens either load a
	/// friend picture directly (load = true) or fall through to the generic loader of
	/// ActionButton.Picture. Labels and pictures start hidden until Update reveals them.
	/// </summary>
	public void AddToken(ActionButtonBO ActionButton, long Messageid)
	{
		TextureToken temp = Instantiate(TextureTokenPrefab) as TextureToken;
		temp.transform.parent = transform;
		temp.PopUpMessage = this;
		temp.Menu = Menu;
		temp.FreeCoinsButton = FreeCoinsButton;
		temp.SendGiftsButton = SendGiftsButton;
		temp.GoStore = GoStore;
		temp.ActionButton = ActionButton; 
		temp.Messageid = Messageid;
		List<UserClientBO> giftFriends = new List<UserClientBO>();
		List<UserClientBO> fbFriends = new List<UserClientBO>();
		// Invite tokens draw friends from the invitable list, and gift tokens use
		// Globals.AllFriendsForPoUp.
		if(ActionButton.actionType == ActionButtonBO.ActionType.PicFriendInvite)
		{
				fbFriends = Globals.MakeFacebookInvitable_FriendsOnly();
		}
		
		bool load = false;
		
		// Frame types only decide whether the frame picture shows: it is cleared when the indexed
		// friend is missing, or, for "-1", when the player has no Facebook name.
		if(ActionButton.actionType == ActionButtonBO.ActionType.FrameFriendInvite)
		{
			fbFriends = Globals.MakeFacebookInvitable_FriendsOnly();
			
			temp.ColButton.enabled = false;
			if(ActionButton.Action != "-1")
			{
				// ElementAtOrDefault returns null for an index past the end, so asking for friend
				// 7 from a list of 5 clears the picture instead of throwing.
				if(fbFriends.ElementAtOrDefault(int.Parse(ActionButton.Action)) == null)
				{
					ActionButton.Picture = string.Empty ;
				}
			}
			else
			{
				if(Globals.facebookName == string.Empty)
				{
					ActionButton.Picture = string.Empty;
				}
			}
		}	
		if(ActionButton.actionType == ActionButtonBO.ActionType.PicFriendGift)
		{
			giftFriends = Globals.AllFriendsForPoUp;
		}	
		if(ActionButton.actionType == ActionButtonBO.ActionType.FrameFriendInvite)
		{
			fbFriends = Globals.MakeFacebookInvitable_FriendsOnly();
			
			temp.ColButton.enabled = false;
			if(ActionButton.Action != "-1")
			{
				if(fbFriends.ElementAtOrDefault(int.Parse(ActionButton.Action)) == null)
				{
					ActionButton.Picture = string.Empty ;
				}
			}
			else
			{
				if(Globals.facebookName == string.Empty)
				{
					ActionButton.Picture = string.Empty;
				}
			}
		}
		if(ActionButton.actionType == ActionButtonBO.ActionType.FrameFriendGift)
		{
			giftFriends = Globals.AllFriendsForPoUp;
			temp.ColButton.enabled = false;
			if(ActionButton.Action != "-1")
			{
				if(giftFriends.ElementAtOrDefault(int.Parse(ActionButton.Action)) == null)
				{
					ActionButton.Picture = string.Empty ;
				}
			}
			else
			{
				if(Globals.facebookName == string.Empty)
				{
					ActionButton.Picture = string.Empty;
				}
			}
		}
		// A gift friend with a Facebook ID gets a picture button loaded by the token itself. A
		// friend without one falls back to their PictureUrl, and a friend with neither keeps the
		// action's own Picture. Each fallback is loaded later by the generic path.
		if(ActionButton.actionType == ActionButtonBO.ActionType.PicFriendGift)
		{
			if(ActionButton.Action != "-1")
			{
				if(giftFriends.ElementAtOrDefault(int.Parse(ActionButton.Action)) == null)
				{
					ActionButton.Picture = string.Empty ;
				}
				else
				{
					string pictureUrl = string.Empty;
					if(giftFriends[int.Parse(ActionButton.Action)].FacebookID != null && giftFriends[int.Parse(ActionButton.Action)].FacebookID != string.Empty ||
					   giftFriends[int.Parse(ActionButton.Action)].PictureUrl != null && giftFriends[int.Parse(ActionButton.Action)].PictureUrl != string.Empty)
					{
						if(giftFriends[int.Parse(ActionButton.Action)].FacebookID != null && giftFriends[int.Parse(ActionButton.Action)].FacebookID != string.Empty)
						{
							// Clones the token's texture button so that each picture gets its own
							// instance, placed and scaled from the action's coordinates.
							temp.TextureButton = Instantiate(temp.TextureButton) as UITextureToken;
							temp.TextureButton.transform.parent = transform;
							temp.TextureButton.UITextureTokenCol = temp.TextureButton.collider;
							temp.TextureButton.textureToken = temp;
							temp.TextureButton.UITextureTexture.enabled = false;
							
							temp.TextureButton.transform.localPosition = new Vector3(float.Parse(ActionButton.X),
							                                                         float.Parse(ActionButton.Y),
							                                                         float.Parse(ActionButton.Z));
							temp.TextureButton.transform.localScale = new Vector3(float.Parse(ActionButton.ScaleX),
							                                                      float.Parse(ActionButton.ScaleY),
							                                                      temp.transform.localScale.z);
							
							temp.GetTextureFacebook(giftFriends[int.Parse(ActionButton.Action)].PictureUrl);
							load = true;
						}
						else
						{
							pictureUrl = giftFriends[int.Parse(ActionButton.Action)].PictureUrl;
						}
					}
					else
					{
						pictureUrl = ActionButton.Picture;
					}
					ActionButton.Picture = pictureUrl;
				}
			}
			else
			{
				// For "-1" the picture is the player's own Facebook Graph picture, built from
				// Globals.facebookID.
				ActionButton.Picture = "https://graph.facebook.com/" + Globals.facebookID + "/picture?width=60&height=100";
			}
			temp.ColButton.enabled = false;
		}
		
		// Invite picture tokens always load through the token's own Facebook loader: the indexed
		// friend's picture, or Globals.facebookPicture for "-1".
		if(ActionButton.actionType == ActionButtonBO.ActionType.PicFriendInvite)
		{
			if(ActionButton.Action != "-1")
			{
				if(fbFriends.ElementAtOrDefault(int.Parse(ActionButton.Action)) == null)
				{
					ActionButton.Picture = string.Empty ;
				}
				else
				{
					temp.TextureButton = Instantiate(temp.TextureButton) as UITextureToken;
					temp.TextureButton.transform.parent = transform;
					temp.TextureButton.UITextureTokenCol = temp.TextureButton.collider;
					temp.TextureButton.textureToken = temp;
					temp.TextureButton.UITextureTexture.enabled = false;
					
					temp.TextureButton.transform.localPosition = new Vector3(float.Parse(ActionButton.X),
					                                                         float.Parse(ActionButton.Y),
					                                                         float.Parse(ActionButton.Z));
					temp.TextureButton.transform.localScale = new Vector3(float.Parse(ActionButton.ScaleX),
					                                                      float.Parse(ActionButton.ScaleY),
					                                                      temp.transform.localScale.z);
					
					temp.GetTextureFacebook(fbFriends[int.Parse(ActionButton.Action)].PictureUrl);
					load = true;
				}
			}
			else
			{		
				temp.TextureButton = Instantiate(temp.TextureButton) as UITextureToken;
				temp.TextureButton.transform.parent = transform;
				temp.TextureButton.UITextureTokenCol = temp.TextureButton.collider;
				temp.TextureButton.textureToken = temp;
				temp.TextureButton.UITextureTexture.enabled = false;
				
				temp.TextureButton.transform.localPosition = new Vector3(float.Parse(ActionButton.X),
				                                                         float.Parse(ActionButton.Y),
				                                                         float.Parse(ActionButton.Z));
				temp.TextureButton.transform.localScale = new Vector3(float.Parse(ActionButton.ScaleX),
				                                                      float.Parse(ActionButton.ScaleY),
				                                                      temp.transform.localScale.z);
				
				temp.GetTextureFacebook(Globals.facebookPicture);
				load = true;
			}
			temp.ColButton.enabled = false;
		}
		// Text-based types get a cloned label placed from the action's X, Y, Z and scaled from
		// ScaleX, ScaleY.
		if(ActionButton.actionType == ActionButtonBO.ActionType.Text ||
		   ActionButton.actionType == ActionButtonBO.ActionType.TextPic ||
		   ActionButton.actionType == ActionButtonBO.ActionType.TextFriendInvite ||
		   ActionButton.actionType == ActionButtonBO.ActionType.TextFriendGift)
		{
			temp.uILabelToken = Instantiate(temp.uILabelToken) as UILabelToken;
			temp.uILabelToken.transform.parent = transform;

		
			if(ActionButton.actionType == ActionButtonBO.ActionType.Text && ActionButton.Action == "<STARS>")
			{
				// "<STARS>" makes MessageTitle a base number scaled by the player's multiplier:
				// title "100" with Multiplier 3 shows "300".
				int stars = Globals.client.uGameBO.Multiplier * int.Parse(ActionButton.MessageTitle);
				temp.uILabelToken.Label.text = stars.ToString();
			}else {
				temp.uILabelToken.Label.text = ActionButton.MessageTitle;
			}
			
			
			// "<OUTLINE>" in NotAction gives the label an outline effect.
			if(ActionButton.NotAction == "<OUTLINE>")
			{
				temp.uILabelToken.Label.effectStyle = UILabel.Effect.Outline ;
			}
			temp.ColButton.enabled = false;
			temp.uILabelToken.Label.transform.localPosition = new Vector3(float.Parse(ActionButton.X),
			                                                                     float.Parse(ActionButton.Y),
			                                                                     float.Parse(ActionButton.Z));
			temp.uILabelToken.Label.transform.localScale = new Vector3(float.Parse(ActionButton.ScaleX),
			                                                                     float.Parse(ActionButton.ScaleY),
			                                                                     temp.transform.localScale.z);
			
			
				// Color1 is "r,g,b,a" in 0 to 255, optionally followed by "!" and a second set for
				// the effect color. "255,255,255,255!0,0,0,255" gives a white label with a black
				// outline color, and "255,0,0,255!" sets only the label color. Each part needs
				// four comma-separated values, and a value that fails TryParse becomes 0.
				if(ActionButton.Color1 != null && ActionButton.Color1.Contains("!"))
				{
					string[] colors = ActionButton.Color1.Split('!');
					string[] colors1 = colors[0].Split(',');
					float  rE1 = -1f,
					gE1 = -1f, 
					bE1 = -1f, 
					aE1 = -1f;
					float.TryParse( colors1[0] , out rE1);
					float.TryParse( colors1[1] , out gE1);
					float.TryParse( colors1[2] , out bE1);
					float.TryParse( colors1[3] , out aE1);
					// Channels are divided by 255 because Color takes 0 to 1: 255 becomes 1 and
					// 128 becomes about 0.5.
					temp.uILabelToken.Label.color = new Color(rE1 / 255f, gE1 / 255f, bE1 / 255f, aE1 / 255f);
					
					if(colors[1] != string.Empty)
					{
						string[] colors2 = colors[1].Split(',');
						float  rE = -1f,
						gE = -1f, 
						bE = -1f, 
						aE = -1f;
						float.TryParse( colors2[0] , out rE);
						float.TryParse( colors2[1] , out gE);
						float.TryParse( colors2[2] , out bE);
						float.TryParse( colors2[3] , out aE);
						temp.uILabelToken.Label.effectColor = new Color(rE / 255f, gE / 255f, bE / 255f, aE / 255f);
					}
				}
				else if(ActionButton.Color1 != null)
				{
					string[] colors1 = ActionButton.Color1.Split(',');
					float  r = -1f,
					g = -1f, 
					b = -1f, 
					a = -1f;
					float.TryParse( colors1[0] , out r);
					float.TryParse( colors1[1] , out g);
					float.TryParse( colors1[2] , out b);
					float.TryParse( colors1[3] , out a);
					temp.uILabelToken.Label.color = new Color(r / 255f, g / 255f, b / 255f, a / 255f);
				}
			
			// A friend label shows the indexed friend's nickname only when MessageTitle contains
			// "<NAME>"; otherwise it keeps the title set above. For "-1" it shows the player's
			// Facebook name.
			if(ActionButton.actionType ==  ActionButtonBO.ActionType.TextFriendInvite)
			{
				fbFriends = Globals.MakeFacebookInvitable_FriendsOnly();
				if(ActionButton.Action != "-1")
				{
					if(fbFriends.ElementAtOrDefault(int.Parse(ActionButton.Action)) == null)
					{
						temp.uILabelToken.Label.text = string.Empty;
					}
					else
					{
						string nickname = string.Empty;
						if(ActionButton.MessageTitle.Contains("<NAME>"))
						{
							string shortName = string.Empty;
							// Nicknames longer than 11 characters are cut to their first 11 before
							// ArabicFixer.Fix prepares them for display, so a 15-character name
							// shows 11.
							if(fbFriends[int.Parse(ActionButton.Action)].Nickname.Length > 11)
							{
								shortName = fbFriends[int.Parse(ActionButton.Action)].Nickname.Substring(0, 11);
								nickname = ArabicFixer.Fix(shortName , false, false);
							}
							else
							{
								nickname = ArabicFixer.Fix(fbFriends[int.Parse(ActionButton.Action)].Nickname , false, false);
							}
							temp.uILabelToken.Label.text = nickname ;
						}
					}
				}
				else
				{
					temp.uILabelToken.Label.text = Globals.facebookName;
				}
				
				temp.uILabelToken.Label.transform.localPosition = new Vector3(float.Parse(ActionButton.X),
				                                                                     float.Parse(ActionButton.Y),
				                                                                     float.Parse(ActionButton.Z));
			}
			if(ActionButton.actionType == ActionButtonBO.ActionType.TextFriendGift)
			{
				giftFriends = Globals.AllFriendsForPoUp;
				if(ActionButton.Action != "-1")
				{
					if(giftFriends.ElementAtOrDefault(int.Parse(ActionButton.Action)) == null)
					{
						temp.uILabelToken.Label.text = string.Empty;
					}
					else
					{
						string nickname = string.Empty;
						if(ActionButton.MessageTitle.Contains("<NAME>"))
						{
							string shortName = string.Empty;
							if(giftFriends[int.Parse(ActionButton.Action)].Nickname.Length > 11)
							{
								shortName = giftFriends[int.Parse(ActionButton.Action)].Nickname.Substring(0, 11);
								nickname = ArabicFixer.Fix(shortName , false, false);
							}
							else
							{
								nickname = ArabicFixer.Fix(giftFriends[int.Parse(ActionButton.Action)].Nickname , false, false);
							}
							temp.uILabelToken.Label.text = nickname ;
						}
						else if(ActionButton.MessageTitle.Contains("<LEVEL>"))
						{ 
							string level = giftFriends[int.Parse(ActionButton.Action)].Level.ToString();
							if(level == "1" || level == "-1")
								level = "''Party''";
							if(level == "2")
								level = "''Wild West''";
							if(level == "3")
								level = "''Aliens''";
							if(level == "4")
								level = "''Aladdin''";
							if(level == "5")
								level = "''Carnival''";
							if(level == "6")
								level = "''Traveling''";
							if(level == "7")
								level = "''Spa''";
							if(level == "8")
								level = "''Cafe''";
							if(level == "9")
								level = "''Cafe''";
							temp.uILabelToken.Label.text = level ;
						}
						else
						{
							temp.uILabelToken.Label.text = ActionButton.MessageTitle;
						}
					}
				}
				else
				{
					temp.uILabelToken.Label.text = Globals.facebookName;
				}
				temp.uILabelToken.Label.transform.localPosition = new Vector3(float.Parse(ActionButton.X),
				                                                                     float.Parse(ActionButton.Y),
				                                                                     float.Parse(ActionButton.Z));
			}
		}
		else if(ActionButton.actionType == ActionButtonBO.ActionType.Time)
		{
			temp.uILabelToken = Instantiate(temp.uILabelToken) as UILabelToken;
			temp.uILabelToken.transform.parent = transform;
			temp.uILabelToken.DateTimeLabel = DateTime.Now + ActionButton.TimeLeft;
			temp.ColButton.enabled = false;
			temp.uILabelToken.isDateTimeLabel = true;
			temp.uILabelToken.Label.transform.localPosition = new Vector3(float.Parse(ActionButton.X),
			                                                                     float.Parse(ActionButton.Y),
			                                                                     float.Parse(ActionButton.Z));
			temp.uILabelToken.Label.transform.localScale = new Vector3(float.Parse(ActionButton.ScaleX),
			                                                                     float.Parse(ActionButton.ScaleY),
			                                                                     temp.transform.localScale.z);
		}
		else
		{
			// Every other type has no label, so the reveal loop in Update and the Off methods skip
			// it.
			temp.uILabelToken = null;
		}

		if(temp.uILabelToken != null)
		{
			temp.uILabelToken.Label.enabled = false;
		}

		// load is true only where a friend picture is already loading through the token. Otherwise
		// a non-empty Picture is cloned into a texture button and downloaded through getUrL into
		// GetTexture; with no picture, the texture button is disabled and dropped.
		if(!load)
		{
			if(ActionButton.Picture != string.Empty && ActionButton.Picture != null)
			{
				temp.TextureButton = Instantiate(temp.TextureButton) as UITextureToken;
				temp.TextureButton.transform.parent = transform;
				temp.TextureButton.UITextureTokenCol = temp.TextureButton.collider;
				temp.TextureButton.textureToken = temp;
				temp.TextureButton.UITextureTexture.enabled = false;
				
				temp.TextureButton.transform.localPosition = new Vector3(float.Parse(ActionButton.X),
				                                                         float.Parse(ActionButton.Y),
				                                                         float.Parse(ActionButton.Z));
				temp.TextureButton.transform.localScale = new Vector3(float.Parse(ActionButton.ScaleX),
				                                                      float.Parse(ActionButton.ScaleY),
				                                                      temp.transform.localScale.z);
				
				StartCoroutine(getUrL(ActionButton.Picture, GetTexture,temp));
			}
			else
			{
				temp.TextureButton.enabled = false;
				temp.TextureButton = null;
			}
		}
		else
		{
			// Directly loaded friend pictures are not clickable: both the token's collider and the
			// picture's collider are turned off.
			temp.ColButton.enabled = false;
			temp.TextureButton.UITextureTokenCol.enabled = false;
		}
		// Plain pictures and frames are decoration, so their colliders are disabled as well.
		if(ActionButton.actionType == ActionButtonBO.ActionType.Pic ||
		   ActionButton.actionType == ActionButtonBO.ActionType.FrameFriendInvite||
		   ActionButton.actionType == ActionButtonBO.ActionType.FrameFriendGift)
		{
			temp.ColButton.enabled = false;
			if(temp.TextureButton != null)
			{
				temp.TextureButton.UITextureTokenCol.enabled = false;
			}
		}
		TextureTokens.Add(temp);
	}
	
	/// <summary>
	/// Waits until the download finishes, then calls back only if it succeeded and gave a texture,
	/// so a failed picture leaves its token without a material. The WWW is disposed either way.
	/// </summary>
	public IEnumerator getUrL(string Url, GetPic Callback, TextureToken t)
	{
		lock(objLock)
		{
			Texture2D retValue = null;
			WWW www = new WWW(Url);
			while(!www.isDone)
			{
				yield return www;
			}
			if(www.error == null)
			{
				retValue = www.texture;
			}
			if(retValue != null && Callback != null)
			{
				Callback(t,retValue);
			}
			www.Dispose();
		}
	}
	
	/// <summary>
	/// Same download flow as the overload above, but the callback receives a Texture instead of a
	/// token.
	/// </summary>
	public IEnumerator getUrL(string Url, GetPic1 Callback, Texture t)
	{
		lock(objLock)
		{
			Texture2D retValue = null;
			WWW www = new WWW(Url);
			while(!www.isDone)
			{
				yield return www;
			}
			if(www.error == null)
			{
				retValue = www.texture;
			}
			if(retValue != null && Callback != null)
			{
				Callback(t,retValue);
			}
			www.Dispose();
		}
	}
	
	public void GetTextureCheckBoxBackGround (Texture material, Texture2D pic)
	{
		Shader shaderInResources = Shader.Find("Unlit/Transparent Colored");
		if(shaderInResources != null)
		{
			material = pic;
		}
	}
	
	/// <summary>
	/// Puts the downloaded picture into a new material with the "Unlit/Transparent Colored" shader.
	/// A picture that arrives before the background stays disabled until Update turns it on. If the
	/// shader is not found, nothing changes.
	/// </summary>
	public void GetTexture(TextureToken t , Texture2D pic)
	{
		Shader shaderInResources = Shader.Find("Unlit/Transparent Colored");
		if(shaderInResources != null)
		{
			Material m = new Material(shaderInResources);
			m.mainTexture = pic;
			t.TextureButton.UITextureTexture.material = m;
			t.TextureButton.enabled = isBackGroundDane;
		}
	}
	/// <summary>
	/// Downloads the background, applies it at a fixed position and size, and sets isBackGroundDane
	/// so that Update can reveal the tokens. The menu's levels, info and features buttons are also
	/// turned off while the popup shows. The texture is used without an error check.
	/// </summary>
	IEnumerator GetTextureBack(string PictureUrl)
	{
		WWW url = new WWW(PictureUrl);
		yield return url;
		Texture2D pictureTexture = url.texture;
		url.Dispose();
		
		Shader shaderInResources = Shader.Find("Unlit/Transparent Colored");
		if(shaderInResources != null)
		{
			Material m = new Material(shaderInResources);
			m.mainTexture = pictureTexture;
			
			textureBackGround.material = m;
			textureBackGround.transform.localPosition = new Vector3(48f,-15f,-100f);
			textureBackGround.transform.localScale = new Vector3(1300,855,0);
			isBackGroundDane = true; 
			Menu.EnableLevelsButton = false;
			Menu.EnableiButtonButton = false;
			Menu.EnableMenuFeturesButton = false;
		}
	}
	
	/// <summary>
	/// Destroys every token and its children, clears the message actions so Update does not rebuild
	/// them, and resets isRaun. Labels, checkboxes and pictures go first, the tokens last, because
	/// the tokens are still needed to reach their children.
	/// </summary>
	public IEnumerator Off()
	{
		Menu.Popup.HideBackground.enabled = false;
		textureBackGround.enabled = false;
		// RemoveAt(i) moves the next token into slot i, which the for loop then skips. With 4
		// tokens one pass removes those at 0 and 2, so the while loop runs passes until the list
		// is empty.
		while(TextureTokens.Count > 0 )
		{
			for(int i = 0; i < TextureTokens.Count;i++)
			{
				if(TextureTokens[i].uILabelToken != null)
				{
					TextureTokens[i].uILabelToken.isDateTimeLabel = false;
					// A coroutine runs up to its first yield inside StartCoroutine, so
					// DestroyToken destroys the object before this loop moves on.
					StartCoroutine(DestroyToken(TextureTokens[i].uILabelToken));
				}
			}
			for(int i = 0; i < TextureTokens.Count;i++)
			{
				if(TextureTokens[i].uICheckboxToken != null)
				{
					StartCoroutine(DestroyToken(TextureTokens[i].uICheckboxToken));
				}
			}
			for(int i = 0; i < TextureTokens.Count;i++)
			{
				if(TextureTokens[i].TextureButton != null)
				{
					StartCoroutine(DestroyToken(TextureTokens[i].TextureButton));
				}
			}
			for(int i = 0; i < TextureTokens.Count;i++)
			{
				if(TextureTokens[i] != null)
				{
					TextureToken temp = TextureTokens[i];
					TextureTokens.RemoveAt(i);
					StartCoroutine(DestroyToken(temp));
				}
			}
		}
		Message.Action.Clear();
		isRaun = false;
		yield return new WaitForSeconds(0.01f);
	}
	/// <summary>
	/// Same teardown as Off, except that it hides HideBackgroundPopup instead of HideBackground.
	/// </summary>
	public IEnumerator Offfrompopup()
	{
		Menu.Popup.HideBackgroundPopup.enabled = false;
		textureBackGround.enabled = false;
		while(TextureTokens.Count > 0 )
		{
			for(int i = 0; i < TextureTokens.Count;i++)
			{
				if(TextureTokens[i].uILabelToken != null)
				{
					TextureTokens[i].uILabelToken.isDateTimeLabel = false;
					StartCoroutine(DestroyToken(TextureTokens[i].uILabelToken));
				}
			}
			for(int i = 0; i < TextureTokens.Count;i++)
			{
				if(TextureTokens[i].uICheckboxToken != null)
				{
					StartCoroutine(DestroyToken(TextureTokens[i].uICheckboxToken));
				}
			}
			for(int i = 0; i < TextureTokens.Count;i++)
			{
				if(TextureTokens[i].TextureButton != null)
				{
					StartCoroutine(DestroyToken(TextureTokens[i].TextureButton));
				}
			}
			for(int i = 0; i < TextureTokens.Count;i++)
			{
				if(TextureTokens[i] != null)
				{
					TextureToken temp = TextureTokens[i];
					TextureTokens.RemoveAt(i);
					StartCoroutine(DestroyToken(temp));
				}
			}
		}
		Message.Action.Clear();
		isRaun = false;
		yield return new WaitForSeconds(0.01f);
	}
	/// <summary>
	/// Only disables the labels, checkboxes, pictures and tokens; nothing is destroyed and
	/// TextureTokens keeps its entries.
	/// </summary>
	public IEnumerator OffAllPictures()
	{
		Menu.Popup.HideBackgroundPopup.enabled = false;
		textureBackGround.enabled = false;
		for(int i = 0; i < TextureTokens.Count;i++)
		{
			if(TextureTokens[i].uILabelToken != null)
			{
				TextureTokens[i].uILabelToken.isDateTimeLabel = false;
				TextureTokens[i].uILabelToken.enabled = false;
			}
		}
		for(int i = 0; i < TextureTokens.Count;i++)
		{
			if(TextureTokens[i].uICheckboxToken != null)
			{
				TextureTokens[i].uICheckboxToken.enabled = false;
			}
		}
		for(int i = 0; i < TextureTokens.Count;i++)
		{
			if(TextureTokens[i].TextureButton != null)
			{
				TextureTokens[i].TextureButton.enabled = false;
				TextureTokens[i].TextureButton.UITextureTexture.enabled = false;
			}
		}
		for(int i = 0; i < TextureTokens.Count;i++)
		{
			if(TextureTokens[i] != null)
			{
				TextureTokens[i].enabled = false;
			}
		}
		yield return new WaitForSeconds(0.01f);
	}
	/// <summary>
	/// Destroys immediately, not at the end of the frame, then waits briefly; the four overloads
	/// differ only in the component type they take.
	/// </summary>
	public IEnumerator DestroyToken(UILabelToken t)
	{
		NGUITools.DestroyImmediate(t.gameObject);
		yield return new WaitForSeconds(0.01f);
	}
	public IEnumerator DestroyToken(UICheckboxToken t)
	{
		NGUITools.DestroyImmediate(t.gameObject);
		yield return new WaitForSeconds(0.01f);
	}
	public IEnumerator DestroyToken(UITextureToken t)
	{
		NGUITools.DestroyImmediate(t.gameObject);
		yield return new WaitForSeconds(0.01f);
	}
	public IEnumerator DestroyToken(TextureToken t)
	{
		NGUITools.DestroyImmediate(t.gameObject);
		yield return new WaitForSeconds(0.01f);
	}
	public enum State
	{
		Idle , start , picUplode , stop
	}
	#region finishmishn
	
	/// <summary>
	/// Reports a button press to the message server with the session, message and button IDs;
	/// Update passes the Facebook ID as msgBody. The reply goes to responseMessageResolt.
	/// </summary>
	public void responseMessage(string msgBody , int ActionButtonID , long Messageid)
	{
		string url1 = "https://game-host.example/ashtestwebservice/MessageHandler.ashx?Op=responseMessage&Session=" + Globals.client.Session.ToString()
			+ "&MessageId=" + Messageid + "&ActionButtonID=" + ActionButtonID + "&msgBody=" + msgBody;
		StartCoroutine(Globals.client.getUrL(url1,responseMessageResolt));
	}

	public static string Md5Sum(string strToEncrypt)
	{
		return strToEncrypt;
	}
	/// <summary>
	/// The reply "\"-1\"", a quoted -1, starts a new login with the device ID and the current
	/// Facebook access token. It also asks Facebook for up to 1000 invitable friends; any other
	/// reply is ignored.
	/// </summary>
	public void responseMessageResolt(string resolt)
	{
		if(resolt == "\"-1\"")
		{
			
			string udid = SystemInfo.deviceUniqueIdentifier ;
			Login(udid,1,FB.AccessToken,3 , Globals.AnroidVersion, Globals.apn,3,"Android", "en", Globals.facebookName , idfa);
			FB.API("/me/invitable_friends?limit=1000", Facebook.HttpMethod.GET , APICallbackFriends);
			
		}
	}
	/// <summary>
	/// Resets the session to GuidZero before the request, so Update's poll waits for the session
	/// that LoginResult sets. isLoginFromHere makes Update fetch game info afterwards.
	/// </summary>
	public void Login(string udid,int Garbeg, string FacebookID, int Platform, string Version, string Apn, int DeviceID, string DeviceName, string Language,string name, string idfa )
	{
		string url = "https://game-host.example/ashtestwebservice/LoginHandler.ashx?Op=Login&UDID=" + udid +
			"&FacebookID=" + FacebookID + "&Platform=" + Platform + "&Version=" + Version
				+ "&Apn=" + Apn + "&DeviceID=" + DeviceID + "&DeviceName=" + DeviceName + "&Language=" + Language +  "&Idfa=" + idfa + "&AppId=" + "YOUR_APP_ID" ;
		Globals.client.Session = Globals.GuidZero;
		isLoginFromHere = true;
		
		StartCoroutine(Globals.client.getUrL(url, Globals.client.LoginResult));
	}
	
	/// <summary>
	/// After the Facebook login, asks for the player's id, name, gender and picture; APICallback
	/// stores them.
	/// </summary>
	public void LoginCallback(FBResult r)
	{
		FbDebug.Log("call login: " + FB.UserId);
		FB.API("/me?fields=id,first_name,name,gender,picture", Facebook.HttpMethod.GET, APICallback);
		
	}
	
	/// <summary>
	/// Stores the invitable friends that RandomFriends later adds to its pool.
	/// </summary>
	private void APICallbackFriends(FBResult r)
	{
		string data = r.Text;
		Globals.invitable_friends = FBUtil.getFriends(FBUtil.DeserializeJSONFriends(data));
	}
	
	/// <summary>
	/// Copies each profile field present into Globals. A missing gender is replaced by a
	/// placeholder message, and a missing id, name or picture keeps its previous value.
	/// </summary>
	private void APICallback(FBResult r)
	{
		string data = r.Text;
		Debug.Log(data);
		Dictionary<string, string> profile = null;
		profile = FBUtil.DeserializeJSONProfile(data);
		
		if(profile.ContainsKey("id"))
		{
			Globals.facebookID = profile["id"];
		}
		
		if(profile.ContainsKey("name"))
		{
			Globals.facebookName = profile["name"];
		}
		if(profile.ContainsKey("gender"))
		{
			Globals.gender = profile["gender"];
		}
		else
		{
			Globals.gender = "need permission from facebook";
		}
		if(profile.ContainsKey("url"))
		{
			Globals.facebookPicture = profile["url"];
		}
		
		
		
			AppsFlyer.trackEvent("facebook log in", "facebook log in");
	
	}
	#endregion finishmishn
}
