using UnityEngine;

/// <summary>
/// The tutorial entry of the settings window: it closes the window and shows the tutorial prompt
/// again, the popup's "Help".
/// </summary>
public class ToturialButton : MonoBehaviour {

	public Popup Popup;

	void OnClick()
	{
		// Help opens only while the popup frame is hidden, so the settings window closes first.
		this.Popup.OffSettings ();
		this.Popup.OnClick ("Help");
	}
}
