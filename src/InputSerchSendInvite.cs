using UnityEngine;
using AssemblyCSharp;

public class InputSerchSendInvite : MonoBehaviour
{
	public SerchButtonInvite SerchButtonInvite;
	public UISprite   Background;
	public UILabel    Label;
	public UISprite   Search;

	
	// Use this for initialization
	void Start ()
	{
		Background.enabled = false;
		Label.enabled = false;
		Search.enabled = false;
	}
	
	// Update is called once per frame
	void Update ()
	{

	}
	
	/// <summary>
	/// The invite search runs when focus leaves the field (NGUI passes false).
	/// </summary>
	private void OnSelect(bool text) 
	{
		if(text == false)
		{
			SerchButtonInvite.OnClick();
		}
		
	}

	private void OnInput(string Text)
	{	
		string a = "";
		a = Label.text;
		// Reshapes the whole label text for Arabic; the typed text argument is unused.
		a = ArabicSupport.ArabicFixer.Fix(a, true, false);
		Label.text = a;
	}
}
