/*
 * Opens the friends popup in two steps. OnClick sets the popup's show-friends state to Idle and
 * calls Menu.SetActionButton(18, "0"). Update then polls that state, and when it reads
 * NotMessageCame it opens the popup once and logs an analytics event.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;


public class ShowFriendsButton : MonoBehaviour 
{
	
	public Dictionary<string, string> dict = new Dictionary<string, string>();
	public Dictionary<string, string> dictAndroid = new Dictionary<string, string>();
	
	public Popup Popup;

	void Start()
	{
		if (!dict.ContainsKey ("action")) {
			dict.Add("action","opened");
			dictAndroid.Add("action","opened");
		}
	}
	
	void Update ()
	{
		// Setting the state to Nuthing makes the popup open once for each NotMessageCame.
		if (this.Popup.funMessageStateShowFriends == Popup.MessageState.NotMessageCame) 
		{
			this.Popup.funMessageStateShowFriends = Popup.MessageState.Nuthing;
			OpenPopup();
		}
	}
	
	public void OnClick()
	{
		this.Popup.funMessageStateShowFriends = Popup.MessageState.Idle;
		
		this.Popup.Menu.SetActionButton (18, "0");
	}
	
	private void OpenPopup()
	{
		
		dict = new Dictionary<string, string>();
		dictAndroid = new Dictionary<string, string>();
		
		// When Online1's SpriteNo is shown, the "play with friends popup" event is logged and
		// OffOnline is called. Otherwise a plain "friends" opened event is logged.
		if (Popup.Online1.SpriteNo.enabled) 
		{
			dict["action"] = "action";
			dictAndroid["action"] = "action";
			dict ["play with friend"] = "yes";
			dictAndroid ["play with friend"] = "yes";

			Localytics.tagEventWithAttributes ("play with friends popup", dictAndroid);
			
			this.Popup.OffOnline();
		}
		else
		{
			
			dict["action"] = "opened";
			dictAndroid["action"] = "opened";
			Localytics.tagEventWithAttributes ("friends", dictAndroid);
		}
		
		this.Popup.OnClick("Show Friends");
	}

}
