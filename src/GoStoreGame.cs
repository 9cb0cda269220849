/*
 * Opens the store from the game table through the server. A click sends action button type 33, and
 * only a false reply leads on: it tags the AppsFlyer and Localytics store-entry events, disables
 * the popup's exit collider and opens the Store popup.
 */
using UnityEngine;
using Prime31;
using System.Collections.Generic;
using AssemblyCSharp;

public class GoStoreGame : MonoBehaviour {

	public PopUpGame PopUpGame;
	public Dictionary<string, string> dict = new Dictionary<string, string>();
	public Dictionary<string, string> dictAndroid = new Dictionary<string, string>();

	void Start () {
		if(!dict.ContainsKey("action")) {
			dict.Add("action", "opened");
			dictAndroid.Add("action", "opened");
			dict.Add("from", "table");
			dictAndroid.Add("from", "table");
			dict.Add("package", "null");
			dictAndroid.Add("package", "null");
			dict.Add("value", "null");
			dictAndroid.Add("value", "null");
		}
	}

	void Update () {
	}

	public void SetActionButton(int type, string str) {
		
		string url = "https://game-server.example/webservice/MessageHandler.ashx?Op=ActionButton&Session=" + Globals.client.Session + "&type=" + type + "&str=" + str;
		StartCoroutine(Globals.client.getUrL(url ,new Client.GetWWW(SetActionButtonResult)));
	}

	public void SetActionButtonResult(string result) {
		// A true reply does nothing here; the reply text must parse as a boolean or bool.Parse
		// throws.
		if(!bool.Parse(result)) {

			AppsFlyer.trackEvent("enter store", "enter store");
			// The new dictionaries carry the same four attributes that Start fills in; only
			// dictAndroid is sent.
			dict = new Dictionary<string, string>();
			dictAndroid = new Dictionary<string, string>();
			dict["action"] = "opened";
			dictAndroid["action"] = "opened";
			dict["from"] = "table";
			dictAndroid["from"] = "table";
			dict["package"] = "null";
			dictAndroid["package"] = "null";
			dict["value"] = "null";
			dictAndroid["value"] = "null";
			Localytics.tagEventWithAttributes("store", dictAndroid);

			PopUpGame.PopupExitCol.enabled = false;
			PopUpGame.OnClick("Store");
		}
	}

	void OnClick() {
		SetActionButton(33, "0");
	}
}
