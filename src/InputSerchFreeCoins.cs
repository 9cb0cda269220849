using UnityEngine;
using AssemblyCSharp;

public class InputSerchFreeCoins : MonoBehaviour
{
	public SerchButtonFree  SerchButtonFree;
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
	/// NGUI passes false when the field loses focus, so the search runs then.
	/// </summary>
	private void OnSelect(bool text) 
	{
		if(text == false)
		{
			SerchButtonFree.OnClick();
		}
		
	}
	
	private void OnInput(string Text)
	{	
		string a = "";
		a = Label.text;
		// Reshapes the label's whole text for Arabic display on every input.
		a = ArabicSupport.ArabicFixer.Fix(a, true, false);
		Label.text = a;

	}
}
