/*
 * Boots the game from one persistent loader object. Awake keeps the first instance across scene
 * loads, starts Facebook init and calls Start itself. Start normalizes stored login flags, starts
 * analytics, hooks store events, requests the bundle list that initializes the store, picks the
 * camera size by device model, runs the loader animation and checks connectivity on a worker
 * thread. Facebook init leads to an auth check, then a profile request whose fields are copied
 * into Globals.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Soomla.Store;
using System;
using AssemblyCSharp;
using System.Net;
using System.IO;
using SimpleJSON;

public class PreLoader : MonoBehaviour
{
	public UISprite SpritePopup;
	public UISprite ShowLoader;
	public UITexture Background;
	/// <summary>
	/// Start turns this into the step delay secondToWait, so FPS 10 gives 0.1 s per step.
	/// </summary>
	public float FPS;
	public float secondToWait;
	public bool Loop = false;
	private int currentFrame;

	public FacebookLogin facebookLogin;
	/// <summary>
	/// Set by the first Awake; any later copy of this object destroys itself.
	/// </summary>
	private static PreLoader instance;
	public Camera camera1;
	public UISprite BackgroundPro;
	public UISprite ForegroundPro;
	public UISprite SpritePro;
	private static Dictionary<string, string> profile=null;
	public DeviceInfo deviceInfo;

	/// <summary>
	/// Counts Animate steps: 0 resets and shows the bar, and the run stops once it passes 10,
	/// giving 11 steps.
	/// </summary>
	public int start = 0;

	public void GetAllBundleSale ()
	{
		string url = "https://game-backend.example/ashtestwebservice/BundleHandler.ashx?Op=GetAllBundleAndPriceString&AppID=YOUR_APP_ID";
		StartCoroutine (Globals.client.getUrL (url, GetAllBundleSaleResolt));
	}

	/// <summary>
	/// Expects a JSON array and casts each element to a string in order; the store is initialized
	/// only here, after the answer arrives.
	/// </summary>
	public void GetAllBundleSaleResolt (string result)
	{
		JSONNode bundles = JSON.Parse (result);
		List<string> bundleList = new List<string> ();
		for (int i = 0, count = bundles.Count;i < count ;i++) {
			bundleList.Add ((string)bundles [i]);
		}

		SoomlaStore.Initialize (new MuffinRushAssets (bundleList));
	}

	void Start ()
	{

		// A missing key reads as 0, so any value other than 1 ends up 0 for these three flags,
		// while ShortSpins is forced to 0 on every run.
		if (PlayerPrefs.GetInt ("GuestLogin") != 1) {
			PlayerPrefs.SetInt ("GuestLogin", 0);
		}
		if (PlayerPrefs.GetInt ("FacebookLogin") != 1) {
			PlayerPrefs.SetInt ("FacebookLogin", 0);
		}
		if (PlayerPrefs.GetInt ("FacebookFriendSent") != 1) {
			PlayerPrefs.SetInt ("FacebookFriendSent", 0);
		}

		if (PlayerPrefs.GetInt ("ShortSpins") != 0) {
			PlayerPrefs.SetInt ("ShortSpins", 0);
		}

		Globals.AnroidVersion = "2.9.1";
		Globals.IphoneVersion = "2.9.5";

		Prime31.Localytics.init ();
		Prime31.Localytics.startSession ();
		Prime31.Localytics.setLoggingEnabled (true);

		AppsFlyer.setAppsFlyerKey ("YOUR_APPSFLYER_DEV_KEY");
		AppsFlyer.trackAppLaunch ();

		// Login, so this Start, comes again after a log out: the handler is taken off first, so that
		// a purchase is sent to the server once.
		StoreEvents.OnMarketPurchase -= Globals.OnMarketPurchase;
		StoreEvents.OnMarketPurchase += Globals.OnMarketPurchase;
		StoreEvents.OnMarketPurchaseCancelled += Globals.OnMarketPurchaseCancelled;
		StoreEvents.OnRestoreTransactionsFinished += Globals.OnRestoreTransactionsFinished;

		GetAllBundleSale ();

		SpritePopup.transform.localPosition = new Vector3 (-8, 4, -62.0353895f);
		SpritePopup.transform.localScale = new Vector3 (1121, 735.5001f, 0);
		ForegroundPro.enabled = false;

		currentFrame = 1;
		// The 1 is promoted to float, so FPS 10 gives 0.1; FPS 0 gives positive infinity and the
		// first step never ends.
		secondToWait = 1 / FPS;
		StartCoroutine (Animate ());

		Globals.DeviceModel = deviceInfo.getDeviceModelAndroid ();
		if (Globals.DeviceModel.Contains ("samsung SM-T530")) {
			Globals.simulate4G = true;
			camera1.orthographicSize = .995f;
		} else {
			Globals.AndroidStandard = true;
			camera1.orthographicSize = 1f;
		}

		// The first 80 characters of the page are fetched on a worker thread, so the frames go on
		// while the request waits, and a frame acts on the answer.
		StartCoroutine (CheckConnection ());

	}

	/// <summary>
	/// Waits for the worker thread's answer; an empty result marks the game offline.
	/// </summary>
	IEnumerator CheckConnection ()
	{
		string page = null;
		System.Threading.ThreadPool.QueueUserWorkItem (state => page = GetHtmlFromUri ("http://google.com"));
		while (page == null) {
			yield return null;
		}
		// Empty means an exception or a non-2xx status; a success always yields 80 characters, so
		// it never reads as offline.
		if (page == string.Empty) {
			Globals.NoInternetConnection = true;
		}
	}

	/// <summary>
	/// Time.timeScale 0 also stalls Animate, since WaitForSeconds runs on scaled time.
	/// </summary>
	void OnHideUnity (bool isGameShown)
	{
		// Pause the game - we will need to hide
		if (!isGameShown) {
			facebookLogin.isFacebookLoginFilde = true;
			Time.timeScale = 0;
		} else {
			// Resume the game - we're getting focus again
			Time.timeScale = 1;
		}
	}

	void Awake ()
	{
		ForegroundPro.fillAmount = 0;

		if (instance != null) {
			Destroy (gameObject);
			return;
		}
		DontDestroyOnLoad (gameObject);	
		instance = this;

		// A disabled component gets no automatic Start call from Unity; Start is called directly
		// below instead.
		this.enabled = false;
		FB.Init (SetInit, OnHideUnity);

		Start ();
	}

	private void SetInit ()
	{
		// Runs once Facebook init completes: the auth state goes to LoginCallback, and the login
		// flow starts.
		FB.GetAuthResponse (LoginCallback);
		facebookLogin.StartLogin (false);
	}

	void LoginCallback (FBResult r)
	{
		if (r.Error != null || !FB.IsLoggedIn) {
			FB.Logout ();
			return;
		} else {
			FbDebug.Log ("call login: " + FB.UserId);
			FB.API ("/me?fields=id,first_name,name,gender,picture", Facebook.HttpMethod.GET, APICallback);
		}
	}

	void APICallback (FBResult r)
	{
		profile = FBUtil.DeserializeJSONProfile (r.Text);

		// Missing keys leave earlier Globals values in place, except gender, which gets a fallback
		// text.
		if (profile.ContainsKey ("id")) {
			Globals.facebookID = profile ["id"];
		}
		if (profile.ContainsKey ("name")) {
			Globals.facebookName = profile ["name"];
		}

		if (profile.ContainsKey ("gender")) {
			Globals.gender = profile ["gender"];
		} else {
			Globals.gender = "need permission from facebook";
		}

		if (profile.ContainsKey ("url")) {
			Globals.facebookPicture = profile ["url"];
		}
	}


	/// <summary>
	/// Each pass waits one step, adds 0.1 to the bar while fill is at most 1, shows the next logo
	/// frame, then starts a fresh Animate instead of looping.
	/// </summary>
	IEnumerator Animate ()
	{
		bool stop = false;
		if (currentFrame >= 4) {
			if (!Loop) {
				stop = true;
			} else {
				currentFrame = 1;
			}		
		}

		yield return new WaitForSeconds (secondToWait);

		if (start == 0) {
			ForegroundPro.fillAmount = 0;
			ForegroundPro.enabled = true;
		}

		if (ForegroundPro.fillAmount <= 1) {
			ForegroundPro.fillAmount += .1f;
		}
		start++;

		if (start > 10) {
			stop = true;
		}

		ShowLoader.spriteName = "logoAnim0"+currentFrame + "@2x~iphone";

		// Frames cycle 1, 2, 3: after 3 the increment gives 4, and 4 modulo 4 is 0, which maps
		// back to 1.
		currentFrame++;
		currentFrame = currentFrame % 4;
		if (currentFrame == 0) {
			currentFrame = 1;
		}
		if (!stop) {
			StartCoroutine (Animate ());
		} else {
			// At the end the loader visuals are hidden only if the login flag is set and the logo
			// is still shown.
			if (facebookLogin.isFacebookLoginFilde && ShowLoader.enabled) {
				ShowLoader.enabled = false;	
				Background.enabled = false;
				BackgroundPro.enabled = false;
				ForegroundPro.enabled = false;
				SpritePro.enabled = false;
			}
		}

	}

	IEnumerator waitToloadLevel ()
	{
		yield return new WaitForSeconds (2.5f);
		Application.LoadLevelAsync ("Login");
	}

	/// <summary>
	/// Blocking call, run on the worker thread from CheckConnection. Status 200 to 298 reads the
	/// first 80 characters; other statuses return empty, as does any exception.
	/// </summary>
	public string GetHtmlFromUri (string resource)
	{
		string html = string.Empty;
		HttpWebRequest req = (HttpWebRequest)WebRequest.Create (resource);

		try {
			using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse ()) {
				bool isSuccess = (int)resp.StatusCode < 299 && (int)resp.StatusCode >= 200;
					if (isSuccess) {
						using (StreamReader reader = new StreamReader (resp.GetResponseStream ())) {
						//We are limiting the array to 80 so we don't have
						//to parse the entire html document
						char[] cs = new char[80];
							// The whole 80-slot array is appended even if fewer characters arrive,
							// so a short body is padded with null characters.
							reader.Read (cs, 0, cs.Length);
							foreach (char ch in cs) {
								html += ch;
							}
						}
					}

			}
		} catch {
			return string.Empty;
		}
		return html;
	}

}
