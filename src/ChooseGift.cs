/*
 * Lists the player's received gifts as rows, lets them be collected one at a time or all at once,
 * and adds the cash the server returns with a gradual count-up. Setting state to start makes
 * Update rebuild the rows from CollectGifts1.MyGifts through AddToken, which clones the prefab and
 * starts picture downloads, and LayOutTokens stacks the rows. A click on a row sends ApplyMyGift,
 * whose reply starts CountUpCash and BlinkSymbol while BlinkRewardThenRemove flashes the reward
 * and removes the row. GiftUserIdList sends gifts back grouped by gift id, applies every gift in
 * one request and sends Facebook app requests. CountUpCash and OnDestroy share the counting field,
 * which holds credit not yet added to the cash.
 */
using ArabicSupport;
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using Facebook;
using SimpleJSON;


public class ChooseGift : MonoBehaviour
{
 
    /// <summary>
    /// Update acts only on start and then sets Idle; this class never reads stop.
    /// </summary>
    public enum State { Idle, start, stop }
    private const char FirstHebChar = 'א';
    private const char LastHebChar = 'ת';

	public GiftToken GiftTokenPrefab;
	public CollectGifts1 CollectGifts1;
	public CollectGift CollectGift;
	public Popup Popup;
	public Menu Menu;
	public State state;
	public UISlicedSprite Symbol;
	public AudioSource AudioCashWinning;
	/// <summary>
	/// Event parameters passed to Popup.SendEventsToLocalytics; GiftUserIdList replaces both
	/// dictionaries with new ones each time it runs.
	/// </summary>
	public Dictionary<string, string> dict = new Dictionary<string, string>();
	public Dictionary<string, string> dictAndroid = new Dictionary<string, string>();
    public List<GiftToken> GiftTokens = new List<GiftToken>();
    /// <summary>
    /// A fixed culture, so amounts always use a comma group separator and a dot decimal point,
    /// whatever the device's locale.
    /// </summary>
    private System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-us");

	void Start ()
	{
		// Dictionary.Add throws on a key that is already there, so the key is added only when it
		// is missing.
		if (!dict.ContainsKey("action"))
		{
			dict.Add("action", "collect & send back all");
			dictAndroid.Add("action", "collect & send back all");
		}
		// The template's renderers are turned off so the prefab itself stays hidden; clones start
		// in this state, and Update and LayOutTokens switch on the parts each row shows.
		GiftTokenPrefab.GiftPic.enabled = false;
		GiftTokenPrefab.PlayerPic.enabled = false;
		GiftTokenPrefab.LabelGift.enabled = false;
		GiftTokenPrefab.Label.enabled = false;
		GiftTokenPrefab.Line.enabled = false;
		GiftTokenPrefab.CollectGift.enabled = false;
		GiftTokenPrefab.SendBackGiftList.BackGif.enabled = false;
	}

	/// <summary>
	/// Polls Popup.bol every 0.2 s, then resets it so the next wait does not pass at once.
	/// int.Parse throws on text that is not a whole number, so the -1 test skips only an id of
	/// "-1".
	/// </summary>
	private IEnumerator WaitDelete(string giftuserid)
	{
		while (!Popup.bol)
		{
			yield return new WaitForSeconds(0.2f);
		}
		Popup.bol = false;
		int giftuserid1 = -1;
		giftuserid1 = int.Parse(giftuserid);
		if (giftuserid1 != -1)
		{
			ApplyMyGift(giftuserid1, 1);
			Popup.OffGiftNew();
			Menu.GetMyGiftsCountAppId();

		}
	}

	/// <summary>
	/// OnClick appends to this field; GiftUserIdList builds its own local list of the same name and
	/// does not read this one.
	/// </summary>
	public List<string> FacebookIds = new List<string>();
	/// <summary>
	/// Rows whose GiftUserId is -1 are ignored. The server request goes out at once, while the row
	/// is removed only after the blink finishes.
	/// </summary>
	public void OnClick( GiftToken giftToken)
	{
		if (giftToken.myGiftBO.GiftUserId != -1)
		{
			if(giftToken.myGiftBO.FacebookID != string.Empty && giftToken.myGiftBO.FacebookID != null)
			{
				FacebookIds.Add(giftToken.myGiftBO.FacebookID);
			}
			ApplyMyGift(giftToken.myGiftBO.GiftUserId, 1);
			StartCoroutine(BlinkRewardThenRemove(giftToken));
		}

	}

