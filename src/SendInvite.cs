/*
 * Forwards clicks to the friend chooser's OnClick method.
 */
using UnityEngine;

public class SendInvite :  MonoBehaviour
{
	public ChooseFriendsFaceBook ChooseFriendsFaceBook;

	void Start () 
	{
	}

	void Update () 
	{
	}

	void OnClick()
	{
		ChooseFriendsFaceBook.OnClick();
	
	}
}
