using UnityEngine;

public class Notification : MonoBehaviour
{
	public UISprite	SpriteBackGround;
	public UILabel	LabelTot;
	public Reconnect Reconnect;
	private string loginText;
	
	// Use this for initialization
	void Start () {
		// The scene text is the login notice; the no-connection notice writes over it.
		loginText=LabelTot.text;
		SpriteBackGround.enabled=false;
		LabelTot.enabled=false;	
		
	}
	
	// Update is called once per frame
	void Update () {
		// Each flag is cleared before its coroutine starts, so a notice is shown once each time
		// its flag is set.
		if(Globals.LoginFailed==true)
		{
			Globals.LoginFailed=false;
			StartCoroutine( ShowLoginNotice());	
		}	
			
		if(Globals.NoInternetConnection==true)
		{
			Globals.NoInternetConnection=false;
			StartCoroutine( ShowNoConnectionNotice());	
		}	
		
		// This flag is set when the retry request returns false. It hides both the notice and the
		// retry button.
		if(Globals.AllreadyCallFaceBook==true)
		{
			Globals.AllreadyCallFaceBook=false;
			SpriteBackGround.enabled=false;
			LabelTot.enabled=false;	
			Reconnect.SpriteButton.enabled=false;
			Reconnect.LabelTryAgain.enabled=false;	
			Reconnect.SpriteButtonCol.enabled=false;
			
		}
				
	}	
	System.Collections.IEnumerator ShowLoginNotice()
	{
		// A zero wait shows the notice on a later frame, not inside this Update.
		yield return new WaitForSeconds(0 );
		SpriteBackGround.enabled=true;
		LabelTot.text=loginText;
		LabelTot.enabled=true;	
		
		Reconnect.SpriteButton.enabled=true;
		Reconnect.LabelTryAgain.enabled=true;	
		Reconnect.SpriteButtonCol.enabled=true;
		// The login notice shows its scene text again and is taller than the no-connection box,
		// which has no retry button.
		SpriteBackGround.transform.localScale=new Vector3 ( 700 , 230 ,0);

	}
	System.Collections.IEnumerator ShowNoConnectionNotice()
	{
		yield return new WaitForSeconds(0 );
		SpriteBackGround.enabled=true;
		LabelTot.text="No internet connection\nPlease check connectivity";
		LabelTot.enabled=true;	
		SpriteBackGround.transform.localPosition=new Vector3 ( 0 , 0 ,0);
		SpriteBackGround.transform.localScale=new Vector3 ( 700 , 145 ,0);
	}
}
