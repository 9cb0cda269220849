/*
 * Blinks the bet-level and jackpot labels on request: another component sets BlinkLabels, the next
 * Update clears it and starts a coroutine that hides and shows both labels in turn.
 */
using UnityEngine;
using System.Collections;

public class General : MonoBehaviour {
	public UILabel TotalLines;
	public UILabel BetLevel;
	public UILabel betlinestotal;
	public UILabel JackPotlabel;
	
	public bool BlinkLabels = false;

	// Use this for initialization
	void Start () 
	{
		
	}
	
	#region Update
	// Update is called once per frame
	void Update () {
		
		// The flag is cleared before the coroutine starts, so one request gives one blink run;
		// setting it again while a run is going starts a second, overlapping run.
		if (BlinkLabels) {
			BlinkLabels = false;
			StartCoroutine(AnimateBlinkLabels());
		}
	}

	/// <summary>
	/// Ten half-second waits, alternating hide and show, make both labels blink five times over
	/// five seconds and leave them enabled at the end.
	/// </summary>
	IEnumerator AnimateBlinkLabels() 
	{
		yield return new WaitForSeconds(0.5f);
		BetLevel.enabled = false;
		JackPotlabel.enabled = false;
		
		yield return new WaitForSeconds(0.5f);
		BetLevel.enabled = true;
		JackPotlabel.enabled = true;
		
		yield return new WaitForSeconds(0.5f);
		BetLevel.enabled = false;
		JackPotlabel.enabled = false;
		
		yield return new WaitForSeconds(0.5f);
		BetLevel.enabled = true;
		JackPotlabel.enabled = true;
		
		yield return new WaitForSeconds(0.5f);
		BetLevel.enabled = false;
		JackPotlabel.enabled = false;
		
		yield return new WaitForSeconds(0.5f);
		BetLevel.enabled = true;
		JackPotlabel.enabled = true;
		
		yield return new WaitForSeconds(0.5f);
		BetLevel.enabled = false;
		JackPotlabel.enabled = false;
		
		yield return new WaitForSeconds(0.5f);
		BetLevel.enabled = true;
		JackPotlabel.enabled = true;
		
		yield return new WaitForSeconds(0.5f);
		BetLevel.enabled = false;
		JackPotlabel.enabled = false;
		
		yield return new WaitForSeconds(0.5f);
		BetLevel.enabled = true;
		JackPotlabel.enabled = true;
	}
	
	#endregion
}