	/// <summary>
	/// The reward label and coin are hidden for 1 s and then toggled every 0.5 s, ending visible
	/// for a final 0.5 s, which is about 3.5 s in all.
	/// </summary>
	private IEnumerator BlinkRewardThenRemove(GiftToken giftToken)
	{
		CollectGifts1.Label.enabled = false;
		CollectGifts1.Coin.enabled = false;
		yield return new WaitForSeconds(1f);
		CollectGifts1.Label.enabled = true;
		CollectGifts1.Coin.enabled = true;
		yield return new WaitForSeconds(0.5f);
		CollectGifts1.Label.enabled = false;
		CollectGifts1.Coin.enabled = false;
		yield return new WaitForSeconds(0.5f);
		CollectGifts1.Label.enabled = true;
		CollectGifts1.Coin.enabled = true;
		yield return new WaitForSeconds(0.5f);
		CollectGifts1.Label.enabled = false;
		CollectGifts1.Coin.enabled = false;
		yield return new WaitForSeconds(0.5f);
		CollectGifts1.Label.enabled = true;
		CollectGifts1.Coin.enabled = true;
		yield return new WaitForSeconds(0.5f);

		// Starting DestroyToken does not wait for it, so the list removals below run in the same
		// frame.
		StartCoroutine(Popup.DestroyToken(giftToken));



		// The gift is removed from both the data list and the row list so they stay in step before
		// the rows are laid out again.
		CollectGifts1.MyGifts.Remove(giftToken.myGiftBO);
		GiftTokens.Remove(giftToken);
		Menu.GetMyGiftsCountAppId();
		StartCoroutine(LayOutTokens());
		CollectGifts1.Label.enabled = false;
		CollectGifts1.Coin.enabled = false;


	}
   
   
    /// <summary>
    /// The server's reply goes to ApplyMyGiftResult1; the request always carries level 1.
    /// </summary>
    public void ApplyMyGift(int GiftUserId,int Level)
    {
        var url = "https://game-server.example/webservice/FriendAndGiftHandler.ashx?Op=ApplyMyGift&GiftUserId=" + GiftUserId + "&Level=1";
		StartCoroutine(Globals.client.getUrL(url, ApplyMyGiftResult1));
    }
  
	private void ApplyMyGiftResult1(string result) {
		// long.Parse throws when Amount is missing or is not a whole number.
		JSONNode job = JSON.Parse(result);
		GiftShareResponseBO giftShareResponse = new GiftShareResponseBO();
		giftShareResponse.Amount = long.Parse(job["Amount"]);
		giftShareResponse.ProductKey = job["ProductKey"].AsInt;
		// "N01" formats with one decimal place and group separators, and ".0" is then stripped:
		// 1500 becomes "1,500.0" and then "1,500".
		CollectGifts1.Label.text = giftShareResponse.Amount.ToString("N01", ci).Replace(".0", string.Empty);
		if (giftShareResponse.Amount > 0) {
			AudioCashWinning.Play();
			// The count-up and the symbol blink run side by side as separate coroutines.
			StartCoroutine(CountUpCash(giftShareResponse.Amount));
			StartCoroutine(BlinkSymbol());
		}
	}

	/// <summary>
	/// Three off-then-on cycles of 0.5 s each; the symbol ends visible.
	/// </summary>
	IEnumerator BlinkSymbol() {
		Symbol.enabled = false;
		yield return new WaitForSeconds(0.5f);
		Symbol.enabled = true;
		yield return new WaitForSeconds(0.5f);
		Symbol.enabled = false;
		yield return new WaitForSeconds(0.5f);
		Symbol.enabled = true;
		yield return new WaitForSeconds(0.5f);
		Symbol.enabled = false;
		yield return new WaitForSeconds(0.5f);
		Symbol.enabled = true;
	}

	// The part of a credited amount not yet counted into the cash; it is added at once when the
	// lobby closes before the count-up ends.
	private long counting;

	/// <summary>
	/// The coroutines of a destroyed MonoBehaviour stop, so without this the uncounted part of a
	/// credit would never reach the cash.
	/// </summary>
	void OnDestroy()
	{
		Globals.client.uGameBO.UserCash += counting;
	}

	/// <summary>
	/// The whole amount goes into counting first, then is paid out in steps of Amount/100 (at least
	/// 1). For example, 250 gives a step of 2 and 125 increments. Each wait lasts at least one
	/// frame, so the cash rises by about one step per frame.
	/// </summary>
	private IEnumerator CountUpCash(long Amount)
	{
		List<long> steps = new List<long>();
		counting += Amount;
		long step = Amount / 100;
		if (step == 0)
		{
			step = 1;
		}
		while (Amount > 0)
		{
			if (Amount > step)
			{
				steps.Add(step);
				Amount -= step;
			}
			else
			{
				steps.Add(Amount);
				Amount = 0 ;
			}
		}
		foreach (var item in steps)
		{
			Globals.client.uGameBO.UserCash += item;
			counting -= item;
			yield return new WaitForSeconds(0.001f);
		}
	}

