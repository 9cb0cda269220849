/*
 * Fetches the bundles on sale and shows them as a stacked list of StoreToken rows with a buy
 * button. Start hides the buy controls and the token prefab parts, applies layout offsets chosen
 * by device flags and models, and starts the preloader frame cycle. GetAllBundleSale requests the
 * data; its callback parses the JSON into InAppBundleFacebookSlots and sets state to start. On the
 * next Update the rows are built, state returns to Idle, and LayOutTokens positions and reveals
 * them before enabling the buy controls. DestroyBundleSale tears the rows down.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using AssemblyCSharp;
public class ChooseBundle : MonoBehaviour {

	public  StoreToken StoreTokenPrefab;
	public List<StoreToken> StoreTokens = new List<StoreToken>();	
	public List<InAppBundleBO>     InAppBundle;
	public List<InAppBundleFacebookSlotsBO>     InAppBundleFacebookSlots;

	public StoreToken StoreTokenChoze;
	public PopUpGame PopUpGame;

	public UILabel BuyCoinLabel;
	public UILabel VipLabel;
	public UISprite BuyBut;
	public UILabel StarLabel;
	public Collider ColBuyButoon;

	public State state ;

	public UISprite PreloaderMark;
	int currentFrame;

	/// <summary>
	/// Every 0.1 s the sprite is set to "c0" plus the frame number, and then the coroutine restarts
	/// itself. Frames run 1 to 8: after 8, 9 % 9 gives 0, which is replaced by 1.
	/// </summary>
	IEnumerator Animate()
	{
		yield return new WaitForSeconds(0.1f);
		bool stop = false;
		PreloaderMark.spriteName = "c0"+currentFrame.ToString();
		currentFrame ++;
		currentFrame = currentFrame%9;
		if(currentFrame == 0)
			currentFrame = 1;
		if (!stop)
			StartCoroutine (Animate ());
	}

	/// <summary>
	/// Update builds rows only in start. It switches to Idle once they are built, so the rebuild
	/// happens once per received result.
	/// </summary>
	public enum State
	{
		Idle = 0,
		start = 1,
		stop = 2,
	}
	
	// Use this for initialization
	void Start () {

		currentFrame = 1;
		StartCoroutine (Animate ());

		// The offsets in Start add up. A device that matches several of the branches below
		// receives each shift in turn.
		if (Globals.simulate5G) {
			if(PopUpGame != null)
			{
				StarLabel.transform.localPosition = new Vector3 (StarLabel.transform.localPosition.x-33.0f, StarLabel.transform.localPosition.y+32.0f, StarLabel.transform.localPosition.z);
				BuyBut.transform.localPosition = new Vector3 (BuyBut.transform.localPosition.x, BuyBut.transform.localPosition.y+40.0f, BuyBut.transform.localPosition.z);
				BuyCoinLabel.transform.localPosition = new Vector3 (BuyCoinLabel.transform.localPosition.x, BuyCoinLabel.transform.localPosition.y+40.0f, BuyCoinLabel.transform.localPosition.z);
			}else
			{
				StarLabel.transform.localPosition = new Vector3 (StarLabel.transform.localPosition.x-8.0f, StarLabel.transform.localPosition.y, StarLabel.transform.localPosition.z);
			}

		}
		if (Globals.simulate4G || Globals.simulateIPad) {
			// The listed model is excluded here and gets its own adjustment at the end of Start.
			if (!Globals.DeviceModel.Contains ("samsung SM-T530")) {
				VipLabel.transform.localPosition = new Vector3 (VipLabel.transform.localPosition.x + 40.0f, VipLabel.transform.localPosition.y - 5.0f, VipLabel.transform.localPosition.z);
				if (PopUpGame != null) {
					StarLabel.transform.localPosition = new Vector3 (StarLabel.transform.localPosition.x + 53.0f, StarLabel.transform.localPosition.y + 44.0f, StarLabel.transform.localPosition.z);
					BuyBut.transform.localPosition = new Vector3 (BuyBut.transform.localPosition.x, BuyBut.transform.localPosition.y + 40.0f, BuyBut.transform.localPosition.z);
					BuyCoinLabel.transform.localPosition = new Vector3 (BuyCoinLabel.transform.localPosition.x, BuyCoinLabel.transform.localPosition.y + 40.0f, BuyCoinLabel.transform.localPosition.z);
				} else {
					StarLabel.transform.localPosition = new Vector3 (StarLabel.transform.localPosition.x + 58.0f, StarLabel.transform.localPosition.y, StarLabel.transform.localPosition.z);
				}
			}
		}
		// These moves apply only when a PopUpGame is attached. The same two buttons move up by 40
		// in each popup branch.
		if (Globals.DeviceModel.Contains("LGE LG-D")||Globals.DeviceModel.Contains("HTC One_M8") || Globals.DeviceModel.Contains("LGE Nexus 5") || Globals.DeviceModel.Contains("Sony C660") ||  Globals.DeviceModel.Contains("Sony D650") ||
			Globals.AndroidStandard) {
			if(PopUpGame != null)
			{
				StarLabel.transform.localPosition = new Vector3 (StarLabel.transform.localPosition.x+4.0f, StarLabel.transform.localPosition.y+35.0f, StarLabel.transform.localPosition.z);
				BuyBut.transform.localPosition = new Vector3 (BuyBut.transform.localPosition.x, BuyBut.transform.localPosition.y+40.0f, BuyBut.transform.localPosition.z);
				BuyCoinLabel.transform.localPosition = new Vector3 (BuyCoinLabel.transform.localPosition.x, BuyCoinLabel.transform.localPosition.y+40.0f, BuyCoinLabel.transform.localPosition.z);
			}
		}
		// The buy controls stay hidden and unclickable until LayOutTokens enables them.
		BuyCoinLabel.enabled = false;
		BuyBut.enabled = false;
		ColBuyButoon.enabled = false;
		StarLabel.enabled = false;
		VipLabel.enabled = false;
		// The prefab's parts are hidden so clones start hidden until LayOutTokens shows them.
		StoreTokenPrefab.Checkbox.checkSprite.enabled = false;
		StoreTokenPrefab.Background.enabled = false;
		StoreTokenPrefab.Label.enabled = false;
		StoreTokenPrefab.Line.enabled = false;
		PreloaderMark.enabled = false;

		foreach (var t in StoreTokens) {
			t.Checkbox.checkSprite.enabled = false;
			t.Background.enabled = false;
			t.Label.enabled = false;
			t.Line.enabled = false;
			t.PlayerPic.enabled = false;
		}

		if (Globals.DeviceModel.Contains ("samsung SM-T530")) {
			if(PopUpGame != null)
			{
				StarLabel.transform.localPosition = new Vector3 (StarLabel.transform.localPosition.x - 40.0f, StarLabel.transform.localPosition.y + 34.0f, StarLabel.transform.localPosition.z);
				BuyBut.transform.localPosition = new Vector3 (BuyBut.transform.localPosition.x, BuyBut.transform.localPosition.y + 40.0f, BuyBut.transform.localPosition.z);
				BuyCoinLabel.transform.localPosition = new Vector3 (BuyCoinLabel.transform.localPosition.x, BuyCoinLabel.transform.localPosition.y + 40.0f, BuyCoinLabel.transform.localPosition.z);
			}
			// This shift applies with or without a popup. With a popup the net x change is -40 +
			// 54 = +14.
			StarLabel.transform.localPosition = new Vector3 (StarLabel.transform.localPosition.x + 54.0f, StarLabel.transform.localPosition.y, StarLabel.transform.localPosition.z);
		}
	}

	// Update is called once per frame
	void Update () {
		// With an empty list, state stays start and this check repeats every frame until data
		// arrives.
		if (state == State.start && InAppBundleFacebookSlots.Count > 0) {

						// The list is emptied before rebuilding, so only the new rows are
						// referenced.
						StoreTokens.Clear ();

						int countSelect = -1;

						countSelect = 2;
						
						// At most six rows are created, even if the service returns more. Index 2
						// is passed 2; every other row is passed 0.
						for (int i =0; i< InAppBundleFacebookSlots.Count; i++) {
				
								if (i < 6) {

										if (countSelect == i) {
												AddToken (InAppBundleFacebookSlots [i], countSelect);
										} else {
												AddToken (InAppBundleFacebookSlots [i], 0);
										}
								}
			}

			// Only the label, line and picture are shown here; the checkbox sprite and background
			// wait for LayOutTokens.
			foreach(var t in StoreTokens)	{
				t.Label.enabled = true;
				t.Line.enabled = true;
				t.PlayerPic.enabled = true;
			}
		
						
			
			state = State.Idle;


			// state is set to Idle before the coroutine starts, so later frames do not rebuild the
			// rows while they are being laid out.
			StartCoroutine(LayOutTokens());
				}
	}

	/// <summary>
	/// Rows are stacked downward in list order, 100 units apart: row 0 at y = 0, row 1 at -100, row
	/// 2 at -200. x is 50 on 4G or iPad layouts and 0 otherwise. The short wait delays the buy
	/// controls until a later frame, after the rows are visible.
	/// </summary>
	private IEnumerator LayOutTokens()	{
		float y = 0.0f;
		int index = 0;
		foreach (var t in StoreTokens) {
			t.transform.localPosition =  new Vector3 (0.0f, y, 0.0f);
			if (Globals.simulate4G) {
				t.transform.localPosition =  new Vector3 (50.0f, y, 0.0f);
			}
			if (Globals.simulateIPad) {
				t.transform.localPosition = new Vector3 (50.0f, y, 0.0f);
			}
			y -= 100.0f;
			t.Checkbox.checkSprite.enabled = true;
			t.Background.enabled = true;
			t.Label.enabled = true;
			t.Line.enabled = true;
			t.PlayerPic.enabled = true;
			index ++;
		}
		
		
		yield return new WaitForSeconds(0.01f);
		BuyCoinLabel.enabled = true;
		ColBuyButoon.enabled = true;
		BuyBut.enabled = true;
		StarLabel.enabled = true;
		
		
		if(PopUpGame != null)
		{
			// The popup's exit collider is enabled only after the rows and buy controls are shown.
			PopUpGame.PopupExitCol.enabled = true;
		}
	}


	/// <summary>
	/// The clone takes its hidden parts from the prefab and its count from the slot's IsSelected
	/// value. It is parented to this object with a scale of 70 × 70, or 65 × 70 on 4G or iPad
	/// layouts.
	/// </summary>
	public void AddToken(InAppBundleFacebookSlotsBO InAppBundleFacebookSlots, int count)	{
		StoreToken _StoreToken = GameObject.Instantiate(StoreTokenPrefab) as StoreToken;
		
		_StoreToken.InAppBundleFacebookSlots = InAppBundleFacebookSlots;



		_StoreToken.count = InAppBundleFacebookSlots.IsSelected; 

		_StoreToken.BundlePrice = InAppBundleFacebookSlots.BundlePrice;
		
		_StoreToken.transform.parent = transform;
		_StoreToken.transform.localScale = new Vector3 (70.0f, 70.0f, 1.0f);
		if (Globals.simulate4G || Globals.simulateIPad) {
			_StoreToken.transform.localScale = new Vector3 (65.0f, 70.0f, 1.0f);		
		}
		StoreTokens.Add(_StoreToken);
		}

		/// <summary>
		/// The request carries the current session. getUrL is run as a coroutine and passes the
		/// response text to GetAllBundleSaleResolt.
		/// </summary>
		public void GetAllBundleSale ()
		{
			
			
			string httpString = "https://game-api.example/webservice/BundleHandler.ashx?" +
					"Op=GetAllBundleSale" +
					"&Session=" + Globals.client.Session.ToString ();
				

			
					StartCoroutine (Globals.client.getUrL (httpString, GetAllBundleSaleResolt));
			}


		/// <summary>
		/// Each array element becomes one InAppBundleFacebookSlotsBO. The list and state are
		/// assigned only after every element has parsed, so a failing element leaves the previous
		/// data and state untouched.
		/// </summary>
		public	void GetAllBundleSaleResolt(string result)	{
			
			var jsonObjInAppBundle = SimpleJSON.JSON.Parse(result);
			
			List<InAppBundleFacebookSlotsBO> InAppBundleResult = new List<InAppBundleFacebookSlotsBO>();
			
			for (int i = 0; i < jsonObjInAppBundle.Count; i++)
			{
				
				InAppBundleFacebookSlotsBO inApp = new InAppBundleFacebookSlotsBO();
				
				inApp.IsActive = jsonObjInAppBundle[i]["IsActive"].AsBool;
				
				// long.Parse throws on text that is not an integer, and that stops the whole
				// callback.
				inApp.BundleChipsAmount = long.Parse((string)jsonObjInAppBundle[i]["BundleChipsAmount"]);
				
				
				inApp.ProductKey = jsonObjInAppBundle[i]["ProductKey"].AsInt;
				
				inApp.BundleID = (string)jsonObjInAppBundle[i]["BundleID"];
				
				inApp.BundlePrice = (string)jsonObjInAppBundle[i]["BundlePrice"];
				
				inApp.BundleType = jsonObjInAppBundle[i]["BundleType"].AsInt;
				
				inApp.FullDescription = (string)jsonObjInAppBundle[i]["FullDescription"];
				
				inApp.Picture = (string)jsonObjInAppBundle[i]["Picture"];
				inApp.SmallPicture = (string)jsonObjInAppBundle[i]["SmallPicture"];
				
				inApp.AdditionalAmount = long.Parse((string)jsonObjInAppBundle[i]["AdditionalAmount"]);
				
				inApp.BundleDescription = (string)jsonObjInAppBundle[i]["BundleDescription"];

				inApp.FacebookDescription = (string)jsonObjInAppBundle[i]["FacebookDescription"];
				
				inApp.SaleDescription = (string)jsonObjInAppBundle[i]["SaleDescription"];
				
				inApp.StarPoint  = long.Parse((string)jsonObjInAppBundle[i]["StarPoint"]);
				
				inApp.FacebookPrice  = (string)jsonObjInAppBundle[i]["FacebookPrice"];

				inApp.IsSelected  = jsonObjInAppBundle[i]["IsSelected"].AsInt;
				
				// The text must match the exact format: day/month/year with a 12-hour clock and an
				// AM/PM marker, in invariant culture. Any other text makes SaleEnd
				// DateTime.MaxValue, so the sale never appears to end.
				string SaleDate = (string)jsonObjInAppBundle[i]["SaleEndFormat"];
				DateTime parsedDate;
				if (!DateTime.TryParseExact(SaleDate, "dd/MM/yyyy hh:mm:ss tt",CultureInfo.InvariantCulture, DateTimeStyles.None, out parsedDate))
				{
					inApp.SaleEnd = DateTime.MaxValue;
				}else
				{
					inApp.SaleEnd = parsedDate;
				}
				
				
				InAppBundleResult.Add(inApp);

			}
		
		
			InAppBundleFacebookSlots  = InAppBundleResult;
		// Setting start hands the new list to Update, which builds the rows on the next frame.
		state = State.start;
		}



	/// <summary>
	/// StartCoroutine runs DestroyToken up to its first yield at once, so each row's GameObject is
	/// destroyed during this call, front to back.
	/// </summary>
	public void DestroyBundleSale ()
	{
		while (StoreTokens.Count > 0) {
			StoreToken t = StoreTokens[0];
			StoreTokens.RemoveAt(0);
			StartCoroutine(DestroyToken(t));
		}

		StoreTokens.Clear ();
	}
	
	public IEnumerator DestroyToken(StoreToken t)	{
		NGUITools.DestroyImmediate(t.gameObject);
		yield return new WaitForSeconds(0.01f);
	}
}
