using UnityEngine;

public class FriendLevel : MonoBehaviour {
public FriendToken FriendToken;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Passes this button's click on to the friend token.
	/// </summary>
	public void OnClick() {
		FriendToken.OnClickFromButton();
	}
}