	/// <summary>
	/// Passes the recipients and gift id to the menu's share call; the reply goes to
	/// setGiftToMyFriendsResult.
	/// </summary>
	private void setGiftToMyFriends(List<string> MyFriends, int GiftId)
	{
		Popup.Menu.WebShareJsonForGifts(MyFriends, GiftId, null, setGiftToMyFriendsResult);
	}

	private void setGiftToMyFriendsResult(string result)
	{
		 
	}

	/// <summary>
	/// Gift-back rows are grouped by GiftID. Gift 3 for users 10 and 11 and gift 5 for user 12 give
	/// two share calls: (["10","11"], 3) and (["12"], 5). All gift user ids then go in one request,
	/// and the lists are cleared without waiting for any reply.
	/// </summary>
	public void GiftUserIdList()
	{
		dict = new Dictionary<string, string>();
		dictAndroid = new Dictionary<string, string>();
		if (GiftTokens.Count > 0)
		{
			AppsFlyer.trackEvent("send gifts", "send gifts");
			dict["action"] = "collect & send back all";
			dictAndroid["action"] = "collect & send back all";
			Popup.SendEventsToLocalytics(dict, dictAndroid);
			var giftBackUsers = new Dictionary<int, List<string>>();
			foreach (var t in GiftTokens)
			{
				if (t.myGiftBO.isGiftBack)
				{
					if (!giftBackUsers.ContainsKey(t.myGiftBO.GiftID))
					{
						giftBackUsers.Add(t.myGiftBO.GiftID, new List<string>());
					}
					giftBackUsers[t.myGiftBO.GiftID].Add(t.myGiftBO.UserID.ToString());
				}
			}
			foreach (var item in giftBackUsers)
			{
				setGiftToMyFriends(item.Value, item.Key);
			}
		}
		if (GiftTokens.Count > 0)
		{
			List<int> GiftUserIds = new List<int>();
			// This local list hides the FacebookIds field, so ids gathered by OnClick are not sent
			// here.
			List<string> FacebookIds = new List<string>();
			foreach (GiftToken t in GiftTokens)
			{
				GiftUserIds.Add(t.myGiftBO.GiftUserId);
				if(t.myGiftBO.FacebookID != string.Empty && t.myGiftBO.FacebookID !=null)
				{
					FacebookIds.Add(t.myGiftBO.FacebookID);
				}
			}
			if (GiftUserIds.Count > 0)
			{
				ApplyMyGiftS(GiftUserIds, 1);
			}
			if (FacebookIds.Count > 0)
			{
				CallAppRequestAsDirectRequest(FacebookIds);
			}
			if (GiftUserIds.Count > 0)
			{
				StartCoroutine(Popup.OffGiftCollect());
			}

			CollectGifts1.MyGifts.Clear();
			GiftUserIds.Clear();
			GiftTokens.Clear();
			FacebookIds.Clear();
			Popup.HideBackground.enabled = false;
			Menu.NumberGiftsLabel.text = "0";
		}
	}

	private void ApplyMyGiftsResult(string result)
	{
		JSONNode job = JSON.Parse(result);
		GiftShareResponseBO giftShareResponse = new GiftShareResponseBO();
		giftShareResponse.Amount = long.Parse(job["Amount"]);
		giftShareResponse.ProductKey = job["ProductKey"].AsInt;
		if (giftShareResponse.Amount > 0)
		{
			AudioCashWinning.Play();
			StartCoroutine(CountUpCash(giftShareResponse.Amount));
			StartCoroutine(BlinkSymbol());
		}
	}

	public string DirectRequestTitle = "Slot & Party";
	public string DirectRequestMessage = Globals.facebookName + " sent you a gift, now click to collect it!";
	public List<string> facebook = new List<string>();
	/// <summary>
	/// The ids are joined with commas onto DirectRequestTo and split back into an array. ["a","b"]
	/// becomes "a,b" and then {"a","b"}. DirectRequestTo is emptied only in Callback, so ids from
	/// an earlier request still waiting on its reply are included too.
	/// </summary>
	public void CallAppRequestAsDirectRequest(List<string> facebook1)
	{
		// facebook keeps the caller's list itself, not a copy, so clearing either one clears both.
		facebook = facebook1;
		foreach (var fb in facebook)
		{
			if (DirectRequestTo == string.Empty)
			{
				DirectRequestTo = fb;
			}
			else
			{
				DirectRequestTo = DirectRequestTo + "," + fb;
			}
		}


		if (DirectRequestTo == string.Empty)
		{
			throw new ArgumentException("\"To Comma Ids\" must be specificed", "to");
		}
		FB.AppRequest(DirectRequestMessage,
			DirectRequestTo.Split(new char[] { ',' }), null, null, null,
			string.Empty, "Slot & Party", Callback);
	}

