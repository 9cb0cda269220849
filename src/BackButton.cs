/*
 * Leaves a slot game and returns to the lobby scene. OnClick and gotolobbyfortoturial run the same
 * sequence and differ only in which analytics call they make when Tototurial is not 1. In that
 * case they restore the pre-tutorial cash and user id and answer every queued message. Then they
 * save the mute state, clear the table, tell the server the user left the group slot and
 * disconnect the socket. Finally they drop atlas references, collect garbage, unload unused assets
 * and load the "Beetween" scene after a short wait.
 */
using UnityEngine;
using System.Collections;
using Prime31;
using System.Collections.Generic;
using AssemblyCSharp;

public class BackButton : MonoBehaviour {
	
	public ClearButton clearButton;
	public UILabel LobbyLabel;
	public Collider LobbyButtonCol;
	public UISlicedSprite LobbyTopButton;

	public Dictionary<string, string> dict = new Dictionary<string, string>();
	public Dictionary<string, string> dictAndroid = new Dictionary<string, string>();

	void Start() {
		if(!dict.ContainsKey("action")) {
			dict.Add("action", "exit to lobby");
			dictAndroid.Add("action", "exit to lobby");
		}
		
		// On the simulated 5G, 4G or iPad layouts the lobby label, its collider and the top button
		// each move 48 units left, so they stay aligned with each other.
		if(Globals.simulate5G || Globals.simulate4G || Globals.simulateIPad) {
			LobbyLabel.transform.localPosition = new Vector3(LobbyLabel.transform.localPosition.x - 48f, LobbyLabel.transform.localPosition.y, LobbyLabel.transform.localPosition.z);
			LobbyButtonCol.transform.localPosition = new Vector3(LobbyButtonCol.transform.localPosition.x - 48f, LobbyButtonCol.transform.localPosition.y, LobbyButtonCol.transform.localPosition.z);
			LobbyTopButton.transform.localPosition = new Vector3(LobbyTopButton.transform.localPosition.x - 48f, LobbyTopButton.transform.localPosition.y, LobbyTopButton.transform.localPosition.z);
		}
	}
	
	public void RemoveLastMessage() {
		// Drains the whole queue, not only the last entry: each message is removed before its
		// response is requested.
		while(Globals.Messages.Count > 0) {
			MessageBO message = Globals.Messages[0];
			Globals.Messages.RemoveAt(0);
			responseMessage(message.MessageID);
		}
	}

	public void responseMessage(long messageid) {
		
		// Every response is sent with ActionButtonID -1 and an empty msgBody; the reply text goes
		// to responseMessageResolt.
		string url = "https://game-server.example/webservice/MessageHandler.ashx?Op=responseMessage&Session=" + Globals.client.Session + "&MessageId=" + messageid + "&ActionButtonID=-1&msgBody=";
		StartCoroutine(Globals.client.getUrL(url ,new Client.GetWWW(responseMessageResolt)));
	}

	public void responseMessageResolt(string resolt) {
		
	}

	public void gotolobbyfortoturial() {
		if(Globals.Tototurial != 1) {
			AppsFlyer.trackEvent("tutorial end", "tutorial end");
			RemoveLastMessage();
			Globals.client.uGameBO.UserCash = Globals.originalCash;
			Globals.client.uGameBO.UserId = Globals.ToturialIUserIDOriginal;
			// Setting Tototurial to 1 ends the tutorial state, so a later exit skips this restore.
			Globals.Tototurial = 1;
		}

		// Copies the current mute state into mutedOn1 before the scene is left.
		Globals.mutedOn1 = Globals.MutedOn;
		clearButton.allclear();
		SendUserLeft();
		Globals.client.getSocketDisConected();

		// Atlas references are cleared before UnloadUnusedAssets, because that call frees only
		// assets no longer referenced by loaded objects.
		CleanAllAtlases();
		
		System.GC.Collect();
		Resources.UnloadUnusedAssets();
		
		StartCoroutine(waitToloadLevel());
	}

	public void CleanAllAtlases() {
		clearButton.BetButton.SlotMachine.atlas = null;
		clearButton.BetButton.SlotMachine.atlasBonus = null;
		
		// Spinner atlases are left in place on the simulated 4G layout.
		if(!Globals.simulate4G) {
			foreach(Spinner spinner in clearButton.BetButton.SlotMachine.Spinners) {
				spinner.atlas = null;
				spinner.atlasBonus = null;
			}
		}
		
		clearButton.BetButton.SlotMachine.PayTablePic.Background1.atlas = null;
		clearButton.BetButton.SlotMachine.PayTablePic.ExitPayTable.atlas = null;
		clearButton.BetButton.SlotMachine.PayTablePic.ExitPayTable2.atlas = null;
		clearButton.BetButton.SlotMachine.BackgroundSprite.atlas = null;
		clearButton.BetButton.SlotMachine.MachineBackground.atlas = null;

		clearButton.BetButton.SlotMachine.BackgroundBonus.atlas = null;
		clearButton.BetButton.SlotMachine.TimeLeftBonus.BackgroundTimeLeft.atlas = null;
		clearButton.BetButton.SlotMachine.TimeLeftBonus.ForwardTimeLeft.atlas = null;
		
		foreach(ShowBonusToken showBonusToken in clearButton.BetButton.SlotMachine.Bonus.showBonusToken) {
			showBonusToken.BonusTokenPrefab.Sprite.atlas = null;
			showBonusToken.LooseBonusTokenPrefab.Sprite.atlas = null;
			showBonusToken.WinBonusTokenPrefab.Sprite.atlas = null;
		}
		
		clearButton.BetButton.SlotMachine.Bonus.OverBonus.atlas = null;
		clearButton.BetButton.SlotMachine.Bonus.ButtonBottom2.atlas = null;
	}
	
	public void OnClick() {
		if(Globals.Tototurial != 1) {
			dict = new Dictionary<string, string>();
			dictAndroid = new Dictionary<string, string>();
			dict["action"] = "exit to lobby";
			dictAndroid["action"] = "exit to lobby";
			Localytics.tagEventWithAttributes("tutorial", dictAndroid);

			RemoveLastMessage();
			Globals.client.uGameBO.UserCash = Globals.originalCash;
			Globals.client.uGameBO.UserId = Globals.ToturialIUserIDOriginal;
			Globals.Tototurial = 1;
		}

		Globals.mutedOn1 = Globals.MutedOn;
		clearButton.allclear();
		SendUserLeft();
		Globals.client.getSocketDisConected();
		
		CleanAllAtlases();
		
		System.GC.Collect();
		Resources.UnloadUnusedAssets();
		
		StartCoroutine(waitToloadLevel());
	}
	
	
	public void SendUserLeft() {
		string url = "https://game-server.example/webservice/GroupSlotHandler.ashx?Op=UserLeft&Session=" + Globals.client.uGameBO.Session + "&GroupSlotId=" + Globals.client.newUser.GroupSlotId;
		StartCoroutine(Globals.client.getUrL(url ,new Client.GetWWW(Globals.client.IgnoreResult)));
	}
	
	IEnumerator waitToloadLevel() {
		// The scene load waits briefly, so it happens in a later frame after the click handler has
		// returned.
		yield return new WaitForSeconds(0.01f);
		Application.LoadLevel("Beetween");	
	}
}
