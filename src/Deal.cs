/*
 * Shows a timed deal. Start sets a deadline 15 minutes 27 seconds ahead, and Update writes the
 * remaining time into TimeLabel as mm:ss. Once a minute, while the seconds part runs from 24 down
 * to 1, the flip animation and blinking replace the time. After the deadline runPic flips
 * promotion words and sets flagSign, which makes a click open the store instead of asking the
 * server for the deal.
 */
using UnityEngine;
using System.Collections;
using System;
using AssemblyCSharp;

public class Deal : MonoBehaviour {

	public UISlicedSprite Background;
	public UILabel TimeLabel;
	public DateTime DealTime;
	public PopUpGame PopUpGame;
	public bool isStartTorunPic;
	public bool isDateTimeLabel = true;

	private TimeSpan TimeLeft = new TimeSpan(0,0,15,27,0);
	public bool flagSign;
	
	void Start () {
		TimeLabel.enabled = false;
		DealTime = DateTime.Now + TimeLeft;
	}
	
	void Update () {
		if(isDateTimeLabel) {
			if(DealTime > DateTime.Now) {
				TimeSpan Left = DealTime - DateTime.Now;
				if(Left.Minutes > 0 || Left.Seconds > 0) {
					// This tests the seconds component, not the total, so it applies in every
					// minute: with 7:24 left the flip starts, while with 7:30 or 7:00 the label
					// shows "07:30" or "07:00".
					if(Left.Seconds <= 24 && Left.Seconds >= 1) {

						if(Left.Seconds == 24 && !isStartTorunPic) {
							StartCoroutine(runPic(true));
						}
						
						// Clearing the flag at 6 seconds lets runPic finish its current swing back
						// to 0 degrees and stop.
						if(Left.Seconds == 6) {
							isStartTorunPic = false;
						}
						
						if(Left.Seconds == 4) {
							Background.enabled = false;
							TimeLabel.enabled = false;
						}
						
						if(Left.Seconds == 3) {
							if(!PopUpGame.SlotMachine.waitnextround && !PopUpGame.SlotMachine.ShowslotMachineHide) {
								TimeLabel.enabled = true;
							}
							Background.enabled = true;
						}
						
						if(Left.Seconds == 2) {
							Background.enabled = false;
							TimeLabel.enabled = false;
						}
						
						if(Left.Seconds == 1) {
							if(!PopUpGame.SlotMachine.waitnextround && !PopUpGame.SlotMachine.ShowslotMachineHide) {
								TimeLabel.enabled = true;
							}
							Background.enabled = true;
						}
					} else {
						isStartTorunPic = false;
						TimeLabel.text = (Left.Minutes < 10 ? "0" : "") + Left.Minutes + ":" + (Left.Seconds < 10 ? "0" : "") + Left.Seconds;
					}
				} else {
					isStartTorunPic = false;
				}
			} else {
				// After expiry nothing here clears the flag, so this flip keeps running.
				if(!isStartTorunPic) {
					StartCoroutine(runPic(false));
				}
			}
		}
	}
	
	int flipCount;
	public IEnumerator runPic(bool countdown) {
		float ofset = -1;
		float move = 0;
		if(countdown) {
			flagSign = false;
			// flipCount resets only for the countdown flip, so the expiry flip continues the word sequence
			// where it was.
			flipCount = 0;
		} else {
			flagSign = true;
		}
		isStartTorunPic = true;
		// Loops while flagged, or until the label has swung back flat, so a stop request never
		// leaves it tilted.
		while(isStartTorunPic || move != 0) {
			// move bounces between 0 and 90, one degree per wait; on the first pass ofset turns
			// from -1 into 1.
			if(move >= 90 || move <= 0) {
				ofset = -ofset;
			}
			move += ofset;
			// At 90 degrees the label is edge-on, so its text changes while it can't be seen. The
			// first six flips cycle Amazing, Deal, Click Now, and later flips alternate between
			// Click Now and Get Coins.
			if(move == 90) {
				flipCount++;
				if(flipCount < 7) {
					switch(flipCount) {
					case 1:
						TimeLabel.text = "Amazing";
						break;
					case 2:
						TimeLabel.text = "Deal";
						break;
					case 3:
						TimeLabel.text = "Click Now";
						break;
					case 4:
						TimeLabel.text = "Amazing";
						break;
					case 5:
						TimeLabel.text = "Deal";
						break;
					case 6:
						TimeLabel.text = "Click Now";
						break;
					default:
						TimeLabel.text = "Get Coins";
						break;
					}
				} else {
					TimeLabel.text = TimeLabel.text == "Click Now" ? "Get Coins" : "Click Now";
				}
			}
			
			TimeLabel.transform.localRotation = Quaternion.Euler(move, 0, 0);
			
			yield return new WaitForSeconds(0.01f);
		}
	}

	/// <summary>
	/// Reading returns true while the label is hidden; assigning true shows it.
	/// </summary>
	public bool EnableDealLabel {
		get {
			if(TimeLabel.enabled) {
				return false;
			} else {
				return true;
			}
		} set {
			if(value) {
				TimeLabel.enabled = true;	
			} else {
				TimeLabel.enabled = false;	
			}
		}
	}
	
	public void OnClick() {
		if(flagSign) {
			PopUpGame.OnClick("Store");
		} else {
			PopUpGame.funMessageStateDealMessage = PopUpGame.MessageState.Idle;
			PopUpGame.ChooseBundle.PreloaderMark.enabled = true;
			SetActionButton(32, Globals.levelofslots.ToString());
		}
	}
	public void SetActionButton(int type, string str) {
		
		string url = "https://game-server.example/webservice/MessageHandler.ashx?Op=ActionButton&Session=" + Globals.client.Session + "&type=" + type + "&str=" + str;
		StartCoroutine(Globals.client.getUrL(url ,new Client.GetWWW(SetActionButtonResult)));
	}

	public void SetActionButtonResult(string result) {
		// bool.Parse throws on text other than true or false. On false, the preloader is hidden
		// only if the state is still Idle as OnClick set it.
		if(bool.Parse(result)) {
			PopUpGame.funMessageStateDealMessage = PopUpGame.MessageState.Nuthing;
			PopUpGame.SlotMachine.GetMessages();
		} else if(PopUpGame.funMessageStateDealMessage == PopUpGame.MessageState.Idle) {
			PopUpGame.funMessageStateDealMessage = PopUpGame.MessageState.Nuthing;
			PopUpGame.ChooseBundle.PreloaderMark.enabled = false;
		}
	}
}
