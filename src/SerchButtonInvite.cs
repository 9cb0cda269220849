/*
 * Search button for the invite list. Unlike the gift and free-coin variants, it logs no analytics.
 * A click resets ChooseInvite's scroll view and runs OffGift, which hides the Invite1 scroll bar,
 * disables and removes every CheckboxTokenInvite, and then sets the search state from the query in
 * RefreshTable.
 */
using UnityEngine;
using System.Collections;
using ArabicSupport;
using System.Collections.Generic;
using Prime31;


public class SerchButtonInvite : MonoBehaviour {

	
	
	public Invite1 Invite1;
	public ChooseInvite ChooseInvite;
	public InputSerchSendInvite InputSerchSendInvite;
	
	void Start()
	{

	}
	
	void Update () 
	{
		
	}
	
	
	public void OnClick()
	{

		
		ChooseInvite.ScroolView1.ResetPosition ();
		StartCoroutine (OffGift());
	}
	
	void RefreshTable()
	{
		ChooseInvite.SearchQuery = Invite1.InputSerchSendInvite.Label.text;
		// "..." means no search text, so the list returns to its start state.
		if (ChooseInvite.SearchQuery == "...") {
			ChooseInvite.state = ChooseInvite.State.start;
		} else {
			ChooseInvite.state = ChooseInvite.State.startSearch;
		}
		InputSerchSendInvite.Label.text = ArabicFixer.Fix (InputSerchSendInvite.Label.text, true, false);
		
	}
	
	
	
	
	public IEnumerator OffGift()
	{
		Invite1.UIScrollBar.foreground.enabled = false;
		Invite1.UIScrollBar.background.enabled = false;
		
		
		foreach(CheckboxTokenInvite t in  ChooseInvite.CheckboxTokens)
		{
			
			t.IsEnabled = false;
		}	
		
		
		
		yield return new WaitForSeconds(0.01f);
		while( ChooseInvite.CheckboxTokens.Count > 0)
		{
			// Tokens are taken from the front and removed before destruction begins, so the count
			// reaches zero right away.
			CheckboxTokenInvite t = ChooseInvite.CheckboxTokens[0];
			ChooseInvite.CheckboxTokens.RemoveAt(0);
			StartCoroutine(DestroyToken(t));	
		}
		ChooseInvite.CheckboxTokens.Clear();
		
		RefreshTable();
	}
	
	
	public IEnumerator DestroyToken( CheckboxTokenInvite t)
	{
		// Destruction waits, in 0.01 s steps, until the token's player picture flag is set.
		while (!t.isPlayerPic) {
			
			yield return new WaitForSeconds (0.01f);
		}
		
		NGUITools.DestroyImmediate (t.gameObject);		
		yield return new WaitForSeconds (0.01f);
		
	}
	

}
