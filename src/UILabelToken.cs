/*
 * Shows a countdown to DateTimeLabel in Label each frame when isDateTimeLabel is set, and fixed
 * expired text once that time has passed.
 */
using UnityEngine;
using SimpleJSON;
using System;
using AssemblyCSharp;

public class UILabelToken : MonoBehaviour 
{
    public UILabel Label;
    public DateTime DateTimeLabel;
    public bool isDateTimeLabel = false;
    // Use this for initialization
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (isDateTimeLabel)
        {
            if (DateTimeLabel > DateTime.Now)
            {
                TimeSpan Difference = DateTimeLabel - DateTime.Now;
                // Days appear only when at least one remains: 1 day 3 h 4 m 5 s gives 1d 03:04:05,
                // while 3 h 4 m 5 s gives 03:04:05.
                if (Difference.Days > 0)
                {
                    Label.text = Difference.Days + "d " + (Difference.Hours < 10 ? "0" : "") + Difference.Hours + ":" + (Difference.Minutes < 10 ? "0" : "") + Difference.Minutes + ":" + (Difference.Seconds < 10 ? "0" : "") + Difference.Seconds;                
                }
                else
                {
                    Label.text = (Difference.Hours < 10 ? "0" : "") + Difference.Hours + ":" + (Difference.Minutes < 10 ? "0" : "") + Difference.Minutes + ":" + (Difference.Seconds < 10 ? "0" : "") + Difference.Seconds;                
                }
            }
            else
            {
                Label.text = "expirt time";
            }

        }
	}


}
