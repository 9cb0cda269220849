/*
 * Controls the fullscreen toggle sprite. Start hides the sprites and button collider, and clicks
 * switch a 1920x1080 display between fullscreen and windowed.
 */
using UnityEngine;


public class FullScreen : MonoBehaviour 
{
	public UISlicedSprite LogOutsp;

	public Collider LogOutButton;

	public UISlicedSprite LogOutTopButton;

	void Start () 
	{
		if(Globals.simulate5G || Globals.simulate4G || Globals.simulateIPad)
		{
			this.LogOutsp.enabled = false;
			this.LogOutButton.enabled = false;
			this.LogOutTopButton.enabled = false;
		}
		this.LogOutsp.enabled = false; 
		this.LogOutButton.enabled = false;
		this.LogOutTopButton.enabled = false;
	}

	void Update () 
	{
	}
	
	void OnClick()
	{
		// Only touch ID -1 is handled, which NGUI uses for the left mouse button.
		if(UICamera.currentTouchID==-1)
		{
			// The current sprite name serves as the toggle state. It is swapped after each
			// resolution change, so the next click does the opposite.
			if(LogOutsp.spriteName== "3393_3861_view-fullscreen_16x16")
			{
				Screen.SetResolution(1920,1080,true,75);
				LogOutsp.spriteName ="window_nofullscreen (1)";
			}
			else
			{
				Screen.SetResolution(1920,1080,false,75);
				LogOutsp.spriteName = "3393_3861_view-fullscreen_16x16";
			}
		}
	}
}
