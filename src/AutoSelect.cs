/*
 * Selects random pay lines for the slot machine when the player clicks, and arranges the tutorial
 * pop-up around that choice. OnClick fills lineSelectsChoose with the lines the user may bet on,
 * calls randomLine once per bet line, then empties the pool. Each randomLine call takes one entry
 * out of the pool and selects it. Outside tutorial mode (Globals.Tototurial not 1), the first
 * random set is cleared and picked again with a fixed first position, and the tutorial labels,
 * arrow and turn timer are set up. Analytics events are sent through Localytics with dictAndroid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Prime31;

public class AutoSelect : MonoBehaviour
{
	public SlotMachine SlotMachine;

	public ClearButton clearButton;

	public BetButton betButton;

	/// <summary>
	/// When true, forces the guided re-selection branch on the next click outside tutorial mode
	/// even if ToturialVersion is not 1. It is reset to false as soon as that branch runs.
	/// </summary>
	public bool flagtrue = false;

	//IOS
	public Dictionary<string, string> dict = new Dictionary<string, string>();

	/// <summary>
	/// Only dictAndroid is passed to Localytics in this class. dict is filled with the same keys
	/// alongside it.
	/// </summary>
	public Dictionary<string, string> dictAndroid = new Dictionary<string, string>();


	/// <summary>
	/// All line selectors the player could bet on. OnClick filters them into lineSelectsChoose by
	/// NumberOfPossibleLines.
	/// </summary>
	public List<LineSelect> lineSelects = new List<LineSelect>();

	/// <summary>
	/// Working pool for one round of picks. randomLine removes each pick from it, and OnClick
	/// clears whatever is left after the round.
	/// </summary>
	public List<LineSelect> lineSelectsChoose = new List<LineSelect>();

	void Start()
	{
		// The ContainsKey check stops the Add calls from throwing on a duplicate key if Start runs
		// with the dictionaries already filled.
		if(!dict.ContainsKey("action"))
		{
			dict.Add("action","random select");
			dictAndroid.Add("action","random select");
			
			dict.Add("spins","null");
			dictAndroid.Add("spins","null");
			
			dict.Add("slot","null");
			dictAndroid.Add("slot","null");	
		}
	}

	public void OnClick()
	{	
		
		if(Globals.Tototurial==1)
		{
			// The branches are tested in order and only the first match runs. All of them require
			// firsttime to be 2. The first also moves firsttime to 3, so these tutorial steps stop
			// matching on later clicks.
			if(PlayerPrefs.GetInt("firsttime")==2 &&  PlayerPrefs.GetInt("GeneralSpins")<=Globals.client.uGameBO.PopAboveSpin)
			{
				PlayerPrefs.SetInt("firsttime",3);
				SlotMachine.PopUpGame.SpriteBackMark.enabled=false;
				SlotMachine.PopUpGame.SpriteBackTot.enabled=false;
				SlotMachine.PopUpGame.LabelTot.enabled=false;
			}
			else if(PlayerPrefs.GetInt("firsttime")==2 &&  PlayerPrefs.GetInt("LongSpins")==Globals.client.uGameBO.PopAboveRandomSpin)
			{
				SlotMachine.PopUpGame.SpriteBackMark.enabled=true;
				SlotMachine.PopUpGame.SpriteBackTot.enabled=true;
				SlotMachine.PopUpGame.LabelTot.enabled=true;
				SlotMachine.PopUpGame.SpriteBackMark1.enabled=false;
				SlotMachine.PopUpGame.SpriteBackTot1.enabled=false;
				SlotMachine.PopUpGame.LabelTot1.enabled=false;
			}
			else if(PlayerPrefs.GetInt("firsttime")==2 &&  PlayerPrefs.GetInt("LongSpins")==Globals.client.uGameBO.PopAboveRandomAuto)
			{
				SlotMachine.PopUpGame.SpriteBackMark.enabled=true;
				SlotMachine.PopUpGame.SpriteBackTot.enabled=true;
				SlotMachine.PopUpGame.LabelTot.enabled=true;
				SlotMachine.PopUpGame.SpriteBackMark1.enabled=false;
				SlotMachine.PopUpGame.SpriteBackTot1.enabled=false;
				SlotMachine.PopUpGame.LabelTot1.enabled=false;			
			}
			else if(	PlayerPrefs.GetInt("firsttime")==2 && PlayerPrefs.GetInt("LongSpins")==Globals.client.uGameBO.PopSelectLinesSpin)
			{
				SlotMachine.PopUpGame.SpriteBackTot1.enabled=false;
				SlotMachine.PopUpGame.LabelTot1.enabled=false;					
			}
			
		}
		// New dictionaries are built instead of cleared, so the slot level from
		// Globals.levelofslots replaces the placeholder value set in Start.
		dict = new Dictionary<string, string>();
		dictAndroid = new Dictionary<string, string>();
		//IOS
		dict["action"]="random select";
		dict["spins"]="null";
		dict["slot"]=Globals.levelofslots;
		//Android
		dictAndroid["action"]="random select";
		dictAndroid["spins"]="null";
		dictAndroid["slot"]=Globals.levelofslots;
		Localytics.tagEventWithAttributes("select lines",dictAndroid);
		SlotMachine.messageoff();
		// The previous picks and selection are cleared first, so the new random set replaces the
		// old bet instead of adding to it.
		betButton.PickList.Clear();
		clearButton.allclear();

		foreach(LineSelect lineSelect in this.lineSelects)
		{
			if(lineSelect.Line<=Globals.client.newUser.NumberOfPossibleLines)
			{
				this.lineSelectsChoose.Add(lineSelect);
			}
		}
		
		// Each call removes one line from the pool, so the picks are always distinct. For example,
		// with 5 lines in the pool and NumberLineBet 3, three different lines are selected and 2
		// stay in the pool until the Clear below.
		for(int i = 0;i<Globals.client.newUser.NumberLineBet;i++)
		{
			randomLine(-1,false);
		}
		this.lineSelectsChoose.Clear();

		// Outside tutorial mode, both branches below clear the selection just made and build it
		// again. The set picked above therefore stays only when Globals.Tototurial is 1.
		if(Globals.Tototurial!= 1)
		{
			if(Globals.client.uGameBO.ToturialVersion==1 || this.flagtrue)
			{
				this.flagtrue = false;
				dict = new Dictionary<string, string>();
				dictAndroid = new Dictionary<string, string>();
				//IOS
				dict["action"]="random select";
				//Android
				dictAndroid["action"]="random select";
				Localytics.tagEventWithAttributes("tutorial",dictAndroid);
				SlotMachine.PopUpGame.LabelTot1.transform.localScale = new Vector3(42f,45f,1f);
				SlotMachine.PopUpGame.SpriteBackMark1.transform.localRotation =  Quaternion.Euler(0f,0f,180f);
				SlotMachine.PopUpGame.SpriteBackMark1.transform.localScale = new Vector3(28.4728f,31.69613f,0f);
				if(Globals.client.uGameBO.ToturialVersion==1)
				{
					SlotMachine.PopUpGame.LabelTot1.text= @"Great! You got your
random lines, click here";
					SlotMachine.PopUpGame.LabelTot1.transform.localPosition = new Vector3(17f,-181f,-103f);
					SlotMachine.PopUpGame.SpriteBackTot1.transform.localPosition = new Vector3(21.31629f,-183f,-100f);
					SlotMachine.PopUpGame.SpriteBackTot1.transform.localScale = new Vector3(471.025f,120.2967f,0f);
					SlotMachine.PopUpGame.SpriteBackMark1.transform.localPosition = new Vector3(19.46294f,-260.7521f,-101f);
				
				}
				else
				{
					SlotMachine.ButtonsBetCol[0].enabled = false;
					SlotMachine.ButtonsBetCol[1].enabled = true;
					SlotMachine.ButtonsBetCol[2].enabled = false;
					SlotMachine.PopUpGame.LabelTot1.text= @"Click to Run
Auto-Spins";
					SlotMachine.PopUpGame.LabelTot1.transform.localPosition = new Vector3(-233f,-211f,-103f);
					SlotMachine.PopUpGame.SpriteBackTot1.transform.localPosition = new Vector3(-229f,-213f,-100f);
					SlotMachine.PopUpGame.SpriteBackTot1.transform.localScale = new Vector3(266.1589f,120.2967f,0f);
					SlotMachine.PopUpGame.SpriteBackMark1.transform.localPosition = new Vector3(-262f,-286f,-101f);
				}
				betButton.PickList.Clear();
				clearButton.allclear();
				foreach(LineSelect lineSelect in this.lineSelects)
				{
					if(lineSelect.Line<=Globals.client.newUser.NumberOfPossibleLines && lineSelect.Line!=7)
					{
						this.lineSelectsChoose.Add(lineSelect);
					}
				}
				// The 7 is a position in the filtered pool, not a line number. randomLine uses it
				// for the first pick only, and the loop starting at 1 adds NumberLineBet minus 1
				// random picks.
				randomLine(7,true);
				for(int i = 1;i<Globals.client.newUser.NumberLineBet;i++)
				{
					randomLine(-1,false);
				}
				this.lineSelectsChoose.Clear();	
			}
			else
			{
				foreach(LineSelect lineSelect in this.SlotMachine.lineSelects)
				{
					if(lineSelect.Line==3)
					{
						lineSelect.NumberLineBet.enabled = false;
					}
				}
				
				SlotMachine.PopUpGame.SpriteBackTot1.enabled=true;
				SlotMachine.PopUpGame.LabelTot1.enabled=true;
				SlotMachine.PopUpGame.SpriteContinue.enabled = true;	
				SlotMachine.PopUpGame.SpriteContinueCol.enabled = true;	
				SlotMachine.PopUpGame.SpriteBackTot.enabled= false;
				SlotMachine.PopUpGame.LabelTot.enabled=false;
				SlotMachine.PopUpGame.SpriteBackMark.enabled=false;
				SlotMachine.PopUpGame.LabelTot.enabled=true;
				SlotMachine.PopUpGame.LabelTot.color = Color.white;
				SlotMachine.PopUpGame.LabelTot.transform.localPosition = new Vector3(11f,241f,-105f);
				SlotMachine.PopUpGame.LabelTot.transform.localScale = new Vector3(45f,45f,1f);
				SlotMachine.PopUpGame.LabelTot.text = "Continue";
				SlotMachine.PopUpGame.SpriteContinue.transform.localPosition = new Vector3(15f,241f,-103f);
				// The turn deadline is reset only when timeleft is false. For example, with
				// TurnTime 30, BetinRoundTime becomes 30 seconds after the click.
				if(!SlotMachine.timeleft)
				{
					SlotMachine.pressbetbuton =false;
					SlotMachine.timeleft = false;
					SlotMachine.BetinRoundTime = System.DateTime.Now.AddSeconds(Globals.client.newUser.TurnTime);
				}
				SlotMachine.PopUpGame.SpriteBackTot1.transform.localPosition = new Vector3(15f,286f,-100f);
				SlotMachine.PopUpGame.SpriteBackTot1.transform.localScale = new Vector3(335.5873f,171f,0f);
				SlotMachine.PopUpGame.LabelTot1.transform.localPosition = new Vector3(17f,326f,-103f);
				SlotMachine.PopUpGame.LabelTot1.transform.localScale = new Vector3(42f,45f,1f);
				SlotMachine.PopUpGame.LabelTot1.text= @"The lines you
bet In this spin";
				SlotMachine.PopUpGame.SpriteBackMark1.transform.localPosition = new Vector3(19.46294f,-260.7521f,-101f);
				SlotMachine.PopUpGame.SpriteBackMark1.transform.localRotation =  Quaternion.Euler(0f,0f,180f);
				SlotMachine.PopUpGame.SpriteBackMark1.transform.localScale = new Vector3(28.4728f,31.69613f,0f);

				betButton.PickList.Clear();
				clearButton.allclear();
				foreach(LineSelect lineSelect in this.lineSelects)
				{
					if(lineSelect.Line<=Globals.client.newUser.NumberOfPossibleLines  && lineSelect.Line!=7)
					{
						this.lineSelectsChoose.Add(lineSelect);
					}
				}
				
				// The first pick here takes position 2 of the filtered pool, then the loop adds
				// the remaining random lines.
				randomLine(2,true);
				for(int i = 1;i<Globals.client.newUser.NumberLineBet;i++)
				{
					randomLine(-1,false);
				}
				this.lineSelectsChoose.Clear();	
			}
		
		}
	}

	/// <summary>
	/// Takes one entry from lineSelectsChoose, removes it and selects it. indexNumber is used only
	/// when firstchoose is true outside tutorial mode. The pool must hold at least one entry when
	/// this is called.
	/// </summary>
	private void randomLine(int indexNumber,bool firstchoose)
	{
		LineSelect linechoose=null;
		
		// A single remaining entry is taken directly, whatever index was asked for.
		if(this.lineSelectsChoose.Count==1)
		{
			linechoose = this.lineSelectsChoose[0];
		}
		else
		if(Globals.Tototurial!= 1 && firstchoose)
		{
			linechoose = this.lineSelectsChoose[indexNumber];
		}
		else
		{
			// Unity's int Random.Range excludes the upper bound, so a pool of 5 yields positions 0
			// to 4.
			linechoose = this.lineSelectsChoose[UnityEngine.Random.Range(0,this.lineSelectsChoose.Count)];
		}
		// Removing the pick before selecting it keeps later calls in the same round from choosing
		// it again.
		this.lineSelectsChoose.Remove(linechoose);
		linechoose.selectall();
	}
}
