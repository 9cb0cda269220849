/*
 * Holds the sprites, label and collider of one line token; at start it hides all three visuals and
 * disables the collider when lineid exceeds the user's NumberOfPossibleLines.
 */
using UnityEngine;

public class LineToken : MonoBehaviour
{	
	public UISlicedSprite Sprite;
	
	public UISlicedSprite Line;
	
	public UILabel LineLabel;
	
	public Collider Col;
	
	public int lineid;

	void Start ()
	{	
		if (lineid > Globals.client.newUser.NumberOfPossibleLines) 
		{
			Sprite.enabled = false;
			Line.enabled = false;
			LineLabel.enabled = false;
			Col.enabled = false;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
