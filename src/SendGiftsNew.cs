/*
 * Same flow for the Send Gifts New popup: Update turns the NotMessageCame state into Nuthing and
 * opens the popup once, logging a send gifts event. A click sets Idle and resets the menu's
 * sent-gifts count to 0.
 */
using UnityEngine;
using Prime31;
using System.Collections.Generic;

public class SendGiftsNew : MonoBehaviour {

	public Popup Popup;
	public Dictionary<string, string> dict = new Dictionary<string, string>();
	public Dictionary<string, string> dictAndroid = new Dictionary<string, string>();
	// Use this for initialization


	void Start () {
		// Seeds the attributes once; without the key check, a repeated Add would throw.
		if (!dict.ContainsKey ("action")) {
			dict.Add ("action", "opened");
			dictAndroid.Add ("action", "opened");
			dict.Add ("gift", "null");
			dictAndroid.Add ("gift", "null");
			dict.Add ("turned", "null");
			dictAndroid.Add  ("turned", "null");
			dict.Add ("to", "null");
			dictAndroid.Add ("to", "null");
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Popup.funMessageStateSendGift == Popup.MessageState.NotMessageCame){
			Popup.funMessageStateSendGift = Popup.MessageState.Nuthing;
			OpenPopup();
		}
	}

	public void OnClick()
	{
		Popup.funMessageStateSendGift = Popup.MessageState.Idle;
		Popup.Menu.SetActionButton (Menu.otherbuttonstatus.sentgifts, "0");
	}

	private void OpenPopup()
	{
		Popup.OnClick ("Send Gifts New");

		// Rebuilt for each opening, so the logged attributes are always action opened plus three
		// placeholders.
		dict = new Dictionary<string, string> ();
		dictAndroid = new Dictionary<string, string> ();
		
		dict ["action"] = "opened";
		dictAndroid ["action"] = "opened";
		dict ["gift"] = "null";
		dictAndroid ["gift"] = "null";
		dict ["turned"] = "null";
		dictAndroid ["turned"] = "null";
		dict ["to"] = "null";
		dictAndroid ["to"] = "null";
		Localytics.tagEventWithAttributes ("send gifts", dictAndroid);
	}
}
