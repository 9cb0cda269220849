/*
 * Moves the gift dialog from choosing a gift to choosing recipients. When isChngeTheGiftPic is set
 * and the dialog is not closed, Update shows the gift's own picture parts, starts downloading its
 * picture and at once calls OnClick, which hides those parts again and reveals the step-two
 * controls. OnClick hands the picture URL and gift id to GiftStep2, resets ChooseFriends to its
 * start state and logs an analytics event with the gift's description. It then raises
 * GiftStep2.GiftPict so that component downloads its own copy of the picture.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GiftStep1 : MonoBehaviour
{
	public Gift Gift;
	public bool isChngeTheGiftPic;
	public UISprite RightPicture;
	public UILabel TitleLabel;
	public UISprite Title;
	public UISprite SpriteTitle;
	public UISprite SpriteSelect;
	
	public GiftStep2 GiftStep2;
	
	public int giftid;
	public ChooseFriends ChooseFriends;
	
	public bool isClose;
	
	/// <summary>
	/// Two parallel attribute maps that always get the same keys; only dictAndroid is sent with the
	/// analytics event.
	/// </summary>
	public Dictionary<string, string> dict = new Dictionary<string, string>();
	public Dictionary<string, string> dictAndroid = new Dictionary<string, string>();
	
	
	void Start()
	{
		// The guard keeps Start from adding duplicate keys, which Dictionary.Add would reject with
		// an exception; "null" is a literal placeholder string, not a null value.
		if (!dict.ContainsKey("action"))
        {
			dict.Add("action", "select");
			dictAndroid.Add("action", "select");
			dict.Add("gift", "null");
			dictAndroid.Add("gift", "null");
			dict.Add("turned", "null");
			dictAndroid.Add("turned", "null");
			dict.Add("to", "null");
			dictAndroid.Add("to", "null");
        }
		
		// All title and selection visuals start hidden until a gift is picked.
		TitleLabel.enabled = false;
		Title.enabled = false;
		SpriteTitle.enabled = false;
		SpriteSelect.enabled = false;
		RightPicture.enabled = false; 
		
		isClose = false;
	}
	
	#region Update
	void Update ()
	{
		if(!isClose)
		{
			if(isChngeTheGiftPic)
			{
				Gift.GiftPic.enabled = true;
				Gift.sendingGif.enabled = true;
				Gift.colSelect.enabled = true;
				
				StartCoroutine(GetTexture(Gift.GiftPicUrl, Gift));
				
				// Clearing the flag makes this run once per request; the download keeps going on
				// the Gift even though OnClick hides its picture straight away.
				isChngeTheGiftPic = false;
				OnClick();
			}
		}
	}
	#endregion
	
		
	void OnClick()
	{
		Title.transform.localPosition = new Vector3(0.0f, 8.5f, 12.95157f);
		SpriteSelect.enabled = false;
		
		Gift.GiftPic.enabled = false;
		Gift.colSelect.enabled = false;
		Gift.sendingGif.enabled = false;
		
		GiftStep2.GiftPicStep2.enabled = true;
		GiftStep2.SendButton.enabled = true;
		GiftStep2.LabelSend.enabled = true;
		GiftStep2.LabelNotification.enabled = true;
		GiftStep2.CheckboxAll.checkSprite.enabled = true;
		GiftStep2.Background.enabled = true;
		GiftStep2.Label.enabled = true;
		GiftStep2.InputSerchSendGift.Background.enabled = true;
		GiftStep2.InputSerchSendGift.Label.enabled = true;
		GiftStep2.InputSerchSendGift.Search.enabled = true;
		
		GiftStep2.SerchButtonCol.enabled = true;
		GiftStep2.SerchButtonColPress.enabled = true;
		GiftStep2.SpriteSearch.enabled = true;
		
		// Puts the friend chooser back at its start state each time a gift is picked.
		ChooseFriends.state = ChooseFriends.State.start;
		GiftStep2.GiftPicUrl = Gift.GiftPicUrl;
		GiftStep2.giftid = Gift.giftid;
		
		// Fresh maps drop any earlier pairs, so each event carries exactly these four keys.
		dict = new Dictionary<string, string>();
		dictAndroid = new Dictionary<string, string>();
		
		dict["action"] = "select";
	    dictAndroid["action"] = "select";
		// A null webGiftBO throws here, before the event is sent and before GiftStep2 is told to
		// load its picture.
		dict["gift"] = Gift.webGiftBO.Description;
		dictAndroid["gift"] = Gift.webGiftBO.Description;
		dict["turned"] = "null";
		dictAndroid["turned"] = "null";
		dict["to"] = "null";
		dictAndroid["to"] = "null";
				
		Prime31.Localytics.tagEventWithAttributes("send gifts", dictAndroid);
		
		// Raised after the URL and id are copied, so GiftStep2's next Update downloads the right
		// picture.
		GiftStep2.GiftPict = true;
		
		ChooseFriends.Popup.BottomVip.PreloaderMark.enabled = false;
	}
	
	/// <summary>
	/// Puts the downloaded picture on the gift's texture; if the download fails or the shader
	/// cannot be found the picture stays unchanged.
	/// </summary>
	IEnumerator GetTexture(string PictureUrl, Gift gift)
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
			gift.GiftPic.material = material;
			
			gift.GiftPic.transform.localScale = new Vector3(2.5f, 4.850794f, 1.0f);
		}
		www.Dispose();
	}
}
