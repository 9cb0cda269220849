/*
 * Drives one player's seat card at a slot table, showing name, picture and animated cash, and
 * switching between an occupied card and an empty plus card. A click first asks the server through
 * Globals.client; a false reply opens either the invite flow or the profile view, with the
 * player's rank fetched. Update polls the public fields cashBegin and cashADD each frame and turns
 * them into coroutines. runningAnimations makes those coroutines take turns, so only one changes
 * MyChsh at a time. On the session user's own card, cash is mirrored to UserCashLabelOut and to
 * uGameBO.UserCash.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Globalization;
using Prime31;

public class PlayerGame : MonoBehaviour 
{
	public ViewProfile 	ViewProfile;
	public PopUpGame  	PopUpGame;
	public UISlicedSprite Background;
	public UISlicedSprite Backgroundglow;
	public UILabel   cashPlayerLabel;
	public UILabel   Player;
	public UITexture PlayerPic;
	public UISlicedSprite   Star;
	
	bool ExistPlayer = false;
	
	public AssemblyCSharp.Player   p;
	/// <summary>
	/// Counts cash coroutines that are past their wait loop. The Do overloads and DoAdd wait until
	/// it reaches zero, so their changes to MyChsh never interleave.
	/// </summary>
	int runningAnimations = 0;
	public enum GameState
	{
		Nuthing,
		betting
	}
	
	public UILabel UserCashLabelOut;
	/// <summary>
	/// Acts as a flag: any positive value makes the next Update clear it and reset the display to
	/// p.TotalCash; the amount itself is not used.
	/// </summary>
	public long cashBegin = 0;
	/// <summary>
	/// Pending cash change. DoAdd takes it under cashAddLock and zeroes it, so every change added
	/// before that moment is animated together.
	/// </summary>
	public long cashADD = 0;
	public long MyChsh = 0;
	public int playerID = 0;
	public Dictionary<string, string> dict = new Dictionary<string, string>();
	public Dictionary<string, string> dictAndroid = new Dictionary<string, string>();
	/// <summary>
	/// A fixed en-US culture keeps comma grouping and a dot decimal, which the later ".0" removal
	/// relies on.
	/// </summary>
	CultureInfo ci = new CultureInfo("en-us");
	
	/// <summary>
	/// Compared with the session user's id to decide whether this card also updates
	/// UserCashLabelOut and uGameBO.UserCash.
	/// </summary>
	public long UserID = -1;
	
	public Vector3 Vector;
	
	public delegate void GetPic(Texture2D pic);
	
	
	public void GetTextureFacebook(string FacebookID) 
	{
		StartCoroutine(getUrL(FacebookID, GetTexture));
	}
	
	object objLock = new object();
	/// <summary>
	/// Yields the request until it is done. The callback runs only when there was no error and a
	/// texture came back, so a failed download leaves the picture unchanged.
	/// </summary>
	public IEnumerator getUrL(string Url, GetPic Callback)
	{
		lock (objLock)
		{
			Texture2D texture = null;
			WWW www = new WWW(Url);
			while (!www.isDone)
			{
				yield return www;
			}
			if (www.error == null)
				texture = www.texture;
			if (texture != null && Callback != null)
				Callback(texture);
			www.Dispose();
		}
	} 
	
	public void GetTexture(Texture2D pic)
	{
		// If the shader is not found, nothing changes. The fixed 100 by 90 scale replaces the size
		// MakePixelPerfect set.
		Shader shader = Shader.Find ("Unlit/Transparent Colored");
		
		if (shader != null)
		{
			Material material = new Material(shader);
			material.mainTexture = pic;
			PlayerPic.material = material;
			PlayerPic.MakePixelPerfect();
			PlayerPic.transform.localScale = new Vector3(100, 90, 0);
		}
	}
	
	
	public void SetActionButton(int type, string str)
	{
		string url = "https://game-server.example/webservice/MessageHandler.ashx?Op=ActionButton&Session=" + Globals.client.Session.ToString() + "&type=" + type + "&str=" + str;            
		StartCoroutine(Globals.client.getUrL(url, SetActionButtonResult));
		
		
	}
	
	
	public void SetActionButtonResult(string result)
	{
		
		// The reply must parse as a boolean, and the card acts only on false. Both branches first
		// disable every collider in PlayerGameCol.
		if (!bool.Parse(result))
		{   
			foreach(Collider col in PopUpGame.SlotMachine.PlayerGameCol)
			{
				col.enabled = false;
			}
			
			// GameCardPlus is the sprite existPlayer assigns to an empty seat. An empty seat
			// resets the invite state and sends action 23; an occupied one opens the profile.
			if (Background.spriteName == "GameCardPlus")
			{
				PopUpGame.funMessageStateInviteInGame = PopUpGame.MessageState.Idle;
				PopUpGame.SlotMachine.SetActionButton(23, "0");
			}	
			else
			{
				dict = new Dictionary<string, string>();
				dictAndroid = new Dictionary<string, string>();
				dict["action"] = "opened"; 
				dictAndroid["action"] = "opened";
		        
				Localytics.tagEventWithAttributes("player info", dictAndroid);
			
				
				// The rank request finishes asynchronously and writes ViewProfile.middlenumber
				// later, possibly after the popup has opened.
				GetMyRowNumberBestByTotalMoneyNew(p.UserID);
				
                ViewProfile.Player = p;
				
				PopUpGame.OnClick("PlayerGame");
				
			}
			
		}
		
	}
	
	
	public void OnClick()
	{
		SetActionButton(33, "0");    
	}
	
	public void GetMyRowNumberBestByTotalMoneyNew(long UserID)
	{
		
		string url = "https://game-server.example/webservice/FriendAndGiftHandler.ashx?Op=GetMyRowNumberBestByTotalMoneyNew"+"&Session="+Globals.client.Session.ToString()+"&UserID="+UserID;
		StartCoroutine(Globals.client.getUrL(url, GetMyRowNumberBestByTotalMoneyNewResult));
		
	}
	
	public void GetMyRowNumberBestByTotalMoneyNewResult(string resolt)
	{
		ViewProfile.middlenumber = resolt;
	}
	
	void OpenPopup()
	{
		dict = new Dictionary<string, string>();
		dictAndroid = new Dictionary<string, string>();
		dict["action"] = "opened"; 
		dictAndroid["action"] = "opened";
		dict["from"] = "table";
		dictAndroid["from"] = "table";
		dict["turned"] = "null";
		dictAndroid["turned"] = "null";
		dict["friends invited"] = "null";
		dictAndroid["friends invited"] = "null";
		
		Localytics.tagEventWithAttributes("invite friends", dictAndroid);
		PopUpGame.OnClick("InviteFriends");
	}
	
	public string UserCashText
	{
		set{
			cashPlayerLabel.text = value;
		}
	}
	
	/// <summary>
	/// Animates cash by change in up to count-2 steps of change/count, then adds the
	/// remainder. For example, 1000 over 100 steps moves 10 per step for 98 steps, and the last 20
	/// is added at the end.
	/// </summary>
	public IEnumerator Do(long change, long count)
	{
		while (runningAnimations > 0)
			yield return new WaitForSeconds(0.005f);
		runningAnimations++;
		long remaining = change;
		long step = change / count;
		
		// When change is smaller in size than count, step rounds to 0 and is forced to plus or
		// minus 1. For example, change -5 over 100 gives step -1: four steps bring remaining to
		// -1, the check -1 > -1 fails, and the final line adds the last -1. A change of 0 gets
		// step -1 and breaks at once, so nothing is added.
		if (step == 0)
		{
			if (change > 0)
				step = 1;
			else
				step = -1;
		}
		
		// With count 2 or less, the loop never runs and the whole change is applied in one update.
		for (int i = 1; i < count - 1; i++)
		{
			
			if (step > 0)
			{
				if (step < remaining)
				{
					MyChsh += step;
					// For example, 1234 formats as "1,234.0", and removing ".0" leaves "1,234".
					cashPlayerLabel.text = MyChsh.ToString("N01",ci).Replace(".0", "");
					if (UserID == Globals.client.uGameBO.UserId)
						UserCashLabelOut.text = cashPlayerLabel.text;
					yield return new WaitForSeconds(0.005f);
					remaining -= step;
				}
				else
					break;
			}
			else
			{
				if (step > remaining)
				{
					MyChsh += step;
					cashPlayerLabel.text = MyChsh.ToString("N01",ci).Replace(".0", "");
					if (UserID == Globals.client.uGameBO.UserId)
						UserCashLabelOut.text = cashPlayerLabel.text;
					yield return new WaitForSeconds(0.005f);
					remaining -= step;
				}
				else
					break;
			}
			
		}
		
		// remaining holds whatever the steps did not cover, so the total added always equals
		// change.
		MyChsh+=remaining;
	    cashPlayerLabel.text = MyChsh.ToString("N01",ci).Replace(".0", "");
		if (UserID == Globals.client.uGameBO.UserId)
			UserCashLabelOut.text = cashPlayerLabel.text;
		
		runningAnimations--;
	}
	
	object cashAddLock = new object();
	public IEnumerator DoAdd(long count)
	{
		while (runningAnimations > 0)
			yield return new WaitForSeconds(0.005f);
		runningAnimations++;
		
		long change = 0;
		lock (cashAddLock)
		{
			change = cashADD;
			cashADD = 0;
		}
		long remaining = change;
		// For example, cashADD 250 with count 100 gives step 2: 98 steps add 196, and the final
		// line adds the remaining 54.
		long step = change / count;
		
		if (step == 0)
		{
			if (change > 0)
				step = 1;
			else
				step = -1;
		}
		
		for (int i = 1; i < count - 1; i++)
		{
			
			if (step > 0)
			{
				if (step < remaining)
				{
					MyChsh += step;
					cashPlayerLabel.text = MyChsh.ToString("N01",ci).Replace(".0", "");
					if (UserID == Globals.client.uGameBO.UserId)
						UserCashLabelOut.text = cashPlayerLabel.text;
					yield return new WaitForSeconds(0.005f);
					remaining -= step;
				}
				else
					break;
			}
			else
			{
				if (step > remaining)
				{
					MyChsh += step;
					cashPlayerLabel.text = MyChsh.ToString("N01",ci).Replace(".0", "");
					if (UserID == Globals.client.uGameBO.UserId)
						UserCashLabelOut.text = cashPlayerLabel.text;
					yield return new WaitForSeconds(0.005f);
					remaining -= step;
				}
				else
					break;
			}
			
			
		}
		MyChsh+=remaining;
	    cashPlayerLabel.text = MyChsh.ToString("N01",ci).Replace(".0", "");
		if (UserID == Globals.client.uGameBO.UserId)
		{
			UserCashLabelOut.text = cashPlayerLabel.text;
			// Only DoAdd and the one-argument Do write the session's UserCash; the two-argument Do
			// updates labels only.
			Globals.client.uGameBO.UserCash = MyChsh;
		}
		
		runningAnimations--;
	}
	
	/// <summary>
	/// Sets the cash without animation. It waits for running animations but does not count itself
	/// in runningAnimations.
	/// </summary>
	public IEnumerator Do(long cash)
	{
		while (runningAnimations > 0)
			yield return new WaitForSeconds(0.005f);
		MyChsh = cash;
		cashPlayerLabel.text = MyChsh.ToString("N01",ci).Replace(".0", "");
		if (UserID == Globals.client.uGameBO.UserId)
		{
			Globals.client.uGameBO.UserCash = MyChsh;
			UserCashLabelOut.text = cashPlayerLabel.text;
		}
	}
	
	public bool IsEnabled
	{
		set{
			Player.enabled = value;
			cashPlayerLabel.enabled = value;
			Star.enabled = value;
			// p must be assigned before this setter runs, since its UserID is read. The glow is
			// toggled only on the session user's own card.
			if (Globals.client.uGameBO.UserId == p.UserID)
				Backgroundglow.enabled = value;
			PlayerPic.enabled = value;
		}
	}
	
	public bool existPlayer
	{
		get{
			return ExistPlayer;
		}
		
		set{
			ExistPlayer = value;
			if(!existPlayer)
			{
				IsEnabled = false;
				// Empty-seat look: contents hidden, the plus sprite at 128 by 200, and a white
				// tint.
				Background.spriteName = "GameCardPlus";
				Background.transform.localScale = new Vector3(128f, 200f, 1f);
		        color = new Color(1f, 1f, 1f, 1f);
			}
			else
			{
				IsEnabled = true;
				Background.spriteName = "gameUserCard@2x~iphone";
				Background.transform.localScale = new Vector3(120f, 190f, 1f);
				
				// An occupied card returns to its stored seat position, Vector.
				transform.localPosition = new Vector3(Vector.x,Vector.y,Vector.z);
			}
		}
	}
	
	public Color color
	{
		get
		{
			return Player.color;
		}
		
		set
		{
			Player.color = value;
			cashPlayerLabel.color = value;
			Star.color = value;
			Background.color = value;
			Backgroundglow.color = value;
			PlayerPic.color = value;
		}
	}
	
    void Start () 
	{
		Backgroundglow.enabled = false;
		if (!dict.ContainsKey("action"))
		{ 
			dict.Add("action", "opened"); 
			dictAndroid.Add("action", "opened"); 
		}		
	}
	
	void Update()
	{
		if (cashBegin > 0)
		{
			cashBegin = 0;
			StartCoroutine(Do(p.TotalCash));
		}
		if (cashADD != 0)
		{
			// While cashADD is nonzero, a DoAdd starts every frame. The first one past the wait
			// takes the whole amount; later ones find cashADD at 0 and add nothing.
			StartCoroutine(DoAdd(100));
		}
		
		if (PopUpGame.funMessageStateInviteInGame == PopUpGame.MessageState.NotMessageCame)
		{
			// The state is moved off NotMessageCame before OpenPopup, so the popup opens once for
			// each time that state appears.
			PopUpGame.funMessageStateInviteInGame = PopUpGame.MessageState.Nuthing;
			OpenPopup();
		}   
	}
}
