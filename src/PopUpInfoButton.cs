/*
 * Holds a Popup reference, and its click handler does nothing.
 */
using UnityEngine;

public class PopUpInfoButton : MonoBehaviour 
{
	public Popup Popup;
	
	void Start () 
	{
		
	}
	
	void Update () 
	{	
	}
	
	void OnClick()
	{	   
	}
}
