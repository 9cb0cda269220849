/*
 * Drives the bet step of the slot screen. A click, or a delayed retry, gathers the chosen lines
 * and updates auto-bet rounds and tutorial pop-ups. If the line count fits the player's allowance,
 * it either sends the bet or ends the betting round, then sets the SlotMachine display flags.
 * SendBet also raises saved spin counters and fires analytics events at set counts. Setting
 * SendBetFlag makes Update call bet(false) two seconds later, unless CancelSendBetFlag is set
 * first.
 */
using AssemblyCSharp;
using Prime31;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BetButton : MonoBehaviour
{
	public ButtonsHide ButtonsHide;

	public SlotMachine SlotMachine;

	public AutoSelect AutoSelect;

	/// <summary>
	/// Counts tutorial clicks in OnClick. It is 0 for the first click and then stays at 1, so every
	/// later qualifying click logs the random-select event.
	/// </summary>
	public int iforbet = 0;
	
	/// <summary>
	/// Set by bet when it auto-selects lines during a spin press. Update clears it and starts the
	/// delayed retry.
	/// </summary>
	public bool SendBetFlag;

	public bool CancelSendBetFlag;

	public bool blankspinlabel;

	public bool B;
	
	public Dictionary<string, string> dict = new Dictionary<string, string>();

	public Dictionary<string, string> dictAndroid = new Dictionary<string, string>();

	public List<LineSelect> lineSelects = new List<LineSelect>();

	public List<int> PickList = new List<int>();

	public static Dictionary<string, string> dict1 = new Dictionary<string, string>();

	public static Dictionary<string, string> dictAndroid1 = new Dictionary<string, string>();

	private void Start()
	{
		// The ContainsKey check guards Add, which would throw on a duplicate key.
		if (Globals.Tototurial != 1 && !this.dict.ContainsKey("action"))
		{
			this.dict.Add("action", "bet on manual select");
			this.dictAndroid.Add("action", "bet on manual select");
		}
	}

	private void Update()
	{
		if (this.SendBetFlag)
		{
			// Both flags are cleared before the coroutine starts, so one set of SendBetFlag gives
			// exactly one retry and any earlier cancel is dropped.
			this.CancelSendBetFlag = false;
			this.SendBetFlag = false;
			StartCoroutine(Animate());
		}
	}

	IEnumerator Animate()
	{
		yield return new WaitForSeconds(2);
		// If CancelSendBetFlag is set during the two-second wait, the retry is skipped. The flag
		// is cleared either way, so it does not affect the next retry.
		if (!CancelSendBetFlag)
			bet(false);

		CancelSendBetFlag = false;
	}

	public void bet(bool pressSpin)
	{
		if (Globals.Tototurial == 1 && this.SlotMachine.PopUpGame.SpriteBackTot1.enabled)
		{
			this.SlotMachine.PopUpGame.SpriteBackTot1.enabled = false;
			this.SlotMachine.PopUpGame.LabelTot1.enabled = false;
		}
		// Appends the Line of each LineSelect to PickList. The counts tested below are the total
		// held in PickList after this step.
		foreach (LineSelect lineSelect in this.lineSelects)
		{
			this.PickList.Add(lineSelect.Line);
		}
		// No lines and no auto-bet. When Globals.Tototurial is not 1, ToturialVersion picks the
		// response. When it is 1, a spin press auto-selects lines and sets SendBetFlag, so Update
		// calls bet(false) two seconds later.
		if (this.PickList.Count == 0 && !this.SlotMachine.AutobetButton)
		{
			if (Globals.Tototurial != 1)
			{
				if (Globals.client.uGameBO.ToturialVersion == 1)
				{
					// No bet was made, so the spin button takes the next press.
					this.SlotMachine.pressbetbuton = false;
					return;
				}
				if (Globals.client.uGameBO.ToturialVersion == 2 || Globals.client.uGameBO.ToturialVersion == 3)
				{
					this.AutoSelect.OnClick();
					SlotMachine.ButtonsBetCol[2].enabled = false;
					return;
				}
			}
			else
			{
				if (pressSpin)
				{
					this.blankspinlabel = true;
					this.AutoSelect.OnClick();
					this.SendBetFlag = true;
				}
			}
		}
		else
		{
			// Auto-bet with no picked lines: lines are auto-selected. While firsttime is 2, the
			// pop-ups are hidden when the saved LongSpins count equals either random-spin
			// threshold.
			if (this.PickList.Count == 0 && this.SlotMachine.AutobetButton)
			{
				this.AutoSelect.OnClick();
				if (PlayerPrefs.GetInt("firsttime") == 2 && PlayerPrefs.GetInt("LongSpins") == Globals.client.uGameBO.PopAboveRandomSpin)
				{
					this.SlotMachine.PopUpGame.SpriteBackMark.enabled = false;
					this.SlotMachine.PopUpGame.SpriteBackTot.enabled = false;
					this.SlotMachine.PopUpGame.LabelTot.enabled = false;
					this.SlotMachine.PopUpGame.SpriteBackMark1.enabled = false;
					this.SlotMachine.PopUpGame.SpriteBackTot1.enabled = false;
					this.SlotMachine.PopUpGame.LabelTot1.enabled = false;
				}
				else if (PlayerPrefs.GetInt("firsttime") == 2 && PlayerPrefs.GetInt("LongSpins") == Globals.client.uGameBO.PopAboveRandomAuto)
				{
					this.SlotMachine.PopUpGame.SpriteBackMark.enabled = false;
					this.SlotMachine.PopUpGame.SpriteBackTot.enabled = false;
					this.SlotMachine.PopUpGame.LabelTot.enabled = false;
					this.SlotMachine.PopUpGame.SpriteBackMark1.enabled = false;
					this.SlotMachine.PopUpGame.SpriteBackTot1.enabled = false;
					this.SlotMachine.PopUpGame.LabelTot1.enabled = false;
				}
			}
			if (this.SlotMachine.AutobetButton)
			{
				// Each auto-bet round lowers the shared counter and shows it, then resets it to
				// 100 if it reached 1. For example, 2 becomes 1, the label shows 1, the counter is
				// set to 100, and the next round shows 99.
				AutoBet.CountRound--;
				this.SlotMachine.payTable.text = "Stop";
				this.SlotMachine.PayTable.RoundSpriteLabel.text = AutoBet.CountRound.ToString();
				if (AutoBet.CountRound == 1)
				{
					AutoBet.CountRound = 100;
				}
				if (Globals.Tototurial != 1)
				{
					if (Globals.client.uGameBO.ToturialVersion == 2 || Globals.client.uGameBO.ToturialVersion == 3)
					{
						this.SlotMachine.onBettingRoundEndEvent("bettingRoundEnd");
						this.SlotMachine.pressbetbuton = true;
					}
				}
			}
			// Accepts 1 up to NumberLineBet picked lines, or any count under auto-bet. For
			// example, with NumberLineBet 5, 3 lines pass and 6 do not.
			if (this.PickList.Count == Globals.client.newUser.NumberLineBet || (this.PickList.Count > 0 && this.PickList.Count <= Globals.client.newUser.NumberLineBet) || this.SlotMachine.AutobetButton)
			{
				// When Globals.Tototurial is 1, the lines go to SendBet. Otherwise, while the
				// round is open, ToturialVersion 1 ends the round and sets pressbetbuton, and 2 or
				// 3 end it only if pressbetbuton is already set.
				if (Globals.Tototurial == 1)
				{
					this.SendBet(this.PickList);
				}
				else
				{
					if (Globals.Tototurial != 1 && !this.SlotMachine.isBetengRuondEnd)
					{
						if (Globals.client.uGameBO.ToturialVersion == 1)
						{
							this.SlotMachine.onBettingRoundEndEvent("bettingRoundEnd");
							this.SlotMachine.pressbetbuton = true;
						}
						else if (Globals.client.uGameBO.ToturialVersion == 2 || Globals.client.uGameBO.ToturialVersion == 3)
						{
							if (this.SlotMachine.pressbetbuton)
								this.SlotMachine.onBettingRoundEndEvent("bettingRoundEnd");
						}
					}
				}
				this.SlotMachine.ShowButtonsHide = false;
				this.SlotMachine.ShowslotMachineHide = false;
				if (!this.SlotMachine.waitnextround)
				{
					this.SlotMachine.Deal.EnableDealLabel = true;
				}
				this.SlotMachine.ShowtopBackGround = true;
				this.SlotMachine.ShowGeneral = true;
				this.ButtonsHide.SpinLabel.spriteName = "photo1-a-10";
				this.ButtonsHide.isStartTorunPic = false;
				this.ButtonsHide.startAnimation = false;
			}
		}
	}

	/// <summary>
	/// Tags the named Localytics event with the entries of dictAndroid.
	/// </summary>
	public static void SendEventsToLocalytics(Dictionary<string, string> dict, Dictionary<string, string> dictAndroid, string nameEvent)
	{
		Localytics.tagEventWithAttributes(nameEvent, dictAndroid);
	}

	public void SendBet(List<int> lines)
	{
		Dictionary<string, string> dictionary = new Dictionary<string, string>();
		// PlayerPrefs.GetInt returns 0 for a missing key, so the first spin stores 1 in both
		// counters.
		int shortSpins = PlayerPrefs.GetInt("ShortSpins");
		int longSpins = PlayerPrefs.GetInt("LongSpins");
		shortSpins++;
		longSpins++;
		PlayerPrefs.SetInt("ShortSpins", shortSpins);
		PlayerPrefs.SetInt("LongSpins", longSpins);
		if (shortSpins == Globals.client.uGameBO.ShortSpinsAppflyer)
		{
			// Add is safe here because the dictionary is new. The later blocks use the indexer, so
			// a second match on the same spin does not throw.
			dictionary.Add("af_param_3", shortSpins.ToString());
			AppsFlyer.trackRichEvent("ShortSpins", dictionary);
			Dictionary<string, object> dictionary2 = new Dictionary<string, object>();
			dictionary2["af_param_3"] = shortSpins;
			FB.AppEvents.LogEvent("ShortSpins", 1f, dictionary2);
		}
		// The same dictionary is reused; when two thresholds match on one spin, the later value
		// replaces the earlier one.
		if (longSpins == Globals.client.uGameBO.MediumSpinsAppflyer)
		{
			dictionary["af_param_3"] = longSpins.ToString();
			AppsFlyer.trackRichEvent("MediumSpins", dictionary);
			Dictionary<string, object> dictionary3 = new Dictionary<string, object>();
			dictionary3["af_param_3"] = longSpins;
			FB.AppEvents.LogEvent("MediumSpins", 1f, dictionary3);
		}
		if (longSpins == Globals.client.uGameBO.LongSpinsAppflyer)
		{
			dictionary["af_param_3"] = longSpins.ToString();
			AppsFlyer.trackRichEvent("LongSpins", dictionary);
			Dictionary<string, object> dictionary4 = new Dictionary<string, object>();
			dictionary4["af_param_3"] = longSpins;
			FB.AppEvents.LogEvent("LongSpins", 1f, dictionary4);
		}
		// Fixed Localytics milestones, independent of the uGameBO thresholds: ShortSpins at 5, 10,
		// 25 and 50, and LongSpins every 50 from 50 to 400.
		if (shortSpins == 5 || shortSpins == 10 || shortSpins == 25 || shortSpins == 50)
		{
			BetButton.dict1 = new Dictionary<string, string>();
			BetButton.dictAndroid1 = new Dictionary<string, string>();
			BetButton.dict1.Add("spins", shortSpins.ToString());
			BetButton.dictAndroid1.Add("spins", shortSpins.ToString());
			BetButton.SendEventsToLocalytics(BetButton.dict1, BetButton.dictAndroid1, "ShortSpins");
		}
		if (longSpins == 50 || longSpins == 100 || longSpins == 150 || longSpins == 200 || longSpins == 250 || longSpins == 300 || longSpins == 350 || longSpins == 400)
		{
			BetButton.dict1 = new Dictionary<string, string>();
			BetButton.dictAndroid1 = new Dictionary<string, string>();
			BetButton.dict1.Add("spins", longSpins.ToString());
			BetButton.dictAndroid1.Add("spins", longSpins.ToString());
			BetButton.SendEventsToLocalytics(BetButton.dict1, BetButton.dictAndroid1, "LongSpins");
		}
		// Joins the line numbers with A; for example, [3, 7, 12] gives 3A7A12. An empty list
		// leaves the Lines parameter empty.
		string linesText = string.Empty;
		foreach (int line in lines)
		{
			if (linesText == string.Empty)
			{
				linesText += line;
			}
			else
			{
				linesText = linesText + "A" + line;
			}
		}
		string url = string.Concat(new string[]
		{
			"https://game-host.example/ashtestwebservice/GroupSlotHandler.ashx?Op=bettingRound&Session=",
			Globals.client.uGameBO.Session.ToString(),
			"&Lines=",
			linesText
		});
		// The request runs as a coroutine started here, with Globals.client.IgnoreResult as its
		// callback, and SendBet does not wait for it.
		base.StartCoroutine(Globals.client.getUrL(url, new Client.GetWWW(Globals.client.IgnoreResult)));
	}

	private void OnClick()
	{
		// While firsttime is 2, the first matching test hides the pop-ups and stores firsttime 3,
		// so later clicks skip this chain. The PopSelectLinesSpin case hides only the second
		// pop-up.
		if (Globals.Tototurial == 1)
		{
			if (PlayerPrefs.GetInt("firsttime") == 2 && PlayerPrefs.GetInt("GeneralSpins") <= Globals.client.uGameBO.PopAboveSpin)
			{
				PlayerPrefs.SetInt("firsttime", 3);
				this.SlotMachine.PopUpGame.SpriteBackMark.enabled = false;
				this.SlotMachine.PopUpGame.SpriteBackTot.enabled = false;
				this.SlotMachine.PopUpGame.LabelTot.enabled = false;
				this.SlotMachine.PopUpGame.SpriteBackMark1.enabled = false;
				this.SlotMachine.PopUpGame.SpriteBackTot1.enabled = false;
				this.SlotMachine.PopUpGame.LabelTot1.enabled = false;
			}
			else if (PlayerPrefs.GetInt("firsttime") == 2 && PlayerPrefs.GetInt("LongSpins") == Globals.client.uGameBO.PopAboveRandomSpin)
			{
				PlayerPrefs.SetInt("firsttime", 3);
				this.SlotMachine.PopUpGame.SpriteBackMark.enabled = false;
				this.SlotMachine.PopUpGame.SpriteBackTot.enabled = false;
				this.SlotMachine.PopUpGame.LabelTot.enabled = false;
				this.SlotMachine.PopUpGame.SpriteBackMark1.enabled = false;
				this.SlotMachine.PopUpGame.SpriteBackTot1.enabled = false;
				this.SlotMachine.PopUpGame.LabelTot1.enabled = false;
			}
			else if (PlayerPrefs.GetInt("firsttime") == 2 && PlayerPrefs.GetInt("LongSpins") == Globals.client.uGameBO.PopAboveRandomAuto)
			{
				PlayerPrefs.SetInt("firsttime", 3);
				this.SlotMachine.PopUpGame.SpriteBackMark.enabled = false;
				this.SlotMachine.PopUpGame.SpriteBackTot.enabled = false;
				this.SlotMachine.PopUpGame.LabelTot.enabled = false;
				this.SlotMachine.PopUpGame.SpriteBackMark1.enabled = false;
				this.SlotMachine.PopUpGame.SpriteBackTot1.enabled = false;
				this.SlotMachine.PopUpGame.LabelTot1.enabled = false;
			}
			else if (PlayerPrefs.GetInt("firsttime") == 2 && PlayerPrefs.GetInt("LongSpins") == Globals.client.uGameBO.PopSelectLinesSpin)
			{
				PlayerPrefs.SetInt("firsttime", 3);
				this.SlotMachine.PopUpGame.SpriteBackTot1.enabled = false;
				this.SlotMachine.PopUpGame.LabelTot1.enabled = false;
			}
		}
		// Logs tutorial analytics. The first click logs manual select only for ToturialVersion 1,
		// and later clicks log random select whatever the version.
		if (Globals.Tototurial != 1 && !this.SlotMachine.isBetengRuondEnd && this.iforbet == 0)
		{
			this.iforbet++;
			if (Globals.client.uGameBO.ToturialVersion == 1)
			{
				this.dict = new Dictionary<string, string>();
				this.dictAndroid = new Dictionary<string, string>();
				this.dict.Add("action", "bet on manual select");
				this.dictAndroid.Add("action", "bet on manual select");
				Localytics.tagEventWithAttributes("tutorial", this.dictAndroid);
			}
		}
		else if (Globals.Tototurial != 1 && !this.SlotMachine.isBetengRuondEnd && this.iforbet == 1)
		{
			this.dict = new Dictionary<string, string>();
			this.dictAndroid = new Dictionary<string, string>();
			this.dict.Add("action", "bet on random select");
			this.dictAndroid.Add("action", "bet on random select");
			Localytics.tagEventWithAttributes("tutorial", this.dictAndroid);
		}
		// pressbetbuton is set before bet(true), so further clicks do nothing until another path
		// clears it, as bet does for ToturialVersion 1 with no lines.
		if (!this.SlotMachine.pressbetbuton)
		{
			this.SlotMachine.pressbetbuton = true;
			this.bet(true);
		}
	}
}
