/*
 * Keeps the star label and ChooseBundle.StoreTokenChoze matched to the checked StoreToken
 * checkbox. Start checks every token with a nonzero count, and OnClick scans the tokens again and
 * tags a "Select a Package" analytics event for each checked one. In both scans, the last checked
 * token in StoreTokens order becomes StoreTokenChoze.
 */
using UnityEngine;
using SimpleJSON;
using System.Collections.Generic;
using System.Globalization;

public class StoreCheckBox : MonoBehaviour {

	public ChooseBundle ChooseBundle;
	public UILabel StarLabel;
	public Dictionary<string,string> dict = new Dictionary<string,string>();
	public Dictionary<string,string> dictAndroid = new Dictionary<string,string>();
	private System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-us");

	// Use this for initialization
	void Start () { 

				// The guard stops Dictionary.Add from throwing on keys already present.
				if(!this.dict.ContainsKey("Package name"))
				{
					
					this.dict.Add("Package name","Default");
					this.dictAndroid.Add("Package name","Default");
					this.dict.Add("Purchase ammount","Default");
					this.dictAndroid.Add("Purchase ammount","Default");
				}

		// When several tokens are checked, each overwrites the label and the choice, so the last
		// one wins.
		foreach (StoreToken token in ChooseBundle.StoreTokens) {
			if (token.count!=0) {
				token.Checkbox.isChecked=true;
			}
			if (token.Checkbox.isChecked) {
						// starPoint must hold an integer or int.Parse throws; e.g. "1500" formats
						// as "1,500.0" in en-us and becomes "1,500" once ".0" is removed.
						StarLabel.text = int.Parse(token.starPoint).ToString("N01", ci).Replace(".0",string.Empty); 
				ChooseBundle.StoreTokenChoze=token;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnClick()
	{
		// One analytics event is tagged for each checked token, not one per click.
		foreach (StoreToken token in ChooseBundle.StoreTokens) {
			if (token.Checkbox.isChecked) {
				this.dict = new Dictionary<string, string> ();
				this.dictAndroid = new Dictionary<string, string> ();
				this.dict ["Package name"] = token.InAppBundleFacebookSlots.FacebookDescription;
				this.dictAndroid ["Package name"] = token.InAppBundleFacebookSlots.FacebookDescription;
				this.dict ["Purchase ammount"] = token.InAppBundleFacebookSlots.BundlePrice;
				this.dictAndroid ["Purchase ammount"] = token.InAppBundleFacebookSlots.BundlePrice;
				Prime31.Localytics.tagEventWithAttributes ("Select a Package", this.dictAndroid);
				StarLabel.text = int.Parse(token.starPoint).ToString("N01", ci).Replace(".0",string.Empty);
				ChooseBundle.StoreTokenChoze=token;
			}
		}
	}

	
}
