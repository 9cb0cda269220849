using UnityEngine;

public class RealHelp : MonoBehaviour {
	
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
		// The click only acts when PopupID is exactly "RealHelp".
		if (PopupID == "RealHelp")
		{
			this.Popup.OffSettings ();
			Application.OpenURL("http://www.help-desk.example/contact.htm");
		}
	}
}
