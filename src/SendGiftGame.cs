/*
 * Sends a gift from the in-game popup: a click sends Globals.giftid to the stored userid, then
 * passes the click on to PopUpGame. Sending resets the analytics attributes, tags a Localytics
 * event, parses the gift id and hands a one-recipient list to the slot machine's gift request,
 * whose result handler does nothing. getUrL fetches a URL with WWW and calls back only with
 * non-empty, error-free text.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Prime31;
using SimpleJSON;

public class SendGiftGame : MonoBehaviour {

	public PopUpGame PopUpGame;

	public delegate void GetWWW (string resolt);

	private WWW www;
	public Dictionary<string, string> dict = new Dictionary<string, string>();
	public Dictionary<string, string> dictAndroid = new Dictionary<string, string>();

	public String userid = "-1";
	public String giftid = "-1";
	private object objLock1 = new object ();

	void OnClick()
	{
		OnClickSendBack (userid, Globals.giftid);
		this.PopUpGame.OnClick();
	}

	// Use this for initialization
	void Start () {
		if (!dict.ContainsKey ("action")) {
			dict.Add ("action", "send gift");
			dictAndroid.Add ("action", "send gift");
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void OnClickSendBack(string useridname, string giftid)
	{
		List<string> MyFriends = new List<string> ();
		MyFriends.Add (useridname);
		if (MyFriends.Count != 0) {
			dict = new Dictionary<string, string>();
			dictAndroid = new Dictionary<string, string> ();
			dict["action"] = "send gift";
			dictAndroid["action"] = "send gift";
			Prime31.Localytics.tagEventWithAttributes("player info", dictAndroid);

			// int.Parse throws on a non-numeric id; the default "-1" parses to -1.
			setGiftToMyFriends(MyFriends,int.Parse(giftid));
		}

	}

	void setGiftToMyFriends(List<string> MyFriends, int GiftId)
	{
		PopUpGame.SlotMachine.WebShareJsonForGifts(MyFriends, GiftId, null, setGiftToMyFriendsResult);
	}

	public IEnumerator getUrL(String Url, GetWWW Callback)
	{
		string text = String.Empty;
		lock (objLock1) {
			www = new WWW (Url);
			while(!www.isDone){
				yield return www;
			}
			if(www.error == null){
				text = www.text;
			}
			www.Dispose();
		}

		// Errors and empty bodies both skip the callback, so a caller cannot tell them apart.
		if (text != String.Empty && Callback != null) {
			Callback (text);
		}
	}

	void setGiftToMyFriendsResult(string result)
	{
	}
}
