using UnityEngine;

public class SendBackGift : MonoBehaviour {

	public UISprite BackGif;
	public Collider BackGifCol;
	public string userid = "-1";
	public string giftid = "-1";
	public ChooseFriends ChooseFriends;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Sends the gift back to this user, then hides the button.
	/// </summary>
	void OnClick()
	{
		this.ChooseFriends.OnClickSendBack (userid, giftid);
		BackGif.enabled = false;
	}
}
