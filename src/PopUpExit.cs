using UnityEngine;

public class PopUpExit : MonoBehaviour
{
	public Popup Popup;
	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	void OnClick()
	{
		// A click closes the popup only while PopupExitCol is true.
		if (Popup.PopupExitCol)
		{
			Popup.OnClick();
		}
	}
}
