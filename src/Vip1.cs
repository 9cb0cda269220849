/*
 * Shows a star-status progress panel. Start hides every assigned sprite and label. Update
 * refreshes the star sprites, the points label and the bar fill from Globals.client.uGameBO
 * whenever getpro is set. Update clears the flag before reading the data, so each refresh runs
 * once and getpro must be set again for the next one. The only widget whose enabled state Update
 * changes is StarAfter, which it hides at five stars.
 */
using UnityEngine;

public class Vip1 : MonoBehaviour
{
	public UISprite SpriteTopRow;
		
	public UILabel 	GetLabel;
	
	public UISlider UISlider;
   
    public UISprite Background;
   
    public UISprite Foreground;
 
    public UILabel ProgressBarcenter;
	
	public UISlicedSprite StarBefore;

    public UISlicedSprite StarAfter;
	
	public UISprite SpriteHeader;
	
	public UISprite SpritePrice;
	
	public UISprite SpritePorcahse;
	
	public UILabel LabelPorchasecoins;
	
	public UILabel LabelPrice;

    public bool getpro;
	
	
	void Start ()
	{
		this.SpriteTopRow.enabled = false;
		this.GetLabel.enabled = false;
		this.UISlider.enabled = false;
	    this.Background.enabled = false;
	    this.Foreground.enabled = false;
	    this.ProgressBarcenter.enabled = false;
	    this.StarBefore.enabled = false;
	    this.StarAfter.enabled = false;
		this.SpriteHeader.enabled = false;
		this.SpritePrice.enabled = false;
		this.SpritePorcahse.enabled = false;
		this.LabelPorchasecoins.enabled = false;
        this.LabelPrice.enabled = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(getpro)
		{
			getpro = false;
		
			// For Stars values 1 to 4, this shows the current and next star sprites side by side.
			// Each sprite gets an x scale that grows with its star count, from 42 for one star up
			// to 186 for five. A Stars value outside 1 to 5 leaves the sprites as they were, but
			// the label and bar below still update.
			if(Globals.client.uGameBO.Stars == 1)
			{
				StarBefore.spriteName = "status1star";
			    StarAfter.spriteName = "status2stars";
			    StarBefore.transform.localScale = new Vector3(42,43,0f);
			    StarAfter.transform.localScale = new Vector3(78,43,0f);
			}
			if(Globals.client.uGameBO.Stars == 2)
			{
			    StarBefore.spriteName = "status2stars";
			    StarAfter.spriteName = "status3stars";
			    StarBefore.transform.localScale = new Vector3(78,43,0f);
			    StarAfter.transform.localScale = new Vector3(114,43,0f);
			}
			if(Globals.client.uGameBO.Stars == 3)
			{
	            StarBefore.spriteName = "status3stars";
			    StarAfter.spriteName = "status4stars";
			    StarBefore.transform.localScale = new Vector3(114,43,0f);
			    StarAfter.transform.localScale = new Vector3(148,43,0f);
			}
			if(Globals.client.uGameBO.Stars == 4)
			{
	            StarBefore.spriteName = "status4stars";
			    StarAfter.spriteName = "status5stars 1";
			    StarBefore.transform.localScale = new Vector3(148,43,0f);
			    StarAfter.transform.localScale = new Vector3(186,43,0f);
			}
	        if(Globals.client.uGameBO.Stars == 5)
	        {
	            StarBefore.spriteName = "status5stars 1";
	            StarAfter.enabled = false;
	            StarBefore.transform.localScale = new Vector3(186,43,0f);
	        }
	
	        ProgressBarcenter.text = Globals.client.uGameBO.StarCurrentPoints+" / "+
	 	    Globals.client.uGameBO.PointsToTheNextStar;
	
	        // Casting both counts makes this a float division, so 300 of 1200 points gives a fill
	        // of 0.25.
	        float percentage = (float)Globals.client.uGameBO.StarCurrentPoints/
	        (float)Globals.client.uGameBO.PointsToTheNextStar;
	
	        Foreground.fillAmount = percentage;
		}	
	}
}
