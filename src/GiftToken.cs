/*
 * One row in a received-gift list: labels, player and gift pictures, a divider line and collect
 * and send-back controls, shown or hidden together through IsEnabled. GetTextureFacebook starts
 * getUrL with GetTexture as its callback; getUrL downloads the image and GetTexture puts it on
 * PlayerPic and raises isPlayerPic.
 */
using UnityEngine;
using System.Collections;
using AssemblyCSharp;

public class GiftToken : MonoBehaviour
{
	public UILabel Label;
	public UILabel LabelGift;
	public UITexture PlayerPic;
	public UITexture GiftPic;
	public string PlayerPicString;
	public string GiftPicString;
	public UISlicedSprite Line;
	public string facebookid;
	public SendBackGift SendBackGiftList;
	public UISprite CollectGift;
	public CollectGift CollectGiftList;
	public bool isPlayerPic;
	public bool isGiftPic;
	public MyGiftBO myGiftBO;
	
	
	/// <summary>
	/// Write-only; LabelGift is forced off whatever the value, and SendBackGiftList must be
	/// assigned or the last line throws.
	/// </summary>
	public bool IsEnabled{
		set
		{
			Label.enabled = value;
			LabelGift.enabled = false;
			PlayerPic.enabled = value;
			GiftPic.enabled = value;
			Line.enabled = value;
			CollectGift.enabled = value;
			SendBackGiftList.BackGif.enabled = value;
		}
	}
	
	public void Start()
	{
	}
		
		
	#region Update
	void Update ()
	{
		
	}
	#endregion
	
/// <summary>
/// Shared by every getUrL call on this row.
/// </summary>
private object objLock = new object();

	///Function to dowload Texture from server
	public IEnumerator getUrL(string Url, GetPic Callback)
	{
		lock(objLock)	{
	    Texture2D texture= null;
	    WWW www = new WWW(Url);	
	    while (!www.isDone) {yield return www;}
	    if(www.error == null) {texture = www.texture;}
		if (texture!=null && Callback != null) {Callback(texture);}
		www.Dispose();
	    }

	}
	public delegate void GetPic(Texture2D pic);
	
	public void GetTextureFacebook(string FacebookID)
	{
		// The argument is passed straight through as the request URL.
		StartCoroutine(getUrL(FacebookID, GetTexture));
	}
	
	/// <summary>
	/// isPlayerPic is set even when the shader is missing and the picture stays unchanged.
	/// </summary>
	public void GetTexture(Texture2D pic)
	{
		Shader shader = Shader.Find("Unlit/Transparent Colored");
			
		if(shader != null)
		{
			Material material = new Material(shader);
			material.mainTexture = pic;
			PlayerPic.material = material;
				
			PlayerPic.transform.localScale = new Vector3(3f, 3f, 0.0f);
		}
		
		isPlayerPic = true;
	}

}
