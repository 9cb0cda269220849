/*
 * Second gift step, reached when GiftStep1 fills GiftPicUrl and giftid and raises GiftPict. Start
 * hides the picture, send controls, checkbox, scroll bar and search controls and pre-checks the
 * select-all checkbox; GiftStep1 later enables most of them. Update turns the flag into one
 * picture download, which GetTexture applies to GiftPicStep2.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;

public class GiftStep2 : MonoBehaviour
{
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
	public int giftid;
	
	public List<UserClientBO> UserClients;
	
	public UIScrollBar UIScrollBar;
	
	public InputSerchSendGift InputSerchSendGift;
	
	public Collider SerchButtonCol;
	public Collider SerchButtonColPress;
	public UISprite SpriteSearch;
	
	void Start ()
	{
		GiftPicStep2.enabled = false;
		SendButton.enabled = false;
		LabelSend.enabled = false;
		LabelNotification.enabled = false;
		CheckboxAll.checkSprite.enabled = false;
		Background.enabled = false;
		Label.enabled = false;
		
		// The send and checkbox colliders start off as well, so nothing here can be clicked until
		// something enables them.
		collSend.enabled = false;
		CheckBox.enabled = false;
		
		// Select-all starts checked even though its check sprite is hidden.
		CheckboxAll.isChecked = true;
		
		UIScrollBar.foreground.enabled = false;
		UIScrollBar.background.enabled = false;
		
		SerchButtonCol.enabled = false;
		SerchButtonColPress.enabled = false;
		SpriteSearch.enabled = false;
	}
	
	void Update()
	{
		if(GiftPict)
		{
			GiftPicStep2.enabled = true;
			
			StartCoroutine (GetTexture(GiftPicUrl));
			// Clearing the flag right after starting the coroutine gives one download per request.
			GiftPict = false;
		}
		
		
	}

	/// <summary>
	/// Downloads the picture and shows it with an unlit transparent material; if the download fails
	/// or without the shader the old picture stays.
	/// </summary>
	IEnumerator GetTexture(string PictureUrl)
    {
		
		WWW www = new WWW(PictureUrl);
		print ("Retrieving Facebook Texture");
		yield return www; 
		print ("Facebook Texture Retrieved");
		
		Texture2D texture = www.texture;
		Shader shader = Shader.Find("Unlit/Transparent Colored");
			
		if(shader != null && www.error == null)
		{
			Material material = new Material(shader);
			material.mainTexture = texture;
			GiftPicStep2.material = material;
			
			// Sets the displayed size of the step-two picture, 230 by 450, with depth scale 0.
			GiftPicStep2.transform.localScale = new Vector3(230f, 450f, 0.0f);
		}
		www.Dispose();
	}
	
}
