using UnityEngine;
using System.Collections.Generic; 

public class ClearButton : MonoBehaviour
{
    public BetButton BetButton;
    public List<LineSelect> lineSelects = new List<LineSelect>();
    public UILabel NumberLineBet;
    /// <summary>
    /// Clears the bet picks and the progress elements, un-highlights the selected lines and turns
    /// their colliders back on, so they can be picked again. It also resets the shared press
    /// counter that LineSelect uses.
    /// </summary>
    void OnClick()
    {     			
		foreach (var item in lineSelects)
        {             
			// This call and the progress reset run once per line but do the same thing each time;
			// moving them out of the loop does not change the result.
			this.BetButton.PickList.Clear();

            foreach (var element in this.BetButton.SlotMachine.ProgressBarTime.element)
            {
                element.spriteName = "elementWhite";
            } 

            if (item.lineToken.Sprite.spriteName == "color02@2x~ipad") 
            {
                item.lineToken.Sprite.spriteName = "ButtEmpty@2x~ipad";
            }

			item.SlicedSprite.enabled = false;
			item.lineToken.Col.enabled = true;
        } 
        LineSelect._pressInt = 0;
		NumberLineBet.text = "Please select up to " + Globals.client.newUser.NumberLineBet + " lines!";
    } 

	/// <summary>
	/// Same as OnClick, for callers outside this object.
	/// </summary>
	public void allclear()
	{
		foreach (var item in lineSelects)
		{
			// The tutorial check has no effect, because the collider is enabled after it in every
			// case.
			if(Globals.client.uGameBO.ToturialVersion == 1)
			{
				item.lineToken.Col.enabled = true;
			}			
        	this.BetButton.PickList.Clear();

		    foreach (var element in this.BetButton.SlotMachine.ProgressBarTime.element)
		    {
		        element.spriteName = "elementWhite";
		    } 

		    if (item.lineToken.Sprite.spriteName == "color02@2x~ipad") 
		    {
		        item.lineToken.Sprite.spriteName = "ButtEmpty@2x~ipad";
		    }

			item.SlicedSprite.enabled = false;
			item.lineToken.Col.enabled = true;
		}
		LineSelect._pressInt = 0;
		NumberLineBet.text = "Please select up to " + Globals.client.newUser.NumberLineBet + " lines!";
	}
}
