using UnityEngine;

public class Messages : MonoBehaviour {
	public UISprite MessageBackground;
	public UILabel MessageLabel;

	// Use this for initialization
	void Start () {
		// Both start hidden, so a message only appears once other code enables the label and
		// background.
		MessageLabel.enabled = false;
		MessageBackground.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
