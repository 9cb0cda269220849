/*
 * Runs one shared popup panel that can show the friend-invite window, the store or a player's
 * profile, chosen by the PopupID string. OnClick(string) works as a toggle. When the background
 * sprite is off, it shows the panel, pushes a popup marker onto SlotMachine.stack and lays out the
 * chosen window. When the sprite is on, it pops that marker, hides the panel and runs that
 * window's teardown. The invite teardown runs as the OffGift coroutine, which waits on
 * isChooseFriends and on each token's picture before destroying anything. Store and profile closes
 * send an analytics event built in dictAndroid, and some paths empty Globals.Messages by answering
 * each message on the server.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Prime31;
using UnityEngine;
using AssemblyCSharp;

public class PopUpGame : MonoBehaviour
{

	public UISprite SpriteBackTot;
	
	public UILabel LabelTot;

	public UISprite SpriteBackMark;

	public UISprite SpriteBackTot1;
	
	public UILabel LabelTot1;
	
	public UISprite SpriteBackMark1;

	public UISprite SpriteContinue;

	public Collider SpriteContinueCol;
	
	public Hand Hand;

	public UITexture BackgroundHide;
	
	public UITexture HideBackgroundPopup;
	
	public UISprite PopupBackground;

	public UISprite PopupExit;

	public Invite1 Invite1;
	
	public ChooseInvite ChooseInvite;

	public Collider PopupExitCol;

	/// <summary>
	/// Selects which window OnClick lays out or tears down, and the parameterless OnClick reuses
	/// the last value. The recognised values are InviteFriends, Store and PlayerGame. Any other
	/// value only toggles the shared background, the exit button and the stack entry.
	/// </summary>
	public string PopupID = string.Empty;
	
	/// <summary>
	/// OffGift polls this every 0.01 s and destroys no invite tokens until it is true.
	/// </summary>
	public bool isChooseFriends = true;
	
	public ViewProfile ViewProfile;

	public SlotMachine SlotMachine;
	
	public ChooseBundle ChooseBundle;
	
	/// <summary>
	/// Set while the invite or store window is open. It is cleared on close, on market cancel or
	/// finish, and by OffGift when Globals.Tototurial is 1.
	/// </summary>
	public bool storeOpen = false;
	
	public MessageState funMessageStateInviteInGame = MessageState.Nuthing;
	public MessageState funMessageStateDealMessage = MessageState.Nuthing;
	
	public UITexture PreloaderBackground;

	/// <summary>
	/// Attribute maps for analytics events. Start seeds both with the keys action, from, package
	/// and value, and the store close rebuilds them with the same four keys.
	/// </summary>
	public Dictionary<string, string> dict = new Dictionary<string, string>();
	public Dictionary<string, string> dictAndroid = new Dictionary<string, string>();

	
	
	/// <summary>
	/// Hands the purchase URL to the client's request coroutine, with
	/// Globals.ShoppingAtTheFacebookStoreresolt as the callback for the response.
	/// </summary>
	public void OnMarketPurchase(string Url1) 
	{	
		StartCoroutine(Globals.client.getUrL(Url1, Globals.ShoppingAtTheFacebookStoreresolt)); 
	}
	
	public void OnMarketCancelled()
	{
		storeOpen = false;
	}
	
	public void runOnMarketFinish()
	{
			storeOpen = false;
	}
	
  void Start()
  {
		
	PreloaderBackground.enabled = false;
	
	// Add throws on a duplicate key, so seeding happens only when action is absent. The guard
	// checks dict alone and takes dictAndroid to be in step with it.
	if (!dict.ContainsKey("action"))
	{
    	      dict.Add("action", "close"  );
    	      dictAndroid.Add("action", "close"  );
    	      dict.Add("from", "null"  );
    	      dictAndroid.Add("from", "null"  );
    	      dict.Add("package", "null"  );
    	      dictAndroid.Add("package", "null"  );
    	      dict.Add("value", "null"  );
    	      dictAndroid.Add("value", "null"  );
		      
	}
    
    // Every part of the popup starts hidden. OnClick decides open or close from
    // PopupBackground.enabled, so that sprite must be false here for the first tap to open a
    // window.
    PopupBackground.enabled = false;
	PopupExit.enabled = false;
	PopupExitCol.enabled = false;
	BackgroundHide.enabled = false;
	HideBackgroundPopup.enabled = false;
	SpriteBackTot.enabled = false;
	LabelTot.enabled = false;
	SpriteBackTot1.enabled = false;
	LabelTot1.enabled = false;
	SpriteBackMark.enabled = false;
	SpriteBackMark1.enabled = false;
	SpriteContinue.enabled = false;
	SpriteContinueCol.enabled = false;

  }  
  

  /// <summary>
  /// Reusing PopupID means a tap here closes whichever window is open, or reopens the last one when
  /// none is. PopUpGameExit calls this overload.
  /// </summary>
  public void OnClick()
  {
      OnClick(this.PopupID);
  }
  void Update()
  {
	   
	   
  }
  	
	/// <summary>
	/// Touches only the three shared parts; window-specific widgets are handled in OnClick and
	/// OffGift.
	/// </summary>
	public void Off()
	{	
		PopupBackground.enabled = false;
		PopupExit.enabled = false;
		PopupExitCol.enabled = false;			
	}
	
  	/// <summary>
  	/// Also enables the exit collider, which the invite and store layouts then switch off again.
  	/// </summary>
  	public void On()
  	{
		PopupBackground.enabled = true;
		PopupExit.enabled = true;
		PopupExitCol.enabled = true;			
	}
  	/// <summary>
  	/// Closes the invite window. The number of friends chosen is reported to action button 28 as
  	/// a percentage; 0 (nobody chosen) and -1 (closed without sending) report nothing.
  	/// </summary>
  	public IEnumerator  OffGift(int facebookChoosing)
  	{ 
		
		// When Tototurial equals 1, pending messages are answered and the store flag is cleared
		// before the window closes.
		if (Globals.Tototurial == 1)
		{
			RemoveLastMessage();
			storeOpen = false;
		}
		
		// The Count check also guards the division. For example, 3 chosen out of 12 tokens gives
		// 25, and integer division turns 1 out of 3 into 33.
		if (facebookChoosing != 0 && facebookChoosing != -1 && ChooseInvite.CheckboxTokens.Count != 0)
		{
			int percent = facebookChoosing*100/ChooseInvite.CheckboxTokens.Count;
			SlotMachine.SetActionButton(28,percent.ToString());
		}
  		BackgroundHide.enabled = false;
  		
		Invite1.UIScrollBar.foreground.enabled = false;
		Invite1.UIScrollBar.background.enabled = false;
		
		// Checkboxes are disabled first, so no token can be toggled while the coroutine waits
		// below.
		foreach  (CheckboxTokenInvite checkbox in ChooseInvite.CheckboxTokens)
		{
			checkbox.IsEnabled = false;
		}
		
		// Waits in 0.01 s steps until isChooseFriends is true. No token is destroyed and no part
		// of the window is hidden before then.
		while (!isChooseFriends)
		{
			yield return new WaitForSeconds(0.01f); 
		}
		
		
		// Each token leaves the list before its DestroyToken coroutine starts. The list is
		// therefore empty at once, while the GameObjects go away later, each after its picture is
		// ready.
		while (ChooseInvite.CheckboxTokens.Count > 0)
		{
			var t = ChooseInvite.CheckboxTokens[0];
			ChooseInvite.CheckboxTokens.RemoveAt(0);
			StartCoroutine(DestroyToken(t)); 
		}
		
		ChooseInvite.CheckboxTokens.Clear();
		
		
		Invite1.InputSerchSendInvite.Label.text = "...";
			
		PopupBackground.enabled = false;
		PopupExit.enabled = false;
		PopupExitCol.enabled = false;
		Invite1.SendButton.enabled = false;
		Invite1.LabelSend.enabled = false;
		Invite1.CheckboxAll.checkSprite.enabled = false;
		Invite1.Background.enabled = false;
		Invite1.Label.enabled = false;
		Invite1.SerchButtonCol.enabled = false;
		Invite1.SerchButtonColPress.enabled = false;
		Invite1.InputSerchSendInvite.Background.enabled = false;
		Invite1.InputSerchSendInvite.Label.enabled = false;
		Invite1.InputSerchSendInvite.Search.enabled = false;
		Invite1.collSend.enabled = false;
		Invite1.CheckBox.enabled = false;
		// Leaves the select-all box checked for the next time the window opens.
		Invite1.CheckboxAll.isChecked = true;
		Invite1.Title.enabled = false;
		Invite1.SpriteTitle.enabled = false;
		Invite1.SpriteLeftPic.enabled = false;
		Invite1.SpriteSearch.enabled = false;
		Invite1.SpriteSerchLabel.enabled = false;
		Invite1.SpriteGetFree.enabled = false;
		Invite1.LabelNumbers.enabled = false;
		// The invite close ends by re-enabling the seat colliders, the same step the profile close
		// takes.
		SeatsOn();
  	}
  	
	/// <summary>
	/// The seats take a tap again once the window a seat opened is closed.
	/// </summary>
	private void SeatsOn()
	{
		foreach (Collider col in SlotMachine.PlayerGameCol)
		{
			col.enabled = true;
		}
	}
  	
	/// <summary>
	/// Polls every 0.01 s until the token's isPlayerPic flag is set, then destroys its GameObject
	/// immediately. While the flag stays false, the token remains and the coroutine keeps polling.
	/// </summary>
	public  IEnumerator DestroyToken(CheckboxTokenInvite t)
	{
		while (!t.isPlayerPic)
		{
			yield return new WaitForSeconds(0.01f); 
		}
		NGUITools.DestroyImmediate(t.gameObject);
		yield return new WaitForSeconds(0.01f); 
	}
	
	
	/// <summary>
	/// Points Invite1.UserClients at Globals.FriendsFromServer and puts ChooseInvite back in its
	/// start state. OnClick does this each time the invite window opens.
	/// </summary>
	private void GetFriendsFromServer()
	{
		Invite1.UserClients = Globals.FriendsFromServer;
		ChooseInvite.state = ChooseInvite.State.start; 
	}
	
	
	
	/// <summary>
	/// Empties Globals.Messages from the front and answers each message on the server as it goes.
	/// An empty list sends nothing.
	/// </summary>
	public void RemoveLastMessage()
    {
		while (Globals.Messages.Count > 0)
		{
			MessageBO message = Globals.Messages[0];
			Globals.Messages.RemoveAt(0);
			responseMessage(message.MessageID);
		}
	}

	
	
	/// <summary>
	/// Answers with ActionButtonID -1 and an empty body under the current session, and the reply
	/// goes to responseMessageResolt.
	/// </summary>
	public void responseMessage(long messageid)
    {
	   string url = "https://game-server.example/webservice/MessageHandler.ashx?Op=responseMessage&Session=" + Globals.client.Session.ToString() + "&MessageId=" + messageid + "&ActionButtonID=-1&msgBody=";
       StartCoroutine(Globals.client.getUrL(url, responseMessageResolt));
	   
	}

    public void responseMessageResolt(string resolt)
    {
	}
  	
    public void OnClick(string buttonid)
    {
		
		this.PopupID = buttonid;
        
		// Open or close depends on the background sprite alone, and PopupID is already overwritten
		// above. So while a window is open, the teardown below follows the id just passed, not the
		// one that opened it.
		if (!this.PopupBackground.enabled)
        {
			On();
		
			
			
			BackgroundHide.enabled = true;
			
			
			// Under any simulated or Android display mode, the dimming cover is stretched to 1360
			// x 811.64; otherwise it keeps its scene scale.
			if (Globals.simulate5G)
			{
				BackgroundHide.transform.localScale = new Vector3(1360,811.64f,1.460638f);
			}
			if (Globals.simulate4G || Globals.simulateIPad || Globals.AndroidStandard)
			{
				BackgroundHide.transform.localScale = new Vector3(1360,811.64f,1.460638f);
			}
			
			// Marks a real popup as open and pushes the same marker onto SlotMachine.stack. The
			// close branch resets Fun1 and pops one entry, so opens and closes must pair up.
			SlotMachine.Fun1 = SlotMachine.PopUpOpen.RealPopUp;
			SlotMachine.stack.Push(SlotMachine.Fun1);
			
			if (this.PopupID == "InviteFriends")
            {
				storeOpen = true;
				
				this.PopupExit.transform.localPosition = new Vector3(600, 323, -500);
                
				// The invite and store windows switch the exit collider back off right after On()
				// enabled it; only the profile window keeps it on.
				PopupExitCol.enabled = false;
				GetFriendsFromServer();
				
				// Layout starts from a base that is then overridden in order: Android standard,
				// simulated 5G, simulated 4G or iPad, then the device-model list. A later match
				// wins over an earlier one.
				PopupBackground.spriteName = "PopUpBig";
				this.PopupBackground.transform.localPosition = new Vector3(7,-15,-500);
				this.PopupBackground.transform.localScale = new Vector3(1310, 790,1.460638f);
												
                if (Globals.AndroidStandard)
                {
                    PopupBackground.transform.localPosition = new Vector3(7,-1,-500);
                    PopupBackground.transform.localScale = new Vector3(1310,762,0);
																																				
				}
				
				if (Globals.simulate5G)
				{
					this.PopupBackground.transform.localPosition = new Vector3(13,0,-500);
					this.PopupBackground.transform.localScale = new Vector3(1355, 765,1.460638f);	
					this.PopupExit.transform.localPosition = new Vector3(635, 323, -500);
				}
				if (Globals.simulate4G || Globals.simulateIPad)
				{
					this.PopupBackground.transform.localPosition = new Vector3(14,0,-500);
					this.PopupBackground.transform.localScale = new Vector3(1138, 765,1.460638f);	
					this.PopupExit.transform.localPosition = new Vector3(530, 323, -500);
				}
                // DeviceModel is matched by substring, so any model string containing one of these
                // fragments gets this layout.
                if (Globals.DeviceModel.Contains("LGE LG-D") ||  Globals.DeviceModel.Contains("HTC One_M8") ||  Globals.DeviceModel.Contains("LGE Nexus 5") ||  Globals.DeviceModel.Contains("Sony C660") || Globals.DeviceModel.Contains("Sony D650")  ||  Globals.DeviceModel.Contains("samsung GT-P5100")   )
                {
					PopupBackground.transform.localPosition = new Vector3(7,-1,-500);
					PopupBackground.transform.localScale = new Vector3(1260, 762,1.460638f);
					PopupExit.transform.localPosition = new Vector3(575, 323, -500);
                }


				
				Invite1.SendButton.enabled = true;

				Invite1.LabelSend.enabled = true;
	
				Invite1.CheckboxAll.checkSprite.enabled = true;

				Invite1.Background.enabled = true;
				
				Invite1.Label.enabled = true;

				Invite1.InputSerchSendInvite.Background.enabled = true;

				Invite1.InputSerchSendInvite.Label.enabled = true;

				Invite1.InputSerchSendInvite.Search.enabled = true;

				Invite1.SerchButtonCol.enabled = true;

				Invite1.SerchButtonColPress.enabled = true;
				
				Invite1.Title.enabled = true;
				
				Invite1.SpriteTitle.enabled = true;
				
				Invite1.SpriteLeftPic.enabled = true;

				Invite1.SpriteSearch.enabled = true;
				
				Invite1.LabelNumbers.enabled = true;

				Invite1.SpriteGetFree.enabled = true;

				Invite1.SpriteSerchLabel.enabled = true;
				
				Invite1.GiftPict = true;
				
				
			
            }

            
			if (this.PopupID == "Store")
            {
				PopupExitCol.enabled = false;
				storeOpen = true;
				// Reports action 9 with value 0 when the store opens; the store close reports
				// action 10.
				SlotMachine.SetActionButton(9,"0");
				
				// The bonus countdown is hidden while the store is open and shown again in the
				// store close.
				SlotMachine.TimeLeftBonus.BackgroundTimeLeft.enabled = false;
                SlotMachine.TimeLeftBonus.TimeLeftLabel.enabled = false;
                SlotMachine.TimeLeftBonus.NumberTimeLeftLabel.enabled = false;
                

				PopupBackground.spriteName = "emptyBG~ipad";
                this.PopupBackground.transform.localPosition = new Vector3(8,-16,-500);
				this.PopupBackground.transform.localScale = new Vector3(1309, 799,1.460638f);
				this.PopupExit.transform.localPosition = new Vector3(615.1884f, 345.8261f, -500);
				
				
				if (Globals.simulate5G)
				{
					this.PopupBackground.transform.localPosition = new Vector3(8,-3,-500);
					this.PopupBackground.transform.localScale = new Vector3(1385, 761,1.460638f);
					this.PopupExit.transform.localPosition = new Vector3(655.1884f, 338.8261f, -500);

				}
				if (Globals.simulate4G || Globals.simulateIPad)
				{
					this.PopupBackground.transform.localPosition = new Vector3(8,4,-500);
					this.PopupBackground.transform.localScale = new Vector3(1180, 752,1.460638f);
					this.PopupExit.transform.localPosition = new Vector3(550f, 338.8261f, -500);
				}
                // Here AndroidStandard shares the device-model layout, and the single-model check
                // after it overrides that layout for a matching device.
                if (Globals.DeviceModel.Contains("LGE LG-D") ||  Globals.DeviceModel.Contains("HTC One_M8") ||  Globals.DeviceModel.Contains("LGE Nexus 5") ||  Globals.DeviceModel.Contains("Sony C660") || Globals.DeviceModel.Contains("Sony D650") || Globals.AndroidStandard)
                {
					PopupBackground.transform.localPosition = new Vector3(8,-3,-500);
					PopupBackground.transform.localScale = new Vector3(1300, 761,1.460638f);
					PopupExit.transform.localPosition = new Vector3(605f, 337f, -500);

                }
				
				if (Globals.DeviceModel .Contains("samsung SM-T530") )
				{
					PopupBackground.transform.localPosition = new Vector3(8,-3,-500);
					PopupBackground.transform.localScale = new Vector3(1320, 761,1.460638f);
					PopupExit.transform.localPosition = new Vector3(560f, 338.8261f, -500);

                }
				// Bundles are requested once the layout is set, and the store close removes them
				// with DestroyBundleSale.
				ChooseBundle.GetAllBundleSale();
			     
            }
            
			if (this.PopupID == "PlayerGame")
            {
				// The profile window is the only one that leaves the dimming cover off.
				BackgroundHide.enabled = false;
			   
			    PopupBackground.spriteName = "MediumSizeBG@2x~iphone";
				
				this.PopupBackground.transform.localPosition = new Vector3(5,0,-500);
				this.PopupBackground.transform.localScale = new Vector3(850, 622,1.460638f);
				this.PopupExit.transform.localPosition = new Vector3(400, 290, -500);
				
				if (Globals.simulate4G || Globals.simulate5G || Globals.simulateIPad)
				{
					this.PopupBackground.transform.localPosition = new Vector3(14,0,-500);
					this.PopupBackground.transform.localScale = new Vector3(895, 622,1.460638f);
					this.PopupExit.transform.localPosition = new Vector3(430, 290, -500);
				}
				
				ViewProfile.UserProfileLabel.enabled = true;
				ViewProfile.UserProfile.enabled = true;
				ViewProfile.UserProfilePic.enabled = true;	
				ViewProfile.UserProfileCash.enabled = true;
				ViewProfile.Star.enabled = true;
				ViewProfile.Background.enabled = true;
				ViewProfile.LeaderLocation.enabled = true;
				ViewProfile.AddBuddySprite.enabled = true;
				ViewProfile.AddBuddyLabel.enabled = true;
				ViewProfile.SendGiftSprite.enabled = true;
				ViewProfile.SendGiftLabel.enabled = true;
				ViewProfile.LabelNotification.enabled = true;
				ViewProfile.SendGiftCol.enabled = true;
				ViewProfile.AddBuddyCol.enabled = true;
				
             	// Hides Add Buddy when the viewed player's UserID appears in
             	// Globals.AllFriendsLong.
             	foreach (var userID in Globals.AllFriendsLong)
            	{  
         			if (userID == ViewProfile.Player.UserID)
         			{
         				 ViewProfile.AddBuddySprite.enabled = false;
		      			 ViewProfile.AddBuddyLabel.enabled = false;
						 ViewProfile.AddBuddyCol.enabled = false;
         			}
         		}
         		// When the gift target is the local user, both the gift and buddy actions are
         		// hidden, so a player viewing their own profile gets neither. The comparison is
         		// between strings, against UserId.ToString().
         		if (ViewProfile.SendGiftGame.userid == Globals.client.uGameBO.UserId.ToString())
         		{
					ViewProfile.SendGiftSprite.enabled = false;
					ViewProfile.SendGiftLabel.enabled = false;
				ViewProfile.LabelNotification.enabled = false;
					ViewProfile.SendGiftCol.enabled = false;
					ViewProfile.AddBuddySprite.enabled = false;
					ViewProfile.AddBuddyLabel.enabled = false;
					ViewProfile.AddBuddyCol.enabled = false;
				}
				
		
            }
            
        }
        else
        {
			BackgroundHide.enabled = false;
			SlotMachine.Fun1 = SlotMachine.PopUpOpen.Nuthing;
			SlotMachine.stack.Pop();
		    
			
			Off();



			if (this.PopupID == "InviteFriends")
            {
				// Passes -1 so OffGift reports no percentage. The coroutine keeps running after
				// this method returns.
				StartCoroutine(OffGift(-1));
				
            }
            
 			
			if (this.PopupID == "Store")
            {
				// The maps are rebuilt rather than edited, so the event carries exactly these four
				// keys whatever was set while the store was open.
				dict  = new Dictionary<string, string>(  ); 
				dictAndroid  = new Dictionary<string, string>();
    	
    			dict["action"] = "close";
    			dictAndroid["action"] = "close";
    			dict["from"] = "null";
    			dictAndroid["from"] = "null";
    			 dict["package"] = "null";
    			dictAndroid["package"] = "null";
    			 dict["value"] = "null";
    			dictAndroid["value"] = "null";
    	      		
					Prime31.Localytics.tagEventWithAttributes("store", dictAndroid);
				// Action 10 reports 0 and resets the flag if a purchase set Globals.BuyFromStore,
				// and reports 1 otherwise.
				if (Globals.BuyFromStore == true)
				{
					SlotMachine.SetActionButton(10,"0");
					Globals.BuyFromStore = false;
				}
				else 
				{
				SlotMachine.SetActionButton(10,"1");
				}
                RemoveLastMessage();
				storeOpen = false;
				// Puts the second total label and its sprite back at fixed positions when the
				// store closes.
				LabelTot1.transform.localPosition = new Vector3(19,258.5175f,-102);
                SpriteBackTot1.transform.localPosition = new Vector3(19,257,-100);
				ChooseBundle.DestroyBundleSale();
				ChooseBundle.BuyCoinLabel.enabled = false;
				ChooseBundle.BuyBut.enabled = false;
				ChooseBundle.ColBuyButoon.enabled = false;
				ChooseBundle.StarLabel.enabled = false;
				ChooseBundle.VipLabel.enabled = false;
				ChooseBundle.PreloaderMark.enabled = false;
				
				
				SlotMachine.TimeLeftBonus.BackgroundTimeLeft.enabled = true;
                SlotMachine.TimeLeftBonus.TimeLeftLabel.enabled = true;
                SlotMachine.TimeLeftBonus.NumberTimeLeftLabel.enabled = true;
                
            }
            
			if (this.PopupID == "PlayerGame")
            {
				// The profile close rebuilds both maps with only an action key and sends
				// dictAndroid.
				dict  = new Dictionary<string, string>(  ); 
				dictAndroid  = new Dictionary<string, string>();
    	
    			dict["action"] = "close";
    			dictAndroid["action"] = "close";
    			Prime31.Localytics.tagEventWithAttributes("player info", dictAndroid);    	
				ViewProfile.UserProfileLabel.enabled = false;
				ViewProfile.UserProfile.enabled = false;
				ViewProfile.UserProfilePic.enabled = false;			
				ViewProfile.UserProfileCash.enabled = false;
				
				ViewProfile.Star.enabled = false;
				ViewProfile.Background.enabled = false;
				ViewProfile.LeaderLocation.enabled = false;
				ViewProfile.AddBuddySprite.enabled = false;
				ViewProfile.AddBuddyLabel.enabled = false;
				ViewProfile.SendGiftSprite.enabled = false;
				ViewProfile.SendGiftLabel.enabled = false;
				ViewProfile.SendGiftCol.enabled = false;
				ViewProfile.AddBuddyCol.enabled = false;
				ViewProfile.LabelNotification.enabled = false;
				// Resets the profile's middlenumber text to Getting... so the next opening starts
				// from it.
				ViewProfile.middlenumber = "Getting...";
				SeatsOn();
				
            }
			
		
            
        }
}

/// <summary>
/// Value type of the two message-state fields above, both of which start at Nuthing.
/// </summary>
public enum MessageState
	{
       	Nuthing,
		Idle,
		NotMessageCame

	}
}
