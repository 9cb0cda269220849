/*
 * Lays out a row of bet-line indicator sprites and blinks them and a clock display on request.
 * Start hides every sprite, sizes each indicator from the bet-line count and places them leftward
 * from the first. Other code sets BlankCubes or BlankClock; Update clears the flag and starts the
 * matching coroutine, so each set starts one run. The two coroutines share animateElement: while
 * the indicators blink, the clock's off phases are skipped. Both show sprites only while
 * SpriteTimeBackground is enabled.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ProgressBarTime : MonoBehaviour {

	public enum GameState {Nuthing,bettingRoundEnd};
	public List<UISprite> element = new List<UISprite>();
	public bool BlankCubes = false;
	public bool BlankClock = false;

	public UISprite SpriteTimeBackground;
	public UISprite Foreground;
	public UISprite SpriteTime;

	/// <summary>
	/// Set by BettingRoundEndEvent and put back to Nuthing on the next Update, with no other effect
	/// in this class.
	/// </summary>
	public GameState fun = GameState.Nuthing;

	/// <summary>
	/// True while Animate runs; AnimateClock reads it to keep the clock lit.
	/// </summary>
	private bool animateElement = false;

	void Start()
	{
		foreach (UISprite item in element) {
			item.enabled = false;
		}

		Foreground.enabled = false;
		SpriteTime.enabled = false;
		SpriteTimeBackground.enabled = false;

		// Integer division of the 129-unit width. For 4 lines it gives 129/3 = 43; a single line
		// takes the whole width.
		int BetLinesWight = Globals.client.newUser.NumberLineBet > 1 ? 129/(Globals.client.newUser.NumberLineBet - 1) : 129;
		int i = 0;
		float StartPosition = 0;
		foreach (UISprite item in element) {
			// Every indicator gets the same width and a height of 20, including any past index 10,
			// which are not moved.
			item.gameObject.transform.localScale = new Vector3(BetLinesWight,20,0);
			if (i == 0) {
				// The first indicator moves 17 left and 4 up, and its new x becomes the anchor for
				// the rest.
				StartPosition = item.gameObject.transform.localPosition.x - 17;
				item.gameObject.transform.localPosition = new Vector3 (StartPosition, item.gameObject.transform.localPosition.y + 4, item.gameObject.transform.localPosition.z);
			}else if (i == 1) {
				// Later indicators step left from the anchor by one width each, not from their own
				// x. Example: anchor 83 with width 43 puts index 1 at 40, index 2 at -3 and index
				// 3 at -46, each also 4 higher.
				item.gameObject.transform.localPosition = new Vector3 (StartPosition - BetLinesWight * i, item.gameObject.transform.localPosition.y + 4, item.gameObject.transform.localPosition.z);
			}else if (i == 2) {
				item.gameObject.transform.localPosition = new Vector3 (StartPosition - BetLinesWight * i, item.gameObject.transform.localPosition.y + 4, item.gameObject.transform.localPosition.z);
			}else if (i == 3) {
				item.gameObject.transform.localPosition = new Vector3 (StartPosition - BetLinesWight * i, item.gameObject.transform.localPosition.y + 4, item.gameObject.transform.localPosition.z);
			}else if (i == 4) {
				item.gameObject.transform.localPosition = new Vector3 (StartPosition - BetLinesWight * i, item.gameObject.transform.localPosition.y + 4, item.gameObject.transform.localPosition.z);
			}else if (i == 5) {
				item.gameObject.transform.localPosition = new Vector3 (StartPosition - BetLinesWight * i, item.gameObject.transform.localPosition.y + 4, item.gameObject.transform.localPosition.z);
			}else if (i == 6) {
				item.gameObject.transform.localPosition = new Vector3 (StartPosition - BetLinesWight * i, item.gameObject.transform.localPosition.y + 4, item.gameObject.transform.localPosition.z);
			}else if (i == 7) {
				item.gameObject.transform.localPosition = new Vector3 (StartPosition - BetLinesWight * i, item.gameObject.transform.localPosition.y + 4, item.gameObject.transform.localPosition.z);
			}else if (i == 8) {
				item.gameObject.transform.localPosition = new Vector3 (StartPosition - BetLinesWight * i, item.gameObject.transform.localPosition.y + 4, item.gameObject.transform.localPosition.z);
			}else if (i == 9) {
				item.gameObject.transform.localPosition = new Vector3 (StartPosition - BetLinesWight * i, item.gameObject.transform.localPosition.y + 4, item.gameObject.transform.localPosition.z);
			}else if (i == 10) {
				item.gameObject.transform.localPosition = new Vector3 (StartPosition - BetLinesWight * i, item.gameObject.transform.localPosition.y + 4, item.gameObject.transform.localPosition.z);
			}
			i++;
		}


	}

	public void BettingRoundEndEvent(string s)
	{
		fun = GameState.bettingRoundEnd;
	}

	void Update()
	{
		if (fun == GameState.bettingRoundEnd ) {
			fun = GameState.Nuthing;
		}

		// Clearing the flag first means one set flag starts exactly one run.
		if (BlankCubes) {
			BlankCubes = false;
			StartCoroutine (Animate());
		}
		if (BlankClock) {
			BlankClock = false;
			StartCoroutine (AnimateClock());
		}
	}

	/// <summary>
	/// Six off/on pairs at 0.5 s each, 6 s in all. An off phase hides the clock only when no
	/// indicator blink runs and the background is shown. An on phase shows it whenever the
	/// background is shown, so the clock ends visible if the background is.
	/// </summary>
	IEnumerator AnimateClock()
	{
		yield return new WaitForSeconds(.5f);
		if (animateElement == false && SpriteTimeBackground.enabled) {
			Foreground.enabled = false;
			SpriteTime.enabled = false;
		}
		yield return new WaitForSeconds(.5f);
		if (SpriteTimeBackground.enabled) {
			Foreground.enabled = true;
			SpriteTime.enabled = true;
		}
		yield return new WaitForSeconds(.5f);
		if (animateElement == false && SpriteTimeBackground.enabled) {
			Foreground.enabled = false;
			SpriteTime.enabled = false;
		}
		yield return new WaitForSeconds(.5f);
		if (SpriteTimeBackground.enabled) {
			Foreground.enabled = true;
			SpriteTime.enabled = true;
		}

		yield return new WaitForSeconds(.5f);
		if (animateElement == false && SpriteTimeBackground.enabled) {
			Foreground.enabled = false;
			SpriteTime.enabled = false;
		}
		yield return new WaitForSeconds(.5f);
		if (SpriteTimeBackground.enabled) {
			Foreground.enabled = true;
			SpriteTime.enabled = true;
		}
		yield return new WaitForSeconds(.5f);
		if (animateElement == false && SpriteTimeBackground.enabled) {
			Foreground.enabled = false;
			SpriteTime.enabled = false;
		}
		yield return new WaitForSeconds(.5f);
		if (SpriteTimeBackground.enabled) {
			Foreground.enabled = true;
			SpriteTime.enabled = true;
		}
		yield return new WaitForSeconds(.5f);
		if (animateElement == false && SpriteTimeBackground.enabled) {
			Foreground.enabled = false;
			SpriteTime.enabled = false;
		}
		yield return new WaitForSeconds(.5f);
		if (SpriteTimeBackground.enabled) {
			Foreground.enabled = true;
			SpriteTime.enabled = true;
		}
		yield return new WaitForSeconds(.5f);
		if (animateElement == false && SpriteTimeBackground.enabled) {
			Foreground.enabled = false;
			SpriteTime.enabled = false;
		}
		yield return new WaitForSeconds(.5f);
		if (SpriteTimeBackground.enabled) {
			Foreground.enabled = true;
			SpriteTime.enabled = true;
		}
	}

	/// <summary>
	/// Blinks the first NumberLineBet indicators five times at 0.5 s steps. While it runs,
	/// animateElement keeps a clock blink from hiding the clock.
	/// </summary>
	IEnumerator Animate()
	{
		// Set before the first wait, so a clock blink that starts during any of the nine 0.5 s
		// waits (4.5 s in all) leaves the clock lit.
		animateElement = true;
		foreach (UISprite item in element) {
			item.enabled = false;
		}
		yield return new WaitForSeconds(.5f);
		int i = 0;
		foreach (UISprite item in element) {
			// Only the first NumberLineBet entries light, in list order; with the background
			// hidden the count still advances, but nothing is shown.
			if (i < Globals.client.newUser.NumberLineBet) {
				if (SpriteTimeBackground.enabled) {
					item.enabled = true;
				}
				i++;
			}else {
				break;
			}
		}
		yield return new WaitForSeconds(.5f);
		foreach (UISprite item in element) {
			item.enabled = false;
		}
		yield return new WaitForSeconds(.5f);
		int i1 = 0;
		foreach (UISprite item in element) {
			if (i1 < Globals.client.newUser.NumberLineBet) {
				if (SpriteTimeBackground.enabled) {
					item.enabled = true;
				}
				i1++;
			}else {
				break;
			}
		}
		yield return new WaitForSeconds(.5f);
		foreach (UISprite item in element) {
			item.enabled = false;
		}
		yield return new WaitForSeconds(.5f);
		int i2 = 0;
		foreach (UISprite item in element) {
			if (i2 < Globals.client.newUser.NumberLineBet) {
				if (SpriteTimeBackground.enabled) {
					item.enabled = true;
				}
				i2++;
			}else {
				break;
			}
		}
		yield return new WaitForSeconds(.5f);
		foreach (UISprite item in element) {
			item.enabled = false;
		}
		yield return new WaitForSeconds(.5f);
		int i3 = 0;
		foreach (UISprite item in element) {
			if (i3 < Globals.client.newUser.NumberLineBet) {
				if (SpriteTimeBackground.enabled) {
					item.enabled = true;
				}
				i3++;
			}else {
				break;
			}
		}
		yield return new WaitForSeconds(.5f);
		foreach (UISprite item in element) {
			item.enabled = false;
		}
		yield return new WaitForSeconds(.5f);
		int i4 = 0;
		foreach (UISprite item in element) {
			if (i4 < Globals.client.newUser.NumberLineBet) {
				if (SpriteTimeBackground.enabled) {
					item.enabled = true;
				}
				i4++;
			}else {
				break;
			}
		}
		// The run ends with the active indicators lit, and clock off phases take effect again.
		animateElement = false;
	}
}
