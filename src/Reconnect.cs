using UnityEngine;

public class Reconnect : MonoBehaviour
{
	public UISprite	SpriteButton;
	public UILabel	LabelTryAgain;
	public Collider	SpriteButtonCol;

	void Start () {
		SpriteButton.enabled=false;
		LabelTryAgain.enabled=false;
		SpriteButtonCol.enabled=false;
	}
	
	void Update () {
		if(Globals.LittleDelay==true)
		{
			Globals.LittleDelay=false;
			StartCoroutine( ShowRetryButton());	
		}	
	}	
	
	System.Collections.IEnumerator ShowRetryButton()
	{
		yield return new WaitForSeconds(.3f );
		
		SpriteButton.enabled=true;
		LabelTryAgain.enabled=true;	
		SpriteButtonCol.enabled=true;
	}	
	
	void OnClick()
	{	
		// The collider goes off first, so repeated taps cannot send more requests. LittleDelay
		// makes Update show the button again 0.3 seconds later, unless the server has answered
		// false by then.
		SpriteButtonCol.enabled=false;
		SpriteButton.enabled=false;
		LabelTryAgain.enabled=false;	
		Globals.LittleDelay=true;
		
		SetActionButton(33,"0");
	}
		public void	SetActionButton(int type , string str)
		{ 				
			string command = "https://game-host.example/webservice/MessageHandler.ashx?Op=ActionButton&Session=" + Globals.client.Session.ToString() + "&type=" + type +"&str="+str;
			StartCoroutine(Globals.client.getUrL(command, new AssemblyCSharp.Client.GetWWW(SetActionButtonResult)));
		}
		
		public void SetActionButtonResult(string result)
		{
			// bool.Parse throws on any reply other than true/false. A false reply makes
			// Notification hide everything.
			if(bool.Parse(result)==false)
			{
				StopAllCoroutines();
				Globals.AllreadyCallFaceBook=true;
			}
			
		}

}
