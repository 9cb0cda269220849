/*
 * Starts an in-app purchase of the bundle chosen through ChooseBundle and reports the purchase to
 * the server and to analytics. Start subscribes OnMarketPurchase to the global market purchase
 * event and seeds placeholder analytics keys. OnClick reads the bundle held by
 * ChooseBundle.StoreTokenChoze, issues the Soomla market purchase and tags a "store" event. A
 * market purchase event hands OnMarketPurchase a URL, which is fetched through Globals.client. The
 * Facebook canvas path (CallFBPay, then CallFBPayresolt) and the Apple path
 * (ShoppingAtTheAppleStore, then its result handler) each send the purchase proof to the server.
 */
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;
using Facebook;

public class BuyCoins : MonoBehaviour {

	public ChooseBundle ChooseBundle;
	public Dictionary<string,string> dict = new Dictionary<string,string>();
	public Dictionary<string,string> dictAndroid = new Dictionary<string,string>();

	public string PayProduct = string.Empty;

	// Use this for initialization
	void Start () {

		Globals.ClearMarketPurchaseEvent ();

		// From here on, each URL raised by the market purchase event is fetched by
		// OnMarketPurchase.
		Globals.runOnMarketPurchaseEvent += OnMarketPurchase;

		// Dictionary.Add throws on an existing key, so seeding is skipped when "package" is
		// already present; OnClick later overwrites all four placeholders.
		if(!this.dict.ContainsKey("package"))
		{
			this.dict.Add("action","buy");
			this.dictAndroid.Add("action","buy");
			this.dict.Add("from","null");
			this.dictAndroid.Add("from","null");
			this.dict.Add("package","Default");
			this.dictAndroid.Add("package","Default");
			this.dict.Add("value","Default");
			this.dictAndroid.Add("value","Default");
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnClick()
	{
		Globals.buyFromVip = false;
		Globals.lastestbuypopupname = string.Empty;
		AppsFlyer.trackEvent ("buy coins store", "buy coins store");
		// The values below come from the currently chosen StoreToken, so
		// ChooseBundle.StoreTokenChoze must already be set (StoreCheckBox sets it) or this throws
		// a NullReferenceException.
		dict = new Dictionary<string, string> ();
		dictAndroid = new Dictionary<string, string> ();
		dict ["action"] = "buy";
		dictAndroid ["action"] = "buy";
		dict ["from"] = "null";
		dictAndroid ["from"] = "null";
		dict ["package"] = ChooseBundle.StoreTokenChoze.InAppBundleFacebookSlots.BundleDescription;
		dictAndroid ["package"] = ChooseBundle.StoreTokenChoze.InAppBundleFacebookSlots.BundleDescription;
		dict ["value"] = ChooseBundle.StoreTokenChoze.InAppBundleFacebookSlots.BundlePrice;
		dictAndroid ["value"] = ChooseBundle.StoreTokenChoze.InAppBundleFacebookSlots.BundlePrice;

		Soomla.Store.SoomlaStore.StartIabServiceInBg ();
		// Double quotes are removed from BundleID, and the same stripped ID is passed for both
		// arguments; the IAB service is started on the line before.
		Soomla.Store.SoomlaStore.BuyMarketItem(ChooseBundle.StoreTokenChoze.InAppBundleFacebookSlots.BundleID.Replace("\"",string.Empty), ChooseBundle.StoreTokenChoze.InAppBundleFacebookSlots.BundleID.Replace("\"",string.Empty));

		// The event is tagged after the purchase request has been issued, so a cancelled purchase
		// is tagged as well.
		Prime31.Localytics.tagEventWithAttributes ("store", dictAndroid);
	}

	

	/// <summary>
	/// Calls the F b payresolt.
	/// </summary>
	/// <param name="r">The payment dialog result.</param>
	public void CallFBPayresolt(FBResult r)
	{
		// The preloader is hidden for any status, including a cancelled dialog.
		ChooseBundle.PreloaderMark.enabled =false;
		var tmpResult =  SimpleJSON.JSON.Parse(r.Text );
		string status = (string)tmpResult ["status"];
		// Any status other than "completed" stops here with no server call.
		if(status=="completed")
		{
			Globals.BuyFromStore = true;
			string signed_request  = (string)tmpResult ["signed_request"];
			// Session, stripped BundleID and the signed request are concatenated into the query
			// string without escaping.
			string url = "https://game-api.example/testwebservice/BundleHandler.ashx?Op=ShoppingAtTheFacebookStore&Session=" + Globals.client.Session.ToString() + "&BundleID=" + ChooseBundle.StoreTokenChoze.InAppBundleFacebookSlots.BundleID.Replace("\"",string.Empty) + "&signature=" + signed_request;
			StartCoroutine (Globals.client.getUrL (url, new Client.GetWWW (Globals.ShoppingAtTheFacebookStoreresolt)));
		}
	}

	private void ShoppingAtTheAppleStore(string signature)
	{
		
		string url = "https://game-api.example/testwebservice/BundleHandler.ashx?Op=ShoppingAtTheAppleStore&Session=" + Globals.client.Session.ToString() + "&signature=" + signature;
		StartCoroutine(Globals.client.getUrL(url, new Client.GetWWW(ShoppingAtTheAppleStoreResolt)));
	}

	/// <summary>
	/// long.Parse throws FormatException on a non-numeric field, which ends the handler before
	/// anything is copied. A UserCash of 0 leaves uGameBO unchanged; otherwise only cash, level
	/// points, points to next level and level are copied, e.g. UserCash 5000 sets uGameBO.UserCash
	/// to 5000.
	/// </summary>
	public void ShoppingAtTheAppleStoreResolt(string result)
	{
		var N = SimpleJSON.JSON.Parse(result);
		UserLevelInfoBO tmp = new UserLevelInfoBO ();
		tmp.CurrentLevelPoints = long.Parse(N ["CurrentLevelPoints"]);
		tmp.LevelGame = N ["LevelGame"].AsInt;
		tmp.PointsToTheNextLevel = long.Parse(N ["PointsToTheNextLevel"]);
		tmp.PointsToTheNextStar = long.Parse(N ["PointsToTheNextStar"]);
		tmp.StarCurrentPoints = long.Parse(N ["StarCurrentPoints"]);
		tmp.UserCash = long.Parse(N ["UserCash"]);
		tmp.Stars = N ["Stars"].AsInt;
		tmp.PointsToTheNextLevel = long.Parse(N["PointsToTheNextLevel"]);
		if (tmp.UserCash != 0) {
			
			Globals.client.uGameBO.UserCash = tmp.UserCash;
			Globals.client.uGameBO.PointsToTheNextLevel = tmp.PointsToTheNextLevel;
			Globals.client.uGameBO.CurrentLevelPoints = tmp.CurrentLevelPoints;
			Globals.client.uGameBO.LevelGame =tmp.LevelGame;
		}
	}

	/// <summary>
	/// Url1 is fetched as given, and its response goes to the same handler as a completed Facebook
	/// purchase.
	/// </summary>
	public void OnMarketPurchase(string Url1)
	{

		StartCoroutine(Globals.client.getUrL(Url1, new Client.GetWWW(Globals.ShoppingAtTheFacebookStoreresolt)));
	}

	public void OnMarketCancelled()
	{

	}

	/// <summary>
	/// bundleid becomes the order_info of the item URL, and the dialog is opened for quantity 1
	/// with CallFBPayresolt as its callback. In windowed mode the screen is then set to 1920x1080
	/// windowed at 75 Hz.
	/// </summary>
	private void CallFBPay(string bundleid)
	{
		string url = "https://game-api.example/testwebservice/payments_get_items1.ashx?order_info=" + bundleid;
		
		FacebookDelegate Fd=new FacebookDelegate(this.CallFBPayresolt);
		FB.Canvas.Pay(url, "purchaseitem", 1, null, null, null,null, null,Fd);
		
		if (Screen.fullScreen==false) 
		{
			Screen.SetResolution(1920,1080,false,75);
		}
	}
}
