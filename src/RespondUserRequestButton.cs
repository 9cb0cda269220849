/*
 * Shows one friend request row: the friend's name, their downloaded picture or a no-picture image,
 * and a scale tween. SaveAction sends the player's accept or decline through GiftsPopUp for an
 * invite. A gift is declined there too, unless it is accepted with enough cash, in which case it
 * goes to the buy popup.
 */
using UnityEngine;
using System.Collections;
using AssemblyCSharp;
using ArabicSupport;
public class RespondUserRequestButton : MonoBehaviour 
{

	public UITexture PictureTablet;
	public UISprite PictureCircle;
	public UITexture NoPicture;
	public UITexture NoPictureBackGround;
	public UILabel Header;
	public UILabel Message;
	public char space = (char) 32; 
	public UserClientBO Client;
	public GiftsPopUp GiftsPopUp;
	public Menu Menu;
	public bool isAccept;
	public bool isFriendInvite;
	public bool isFriendGift;
	public bool isFromServer;
	private object objLock = new object();
	
	public delegate void GetPic(RespondUserRequestButton t , Texture2D pic );
	
	/// <summary>
	/// Fills the row from the friend record and tweens it open; the picture download starts only
	/// when PictureUrl is non-empty.
	/// </summary>
	public void Active(UserClientBO client, GiftsPopUp giftsPopUp, Menu menu, bool friendInvite, bool friendGift)
	{
		Client = client;
		GiftsPopUp = giftsPopUp;
		Menu = menu;
		isFriendInvite = friendInvite;
		isFriendGift = friendGift;
		Header.text = ArabicFixer.Fix(Client.Nickname , false, false);
		Header.supportEncoding = false;
		NoPicture.enabled = false;
		UITweenerPlayOpen();
		if(Client.PictureUrl != string.Empty && Client.PictureUrl != null)
		{
			StartCoroutine(getUrL(Client.PictureUrl, GetTexture));
		}
	}		
	/// <summary>
	/// Unlike the popup loader, this calls back even when the download fails, passing null so
	/// GetTexture can show the no-picture image.
	/// </summary>
	public IEnumerator getUrL(string Url, GetPic Callback)
	{
		lock(objLock)
		{
			Texture2D retValue = null;
			WWW www = new WWW(Url);
			while(!www.isDone)
			{
				yield return www;
			}
			if(www.error == null)
			{
				retValue = www.texture;
			}
				Callback(this,retValue);
			www.Dispose();
		}
	}
	/// <summary>
	/// A null picture swaps the tablet for NoPicture; otherwise the tablet gets a transparent
	/// material with the friend's picture.
	/// </summary>
	public void GetTexture(RespondUserRequestButton t , Texture2D pic)
	{
		Shader shaderInResources = Shader.Find("Unlit/Transparent Colored");
		if(shaderInResources != null)
		{
			Material m = new Material(shaderInResources);
			m.mainTexture = pic;
			if(pic == null)
			{
				NoPicture.enabled = true;
				NoPictureBackGround.enabled = false;
				PictureTablet.enabled = false;
			}
			else
			{
				PictureTablet.material = m;
			}
		}
	}
	public void UITweenerPlayOpen()
	{
		TweenScale.Begin(gameObject, 1, new Vector3(1,1,1));
	}
	
	public void UITweenerPlayClose()
	{
		TweenScale.Begin(gameObject, 1, new Vector3(0,0,1));
	}
	/// <summary>
	/// Accepting a gift costs 50 cash. With less than 50, the shortage popup opens and the gift is
	/// reported as declined; otherwise BuyItem takes over the purchase.
	/// </summary>
	public void SaveAction()
	{
		if(isFriendInvite == true)
		{
			GiftsPopUp.ResponseMessageGetBonus(GiftsPopUp.IdForServer, GiftsPopUp.MessageidForServer, isAccept ,this);
		}
		if(isFriendGift == true)
		{
			if(isAccept)
			{
				int price = 50;
				if(Globals.client.uGameBO.UserCash < price)
				{
					// alert wendow and redirect to budbuy page.
					GiftsPopUp.PopUpForFriendge.SetActive(true);
					isAccept = false;
					GiftsPopUp.ResponseMessageGetBonus(GiftsPopUp.IdForServer, GiftsPopUp.MessageidForServer, isAccept ,this);
				}
				else
				{
					Menu.Popup.BuyItemPopUp.BuyItem(price, 0, false,null,GiftsPopUp.IdForServer, GiftsPopUp.MessageidForServer,GiftsPopUp,this);
				}
			}
			else
			{
				GiftsPopUp.ResponseMessageGetBonus(GiftsPopUp.IdForServer, GiftsPopUp.MessageidForServer, isAccept ,this);
			}
		}
	}
}
