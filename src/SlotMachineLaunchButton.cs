/*
 * Launches a slot machine from a lobby button. OnClick sends an ActionButton request through
 * Globals.client; when the server answers false, SetActionButtonResult logs tracking events, saves
 * the current volumes and sets launchPending. The next Update checks whether the player may enter
 * this level and either loads the Loading scene for this machine or, through goToStore, the Store
 * scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SlotMachineLaunchButton : MonoBehaviour
{
	
	
	public string MachineTypeID;
	public int Level;
	public string nameOfLevel;
	
	public Dictionary<string, string> dict = new Dictionary<string, string>();
	public Dictionary<string, string> dictAndroid = new Dictionary<string, string>();
	bool launchPending = false;
	bool goToStore = false;
	
	#region Start
	
	void Start()
	{
		// Start and SetActionButtonResult both branch on Globals.Tototurial: any value other than
		// 1 uses the action key, 1 uses the slot number key.
		if( Globals.Tototurial != 1 ) {
			if (!dict.ContainsKey("action"))
	        {
				dict.Add("action", "enter slot");
				dictAndroid.Add("action", "enter slot");
	        }
		}
		else {
			if (!dict.ContainsKey("slot number"))
	        {
				dict.Add("slot number", "null");
				dictAndroid.Add("slot number", "null");
	        }
		}
	}
	
	public void SetActionButton(int type, string str)
	{
		// Session, type and str go into the query string without escaping.
		string url = "https://slots-server.example/ashtestwebservice/MessageHandler.ashx?Op=ActionButton&Session=" + (Globals.client.Session) + "&type=" + (type) + "&str=" + (str);
        StartCoroutine(Globals.client.getUrL(url, SetActionButtonResult));
	}
	
	public void SetActionButtonResult(string result)
	{
		// bool.Parse accepts only true or false text, in any case, and throws otherwise; a true
		// answer does nothing.
		if(!bool.Parse(result)) {
			
			AppsFlyer.trackEvent("enter slot","enter slot");
			
			dict = new Dictionary<string, string>();
			dictAndroid = new Dictionary<string, string>();
			// Events differ by branch: other than 1 logs a "tutorial" event, 1 logs "enter slot"
			// with the level number.
			if( Globals.Tototurial != 1 ) {
				dict["action"] = "enter slot";
		    	dictAndroid["action"] = "enter slot";
				Prime31.Localytics.tagEventWithAttributes("tutorial", dictAndroid);
			}
			else {
				dict["slot number"] = Level.ToString();
		    	dictAndroid["slot number"] = Level.ToString();
				Prime31.Localytics.tagEventWithAttributes("enter slot", dictAndroid);
			}
			
			launchPending = true;
			// Current volumes are copied before the scene changes.
			Globals.fxVolume1 = Globals.FxVolume;
			Globals.MusicVolume1 = Globals.MusicVolume;
		}
	}
	
	#endregion
	
	void OnClick()
	{
		// Always sends type 33 with "0"; the launch itself waits for the server reply.
		SetActionButton(33, "0");
		
	}
	
	#region Update
	
	void Update ()
	{
		if (launchPending)
		{
			// Open when LevelGame reaches Level and Level is at most 8, when LevelGame reaches
			// Level for either of two listed user ids, or when Level equals any of the three
			// LevelOpen values. Example: Level 5 with LevelGame 6 loads; Level 10 with LevelGame
			// 12, no matching id and no open slot goes to the store.
			if( Globals.client.uGameBO.LevelGame >= Level && 8 >= Level || ( Globals.client.uGameBO.LevelGame >= Level && ( Globals.client.uGameBO.UserId == 52934 || Globals.client.uGameBO.UserId == 52926 ) ) || ( Level == Globals.client.uGameBO.LevelOpen1 || Level == Globals.client.uGameBO.LevelOpen2 || Level == Globals.client.uGameBO.LevelOpen3 ) ) {
				Globals.MachineTypeIDentification = MachineTypeID;
				Globals.ChoosingLevel=Level;
				Globals.Instance.SelectMachineType(MachineTypeID);
				Application.LoadLevelAsync("Loading");
			}else{
			// A locked machine sends the player to the store on this same frame, through the goToStore
			// branch below.
			goToStore=true;
			}
			// Cleared in both branches so one reply triggers one launch or one store visit.
			launchPending= false;
		}
		
		if (goToStore) {
			goToStore = false;
			Globals.mutedOn1 = Globals.MutedOn;
			
			// Memory is collected and unused assets unloaded before the store scene loads.
			System.GC.Collect();
			Resources.UnloadUnusedAssets();
			StartCoroutine(waitToloadLevel());
		}
	}
	#endregion
	System.Collections.IEnumerator waitToloadLevel() {
		// The 0.01 second wait puts the scene load on a later frame.
		yield return new WaitForSeconds(0.01f);
		Application.LoadLevelAsync("Store");
	}
}
