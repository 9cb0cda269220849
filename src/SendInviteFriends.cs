using UnityEngine;

public class SendInviteFriends : MonoBehaviour {

	public ChooseInvite ChooseInvite;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Passes the click on to the invite chooser.
	/// </summary>
	void OnClick()
	{
		this.ChooseInvite.OnClick ();
	}
}
