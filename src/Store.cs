/*
 * Runs the store screen's startup and its server requests, each sent as a coroutine through
 * Globals.client.getUrL with a callback that receives the response text. Start first posts an
 * action-button request (type 9, "0"), sets the menu flag, keeps the screen awake, adjusts camera
 * and layout when Globals.simulate4G is set, and asks ChooseBundle for the bundles on sale. A
 * "true" reply to the action-button request triggers GetMessages, whose handler turns the JSON
 * array into MessageBO objects with ActionButtonBO lists and appends them to Globals.Messages.
 * GetAllBundle fetches and parses all bundles into InAppBundleBO objects.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;
using System;
using AssemblyCSharp;

public class Store : MonoBehaviour {

	public Camera camera1;
	public ChooseBundle ChooseBundle;
	public UISprite BackgroundPaytable;
	public UISprite xButton;

	/// <summary>
	/// Sets the action button.
	/// </summary>
	/// <param name="type">Type.</param>
	/// <param name="str">String.</param>
	public void SetActionButton(int type,string str)
	{
		// type and str are appended to the query string without escaping.
		string url = "https://game-api.example/testwebservice/MessageHandler.ashx?Op=ActionButton&Session=" + Globals.client.Session.ToString() + 
			"&type=" + type + "&str="+str;
		
		StartCoroutine(Globals.client.getUrL(url, new Client.GetWWW(SetActionButtonResult)));
	}



	public void SetActionButtonResult(string result)
	{
		// bool.Parse accepts "true" or "false" in any letter case and throws FormatException on
		// any other reply, so messages are fetched only after an explicit true.
		if(bool.Parse(result))
		{
			GetMessages();
		}
	}

	public void GetMessages()
	{
		string url = "https://game-api.example/testwebservice/MessageHandler.ashx?Op=GetMessages&Session=" + Globals.client.Session.ToString();
		
		StartCoroutine(Globals.client.getUrL(url, new Client.GetWWW(GetMessagesResolt)));
	}

	public void GetMessagesResolt(string result)
	{
		var N = JSON.Parse(result);
		
		// N.Count is the length of the top-level array; each element is one message with its own
		// "Action" array.
		for (var iN6 = 0; iN6 < N.Count; iN6++) {
			
			MessageBO tmp = new MessageBO ();
			tmp.MessageID = long.Parse(N [iN6] ["MessageID"]);
			tmp.MessageBody = N [iN6] ["MessageBody"];
			tmp.Group = N [iN6] ["Group"].AsInt;
			tmp.MessageTitle = N [iN6] ["MessageTitle"];
			tmp.Picture = N [iN6] ["Picture"];
			tmp.UserIDFrom = long.Parse(N [iN6] ["UserIDFrom"]);
			tmp.UserIDTo = long.Parse(N [iN6] ["UserIDTo"]);


			for (int i = 0; i < N[iN6]["Action"].Count; i++) {
				ActionButtonBO tmp1 = new ActionButtonBO();
				tmp1.Action = N [iN6] ["Action"] [i] ["Action"];
				tmp1.ActionButtonID =N [iN6] ["Action"] [i] ["ActionButtonID"].AsInt;
				// The integer is cast straight to the enum; C# allows values with no named member,
				// so an unknown number is kept without error.
				tmp1.actionType = (ActionButtonBO.ActionType)N [iN6] ["Action"] [i] ["Actiontype"].AsInt;
				tmp1.IsCheckBox = N [iN6] ["Action"] [i] ["IsCheckBox"].AsBool;
				tmp1.MessageBody = N [iN6] ["Action"] [i] ["MessageBody"];
				tmp1.MessageTitle = N [iN6] ["Action"] [i] ["MessageTitle"];
				tmp1.NotAction = N [iN6] ["Action"] [i] ["NotAction"];
				tmp1.Picture = N [iN6] ["Action"] [i] ["Picture"];
				tmp1.Color1 = N [iN6] ["Action"] [i] ["Color"];
				tmp1.ScaleX = N [iN6] ["Action"] [i] ["ScaleX"];
				tmp1.ScaleY = N [iN6] ["Action"] [i] ["ScaleY"];
				tmp1.ScaleZ = N [iN6] ["Action"] [i] ["ScaleZ"];
				// TimeSpan.Parse expects text such as "01:30:00" (1 hour 30 minutes) and throws
				// FormatException otherwise, which aborts the whole loop.
				tmp1.TimeLeft = TimeSpan.Parse( N [iN6] ["Action"] [i] ["TimeLeft"]);
				tmp1.X =N [iN6] ["Action"] [i] ["X"];
				tmp1.Y =N [iN6] ["Action"] [i] ["Y"];
				tmp1.Z =N [iN6] ["Action"] [i] ["Z"];

				tmp.Action.Add(tmp1);
			}
			// A message with an empty Action array is dropped. Nothing here clears
			// Globals.Messages before adding, so every call appends.
			if(tmp.Action.Count>0)
			{
			Globals.Messages.Add(tmp);
			}
			
		}
	}

	void Start () {
		
		// The request runs asynchronously; the rest of Start continues before its reply arrives.
		SetActionButton (9, "0");

		Globals.isMenu = true;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		// The default size is 1; with simulate4G it becomes 0.995, the paytable background gets a
		// fixed scale and the close button moves 25 units left and 10 down.
		camera1.orthographicSize = 1;
		if (Globals.simulate4G) 
		{
			camera1.orthographicSize = 0.995f;
			BackgroundPaytable.transform.localScale = new Vector3(1300, 760f + 0.5913f, 0.6338243f);
			xButton.transform.localPosition = new Vector3(xButton.transform.localPosition.x - 25, xButton.transform.localPosition.y - 10, xButton.transform.localPosition.z);
		}
		ChooseBundle.GetAllBundleSale();
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnApplicationPause (bool pauseStatus) {
		// Only on resume (pauseStatus false), and only when the Facebook SDK is initialized, is
		// app activation logged.
		if (!pauseStatus) {
			if (FB.IsInitialized) {
				FB.ActivateApp();
			}
		}
	}




	private void GetAllBundle()
	{
		string url = "https://game-api.example/testwebservice/BundleHandler.ashx?Op=GetAllBundle&Session=" + Globals.client.Session.ToString();
		StartCoroutine(Globals.client.getUrL(url, new Client.GetWWW(GetAllBundleResolt)));
	}

	/// <summary>
	/// Each array element becomes one InAppBundleBO; long.Parse throws FormatException on a
	/// non-numeric chip field, ending the loop.
	/// </summary>
	public void GetAllBundleResolt (string result) {
		var N = JSON.Parse(result);
		List<InAppBundleBO> bundleItems = new List<InAppBundleBO>();
		for (var iN1 = 0; iN1 < N.Count; iN1++) 
		{
			InAppBundleBO tmp = new InAppBundleBO ();
			tmp.BundleChipsAmount    = long.Parse(N [iN1] ["BundleChipsAmount"]);
			tmp.BundleDescription    =  N [iN1] ["BundleDescription"];
			tmp.ProductKey           =  N [iN1] ["ProductKey"].AsInt;
			tmp.BundleID             = N [iN1] ["BundleID"];
			tmp.BundlePrice          = N [iN1] ["BundlePrice"];
			tmp.BundleType           = N [iN1] ["BundleType"].AsInt;
			tmp.Level                = N [iN1] ["Level"].AsInt;
			tmp.FullDescription      = N [iN1] ["FullDescription"];
			tmp.PictureURL           = N [iN1] ["PictureURL"];
			tmp.SmallPictureURL      = N [iN1] ["SmallPictureURL"];
			tmp.AppId                = N [iN1] ["AppId"];
			tmp.ChipFillTo           = long.Parse(N [iN1] ["ChipFillTo"]);
			tmp.ChipMin              = long.Parse(N [iN1] ["ChipMin"]);
			tmp.ChipOneTime          = long.Parse(N [iN1] ["ChipOneTime"]);
			tmp.DayUpdateChip        = N [iN1] ["DayUpdateChip"].AsInt;
			tmp.FullDescription      = N [iN1] ["FullDescription"];
			tmp.IsActive             = N [iN1] ["IsActive"].AsBool;
			tmp.Multiplier           = N [iN1] ["Multiplier"].AsInt;
			tmp.SubscribtionLifeTime = N [iN1] ["SubscribtionLifeTime"].AsInt;
			tmp.IsSelected           = N [iN1] ["IsSelected"].AsInt;

			bundleItems.Add(tmp);
		} 
	}

}
