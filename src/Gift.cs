/*
 * Holds one gift's picture, loading sprite, selection collider, picture URL, data object and id;
 * Start hides the three visual parts until another component shows them.
 */
using UnityEngine;
using AssemblyCSharp;

public class Gift : MonoBehaviour
{
	public UITexture GiftPic;
	public UISprite sendingGif;
	
	public Collider colSelect;
	
	public string GiftPicUrl;
	
	public WebGiftBO webGiftBO;
	public int giftid;
	
	public void Start()
	{
		GiftPic.enabled = false;
		sendingGif.enabled = false;
		colSelect.enabled = false;
	}
	
	#region Update
	void Update ()
	{
	}
	#endregion
}
