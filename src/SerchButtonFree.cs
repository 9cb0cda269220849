/*
 * Works like the gift search button, but for the Facebook friend feed used by FreeCoins1. A click
 * logs an "invite friends" event with "from", "turned" and "friends invited" set to the string
 * "null". It resets the scroll view, then runs OffFreeGift. OffFreeGift hides the FreeCoins1
 * scroll bar, disables and drains ChooseFriendsFaceBook.CheckboxTokenFriendFeed, and hands the
 * query to RefreshTable.
 */
using UnityEngine;
using System.Collections;
using ArabicSupport;
using System.Collections.Generic;
using Prime31;


public class SerchButtonFree : MonoBehaviour
{
	
	public Dictionary<string, string> dict = new Dictionary<string, string> ();
	public Dictionary<string, string> dictAndroid = new Dictionary<string, string>();
	
	public FreeCoins1 FreeCoins1;
	public ChooseFriendsFaceBook ChooseFriendsFaceBook;
	public InputSerchFreeCoins InputSerchFreeCoins;
	
	void Start ()
	{



		// Add would throw if these keys already existed, so they are seeded only when "action" is
		// missing.
		if (!dict.ContainsKey ("action")) {

			dict.Add ("action", "search");
			dictAndroid.Add ("action", "search");
			dict.Add ("from", "null");
			dictAndroid.Add ("from", "null");
			dict.Add ("turned", "null");
			dictAndroid.Add ("turned", "null");
			dict.Add ("friends invited","null");
			dictAndroid.Add ("friends invited","null");
		}
		
		
	}

	void Update ()
	{
		
	}
	
	
	public void OnClick ()
	{
		// New dictionaries on each click keep stale keys out of the logged event.
		dict = new Dictionary<string, string> ();
		dictAndroid = new Dictionary<string, string> ();
		dict ["action"] = "search";
		dictAndroid ["action"] = "search";
		dict ["from"] = "null";
		dictAndroid ["from"] = "null";
		dict ["turned"] = "null";
		dictAndroid ["turned"] = "null";
		dict ["friends invited"] = "null";
		dictAndroid ["friends invited"] = "null";
		Localytics.tagEventWithAttributes ("invite friends", dictAndroid);
		
		
		
		ChooseFriendsFaceBook.ScroolView1.ResetPosition ();
		StartCoroutine (OffFreeGift());
	}
	
	void RefreshTable ()
	{
		ChooseFriendsFaceBook.SearchQuery = FreeCoins1.InputSerchFreeCoins.Label.text;
		// The query is read from FreeCoins1's input label. The literal "..." restores the start
		// state, and anything else switches to startSearch.
		if (ChooseFriendsFaceBook.SearchQuery == "...") {
			
			ChooseFriendsFaceBook.state = ChooseFriendsFaceBook.State.start;
		} else {
			ChooseFriendsFaceBook.state = ChooseFriendsFaceBook.State.startSearch;
		}
		
		
		// The label text is rewritten through ArabicFixer after the query has been copied, so
		// SearchQuery holds the text as it was before fixing.
		InputSerchFreeCoins.Label.text = ArabicFixer.Fix (InputSerchFreeCoins.Label.text, true, false);
		
	}
	
	
	
	
	public IEnumerator OffFreeGift ()
	{
		FreeCoins1.UIScrollBar.foreground.enabled = false;
		FreeCoins1.UIScrollBar.background.enabled = false;

		foreach (CheckboxToken t in ChooseFriendsFaceBook.CheckboxTokenFriendFeed) {
			
			
			t.IsEnabled = false;
		}
		
		// The tokens are disabled first, and removal waits 0.01 s after that.
		yield return new WaitForSeconds (0.01f);
		while( ChooseFriendsFaceBook.CheckboxTokenFriendFeed.Count > 0) {
			CheckboxToken t = ChooseFriendsFaceBook.CheckboxTokenFriendFeed [0];
			ChooseFriendsFaceBook.CheckboxTokenFriendFeed.RemoveAt (0);
			StartCoroutine (DestroyToken (t));	
		}
		ChooseFriendsFaceBook.CheckboxTokenFriendFeed.Clear ();


		RefreshTable ();
	}
	
	
	public IEnumerator DestroyToken (CheckboxToken t)
	{
		// The wait ends only once isPlayerPic becomes true, so a token whose picture never arrives
		// is never destroyed.
		while (!t.isPlayerPic) {
			
			yield return new WaitForSeconds (0.01f);
		}
		
		NGUITools.DestroyImmediate (t.gameObject);		
		yield return new WaitForSeconds (0.01f);
		
	}





}
