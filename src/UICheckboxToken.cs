using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Holds references for a token checkbox; it has no behaviour of its own.
/// </summary>
public class UICheckboxToken : MonoBehaviour 
{
    public UICheckbox UICheckboxCheckBox;
    public UISprite Back;
    public ActionButtonBO ActionButton;
	// Use this for initialization
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}



}
