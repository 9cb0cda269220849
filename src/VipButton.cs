/*
 * Handles the VIP button. A click sends an ActionButton request of type 33 to the game web service
 * through Globals.client.getUrL, and SetActionButtonResult acts on the reply. Only a reply that
 * parses to false does anything. From the VIP popup it closes settings and opens the VIP plan
 * page; otherwise it records analytics events and opens the Vip popup.
 */
using UnityEngine;
using System.Collections.Generic;

public class VipButton : MonoBehaviour
{
	public Popup Popup;
	public Dictionary<string, string> dict = new Dictionary<string, string>();
	public Dictionary<string, string> dictAndroid = new Dictionary<string, string>();	
	
	public string PopupID = string.Empty;
	
	// Use this for initialization
	void Start ()
	{
	    // Dictionary.Add throws on a duplicate key, so the defaults are added only when the action
	    // key is missing.
	    if (!dict.ContainsKey ("action")) {            
            dict.Add ("action", "opened");
            dictAndroid.Add ("action", "opened");
            dict.Add ("package", "null");
            dictAndroid.Add ("package", "null");
            dict.Add ("value", "null");
            dictAndroid.Add ("value", "null");
        }
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	public void SetActionButton(int type ,string str)
	{
		string URL="https://game-host.example/ashtestwebservice/MessageHandler.ashx?Op=ActionButton&Session="
			+ Globals.client.Session.ToString()+"&type="+type+"&str="+str;
		
		StartCoroutine(Globals.client.getUrL(URL, SetActionButtonResult));
	}
	public void SetActionButtonResult(string result)
	{
		// bool.Parse throws unless the reply is true or false text.
		if(bool.Parse(result) == false)
		{
		    if(PopupID == "FromVip")
			{
				Popup.OffSettings();
				Application.OpenURL("http://game-host.example/flash/Doc/VIP%20Loyalty%20Plan.htm");
				
			}else{
				
	        AppsFlyer.trackEvent( "enter vip plan", "enter vip plan" );
	
	        dict = new Dictionary<string, string>();
	        dictAndroid = new Dictionary<string, string>();
	
	        dict["action"]  = "opened";
	        dictAndroid["action"]  = "opened";
	
	        dict["package"]  = "null";
	        dictAndroid["package"]  = "null";
	        dict["value"]  = "null";
	        dictAndroid["value"]  = "null";
	
	        Prime31.Localytics.tagEventWithAttributes ("vip", dictAndroid);
	
	
	        Popup.OnClick("Vip");
			}
		}
			
	}
	
    void OnClick()
    {
		SetActionButton(33,"0");
    }
}
