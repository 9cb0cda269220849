using UnityEngine;

public class Privacy : MonoBehaviour {
	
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
		// The click only acts when PopupID is exactly "Privacy".
		if (PopupID == "Privacy")
		{
			this.Popup.OffSettings ();
			Application.OpenURL("http://game-backend.example/flash/Doc/Privacy%20Policy.htm");
		}
	}
}
