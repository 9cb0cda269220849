/*
 * Runs a guest login from a button click: OnClick disables the collider, Press tags a login-page
 * analytics event and sets a flag that the next Update turns into a Login request through
 * Globals.client. Once the client raises LoginEvent after this object has sent a login, Update
 * tracks login events, then fetches game info for a non-zero session or re-enables the button.
 */
using System;
using System.Collections.Generic;
using System.Runtime;
using AssemblyCSharp;
using UnityEngine;

public class GuestLogin : MonoBehaviour
{
	private bool loginRequested;

	public Collider GuestLoginButCol;

	private bool isLogin;

	private bool isLoginFromHere;

	public Dictionary<string, string> dict = new Dictionary<string, string>();

	public Dictionary<string, string> dictAndroid = new Dictionary<string, string>();

	private string deviceUniqueIdentifier = string.Empty;

	private string idfa = string.Empty;

	private void Press()
	{
		dict = new Dictionary<string, string>();
		dictAndroid = new Dictionary<string, string>();
		dict["login as"] = "guest";
		dictAndroid["login as"] = "guest";
		dict["gender"] = "null";
		dictAndroid["gender"] = "null";
		Prime31.Localytics.tagEventWithAttributes("login page", dictAndroid);
		this.loginRequested = true;
	}

	public void OnClick()
	{
		GuestLoginButCol.enabled = false;
		Press();
	}

	private void Update()
	{
		if (this.loginRequested)
		{
			// Cleared before Login is called, so each click sends at most one request.
			this.loginRequested = false;
			this.Login(deviceUniqueIdentifier, 3, Globals.AnroidVersion, Globals.apn, 3, "Android", "en", this.idfa);
		}
		// Both flags are needed: isLoginFromHere is set only once this object has sent a login,
		// and isLogin only when the client raises LoginEvent.
		if (this.isLoginFromHere && this.isLogin)
		{
			// GetInt returns 0 for a missing key, so "guest login" is tracked once per device,
			// while "All_logins" is tracked on every login.
			if (PlayerPrefs.GetInt("GuestLogin") == 0)
			{
				PlayerPrefs.SetInt("GuestLogin", 1);
				AppsFlyer.trackEvent("guest login", "guest login");
			}
			AppsFlyer.trackEvent("All_logins", "All_logins");
			// isLoginFromHere stays true, so every later LoginEvent repeats this block.
			this.isLogin = false;
			if (!(Globals.client.Session == Globals.GuidZero))
			{
				this.getUserGameInfo(Globals.client.Session.ToString());
			}
            else
            {
                // A zero session means no usable login, so the button is enabled again for another
                // press.
                this.GuestLoginButCol.enabled = true;
            }
		}
	}

	public void getUserGameInfo(string session)
	{
		string url = "https://game-server.example/testwebservice/GroupSlotHandler.ashx?Op=getUserGameInfo&Session=" + session;
		base.StartCoroutine(Globals.client.getUrL(url, new Client.GetWWW(Globals.client.GetUserGameInfoResult)));
	}

	public void Login(string Udid, int Platform, string Version, string Apn, int DeviceID, string DeviceName, string Language, string idfa)
	{
		// Set before the request starts, so a LoginEvent raised for its result is handled in
		// Update.
		isLoginFromHere = true;
		string url = "https://game-server.example/testwebservice/LoginHandler.ashx?Op=Login&UDID=" + Udid + "&Platform=" + Platform + "&Version=" + Version + "&Apn=" + Apn + "&DeviceID=" + DeviceID + "&DeviceName=" + DeviceName + "&Language=" + Language + "&Idfa=" + idfa + "&AppId=YOUR_APP_ID";
		base.StartCoroutine(Globals.client.getUrL(url, new Client.GetWWW(Globals.client.LoginResult)));
	}

	public void LoginEvent()
	{
		isLogin = true;
	}

	public static string Md5Sum(string strToEncrypt)
	{
		return strToEncrypt;
	}

	private void Start()
	{
		if (!dict.ContainsKey("login as"))
		{
			dict.Add("login as", "guest");
			dictAndroid.Add("login as", "guest");
			dict.Add("gender", "null");
			dictAndroid.Add("gender", "null");
		}
		deviceUniqueIdentifier = SystemInfo.deviceUniqueIdentifier;
		Globals.client.LoginEvent += new Client.eventHandler(this.LoginEvent);
	}

	private void OnDestroy()
	{
		// A new delegate with the same target and method compares equal, so this removes the
		// handler added in Start.
		Globals.client.LoginEvent -= new Client.eventHandler(this.LoginEvent);
	}
}
