/*
 * Drives a VIP upgrade panel with four bundle slots numbered 2 to 5. Assigning a bundle to a slot
 * property shows that slot's sprite, collider and labels and fills in its price and chip count;
 * null hides them. OnClickBuy records the slot, fills the analytics attributes and starts a Soomla
 * market purchase. Start hooks OnMarketPurchase and OnMarketCancelled to the Globals market
 * events, and a purchase passes its URL to the client fetch. CallFBPay and CallFBPayresolt form a
 * Facebook Canvas payment path whose completed result goes to the BundleHandler service for the
 * slot in id.
 */
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;
using System;
using SimpleJSON;

public class BottomVip : MonoBehaviour {
	
	public UISprite PreloaderMark;
	public UILabel LabelPorcahse2;
	public UILabel LabelPorcahse3;
	public UILabel LabelPorcahse4;
	public UILabel LabelPorcahse5;
	public UILabel LabelPrice2;
	public UILabel LabelPrice3;
	public UILabel LabelPrice4;
	public UILabel LabelPrice5;

	public UISprite Update2;
	public UISprite Update3;
	public UISprite Update4;
	public UISprite Update5;
	public Collider Update2Col;
	public Collider Update3Col;
	public Collider Update4Col;
	public Collider Update5Col;

	/// <summary>
	/// Slot number, 2 to 5, of the last buy click; CallFBPayresolt reads it to choose which bundle
	/// to report.
	/// </summary>
	public int id;
	/// <summary>
	/// Analytics attributes with action, package and value keys; Start fills placeholders and
	/// OnClickBuy replaces them with the chosen bundle's details.
	/// </summary>
	public Dictionary<string, string> dict = new Dictionary<string, string>();
	public Dictionary<string, string> dictAndroid = new Dictionary<string, string>();

	InAppBundleFacebookSlotsBO _InAppBundleFacebookSlots2;
	/// <summary>
	/// Null hides slot 2's sprite, collider and labels, which also makes it unclickable. A bundle
	/// shows them, prefixes the price with "$" (a BundlePrice of 4.99 shows as $4.99) and writes
	/// the chip amount.
	/// </summary>
	public InAppBundleFacebookSlotsBO InAppBundleFacebookSlots2
	{
		get
		{
			return _InAppBundleFacebookSlots2;
		}
		set
		{
			if (value != null) 
			{
				Update2.enabled = true;
				Update2Col.enabled = true;
				LabelPorcahse2.enabled = true;
				LabelPrice2.enabled = true;
				LabelPrice2.text = "$" + value.BundlePrice;
				LabelPorcahse2.text = value.BundleChipsAmount.ToString ();
			} else 
			{
				Update2Col.enabled = false;
				Update2.enabled = false;
				LabelPorcahse2.enabled = false;
				LabelPrice2.enabled = false;
			}
			this._InAppBundleFacebookSlots2 = value;
		}
	}


	InAppBundleFacebookSlotsBO _InAppBundleFacebookSlots3;
	/// <summary>
	/// Same show, hide and label rules as slot 2, applied to slot 3's widgets.
	/// </summary>
	public InAppBundleFacebookSlotsBO InAppBundleFacebookSlots3
	{
		get
		{
			return _InAppBundleFacebookSlots3;
		}
		set
		{
			if (value != null) 
			{
				Update3.enabled = true;
				Update3Col.enabled = true;
				LabelPorcahse3.enabled = true;
				LabelPrice3.enabled = true;
				LabelPrice3.text = "$" + value.BundlePrice;
				LabelPorcahse3.text = value.BundleChipsAmount.ToString ();
			} else 
			{
				Update3Col.enabled = false;
				Update3.enabled = false;
				LabelPorcahse3.enabled = false;
				LabelPrice3.enabled = false;
			}
			this._InAppBundleFacebookSlots3 = value;
		}
	}

	InAppBundleFacebookSlotsBO _InAppBundleFacebookSlots4;
	/// <summary>
	/// Same show, hide and label rules as slot 2, applied to slot 4's widgets.
	/// </summary>
	public InAppBundleFacebookSlotsBO InAppBundleFacebookSlots4
	{
		get
		{
			return _InAppBundleFacebookSlots4;
		}
		set
		{
			if (value != null) 
			{
				Update4.enabled = true;
				Update4Col.enabled = true;
				LabelPorcahse4.enabled = true;
				LabelPrice4.enabled = true;
				LabelPrice4.text = "$" + value.BundlePrice;
				LabelPorcahse4.text = value.BundleChipsAmount.ToString ();
			} else 
			{
				Update4Col.enabled = false;
				Update4.enabled = false;
				LabelPorcahse4.enabled = false;
				LabelPrice4.enabled = false;
			}
			this._InAppBundleFacebookSlots4 = value;
		}
	}

