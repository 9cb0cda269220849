/*
 * Runs the pick-a-token bonus round. getBonos loads the server's results in order and sets the
 * state to run; the next Update resets counters, randomises the token icons, shows the popup and
 * moves into the waiting states, which schedule "Click" prompts. Each OnClick shows the next
 * result on the chosen token and made-up amounts on the others. A zero or final result shows the
 * game-over picture, disables the tokens and, a second later, sets stop; Update then re-enables
 * the tokens and reports LastID to the BonusRound service.
 */
using AssemblyCSharp;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class Bonus : MonoBehaviour
{
	/// <summary>
	/// While true, ChangePicAndShow leaves its picture on screen; YieldBigPic sets it and the run
	/// state clears it.
	/// </summary>
	public bool OverBonusStayPic;

	public bool notpressatall;
	public bool pressone;
	public SlotMachine SlotMachine;
	public UISprite BackgroundBonus;
	public UISprite OverBonus;
	public UISprite ButtonBottom2;
	public List<ShowBonusToken> showBonusToken;
	public List<LooseBonusToken> looseBonusToken;
	public List<WinBonusToken> winBonusToken;
	/// <summary>
	/// roundnumber counts real results shown this round and roundnumberCollect sums their amounts;
	/// the run state resets both.
	/// </summary>
	public int roundnumber;
	public int roundnumberCollect;
	public UILabel label4;
	/// <summary>
	/// ID of the most recently shown result, or -1 after getBonos; it is sent to the BonusRound
	/// service when the round stops.
	/// </summary>
	public int LastID = -1;

	/// <summary>
	/// Fixed en-US culture, so the amount label uses a dot decimal separator and comma grouping
	/// whatever the device locale.
	/// </summary>
	private CultureInfo ci = new CultureInfo("en-us");

	/// <summary>
	/// Update moves fun from run to whit, whit2 and whit3; StapBonos sets stop, and nothing is the
	/// idle state after stop is handled.
	/// </summary>
	public enum GameState { nothing, run, whit, stop, whit2, whit3, whit4 }
	private GameState fun;
	private BonosGroupSlot[] bonosGroupSlot;
	/// <summary>
	/// Index of the next bonosGroupSlot entry to show; OnClick increments it after each result.
	/// </summary>
	private int LastIndex;
	/// <summary>
	/// OnClick sets this before showing a result and ignores clicks while it is true.
	/// </summary>
	public bool isOnClick;

	/// <summary>
	/// Clicks since the round began, counted even when OnClick ignores the click; reset to 0 in the
	/// run state.
	/// </summary>
	int count;
	public bool isGameOver;


	// Use this for initialization
	void Start()
	{
		foreach (var item in this.showBonusToken)
		{
			item.Bonus = this;
		}
		BackgroundBonus.transform.localScale = new Vector3(1330, 790, 1);

		if (Globals.simulate5G) 
		{
			BackgroundBonus.transform.localScale = new Vector3(1405, 765, 1);
			BackgroundBonus.transform.localPosition = new Vector3 (BackgroundBonus.transform.localPosition.x, BackgroundBonus.transform.localPosition.y + 10, BackgroundBonus.transform.localPosition.z);
		}
		if (Globals.simulate4G) 
		{
			BackgroundBonus.transform.localScale = new Vector3(1300, 765, 1);
			BackgroundBonus.transform.localPosition = new Vector3 (BackgroundBonus.transform.localPosition.x, BackgroundBonus.transform.localPosition.y + 10, BackgroundBonus.transform.localPosition.z);
		}
		if (Globals.simulateIPad)
		{
			BackgroundBonus.transform.localScale = new Vector3(1300, 790, 1);
			BackgroundBonus.transform.localPosition = new Vector3 (BackgroundBonus.transform.localPosition.x, BackgroundBonus.transform.localPosition.y - 10, BackgroundBonus.transform.localPosition.z);
		}
		if (Globals.AndroidStandard)
		{
			BackgroundBonus.transform.localScale = new Vector3(1324, 790, 1);
		}
		OverBonus.enabled = false;

	}

	/// <summary>
	/// After time seconds, shows the Click prompt if there have been at most one click; unless
	/// OverBonusStayPic is set, hides it two seconds later, but not once isGameOver is true.
	/// </summary>
	public System.Collections.IEnumerator ChangePicAndShow(int time)
	{
		yield return new WaitForSeconds(time);

		if (count == 0 || count == 1)
		{
			OverBonus.enabled = true;
			OverBonus.transform.localScale = new Vector3(480, 153, 0);
			OverBonus.spriteName = "Click";
		}
		if (!OverBonusStayPic)
		{
			yield return new WaitForSeconds(2f);
			if (!isGameOver)
			{
				OverBonus.enabled = false;
			}
		}
	}

	/// <summary>
	/// Only stores the results and the run state; Update does the actual reset on its next call.
	/// </summary>
	public void getBonos(BonosGroupSlot[] _bonosGroupSlot)
	{
		this.bonosGroupSlot = _bonosGroupSlot;
		LastIndex = 0;
		LastID = -1;
		fun = GameState.run;
	}

	public void StapBonos()
	{
		// Only a waiting state moves to stop, so a call during run, nothing or stop has no effect.
		if (fun == GameState.whit || fun == GameState.whit2 || fun == GameState.whit3)
			fun = GameState.stop;
	}

	public void OnClick(int id)
	{
		count = count + 1;
		var MaxAmount = 100L; // MAX ammount
		if (!isOnClick && bonosGroupSlot.Length > LastIndex)
		{
			List<int> exceptions = new List<int>();
			// A zero result puts the clicked id in exceptions, so the loop is skipped and no other
			// token shows 0; otherwise the loop picks one other id from 1 to 4 (Range's max is
			// exclusive) to show 0.
			if (bonosGroupSlot[LastIndex].Amount == 0)
				exceptions.Add(id);

			while (exceptions.Count < 1)
			{
				var FakeRandom = UnityEngine.Random.Range(1, 5);
				if (!exceptions.Contains(FakeRandom) && id != FakeRandom)
				{
					exceptions.Add(FakeRandom);
				}
			}

			isOnClick = true;
			LastID = bonosGroupSlot[LastIndex].ID;
			// MaxAmount stays 100 for a zero result and otherwise becomes the real amount, which
			// sets the scale of the made-up amounts.
			if (bonosGroupSlot[LastIndex].Amount > MaxAmount)
			{
				MaxAmount = bonosGroupSlot[LastIndex].Amount;
			}
			if (bonosGroupSlot[LastIndex].Amount > 0)
			{
				MaxAmount = bonosGroupSlot[LastIndex].Amount;
			}
			foreach (var item in showBonusToken)
			{
				if (item.ID == id)
				{
					// int.Parse of the long's text throws OverflowException above int.MaxValue;
					// the last argument tells the token whether this is the final result.
					item.SetAmount(int.Parse(bonosGroupSlot[LastIndex].Amount + ""), id, bonosGroupSlot.Length == LastIndex + 1);

					roundnumberCollect += int.Parse(bonosGroupSlot[LastIndex].Amount + "");
					roundnumber++;

				}
				else
				{
					if (!exceptions.Contains(item.ID))
					{
						// Worked example with base 40: FakeRandom falls in 0..79; above 40 the
						// range becomes 20..119, otherwise 20..39, and a draw of 87 is rounded
						// down to 85 by the divide-and-multiply by 5.
						var fakeAmmount = int.Parse(MaxAmount + "");

						var FakeRandom = UnityEngine.Random.Range(0, 2 * fakeAmmount);

						var fakeAmmount2 = 0;
						if (FakeRandom > fakeAmmount)
						{
							fakeAmmount2 = fakeAmmount / 2;
							fakeAmmount *= 3;
						}
						else
						{
							fakeAmmount2 = fakeAmmount / 2;
						}

						var RandAmmout = UnityEngine.Random.Range(fakeAmmount2, fakeAmmount);
						RandAmmout = RandAmmout / 5 * 5;

						item.SetAmount(RandAmmout, id, bonosGroupSlot.Length == LastIndex + 1);
					}
					else
					{
						item.SetAmount(0, id, bonosGroupSlot.Length == LastIndex + 1);
					}
				}
			}
			// A zero result, or the last one, ends the round: the game-over picture shows, the
			// tokens are disabled and, a second later, stop is reached.
			if (bonosGroupSlot[LastIndex].Amount == 0 || bonosGroupSlot.Length == LastIndex + 1)
			{
				this.StartCoroutine(this.YieldBigPic(2f, "messGameOver"));
				this.StartCoroutine(this.DO());
				this.StartCoroutine(this.DOStop());
			}

			// After the final result LastIndex equals the array length, which also fails the guard
			// above.
			LastIndex++;
		}
	}

	/// <summary>
	/// Ignores both arguments and returns a random value from -10 to 9, so sorting with it gives an
	/// arbitrary order.
	/// </summary>
	public int sort(int a, int b)
	{
		return UnityEngine.Random.Range(-10, 10);
	}

	// Update is called once per frame
	void Update()
	{
		if (fun == GameState.run)
		{
			// Run-state reset: clears the click counter and flags and re-enables every token
			// before the round starts.
			notpressatall = pressone = false;
			count = 0;
			OverBonusStayPic = false;
			for (int i = 0; i < showBonusToken.Count; i++)
			{
				showBonusToken[i].Butt.enabled = true;
			}
			roundnumber = 0;
			roundnumberCollect = 0;
			// roundnumberCollect is 0 here, so N01 gives "0.0" and removing ".0" leaves "0"; a
			// value of 1234 would show as "1,234".
			label4.text = roundnumberCollect.ToString("N01", ci).Replace(".0", string.Empty);
			randomPicture();
			fun = GameState.whit;
			// Opening the popup also hides the slot machine's jackpot display.
			ShowBonus = true;
			this.SlotMachine.ShowJackPot = false;
			
		}
		if (fun == GameState.stop)
		{
			fun = GameState.nothing;

			foreach (var item in showBonusToken)
			{
				item.Butt.enabled = true;
			}
			this.SlotMachine.EnableMessagesLabel = false;

			// Reports LastID with the client session; the response goes to IgnoreResult.
			BonusRound(Globals.client.uGameBO.Session+"", LastID);
		}
		// The branches are checked one after another, so when count is 0 the frame that handles
		// run also passes through whit, whit2 and whit3, starting prompts timed at 4 s and twice
		// at 9 s.
		if (fun == GameState.whit && !notpressatall && count == 0)
		{
			notpressatall = true;
			fun = GameState.whit2;
			this.StartCoroutine(ChangePicAndShow(4));
			
		}
		if (fun == GameState.whit2 && notpressatall && count == 0)
		{
			fun = GameState.whit3;
			this.StartCoroutine(ChangePicAndShow(9));
		}
		if (fun == GameState.whit2 && count == 1 && !pressone)
		{
			pressone = true;
			this.StartCoroutine(ChangePicAndShow(9));
		}
		if (fun == GameState.whit3 && count == 0 && !pressone)
		{
			pressone = true;
			this.StartCoroutine(ChangePicAndShow(9));

		}
	}


	/// <summary>
	/// Builds the BonusRound URL from the session and result ID and starts the client's fetch
	/// coroutine.
	/// </summary>
	public void BonusRound(string session, int id)
	{
		var url = "https://game-host.example/testwebservice/GroupSlotHandler.ashx?Op=BonusRound&Session="
			+ session +
			"&id="+ id;


		this.StartCoroutine(Globals.client.getUrL(url, Globals.client.IgnoreResult));
	}

	/// <summary>
	/// Disables every token button and starts the game-over picture a second time; nothing follows
	/// the 1.2 s wait.
	/// </summary>
	public System.Collections.IEnumerator DO()
	{

		foreach (ShowBonusToken item in showBonusToken)
		{
			item.Butt.enabled = false;
		}
		this.StartCoroutine(this.YieldBigPic(2f, "messGameOver"));
		yield return new WaitForSeconds(1.2f);


	}

	public System.Collections.IEnumerator YieldBigPic(float sectime, string nameOfPic)
	{
		// Setting these keeps pending ChangePicAndShow coroutines from hiding the game-over
		// picture.
		isGameOver = true;
		OverBonusStayPic = true;

		OverBonus.enabled = true;
		this.OverBonus.transform.localScale = new Vector3(480, 153, 0);
		OverBonus.spriteName = nameOfPic;
		yield return new WaitForSeconds(sectime);
	}

	/// <summary>
	/// Waits one second after the final result before StapBonos moves a waiting round to stop.
	/// </summary>
	System.Collections.IEnumerator DOStop()
	{
		yield return new WaitForSeconds(1f);
		StapBonos();
	}



	/// <summary>
	/// Reads as shown only when local x is exactly 45. Setting true moves the popup on screen and
	/// pushes ShowBonusPopUp onto the slot machine's stack; false moves it far off screen and pops,
	/// so each show should be paired with one hide.
	/// </summary>
	public bool ShowBonus
	{
		get
		{
			if (transform.localPosition.x == 45f)
			{
				return true;
			}
			return false;
		}
		set
		{
			if (value)
			{
				transform.localPosition = new Vector3(45f, 36f, -128f);
				this.SlotMachine.Fun1 = SlotMachine.PopUpOpen.ShowBonusPopUp;
				this.SlotMachine.stack.Push(this.SlotMachine.Fun1);
			}
			else
			{
				transform.localPosition = new Vector3(1355.199f, 7000f, 0f);
				this.SlotMachine.Fun1 = SlotMachine.PopUpOpen.Nuthing;
				this.SlotMachine.stack.Pop();
			}
		}
	}

	/// <summary>
	/// Orders the eight icon indexes at random and gives the first five to tokens 0 to 4, so those
	/// tokens get five different icons. This needs at least five tokens and eight bonusToken
	/// entries.
	/// </summary>
	public void randomPicture()
	{

		var numbers = new int[] { 0, 1, 2, 3, 4, 5, 6, 7 };
		var numbersR = new List<int>(numbers);
		numbersR.Sort(sort);

		showBonusToken[0].BonusTokenPrefab.Sprite.spriteName = Globals.Instance.MachineType.bonusToken[numbersR[0]].Icon;
		showBonusToken[1].BonusTokenPrefab.Sprite.spriteName = Globals.Instance.MachineType.bonusToken[numbersR[1]].Icon;
		showBonusToken[2].BonusTokenPrefab.Sprite.spriteName = Globals.Instance.MachineType.bonusToken[numbersR[2]].Icon;
		showBonusToken[3].BonusTokenPrefab.Sprite.spriteName = Globals.Instance.MachineType.bonusToken[numbersR[3]].Icon;
		showBonusToken[4].BonusTokenPrefab.Sprite.spriteName = Globals.Instance.MachineType.bonusToken[numbersR[4]].Icon;

	}
}
