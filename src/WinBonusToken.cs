using UnityEngine;

/// <summary>
/// Holds the token's sprite. Start and Update do nothing.
/// </summary>
public class WinBonusToken : MonoBehaviour
{
		
	public UISprite Sprite;
	
	// Use this for initialization
	void Start () 
	{
	}


	// Update is called once per frame
	void Update () 
	{
	}
}
