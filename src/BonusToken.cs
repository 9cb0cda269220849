/*
 * Holds the sprite of a bonus token; Start and Update do nothing.
 */
using UnityEngine;

public class BonusToken : MonoBehaviour {
	
	public UISprite Sprite;
	
	void Start () 
	{
	}

	void Update () 
	{
	
	}
}
