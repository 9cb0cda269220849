/*
 * Invite panel that holds references to its widgets, gift data and client list. On start it hides
 * its sprites, labels, scroll bar parts and colliders, and sets the select-all checkbox to
 * checked.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class Invite1 : MonoBehaviour
{
	
	public Collider collSend;
	public Collider CheckBox; 
	public UICheckbox CheckboxAll;
	public UISlicedSprite Background;
	public UILabel Label;
	public UISprite SendButton;
	public UILabel LabelSend;
	public WebGiftBO webGiftBO;
	public bool GiftPict;
	public string GiftPicUrl;
	public int giftid;
	//Clients
	public List<UserClientBO> UserClients;
	public UIScrollBar UIScrollBar;
	public InputSerchSendInvite InputSerchSendInvite;
	public Collider SerchButtonCol;
	public Collider SerchButtonColPress;
	public UISprite Title; 
	public UISprite SpriteTitle;
	public UISprite SpriteLeftPic;
	public UISprite SpriteSearch;
	public UISprite SpriteSerchLabel;
	public UISprite SpriteGetFree;
	public UILabel LabelNumbers;
	public int count;
	// Use this for initialization
	void Start ()
	{
		this.SendButton.enabled     = false;
		this.LabelSend.enabled      = false;
		this.CheckboxAll.checkSprite.enabled = false;
		this.Background.enabled     = false;
		this.Label.enabled           = false;
		// NGUI routes clicks through colliders, so disabling them stops the hidden controls from
		// reacting to touches.
		this.collSend.enabled        = false;
		this.CheckBox.enabled        = false;
		// The select-all state starts checked even though its check mark sprite was hidden above.
		this.CheckboxAll.isChecked = true;
		// Hides both sprites of the scroll bar while the scroll bar component itself stays active.
		this.UIScrollBar.foreground.enabled = false;
		this.UIScrollBar.background.enabled = false;
		this.SerchButtonCol.enabled = false;
		this.SerchButtonColPress.enabled = false;
		this.Title.enabled = false;
		this.SpriteTitle.enabled = false;
		this.SpriteLeftPic.enabled = false;
		this.SpriteSearch.enabled = false;
		this.SpriteSerchLabel.enabled = false;
		this.SpriteGetFree.enabled = false;
		this.LabelNumbers.enabled = false;
	}
}
