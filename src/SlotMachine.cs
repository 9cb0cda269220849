using System;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using SimpleJSON;
using Unity.Core.IO.ScriptSerialization;
using UnityEngine;

/// <summary>
/// Controller of the slot table: it receives the table's game events from the client and hands
/// them to the seats, the reels, the win display and the money counters.
/// </summary>
public class SlotMachine : MonoBehaviour
{
	public enum PopUpOpen
	{
		Nuthing,
		RealPopUp,
		ShowBonusPopUp,
		payTablePopUp
	}

	public delegate void GetWWW(string resolt);

	public PopUpGame PopUpGame;
	public ProgressBarTime ProgressBarTime;
	public PayTable PayTable;
	public PayTablePic PayTablePic;
	public TimeLeftBonus TimeLeftBonus;
	public Bonus Bonus;
	public Deal Deal;
	public BackButton BackButton;
	public SlotMachineHide slotMachineHide;

	public Spinner[] Spinners;
	public List<LineSelect> lineSelects = new List<LineSelect>();
	public Collider[] ButtonsBetCol;
	public Collider[] PlayerGameCol;

	public UILabel payTable;
	public UISprite BackgroundSprite;
	public UISprite MachineBackground;
	public UISprite BackgroundBonus;
	public UIAtlas atlas;
	public UIAtlas atlasBonus;
	public Color MyColor = Color.white;

	public Stack<PopUpOpen> stack = new Stack<PopUpOpen>();
	public PopUpOpen Fun1;
	public DateTime BetinRoundTime;

	public bool AutobetButton;
	public bool pressbetbuton;
	public bool timeleft;
	public bool ShowslotMachineHide;
	public bool isBetengRuondEnd;
	public bool waitnextround;
	public bool flagforfreespin;
	public bool justonetime;
	public bool flagformessagebonus;
	public bool ShowButtonsHide;
	public bool ShowtopBackGround;
	public bool ShowGeneral;
	public bool ShowJackPot;
	public bool EnableMessagesLabel;
	public int press;
	public int countforround;

	public void SetActionButton(int type, string str)
	{
	}

	public void GetMessages()
	{
	}

	public void WebShareJson(List<string> keyShare, int TypeShareID, GetWWW Callback)
	{
	}

	public void WebShareJsonForGifts(List<string> MyFriends, int GiftId, List<string> FacebookIds, GetWWW Callback)
	{
	}

	public void messageoff()
	{
	}

	public void CloseAll()
	{
	}

	public void onGameStart(Player[] players)
	{
	}

	public void onbettingRoundEvent()
	{
	}

	public void onBettingRoundEndEvent(string s)
	{
	}

	public void SpinAnnouncementMessageHandling(BodyParser body)
	{
	}
}
