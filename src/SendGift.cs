using UnityEngine;

public class SendGift : MonoBehaviour {
	public ChooseFriends ChooseFriends;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Passes the click on to the friend chooser.
	/// </summary>
	void OnClick()
	{
		this.ChooseFriends.OnClick ();
	}
}
