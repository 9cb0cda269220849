using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using AssemblyCSharp;
public class AddBuddyGame : MonoBehaviour {
	public PopUpGame PopUpGame;
	
	public delegate void GetWWW(string resolt);	
	private WWW www;	
	public Dictionary<string,string> dict = new Dictionary<string,string>();
	public Dictionary<string, string> dictAndroid = new Dictionary<string, string>();
	public string userid = "-1";
	
	private void OnClick()
    {
		Globals.AllFriendsLong.Add(long.Parse(userid));
		OnClickSendBack(userid);
	   PopUpGame.OnClick();
    }
	
    void Start()
    {
	    #if UNITY_IPHONE || UNITY_ANDROID
         if(!dict.ContainsKey("action"))
         {
			 dict.Add("action","add buddy");
			 dictAndroid.Add("action", "add buddy");
         }
	   #endif
     }
 	
	// Update is called once per frame
	void Update () {
	
	}
	 public void OnClickSendBack(String useridname) 
	{		
		dict = new Dictionary<string,string>();
		dictAndroid = new Dictionary<string, string>();
		dict["action"]="add buddy";
		dictAndroid["action"] = "add buddy";
		Prime31.Localytics.tagEventWithAttributes("player info", dictAndroid);
		setAddFriendship(long.Parse(userid));
	}
	
	
	private void setAddFriendship(long userid)
	{
		String URL = "https://game-server.example" +"/ashtestwebservice/FriendAndGiftHandler.ashx"+"?Op=AddFriendship"+"&Session="+Globals.client.Session.ToString()+"&UserID="+userid;
		StartCoroutine(Globals.client.getUrL(URL, setAddFriendshipResult));
	}
	
	public IEnumerator getUrL(string Url, GetWWW Callback)
	{
		string text = string.Empty;
		lock (objLock1)
		{
			www = new WWW(Url);
			while (!www.isDone)	
			{
				yield return www;
			}
			
			if (www.error == null)
			{
				text = www.text;
			}
			www.Dispose();
		}
		if (text != string.Empty && Callback != null)
			Callback(text);
	}
	
	private void setAddFriendshipResult(string result)
	{
		
	}
	
	private System.Object objLock1 = new System.Object();

}