	InAppBundleFacebookSlotsBO _InAppBundleFacebookSlots5;
	/// <summary>
	/// Same show, hide and label rules as slot 2, applied to slot 5's widgets.
	/// </summary>
	public InAppBundleFacebookSlotsBO InAppBundleFacebookSlots5
	{
		get
		{
			return _InAppBundleFacebookSlots5;
		}
		set
		{
			if (value != null) 
			{
				Update5.enabled = true;
				Update5Col.enabled = true;
				LabelPorcahse5.enabled = true;
				LabelPrice5.enabled = true;
				LabelPrice5.text = "$" + value.BundlePrice;
				LabelPorcahse5.text = value.BundleChipsAmount.ToString ();
			} else 
			{
				Update5Col.enabled = false;
				Update5.enabled = false;
				LabelPorcahse5.enabled = false;
				LabelPrice5.enabled = false;
			}
			this._InAppBundleFacebookSlots5 = value;
		}
	}
	void Start()
	{
		// The Globals market event handlers are cleared before this panel adds its own purchase
		// and cancel handlers.
		Globals.ClearMarketPurchaseEvent ();
		Globals.ClearMarketCancelledEvent ();
		Globals.runOnMarketPurchaseEvent += OnMarketPurchase;
		Globals.runOnMarketCancelledEvent += OnMarketCancelled;

		
		// Dictionary.Add throws on a duplicate key, so the placeholders are added only while
		// "action" is absent; the check covers dictAndroid too, which is filled in step.
		if (!dict.ContainsKey ("action")) {
			dict.Add ("action", "upgrade");
			dictAndroid.Add ("action", "upgrade");
			dict.Add ("package", "null");
			dictAndroid.Add ("package", "null");
			dict.Add ("value", "null");
			dictAndroid.Add ("value", "null");
		}

		// Every slot starts hidden and unclickable until its bundle property gets a non-null
		// value.
		Update2.enabled = false;
		Update3.enabled = false;
		Update4.enabled = false;
		Update5.enabled = false;
		Update2Col.enabled = false;
		Update3Col.enabled = false;
		Update4Col.enabled = false;
		Update5Col.enabled = false;
		
	}
	
