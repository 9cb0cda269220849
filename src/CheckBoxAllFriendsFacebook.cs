/*
 * Forwards the checkbox's OnActivate message to the friend chooser's OnActivate.
 */
using UnityEngine;

public class CheckBoxAllFriendsFacebook : MonoBehaviour 
{
	public	ChooseFriendsFaceBook ChooseFriendsFaceBook;
	
	void Start () 
	{
		
	}
	
	void Update () 
	{
		
	}
	    
	void OnActivate()
	{
		ChooseFriendsFaceBook.OnActivate();
	}
}
