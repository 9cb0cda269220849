/*
 * Pay-table button. With autobet off, a click registers the pay-table popup on SlotMachine's stack
 * and places page one of PayTablePic on screen, sized for the device. With autobet on, the click
 * instead stops autobet and sets a flag so the next Update hides the round indicator. Start
 * adjusts the layout for 4G or iPad and hides that indicator.
 */
using UnityEngine;

public class PayTable : MonoBehaviour
{
	public UISlicedSprite Background;
	public UILabel 		  payTable;
	public SlotMachine    SlotMachine;
	public PayTablePic 	  PayTablePic;
	public UISprite       RoundSprite;
	public UILabel  	   RoundSpriteLabel;
	/// <summary>
	/// One-shot flag: OnClick sets it, and Update clears it after hiding RoundSprite and its label.
	/// </summary>
	public bool 		  showmessage = false;
	
	void Start()
	{
		// On 4G or iPad layouts the background and label shift 30 left, the round sprite and its
		// label shift 68 left and 30 down, and the background narrows by 40.
		if(Globals.simulate4G || Globals.simulateIPad){
		Background.transform.localPosition = new Vector3(Background.transform.localPosition.x - 30f, Background.transform.localPosition.y , Background.transform.localPosition.z);
		payTable.transform.localPosition = new Vector3(payTable.transform.localPosition.x - 30f, payTable.transform.localPosition.y, payTable.transform.localPosition.z);
		RoundSprite.transform.localPosition = new Vector3(RoundSprite.transform.localPosition.x - 68f, RoundSprite.transform.localPosition.y - 30f, RoundSprite.transform.localPosition.z);
		RoundSpriteLabel.transform.localPosition = new Vector3(RoundSpriteLabel.transform.localPosition.x - 68f, RoundSpriteLabel.transform.localPosition.y - 30f, RoundSpriteLabel.transform.localPosition.z);
		Background.transform.localScale = new Vector3(Background.transform.localScale.x - 40f, Background.transform.localScale.y , Background.transform.localScale.z);
		payTable.transform.localScale = new Vector3(payTable.transform.localScale.x, payTable.transform.localScale.y, payTable.transform.localScale.z);
		}
		RoundSprite.enabled = false;
		RoundSpriteLabel.enabled = false;
		RoundSpriteLabel.text = "";
	}
	
	void Update()
	{
		if(showmessage)
		{
			RoundSprite.enabled = false;
			RoundSpriteLabel.enabled = false;
			RoundSpriteLabel.text = "";
			showmessage = false;
		}
	}
	
	void OnClick()
	{
		if(SlotMachine.AutobetButton == false)
		{
			// The popup id is pushed onto SlotMachine.stack so the slot machine can track which
			// popup is open.
			SlotMachine.Fun1 = SlotMachine.PopUpOpen.payTablePopUp;
			SlotMachine.stack.Push(SlotMachine.Fun1);
			PayTablePic.Background1.transform.localPosition = new Vector3(0f, -8f, -500f);
			PayTablePic.ExitPayTable.transform.localPosition = new Vector3(415f, 265f, -500f);
			
			// Exit x is 415 by default, 445 on 5G and 400 on 4G or iPad. The 4G/iPad check runs
			// last, so it wins if both flags are set. Those devices also get a wider page-one
			// background.
			if (Globals.simulate5G)
			{
				PayTablePic.Background1.transform.localScale = new Vector3(1145f, 650f, 0f);
				PayTablePic.ExitPayTable.transform.localPosition = new Vector3(445f, 265f, -500f);    
			}
			
			if (Globals.simulate4G || Globals.simulateIPad)
			{
				PayTablePic.Background1.transform.localScale = new Vector3(1050f, 650f, 0f);
				PayTablePic.ExitPayTable.transform.localPosition = new Vector3(400f, 265f, -500f);
			}
			
		}
		
		else 
		{
			// Clicking while autobet runs stops it and marks the bet button as pressed, and
			// showmessage hides the round indicator on the next frame.
			payTable.text = "PAY TABLE";
			SlotMachine.AutobetButton = false; 
			SlotMachine.pressbetbuton = true;
			showmessage = true;
			
		}
	}
}
