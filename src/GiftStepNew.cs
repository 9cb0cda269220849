/*
 * Same flow as GiftStep2 without a gift id: Start hides the send, picture, checkbox, scroll-bar
 * and search visuals and checks select-all, and raising GiftPict makes the next Update start one
 * picture download that GetTexture puts on GiftPicStep2.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;

public class GiftStepNew : MonoBehaviour
{
	public List<UserClientBO> UserClients;
	
	public Collider collSend;
	public Collider CheckBox;
	public UICheckbox CheckboxAll;
	public UISlicedSprite Background;
	public UILabel Label;
	public UITexture GiftPicStep2;
	public UISprite SendButton;
	public UILabel LabelSend;
	public UILabel LabelNotification;
	
	public bool GiftPict = false;
	
	public string GiftPicUrl;

	public UIScrollBar UIScrollBar;
	
	public InputSerchSendGift InputSerchSendGift;
	
	public Collider SerchButtonCol;
	public Collider SerchButtonColPress;
	public UISprite SpriteSearch;
	
	void Start ()
	{
		collSend.enabled = false;
		CheckBox.enabled = false;
		CheckboxAll.isChecked = true;
		Background.enabled = false;
		Label.enabled = false;
		GiftPicStep2.enabled = false;
		SendButton.enabled = false;
		LabelSend.enabled = false;
		LabelNotification.enabled = false;
		
		UIScrollBar.foreground.enabled = false;
		UIScrollBar.background.enabled = false;
		
		SerchButtonCol.enabled = false;
		SerchButtonColPress.enabled = false;
		SpriteSearch.enabled = false;
		
		CheckboxAll.checkSprite.enabled = false;
	}
	
	void Update()
	{
		// The flag is cleared in the same frame, so each raise starts exactly one download.
		if(GiftPict)
		{
			GiftPicStep2.enabled = true;
			
			StartCoroutine (GetTexture(GiftPicUrl));
			GiftPict = false;
		}
	}

	IEnumerator GetTexture(string PictureUrl)
    {
		
		WWW www = new WWW(PictureUrl);
		print ("Retrieving Facebook Texture");
		yield return www; 
		print ("Facebook Texture Retrieved");
		
		Texture2D texture = www.texture;
		Shader shader = Shader.Find("Unlit/Transparent Colored");
			
		if(shader != null)
		{
			Material material = new Material(shader);
			material.mainTexture = texture;
			GiftPicStep2.material = material;
			
			GiftPicStep2.transform.localScale = new Vector3(230f, 450f, 0.0f);
		}
	}
	
}
