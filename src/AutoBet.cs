/*
 * Starts slot-machine auto-play for a chosen number of rounds and reports it to analytics. OnClick
 * always picks 100 rounds, while OnSelectionChange maps a dropdown item to 25, 50, 75 or 100. Both
 * paths show the round counter sprites on the pay table, set the shared static CountRound and go
 * through Bet, then rebuild the attribute dictionaries and tag a "select lines" event.
 */
using UnityEngine;
using Prime31;
using System.Collections.Generic;

public class AutoBet : MonoBehaviour {

	public SlotMachine SlotMachine;
	public ButtonsHide ButtonsHide;
	public BetButton betButton;
	/// <summary>
	/// Static, so the round count is shared by every AutoBet instance and readable from other
	/// classes without a reference.
	/// </summary>
	public static int CountRound;
	public Dictionary<string, string> dict = new Dictionary<string, string>();
	/// <summary>
	/// Only this copy is passed to Localytics; dict is filled with the same values alongside it.
	/// </summary>
	public Dictionary<string, string> dictAndroid = new Dictionary<string, string>();

	void Start () {
		// The ContainsKey guard keeps Add from throwing on a key that is already present.
		if(!dict.ContainsKey("action")) {
			dict.Add("action", "auto bet");
			dictAndroid.Add("action", "auto bet");
			dict.Add("spins", "null");
			dictAndroid.Add("spins", "null");
			dict.Add("slot", "null");
			dictAndroid.Add("slot", "null");
		}
	}

	void Bet() {
		// Setting the flag before calling bet makes a click or selection made while auto-play is
		// already on a no-op instead of another bet.
		if(!SlotMachine.AutobetButton) {
			SlotMachine.AutobetButton = true;
			betButton.bet(false);
		}
	}

	public void OnClick() {
		// When Tototurial is 1 and firsttime is 2, only the first matching spin-count condition
		// hides its hint sprites, and only the first branch advances firsttime to 3.
		if(Globals.Tototurial == 1) {
			if(PlayerPrefs.GetInt("firsttime") == 2 && PlayerPrefs.GetInt("GeneralSpins") <= Globals.client.uGameBO.PopAboveSpin) {
				PlayerPrefs.SetInt("firsttime", 3);

				SlotMachine.PopUpGame.SpriteBackMark.enabled = false;
				SlotMachine.PopUpGame.SpriteBackTot.enabled = false;
				SlotMachine.PopUpGame.LabelTot.enabled = false;

			} else if(PlayerPrefs.GetInt("firsttime") == 2 && PlayerPrefs.GetInt("LongSpins") == Globals.client.uGameBO.PopAboveRandomSpin) {

				SlotMachine.PopUpGame.SpriteBackMark.enabled = false;
				SlotMachine.PopUpGame.SpriteBackTot.enabled = false;
				SlotMachine.PopUpGame.LabelTot.enabled = false;
				
				SlotMachine.PopUpGame.SpriteBackMark1.enabled = false;
				SlotMachine.PopUpGame.SpriteBackTot1.enabled = false;
				SlotMachine.PopUpGame.LabelTot1.enabled = false;

			} else if(PlayerPrefs.GetInt("firsttime") == 2 && PlayerPrefs.GetInt("LongSpins") == Globals.client.uGameBO.PopAboveRandomAuto) {
				
				SlotMachine.PopUpGame.SpriteBackMark.enabled = false;
				SlotMachine.PopUpGame.SpriteBackTot.enabled = false;
				SlotMachine.PopUpGame.LabelTot.enabled = false;

				SlotMachine.PopUpGame.SpriteBackMark1.enabled = false;
				SlotMachine.PopUpGame.SpriteBackTot1.enabled = false;
				SlotMachine.PopUpGame.LabelTot1.enabled = false;

			} else if(PlayerPrefs.GetInt("firsttime") == 2 && PlayerPrefs.GetInt("LongSpins") == Globals.client.uGameBO.PopSelectLinesSpin) {

				SlotMachine.PopUpGame.SpriteBackTot1.enabled = false;
				SlotMachine.PopUpGame.LabelTot1.enabled = false;

			}
		}
		// Fresh dictionaries mean the indexer assignments below start from an empty set of
		// attributes.
		dict = new Dictionary<string, string>();
		dictAndroid = new Dictionary<string, string>();
		SlotMachine.PayTable.RoundSprite.enabled = true;
		SlotMachine.PayTable.RoundSpriteLabel.enabled = true;
		CountRound = 100;
		Bet();

		if(CountRound != 0) {
			dict["action"] = "auto bet";
			dictAndroid["action"] = "auto bet";
			// The reported spin count is one more than the round count: 100 rounds sends "101".
			int count = CountRound + 1;
			dict["spins"] = count.ToString();
			dictAndroid["spins"] = count.ToString();
			dict["slot"] = Globals.levelofslots;
			dictAndroid["slot"] = Globals.levelofslots;
			Localytics.tagEventWithAttributes("select lines", dictAndroid);
		}
	}	
	
	public void OnSelectionChange(string selectedItem) {
		dict = new Dictionary<string, string>();
		dictAndroid = new Dictionary<string, string>();
		// Item strings must match exactly, including the leading space; an item matching none of
		// them leaves CountRound at its previous value and calls no Bet.
		if(selectedItem == " 25 Spins") {
			CountRound = 25;
			SlotMachine.PayTable.RoundSprite.enabled = true;
			SlotMachine.PayTable.RoundSpriteLabel.enabled = true;
			Bet();
		} 
		
		if(selectedItem == " 50 Spins") {
			SlotMachine.PayTable.RoundSprite.enabled = true;
			SlotMachine.PayTable.RoundSpriteLabel.enabled = true;
			CountRound = 50;
			Bet();
		} 
		
		if(selectedItem == " 75 Spins") {
			SlotMachine.PayTable.RoundSprite.enabled = true;
			SlotMachine.PayTable.RoundSpriteLabel.enabled = true;
			CountRound = 75;
			Bet();
		}
		
		if(selectedItem == " 100 Spins") {
			SlotMachine.PayTable.RoundSprite.enabled = true;
			SlotMachine.PayTable.RoundSpriteLabel.enabled = true;
			CountRound = 100;
			Bet();
		}

		if(CountRound != 0) {
			dict["action"] = "auto bet";
			dictAndroid["action"] = "auto bet";
			int count = CountRound + 1;
			dict["spins"] = count.ToString();
			dictAndroid["spins"] = count.ToString();
			dict["slot"] = Globals.levelofslots;
			dictAndroid["slot"] = Globals.levelofslots;
			Localytics.tagEventWithAttributes("select lines", dictAndroid);
		}
	}

	void Update () {
	}
}
