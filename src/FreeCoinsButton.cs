/*
 * Opens the free-coins invite popup and credits coins earned from Facebook shares. A click only
 * marks the popup state Idle and requests menu action 17. Update then waits for
 * Popup.funMessageStateFreeCoins to become NotMessageCame and calls OpenPopup, which logs where
 * the popup was opened from, shows it and passes the cached server friend list to
 * ChooseFriendsFaceBook. When a Facebook app request returns recipients, their ids go to the share
 * web call, and a positive coin reply plays a sound, counts the cash up and blinks the symbol.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Prime31;
using Facebook;
using SimpleJSON;
using Facebook.MiniJSON;

public class FreeCoinsButton : MonoBehaviour 
{
	public Popup Popup;

	public ChooseFriendsFaceBook ChooseFriendsFaceBook;

	public UISlicedSprite Symbol;

	public AudioSource AudioCashWinning;

	public Dictionary<string, string> dict = new Dictionary<string, string>();

	public Dictionary<string, string> dictAndroid = new Dictionary<string, string>();

	
	public string FriendSelectorTitle = string.Empty;

	public string FriendSelectorMessage = "Derp";

	public string FriendSelectorFilters = @"[""app_users""]";

	public string FriendSelectorData = @"{}";

	public string FriendSelectorExcludeIds = string.Empty;

	public string FriendSelectorMax = string.Empty;


	void Start()
	{
		if(!dict.ContainsKey("action"))
		{
			//IOS
			dict.Add("action","opened");
			dict.Add("from","null");
			dict.Add("turned","null");
			dict.Add("friends invited","null");
			//Android
			dictAndroid.Add("action","opened");
			dictAndroid.Add("from","null");
			dictAndroid.Add("turned","null");
			dictAndroid.Add("friends invited","null");
		}
	}

	/// <summary>
	/// Polls the popup state each frame. Resetting it to Nuthing before OpenPopup makes each message
	/// trigger the open only once.
	/// </summary>
	void Update () 
	{
		if(Popup.funMessageStateFreeCoins == Popup.MessageState.NotMessageCame)
		{
			// The state is reset before OpenPopup, so later frames do not open the popup again
			// until a new message sets NotMessageCame.
			Popup.funMessageStateFreeCoins = Popup.MessageState.Nuthing;
			OpenPopup();
		}
	}

	/// <summary>
	/// Only requests the popup through menu action 17. The real opening happens in OpenPopup once
	/// the state change arrives.
	/// </summary>
	public void OnClick()
	{	
		this.Popup.HideBackground.enabled = false;
		this.Popup.funMessageStateFreeCoins= Popup.MessageState.Idle;
		this.Popup.Menu.SetActionButton(17,"0");
	}

	public void OpenPopup()
	{	
		dict = new Dictionary<string, string>();
		dictAndroid = new Dictionary<string, string>();
		// A visible friends profile label counts as opening from the friends screen. That screen
		// is closed through the OffFriends coroutine before the popup opens.
		if(this.Popup.Friends1.UserProfileLabel.enabled)
		{
			StartCoroutine(this.Popup.OffFriends());
			//IOS
			dict["action"]="opened";
			dict["from"]="friends";
			dict["turned"]="null";
			dict["friends invited"]="null";
			//Android
			dictAndroid["action"]="opened";
			dictAndroid["from"]="friends";
			dictAndroid["turned"]="null";
			dictAndroid["friends invited"]="null";
			Localytics.tagEventWithAttributes("invite friends",dictAndroid);

		}
		else
		{
			//IOS
			dict["action"]="opened";
			dict["from"]="lobby";
			dict["turned"]="null";
			dict["friends invited"]="null";
			//Android
			dictAndroid["action"]="opened";
			dictAndroid["from"]="lobby";
			dictAndroid["turned"]="null";
			dictAndroid["friends invited"]="null";
			Localytics.tagEventWithAttributes("invite friends",dictAndroid);
		}
		this.Popup.OnClick("FreeCoins");	
		GetFriendsFromServer();
	}
	
	/// <summary>
	/// Builds the arguments for FB.AppRequest from the public string fields and passes Callback as
	/// the result handler.
	/// </summary>
	private void CallAppRequestAsFriendSelector()
	{
		int? maxFriends = null;
		if( this.FriendSelectorMax != string.Empty )
		{
			try
			{
				// A non-numeric FriendSelectorMax is swallowed here, so maxFriends stays null.
				maxFriends = int.Parse( this.FriendSelectorMax );
			}
			catch( System.Exception )
			{
			}
		}

		// Exclude ids come as one comma-separated string. An empty string passes null instead of
		// an array.
		var excludeIds = this.FriendSelectorExcludeIds == string.Empty ? null : this.FriendSelectorExcludeIds.Split( ',');
		List<object> filters = null;
		if( !string.IsNullOrEmpty( this.FriendSelectorFilters ) )
		{
			try
			{
				// The filters JSON must be an array. Any other JSON shape gives null through the
				// as cast.
				filters = Json.Deserialize( this.FriendSelectorFilters ) as List<object>;
			}
			catch
			{
				throw new System.Exception( "JSON Parse error" );
			}
		}
		
		FB.AppRequest( this.FriendSelectorMessage, null, filters, excludeIds, maxFriends, this.FriendSelectorData, this.FriendSelectorTitle, Callback );
	}

	/// <summary>
	/// Collects the recipient ids from "to" and reports them as share type 1; a cancelled dialog
	/// has none and reports nothing.
	/// </summary>
	void Callback (FBResult result)
	{
		JSONNode jsonObject = JSON.Parse(result.Text);
		JSONNode jsonArray = jsonObject["to"];
		int jsonArrayCount = jsonArray.Count;
		List<string> uids = new List<string>();
		for(int i = 0 ; i<jsonArrayCount;i++) 
		{
			uids.Add(  (string)  jsonObject["to"][i]);
		}

		if (uids.Count != 0)
		{
			WebShares(uids, 1);	
		}
	}

	void WebShares(List<string> keyShare,int TypeShareID)
	{
		Popup.Menu.WebShareJson(keyShare,TypeShareID,WebSharesResult);
	}

	void WebSharesResult(string reply)
	{
		// A reply that does not parse as an integer, or a coin count of zero or less, leaves the
		// cash and effects untouched.
		int coins = 0;
		if(int.TryParse(reply, out coins))
		{
			if(coins>0)
			{
				AudioCashWinning.Play();		
				StartCoroutine(CountUpCash(coins));
				StartCoroutine(BlinkSymbol());
			}
		}
	}

	void GetFriendsFromServer()
	{
		ChooseFriendsFaceBook.FriendsFromServer =  Globals.FriendsFromServer;
		ChooseFriendsFaceBook.state = ChooseFriendsFaceBook.State.start;
	}

	/// <summary>
	/// Hides and shows the symbol three times at half-second intervals, taking about 2.5 seconds
	/// and leaving it enabled.
	/// </summary>
	IEnumerator BlinkSymbol()
	{
		this.Symbol.enabled = false;
		yield return new WaitForSeconds(0.5f);
		this.Symbol.enabled = true;
		yield return new WaitForSeconds(0.5f);
		this.Symbol.enabled = false;
		yield return new WaitForSeconds(0.5f);
		this.Symbol.enabled = true;
		yield return new WaitForSeconds(0.5f);
		this.Symbol.enabled = false;
		yield return new WaitForSeconds(0.5f);
		this.Symbol.enabled = true;
	}

	IEnumerator CountUpCash(int Amount)
	{
		List<int> steps = new List<int>();
		// The amount is split into about 100 steps, with at least 1 coin per step. For example,
		// 250 gives a step of 2: 124 steps of 2 take it down to 2, which is added as a final step,
		// so there are 125 steps. An amount of 50 gives a step of 1 and 50 steps.
		int stepSize = Amount / 100;
		if(stepSize == 0)
		{
			stepSize = 1;
		}
		while(Amount > 0)
		{
			if(Amount > stepSize)
			{
				steps.Add(stepSize);
				Amount -= stepSize;
			}
			else
			{
				steps.Add(Amount);
				Amount = 0;
			}
		}
		// UserCash rises one step per wait, so the total shown counts up over frames instead of
		// jumping.
		foreach(int step in steps)
		{
			Globals.client.uGameBO.UserCash+=step;
			yield return new WaitForSeconds(0.001f);
		}
	}
}
