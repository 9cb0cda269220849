/*
 * Handles the search button above the gift friend list. A click logs a "send gifts" analytics
 * event, resets the scroll view and starts OffGift. OffGift disables the checkbox tokens in
 * ChooseFriends, empties that list and then calls RefreshTable, so the new search state is set
 * only once the old tokens are gone from the list. Each token is destroyed by its own DestroyToken
 * coroutine, which may still be running after OffGift ends.
 */
using UnityEngine;
using System.Collections;
using ArabicSupport;
using System.Collections.Generic;
using Prime31;


public class SerchButton : MonoBehaviour {
	
	public Dictionary<string, string> dict = new Dictionary<string, string>();
	public Dictionary<string, string> dictAndroid = new Dictionary<string, string>();

	public GiftStepNew GiftStepNew;
	public ChooseFriends ChooseFriends;
	public InputSerchSendGift InputSerchSendGift;

	void Start()
	{
		
		// The guard stops Dictionary.Add from throwing on duplicate keys when the default entries
		// are already present.
		if (!dict.ContainsKey ("action")) {
			dict.Add("action","search");
			dictAndroid.Add("action","search");
			dict.Add("gift","null");
			dictAndroid.Add("gift","null");
			dict.Add("turned","null");
			dictAndroid.Add("turned","null");
			dict.Add("to","null");
			dictAndroid.Add("to","null");
		}
		
		
	}
	
	void Update () 
	{

	}
	
	
	public void OnClick()
	{
		// Both dictionaries are rebuilt on every click, so the event carries exactly these four
		// keys. Only dictAndroid is sent.
		dict = new Dictionary<string, string> ();
		dictAndroid = new Dictionary<string, string> ();
		dict ["action"] = "search";
		dictAndroid ["action"] = "search";
		dict ["gift"] = "null";
		dictAndroid ["gift"] = "null";
		dict ["turned"] = "null";
		dictAndroid ["turned"] = "null";
		dict ["to"] = "null";
		dictAndroid ["to"] = "null";
		Localytics.tagEventWithAttributes ("send gifts", dictAndroid);
		
		ChooseFriends.ScroolView1.ResetPosition ();
		StartCoroutine (OffGift());
	}

	void RefreshTable()
	{
		ChooseFriends.SearchQuery = GiftStepNew.InputSerchSendGift.Label.text;
		// A query of "..." puts ChooseFriends back in its start state. Any other text starts a
		// search.
		if (ChooseFriends.SearchQuery == "...") {
			ChooseFriends.state = ChooseFriends.State.start;
		} else {
			ChooseFriends.state = ChooseFriends.State.startSearch;
		}
		InputSerchSendGift.Label.text = ArabicFixer.Fix (InputSerchSendGift.Label.text, true, false);
		
	}




	public IEnumerator OffGift()
	{
		GiftStepNew.UIScrollBar.foreground.enabled = false;
		GiftStepNew.UIScrollBar.background.enabled = false;
		

		foreach(CheckboxToken t in  ChooseFriends.CheckboxTokens)
		{

			t.IsEnabled = false;
		}	

		
		
		yield return new WaitForSeconds(0.01f);
		while( ChooseFriends.CheckboxTokens.Count > 0)
		{
			// Each token is removed from the list before its destroy coroutine starts. The loop
			// therefore ends at once, even while destruction is still pending.
			CheckboxToken t = ChooseFriends.CheckboxTokens[0];
			ChooseFriends.CheckboxTokens.RemoveAt(0);
			StartCoroutine(DestroyToken(t));	
		}
		ChooseFriends.CheckboxTokens.Clear();
		
		RefreshTable();
	}
	

	public IEnumerator DestroyToken( CheckboxToken t)
	{
		// Polls every 0.01 s until the token reports its player picture, and only then destroys
		// the object.
		while (!t.isPlayerPic) {

			yield return new WaitForSeconds (0.01f);
		}

		NGUITools.DestroyImmediate (t.gameObject);		
		yield return new WaitForSeconds (0.01f);
		
	}

}
