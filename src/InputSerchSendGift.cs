/*
 * Hides a search field at start. Losing focus fires the gift search button, and new input reshapes
 * the label through ArabicFixer.
 */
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
	
	private void OnSelect(bool selected) 
	{
		if(selected == false)
		{
			SerchButton.OnClick();
		}
		
	}
	
	private void OnInput(string Text)
	{	
		// Fixes the label's current text rather than the Text argument.
		Label.text = ArabicSupport.ArabicFixer.Fix(Label.text, true, false);

	}
}