	public string DirectRequestTo = string.Empty;
	/// <summary>
	/// Without a "cancelled" key in the reply and with ids still in facebook, the collect popup is
	/// closed. The target string and the list are reset either way.
	/// </summary>
	private void Callback(FBResult result)
	{
		DirectRequestTo = string.Empty;
		JSONNode job = JSON.Parse(result.Text);
		if (!job.ContainsKey("cancelled"))
		{
			if (facebook.Count != 0)
			{
				StartCoroutine(Popup.OffGiftCollect());
			}
			
		}
		facebook.Clear();
	}

	/// <summary>
	/// Ids are joined with "G" between them, using i to mark the first one: [4, 9, 12] gives
	/// "4G9G12".
	/// </summary>
	private void ApplyMyGiftS(List<int> GiftUserId, int Level)
	{
		string url = "https://game-server.example/webservice/FriendAndGiftHandler.ashx?Op=ApplyMyGiftS&Level=" + Level + "&GiftUserId=";
		int i = 0;
		foreach (int item in GiftUserId)
		{
			if (i == 0)
			{
				i = 1;
				url += item;
			}
			else
			{
				url += "G" + item;
			}
		}

		StartCoroutine(Globals.client.getUrL(url, ApplyMyGiftsResult));
	}

	void Update()
	{
		// state is set back to Idle below, so the rows are rebuilt once for each time it is set to
		// start, not on every frame.
		if(state == State.start)
		{
            Popup.isChooseGift = false;
			 
    		// GiftTokens is emptied before the rebuild so rows are not listed twice.
    		GiftTokens.Clear();
    		// The data list is sorted in place by nickname, so rows appear in name order and
    		// CollectGifts1.MyGifts keeps that order too.
    		CollectGifts1.MyGifts.Sort((p1, p2) => p1.Nickname.CompareTo(p2.Nickname));
    		CollectGifts1.UIScrollBar.foreground.enabled = true;
    		CollectGifts1.UIScrollBar.background.enabled = true;
    		foreach (var s in CollectGifts1.MyGifts)
    		{
    			AddToken(s.Nickname, s.UserPictureUrl, s.FacebookID,
    				s.UserID.ToString(), s.PicUrl, s.Description, s.GiftUserId.ToString(), s.GiftID.ToString(), s.isGiftBack, s);
    		}

            Popup.isChooseGift = true;
    		foreach (var item in GiftTokens)
    		{
    			item.Label.enabled = true;
    			item.Line.enabled = true;
    			item.PlayerPic.enabled = true;
    		}

    		state = State.Idle;

    		StartCoroutine(LayOutTokens());

		}
	}

	/// <summary>
	/// Rows are placed 80 units apart going down from 0, so the third row sits at y -160. After a
	/// short wait the popup's exit collider is turned on.
	/// </summary>
	IEnumerator LayOutTokens() {
		float Y = 0;
		int index = 0;

		foreach (var t in GiftTokens)
		{
			t.transform.localPosition = new Vector3(0, Y, -62);
            Y = Y - 80;
			t.Label.enabled = true;
			t.Line.enabled = true;
			t.PlayerPic.enabled = true;
			t.GiftPic.enabled = true;
			t.LabelGift.enabled = true;
			t.CollectGift.enabled = false;
			index++;
		}
		yield return new WaitForSeconds(0.01f);
		Popup.PopupExitCol.enabled = true;
	}


    /// <summary>
    /// Both bounds are inclusive character codes.
    /// </summary>
    private bool IsHebrew(char c)
    {
        return c >= FirstHebChar && c <= LastHebChar;
    }

