using UnityEngine;
using AssemblyCSharp;

public class InputSerchSendGift : MonoBehaviour
{
	public SerchButton SerchButton;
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
	/// NGUI passes false on losing focus; the gift search runs only then.
	/// </summary>
	private void OnSelect(bool text) 
	{
		if(text == false)
		{
			SerchButton.OnClick();
		}
		
	}
	
	private void OnInput(string Text)
	{	
		string a = "";
		a = Label.text;
		// The label's full text is reshaped for Arabic each time, not just the typed part.
		a = ArabicSupport.ArabicFixer.Fix(a, true, false);
		Label.text = a;

	}
}
