/*
 * Closes the store on click: it logs a "store" close event through Localytics, sets a global flag,
 * frees memory and loads the "Menu" scene after a short delay.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
public class ExitStore : MonoBehaviour {
	public Dictionary<string, string > dict = new Dictionary<string, string> ();
	public Dictionary<string, string > dictAndroid = new Dictionary<string, string> ();
	// Use this for initialization
	void Start () {

		// The guard keeps Add from throwing on duplicate keys if the dictionaries already hold
		// entries when Start runs.
		if(!dict.ContainsKey("action"))
		{
			dict.Add("action", "close");
			dictAndroid.Add("action", "close");
			dict.Add("from", "null");
			dictAndroid.Add("from", "null");
			dict.Add("package", "null");
			dictAndroid.Add("package", "null");
			dict.Add("value", "null");
			dictAndroid.Add("value", "null");

		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnClick()
	{
		// New dictionaries filled through the indexer rebuild the same four attributes, whatever
		// Start left in them.
		dict = new Dictionary<string, string> ();
		dictAndroid = new Dictionary<string, string> ();
		dict ["action"] = "close";
		dictAndroid ["action"] = "close";
		dict ["from"] = "null";
		dictAndroid ["from"] = "null";
		dict ["package"] = "null";
		dictAndroid ["package"] = "null";
		dict ["value"] = "null";
		dictAndroid ["value"] = "null";
		// Only the Android copy is sent.
		Prime31.Localytics.tagEventWithAttributes ("store", dictAndroid);
		Globals.ExitFromStore = true;
		GC.Collect();
		Resources.UnloadUnusedAssets();
		StartCoroutine(waitToloadLevel());
	}
	IEnumerator waitToloadLevel()
	{
		yield return new WaitForSeconds(0.01f);
		Application.LoadLevelAsync ("Menu");
	}
}