    /// <summary>
    /// The send-back sprite and its collider are turned off in both branches; only the isGiftBack
    /// flag differs.
    /// </summary>
    public void AddToken(string Nickname, string UserPictureUrl,string FacebookID, string UserID, string PicUrl, string Description,string GiftUserId ,string GiftID, bool isGiftBack, MyGiftBO MyGift)
    {
        GiftToken giftToken = Instantiate(GiftTokenPrefab) as GiftToken;
		if (isGiftBack)
		{
			giftToken.CollectGiftList.isGiftBack = true;
			giftToken.SendBackGiftList.BackGif.enabled = false;
			giftToken.SendBackGiftList.BackGifCol.enabled = false;
		}
		else
		{
			giftToken.CollectGiftList.isGiftBack = false;
			giftToken.SendBackGiftList.BackGif.enabled = false;
			giftToken.SendBackGiftList.BackGifCol.enabled = false;
		}
		bool hebrew = false;
        // A name counts as Hebrew when any of its characters is a Hebrew letter.
        if (Nickname != null)
        {
            foreach (var t in Nickname)
            {
                hebrew = hebrew || IsHebrew(t);
            }
        }
    
        // The whole name is reversed character by character, digits and Latin letters included:
        // "אב1" becomes "1בא".
        if (hebrew)
        {
            string newNickName=String.Empty;
            foreach (var t in Nickname)
            {
                newNickName = t + newNickName;
            }
            Nickname = newNickName;
        }
		giftToken.Label.text = Nickname;
		giftToken.PlayerPicString = UserPictureUrl;
        giftToken.transform.parent = transform;
		giftToken.facebookid = FacebookID;
		giftToken.GiftPicString = PicUrl;
		giftToken.LabelGift.text = Description;
		giftToken.CollectGiftList.userid = UserID;
		giftToken.CollectGiftList.giftid = GiftID;
		giftToken.CollectGiftList.giftToken = giftToken;
		giftToken.myGiftBO = MyGift;
		giftToken.transform.localScale =new Vector3(24, 24, 0);
		string PlayerPicString = string.Empty;

		// When there is a Facebook id, the row fetches its own picture through GetTextureFacebook,
		// and the local string stays empty. isPlayerPic is then set here at once, just as it is
		// when there is no picture source at all.
		if ((giftToken.facebookid != null && giftToken.facebookid != string.Empty) || (giftToken.PlayerPicString != null && giftToken.PlayerPicString != string.Empty))
		{
			if (giftToken.facebookid != null && giftToken.facebookid != string.Empty)
			{
				giftToken.GetTextureFacebook(giftToken.PlayerPicString);
			}
			else
			{
				PlayerPicString = giftToken.PlayerPicString;
			}
		}

		if (PlayerPicString != string.Empty)
		{
			StartCoroutine(getUrL(PlayerPicString, GetTexture, giftToken));
		}
		else
		{
			giftToken.isPlayerPic = true;
		}


		// Without a gift picture URL the row is marked as having its gift picture at once, so it
		// is not left waiting for a download.
		if (PicUrl != null && PicUrl != string.Empty)
		{
			StartCoroutine(getUrL(PicUrl, GetTextureGift, giftToken));
		}
		else
		{
			giftToken.isGiftPic = true;
		}

		GiftTokens.Add(giftToken);

    }

	private readonly object objLock = new object();
	/// <summary>
	/// Waits until the download finishes and passes the texture, or null on error, to the callback,
	/// then disposes of the request.
	/// </summary>
	public IEnumerator getUrL(string Url, GetPic Callback, GiftToken t)
	{
		lock (objLock)
		{
			Texture2D temp = null;

			var www = new WWW(Url);
			while (!www.isDone)
				yield return www;
			if (www.error == null)
			{
				temp = www.texture;

			}
			// A failed download calls back with no picture, so the matching isPlayerPic or
			// isGiftPic still becomes true.
			if (Callback != null)
				Callback(t, temp);
			www.Dispose();
		}


	}

	/// <summary>
	/// Callback type for getUrL: it gets the row and the downloaded texture, which is null when the
	/// download failed.
	/// </summary>
	public delegate void GetPic(GiftToken t, Texture2D pic);

	public void GetTexture(GiftToken t, Texture2D pic)
	{
		// Without the shader or a picture the picture is skipped, but the flag is still set so the
		// row is not left waiting.
		var unlitShader = Shader.Find("Unlit/Transparent Colored");
		if (unlitShader != null && pic != null)
		{
			// A new material is made for each picture and shown at three times its scale.
			Material mat = new Material(unlitShader);
			mat.mainTexture = pic;
            t.PlayerPic.material = mat;
            t.PlayerPic.transform.localScale = new Vector3(3, 3, 0);
		}
		t.isPlayerPic = true;
	
	}

	public void GetTextureGift(GiftToken t, Texture2D pic)
	{
		var unlitShader = Shader.Find("Unlit/Transparent Colored");
		if (unlitShader != null && pic != null)
		{
			Material mat = new Material(unlitShader);
			mat.mainTexture = pic;
			t.GiftPic.material = mat;
            t.GiftPic.transform.localScale = new Vector3(3, 3, 0);
		}
		t.isGiftPic = true;

	}
}
