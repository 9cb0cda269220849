using UnityEngine;

public class Terms : MonoBehaviour {

	public Popup Popup;
	public string PopupID = string.Empty;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnClick()
	{
		// Only the popup with the ID "FromT&C" closes the settings and opens the terms page; other
		// IDs do nothing.
		if (PopupID == "FromT&C")
		{
			Popup.OffSettings ();
			Application.OpenURL("http://game-api.example/flash/Doc/Terms%20of%20Service.htm");
		}
	}
}
