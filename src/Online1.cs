using UnityEngine;

/// <summary>
/// Hides both online sprites and their colliders at start, so neither shows or takes clicks until
/// other code turns them on.
/// </summary>
public class Online1 : MonoBehaviour
{
	
	public UISprite 			SpriteNo;
	public UISprite 			SpriteYes;
	
	public Collider SpriteNoCol;
	public Collider SpriteYesCol;
	
	// Use this for initialization
	void Start ()
	{
		SpriteNo.enabled = false;
		SpriteYes.enabled = false;
		SpriteNoCol.enabled = false;
		SpriteYesCol.enabled = false;	
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