	/// <summary>
	/// Hides the preloader shown by OnClickBuy and fetches the given URL, with
	/// Globals.ShoppingAtTheFacebookStoreresolt handling the response.
	/// </summary>
	public void OnMarketPurchase(string Url1)
	{
		PreloaderMark.enabled = false;
		StartCoroutine (Globals.client.getUrL (Url1, Globals.ShoppingAtTheFacebookStoreresolt));
	}
	/// <summary>
	/// A cancelled purchase only hides the preloader.
	/// </summary>
	public void OnMarketCancelled()
	{
		PreloaderMark.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// i should be 2 to 5 with that slot's bundle set; a null bundle throws on its first field
	/// access. For any other i, only the preloader and flags change, and analytics is tagged with
	/// whatever dictAndroid already holds.
	/// </summary>
	public void OnClickBuy(int i)
	{
		PreloaderMark.enabled = true;
		Globals.lastestbuypopupname = string.Empty;
		Globals.buyFromVip = true;
		id = i;
		// Each branch rebuilds both dictionaries rather than editing them, then buys using
		// BundleID with every double quote removed, so a stored "\"abc\"" becomes abc, passed as
		// both arguments.
		if (i == 2) 
		{
			dict = new Dictionary<string, string> ();
			dictAndroid = new Dictionary<string, string> ();
			dict["action"] = "upgrade";
			dictAndroid["action"] = "upgrade";
			dict["package"] = _InAppBundleFacebookSlots2.BundleDescription;
			dictAndroid ["package"] = _InAppBundleFacebookSlots2.BundleDescription;
			dict["value"] = _InAppBundleFacebookSlots2.BundlePrice;
			dictAndroid ["value"] = _InAppBundleFacebookSlots2.BundlePrice;
			Soomla.Store.SoomlaStore.StartIabServiceInBg ();
			Soomla.Store.SoomlaStore.BuyMarketItem (_InAppBundleFacebookSlots2.BundleID.Replace ("\"", string.Empty), _InAppBundleFacebookSlots2.BundleID.Replace ("\"", string.Empty));
		}
		if (i == 3) 
		{
			dict = new Dictionary<string, string> ();
			dictAndroid = new Dictionary<string, string> ();
			dict["action"] = "upgrade";
			dictAndroid["action"] = "upgrade";
			dict["package"] = _InAppBundleFacebookSlots3.BundleDescription;
			dictAndroid ["package"] = _InAppBundleFacebookSlots3.BundleDescription;
			dict["value"] = _InAppBundleFacebookSlots3.BundlePrice;
			dictAndroid ["value"] = _InAppBundleFacebookSlots3.BundlePrice;
			Soomla.Store.SoomlaStore.StartIabServiceInBg ();
			Soomla.Store.SoomlaStore.BuyMarketItem (_InAppBundleFacebookSlots3.BundleID.Replace ("\"", string.Empty), _InAppBundleFacebookSlots3.BundleID.Replace ("\"", string.Empty));
		}
		if (i == 4) 
		{
			dict = new Dictionary<string, string> ();
			dictAndroid = new Dictionary<string, string> ();
			dict["action"] = "upgrade";
			dictAndroid["action"] = "upgrade";
			dict["package"] = _InAppBundleFacebookSlots4.BundleDescription;
			dictAndroid ["package"] = _InAppBundleFacebookSlots4.BundleDescription;
			dict["value"] = _InAppBundleFacebookSlots4.BundlePrice;
			dictAndroid ["value"] = _InAppBundleFacebookSlots4.BundlePrice;
			Soomla.Store.SoomlaStore.StartIabServiceInBg ();
			Soomla.Store.SoomlaStore.BuyMarketItem (_InAppBundleFacebookSlots4.BundleID.Replace ("\"", string.Empty), _InAppBundleFacebookSlots4.BundleID.Replace ("\"", string.Empty));
		}
		if (i == 5) 
		{
			dict = new Dictionary<string, string> ();
			dictAndroid = new Dictionary<string, string> ();
			dict["action"] = "upgrade";
			dictAndroid["action"] = "upgrade";
			dict["package"] = _InAppBundleFacebookSlots5.BundleDescription;
			dictAndroid ["package"] = _InAppBundleFacebookSlots5.BundleDescription;
			dict["value"] = _InAppBundleFacebookSlots5.BundlePrice;
			dictAndroid ["value"] = _InAppBundleFacebookSlots5.BundlePrice;
			Soomla.Store.SoomlaStore.StartIabServiceInBg ();
			Soomla.Store.SoomlaStore.BuyMarketItem (_InAppBundleFacebookSlots5.BundleID.Replace ("\"", string.Empty), _InAppBundleFacebookSlots5.BundleID.Replace ("\"", string.Empty));
		}
		// Runs after whichever branch ran and passes only dictAndroid; dict is filled in step but
		// not sent here.
		Prime31.Localytics.tagEventWithAttributes ("vip", dictAndroid);

	}


	/// <summary>
	/// Opens the Facebook Canvas payment dialog for a quantity of 1 with the order URL built from
	/// bundleid, and routes the result to CallFBPayresolt. If the game is not full screen, it then
	/// sets a 1920x1080 windowed resolution at a 75 Hz preferred refresh rate.
	/// </summary>
	void CallFBPay(string bundleid)
	{
		var url = "https://game-host.example/testwebservice/payments_get_items1.ashx?order_info=" + bundleid;
		
		Facebook.FacebookDelegate FBPay = CallFBPayresolt;

		FB.Canvas.Pay(url, "purchaseitem", 1, null, null, null, null, null, FBPay);
		if(!Screen.fullScreen) Screen.SetResolution(1920, 1080, false, 75);
	}

    /// <summary>
    /// Hides the preloader, then continues only when the parsed status is "completed". The signed
    /// request and the quote-stripped BundleID of the slot in id go into the BundleHandler URL; if
    /// id is outside 2 to 5, url stays empty and is still passed to getUrL.
    /// </summary>
    public void CallFBPayresolt(FBResult r)
    {
        PreloaderMark.enabled = false;
        var N = JSON.Parse(r.Text);

        string status = N["status"];

        if (status == "completed")
        {

            string signed_request = N["signed_request"];

            string url = string.Empty;

            if (id == 2)
            {
                url = "https://game-host.example/testwebservice/BundleHandler.ashx?Op=ShoppingAtTheFacebookStore&Session=" + Globals.client.Session.ToString() + "&BundleID=" + _InAppBundleFacebookSlots2.BundleID.Replace("\"", string.Empty) + "&signature=" + signed_request;
            }
            if (id == 3)
            {
                url = "https://game-host.example/testwebservice/BundleHandler.ashx?Op=ShoppingAtTheFacebookStore&Session=" + Globals.client.Session.ToString() + "&BundleID=" + _InAppBundleFacebookSlots3.BundleID.Replace("\"", string.Empty) + "&signature=" + signed_request;
            }
            if (id == 4)
            {
                url = "https://game-host.example/testwebservice/BundleHandler.ashx?Op=ShoppingAtTheFacebookStore&Session=" + Globals.client.Session.ToString() + "&BundleID=" + _InAppBundleFacebookSlots4.BundleID.Replace("\"", string.Empty) + "&signature=" + signed_request;
            }
            if (id == 5)
            {
                url = "https://game-host.example/testwebservice/BundleHandler.ashx?Op=ShoppingAtTheFacebookStore&Session=" + Globals.client.Session.ToString() + "&BundleID=" + _InAppBundleFacebookSlots5.BundleID.Replace("\"", string.Empty) + "&signature=" + signed_request;
            }

            StartCoroutine(Globals.client.getUrL(url, Globals.ShoppingAtTheFacebookStoreresolt));
        }
    }

}
