/*
 * Toggles a slot's info panel, using the panel's Background enabled flag as its open state. If the
 * panel is closed and its BlockID equals this button's iButtonId, a click tags a Localytics slot
 * info event with the id, calls blocks.TournOff, then shows the five panel widgets. With a
 * different id, nothing happens. If the panel is open, a click hides the widgets.
 */
using UnityEngine;
using System.Collections.Generic;

public class iButton : MonoBehaviour
{
	public InfoBlock infoBlock;
	public Blocks blocks;
    public Dictionary<string, string> dict = new Dictionary<string, string>();
    public Dictionary<string, string> dictAndroid = new Dictionary<string, string>();
	public int iButtonId = -1;

	// Use this for initialization
	void Start ()
	{
        if (!dict.ContainsKey ("slot number")) {
            dict.Add ("slot number", "null");			
            dictAndroid.Add ("slot number", "null");			
        }
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	void ShowBlock(bool visible)
	{
		this.infoBlock.Background.enabled = visible;
		this.infoBlock.BettingLines.enabled = visible;
		this.infoBlock.MaxJackpot.enabled = visible;
		this.infoBlock.PerBetLine.enabled = visible;
		this.infoBlock.TotalLines.enabled = visible;
	}
	
	public void OnClick()
    {
        if (!this.infoBlock.Background.enabled) {
		
		    if(infoBlock.BlockID==iButtonId)
		    {
                // Fresh dictionaries are used, so the event carries only the current slot number.
                dict = new Dictionary<string, string>();
                dictAndroid = new Dictionary<string, string>();

                dict["slot number"]  = iButtonId.ToString();			
                dictAndroid["slot number"]  = iButtonId.ToString();	
                Prime31.Localytics.tagEventWithAttributes ("slot info", dictAndroid);
				
			    this.blocks.TournOff();
			    ShowBlock(true);
		    }
		
	    }else{
	    
		    ShowBlock(false);
		
	    }
    }
}
