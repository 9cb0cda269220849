/*
 * A click sends action type 33 with "0" and the session to the web service. If the response parses
 * as false, the "Settings" popup is opened.
 */
using UnityEngine;
public class SettingsButton : MonoBehaviour {
	
	public Popup Popup;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	private void OnClick() {
		SetActionButton (33, "0");
	}

	public void SetActionButton(int type, string str)	{
		string httpString = "https://game-api.example/webservice/MessageHandler.ashx?"+
			"Op=ActionButton&Session="+Globals.client.Session.ToString()+"&type="+type+"&str="+str;
		
		StartCoroutine(Globals.client.getUrL(httpString, SetActionButtonResult));
	}
	public void SetActionButtonResult(string result)	{
		
		// bool.Parse accepts only "True" or "False", ignoring case and surrounding whitespace. Any
		// other response throws.
		if(!bool.Parse(result))	{
			Popup.OnClick("Settings");
		}
	}
}
