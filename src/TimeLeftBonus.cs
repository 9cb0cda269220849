/*
 * Colours both time-left labels once at start according to the machine type name in Globals; a
 * name that matches none of the checks leaves the colours set in the scene. Each check is a
 * separate if with an exact, case-sensitive comparison, and components are written as n/255, so
 * 255f/255f is full intensity.
 */
using UnityEngine;

public class TimeLeftBonus : MonoBehaviour {
    public UISprite BackgroundTimeLeft;
    public UISprite ForwardTimeLeft;
	public UILabel TimeLeftLabel;
	public UILabel NumberTimeLeftLabel;
	// Use this for initialization
	void Start () 
	{
        // AtlasCarnival, AtlasAladdin and AtlasTravel all get opaque black.
        if (Globals.MachineTypeIDentification == "AtlasCarnival")
        {
            this.TimeLeftLabel.color = new Color(0f / 255f, 0f / 255f, 0f / 255f, 1f);
            this.NumberTimeLeftLabel.color = new Color(0f / 255f, 0f / 255f, 0f / 255f, 1f);
        }


        // Atlasp and Atlasa share cyan: no red, full green and blue.
        if (Globals.MachineTypeIDentification == "Atlasp")
        {
            this.TimeLeftLabel.color = new Color(0f / 255f, 255f / 255f, 255f / 255f, 1f);
            this.NumberTimeLeftLabel.color = new Color(0f / 255f, 255f / 255f, 255f / 255f, 1f);
        }

        // Atlasw gets pure green.
        if (Globals.MachineTypeIDentification == "Atlasw")
        {
            this.TimeLeftLabel.color = new Color(0f / 255f, 255f / 255f, 0f / 255f, 1f);
            this.NumberTimeLeftLabel.color = new Color(0f / 255f, 255f / 255f, 0f / 255f, 1f);     
        }

        if (Globals.MachineTypeIDentification == "Atlasa")
        {
            this.TimeLeftLabel.color = new Color(0f / 255f, 255f / 255f, 255f / 255f, 1f);
            this.NumberTimeLeftLabel.color = new Color(0f / 255f, 255f / 255f, 255f / 255f, 1f);
        }
        if (Globals.MachineTypeIDentification == "AtlasAladdin")
        {
            this.TimeLeftLabel.color = new Color(0f / 255f, 0f / 255f, 0f / 255f, 1f);
            this.NumberTimeLeftLabel.color = new Color(0f / 255f, 0f / 255f, 0f / 255f, 1f);
        }
        if (Globals.MachineTypeIDentification == "AtlasTravel")
        {
            this.TimeLeftLabel.color = new Color(0f / 255f, 0f / 255f, 0f / 255f, 1f);
            this.NumberTimeLeftLabel.color = new Color(0f / 255f, 0f / 255f, 0f / 255f, 1f);    
        } 

        // AtlasSpa, AtlasCafe and AtlasCafeNew all get pure blue.
        if (Globals.MachineTypeIDentification == "AtlasSpa")
        {
            this.TimeLeftLabel.color = new Color(0f / 255f, 0f / 255f, 255f / 255f, 1f);
            this.NumberTimeLeftLabel.color = new Color(0f / 255f, 0f / 255f, 255f / 255f, 1f);
        } 

        if (Globals.MachineTypeIDentification == "AtlasCafe")
        {
            this.TimeLeftLabel.color = new Color(0f / 255f, 0f / 255f, 255f / 255f, 1f);
            this.NumberTimeLeftLabel.color = new Color(0f / 255f, 0f / 255f, 255f / 255f, 1f);
        } 
        if (Globals.MachineTypeIDentification == "AtlasCafeNew")
        {
            this.TimeLeftLabel.color = new Color(0f / 255f, 0f / 255f, 255f / 255f, 1f);
            this.NumberTimeLeftLabel.color = new Color(0f / 255f, 0f / 255f, 255f / 255f, 1f);
        } 
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
