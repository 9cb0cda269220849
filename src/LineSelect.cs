/*
 * Toggles one payline in and out of the player's bet when its token is clicked. It keeps several
 * things in step: a static count shared by every instance, the bet button's PickList, the progress
 * bar's grey and white elements, and the "Select N more lines" label. Whether a line is selected
 * is read from its token's sprite name, so the sprite swap at the end of each branch is what flips
 * the state. When Globals.Tototurial is not 1, a selection sets BlankLines, and the next Update
 * starts the Animate step for the hand's current index and then advances that index. selectall
 * runs the same toggle from code, and OnPress only gives pressed-scale feedback.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Prime31;

public class LineSelect : MonoBehaviour
{
	/// <summary>
	/// Count of selected lines. It is static, so every LineSelect in the scene shares it. It goes
	/// up on each selection and down on each deselection, and it is compared against NumberLineBet
	/// to cap selections.
	/// </summary>
	public static int pressInt = 0;
	/// <summary>
	/// Property over the same static field; reads and writes go straight to pressInt.
	/// </summary>
	public static int _pressInt
	{
		get{
			return pressInt;
		}
		set{
		
			pressInt = value;
		}
	}
	
	
	public UISlicedSprite SlicedSprite;
	
	/// <summary>
	/// Line number this selector stands for. It is the value added to and removed from
	/// BetButton.PickList, and the value used to match other selectors for the same line.
	/// </summary>
	public int Line;
	
	public LineToken lineToken;
	
	public BetButton BetButton;
	
	public UILabel NumberLineBet;
	
	public SlotMachine SlotMachine;
	
	/// <summary>
	/// Set by a tutorial selection and consumed by Update, which clears it and starts one Animate
	/// step.
	/// </summary>
	public bool BlankLines;
	/// <summary>
	/// Consumed by Update the same way, to start the NumberLineBet blink.
	/// </summary>
	public bool BlankTitleSelect;
	
	/// <summary>
	/// Event attribute maps. OnClick replaces both with fresh dictionaries before each tutorial
	/// event, and only dictAndroid is passed to the analytics call.
	/// </summary>
	public Dictionary<string, string> dict = new Dictionary<string, string>();
	public Dictionary<string, string> dictAndroid = new Dictionary<string, string>();
	
	void Start ()
	{	
		// The guard keeps the seed entry from being added twice, since Dictionary.Add throws on a
		// duplicate key.
		if (!dict.ContainsKey("action")) {
			dict.Add("action", "select line #1");
			dictAndroid.Add("action", "select line #1");
		}
		// On the simulated device layouts the highlight is widened by 30 and moved right by 5 in
		// local units; a scale x of 200 becomes 230.
		if(Globals.simulate5G || Globals.simulate4G || Globals.simulateIPad)
		{
			SlicedSprite.transform.localScale = new Vector3(SlicedSprite.transform.localScale.x+30,SlicedSprite.transform.localScale.y,SlicedSprite.transform.localScale.z);
			SlicedSprite.transform.localPosition = new Vector3(SlicedSprite.transform.localPosition.x+5,SlicedSprite.transform.localPosition.y,SlicedSprite.transform.localPosition.z);
		}
		// The highlight starts hidden; it is shown while the token is pressed or while the line is
		// selected.
		SlicedSprite.enabled=false;
	}
	
	public void OnClick()
	{
		// SlotMachine.press counts every click in this mode, whether or not a line is selected.
		// The first four clicks (0 to 3) each send a "tutorial" event naming which selection this
		// is; later clicks only raise the counter.
		if(Globals.Tototurial!=1){
			if(SlotMachine.ShowslotMachineHide && SlotMachine.press==0){
				dict=new Dictionary<string, string>();
				dictAndroid=new Dictionary<string, string>();
				dict["action"] = "select line #1";
				dictAndroid["action"]="select line #1";
				Localytics.tagEventWithAttributes ("tutorial", dictAndroid);
			}
			if(SlotMachine.ShowslotMachineHide && SlotMachine.press==1){
				dict=new Dictionary<string, string>();
				dictAndroid=new Dictionary<string, string>();
				dict["action"] = "select line #2";
				dictAndroid["action"]="select line #2";
				Localytics.tagEventWithAttributes ("tutorial", dictAndroid);
			}
			if(SlotMachine.ShowslotMachineHide && SlotMachine.press==2){
				dict=new Dictionary<string, string>();
				dictAndroid=new Dictionary<string, string>();
				dict["action"] = "select line #3";
				dictAndroid["action"]="select line #3";
				Localytics.tagEventWithAttributes ("tutorial", dictAndroid);
			}
			if(SlotMachine.ShowslotMachineHide && SlotMachine.press==3){
				dict=new Dictionary<string, string>();
				dictAndroid=new Dictionary<string, string>();
				dict["action"] = "select line #4";
				dictAndroid["action"]="select line #4";
				Localytics.tagEventWithAttributes ("tutorial", dictAndroid);
			}
			SlotMachine.press++;
		}
		SlotMachine.messageoff();
		// A token showing color02@2x~ipad is currently selected, so this click deselects it.
		// Otherwise the click is a selection, allowed only while fewer than NumberLineBet lines
		// are picked.
		if (lineToken.Sprite.spriteName == "color02@2x~ipad") {
				BetButton.PickList.Remove(Line);
				pressInt--;
				bool changed = false;
				// Undoes one grey progress element. It counts the enabled grey elements, then
				// turns white the one whose 1-based position among all elements, disabled ones
				// included, equals that count. With five enabled elements and three grey at
				// positions 1 to 3, greyCount is 3, so position 3 goes white and two stay grey.
				int greyCount = 0;
				foreach (var item in SlotMachine.ProgressBarTime.element)
				{
					if(item.enabled)
					{
						if(item.spriteName == "elementGrey")
						{
							greyCount++;
						}
					}
				}
				int position = 0;
				foreach (var item in SlotMachine.ProgressBarTime.element)
				{
					position++;
					if(item.enabled)
					{
						// The greyCount == 0 test lets every position through, but with no grey
						// element the inner check changes nothing. The changed flag caps the edit
						// at one element.
						if(position == greyCount || greyCount == 0)
						{
							if(item.spriteName == "elementGrey")
							{
								if(!changed)
								{
									changed = true ;
									item.spriteName = "elementWhite";
								}
							}
						}
					}
				}
				
				// Example: with NumberLineBet 4, deselecting one of 2 picks leaves pressInt at 1,
				// giving "Select 3 more lines".
				int linesLeft = Globals.client.newUser.NumberLineBet - pressInt;
				NumberLineBet.text = "Select "+linesLeft+" more lines";
				SlicedSprite.enabled = false;
				// Swapping back to the empty sprite is what marks the line as deselected for the
				// next click and for OnPress.
				if (lineToken.Sprite.spriteName == "color02@2x~ipad")
					lineToken.Sprite.spriteName = "ButtEmpty@2x~ipad";
			
			}
		else if(pressInt < Globals.client.newUser.NumberLineBet)
		{
				// Selection path: record the line, then raise the shared count.
				BetButton.PickList.Add(Line);
				// Disables lineToken.Col on every selector carrying this same Line number, this
				// one included.
				foreach(var lineSelect in SlotMachine.lineSelects)
				{
					if(lineSelect.Line == this.Line)
					{
						lineSelect.lineToken.Col.enabled = false;
					}
				}
				pressInt++;
				bool changed = false;
				// Greys the first enabled white element, so grey elements fill from the front as
				// picks are made.
				foreach (var item in SlotMachine.ProgressBarTime.element)
				{
					if (item.enabled && item.spriteName == "elementWhite" && !changed)
					{	
						changed = true ;
						item.spriteName = "elementGrey"; 
					}
				}
				//NUMBERS TO LINE
				int linesLeft = Globals.client.newUser.NumberLineBet - pressInt;
				NumberLineBet.text = "Select "+linesLeft+" more lines";
				SlicedSprite.enabled = true;
				
				// In tutorial mode the popup is hidden and BlankLines is set, so the next Update
				// runs the Animate step for the hand's current index.
				if(Globals.Tototurial!=1){
					SlotMachine.PopUpGame.LabelTot.enabled = false;
					SlotMachine.PopUpGame.SpriteBackTot.enabled = false;
					SlotMachine.PopUpGame.SpriteBackMark.enabled = false;
					BlankLines=true;
				}
				// Switching to the selected sprite is what the deselect test above reads on the
				// next click.
				if (lineToken.Sprite.spriteName == "ButtEmpty@2x~ipad")
					lineToken.Sprite.spriteName = "color02@2x~ipad";
		}
		
		
		// Reached after either branch. Once the count meets NumberLineBet, the prompt is
		// overwritten and the spin label sprite is changed, even when this click was refused
		// because the cap was already reached.
		if (Globals.client.newUser.NumberLineBet == pressInt) 
		{
			NumberLineBet.text = "All lines selected!";
			BetButton.ButtonsHide.SpinLabel.spriteName = "photo1-a-11";
		}
		
		// When Globals.Tototurial is not 1, the progress bar and its timer sprites are hidden
		// after every click, after the grey and white update above.
		if (Globals.Tototurial != 1) 
		{
			foreach (var pbt in SlotMachine.ProgressBarTime.element) 
			{
				pbt.enabled = false;
			}
			SlotMachine.ProgressBarTime.SpriteTimeBackground.enabled = false;
			SlotMachine.ProgressBarTime.Foreground.enabled = false;
			SlotMachine.ProgressBarTime.SpriteTime.enabled = false;
		}
	}
	
	/// <summary>
	/// Same toggle as OnClick, without the tutorial events, the popup or BlankLines; a line that is
	/// already selected is deselected rather than kept. The closing lines set "All lines selected!"
	/// whatever the count, and set the spin label sprite unless BetButton.blankspinlabel is true.
	/// </summary>
	public void selectall()
	{
		if (lineToken.Sprite.spriteName == "color02@2x~ipad") {
				BetButton.PickList.Remove(Line);
				pressInt--;
				bool changed = false;
				int greyCount = 0;
				foreach (var item in SlotMachine.ProgressBarTime.element)
				{
					if(item.enabled)
					{
						if(item.spriteName == "elementGrey")
						{
							greyCount++;
						}
					}
				}
				int position = 0;
				foreach (var item in SlotMachine.ProgressBarTime.element)
				{
					position++;
					if(item.enabled)
					{
						if(position == greyCount || greyCount == 0)
						{
							if(item.spriteName == "elementGrey")
							{
								if(!changed)
								{
									changed = true ;
									item.spriteName = "elementWhite";
								}
							}
						}
					}
				}
				
				int linesLeft = Globals.client.newUser.NumberLineBet - pressInt;
				NumberLineBet.text = "Select "+linesLeft+" more lines";
				SlicedSprite.enabled = false;
				if (lineToken.Sprite.spriteName == "color02@2x~ipad")
					lineToken.Sprite.spriteName = "ButtEmpty@2x~ipad";
			
			}
		else if(pressInt < Globals.client.newUser.NumberLineBet)
		{
				BetButton.PickList.Add(Line);
				foreach(var lineSelect in SlotMachine.lineSelects)
				{
					if(lineSelect.Line == this.Line)
					{
						lineSelect.lineToken.Col.enabled = false;
					}
				}
				pressInt++;
				bool changed = false;
				foreach (var item in SlotMachine.ProgressBarTime.element)
				{
					if (item.enabled && item.spriteName == "elementWhite" && !changed)
					{	
						changed = true ;
						item.spriteName = "elementGrey"; 
					}
				}
				//NUMBERS TO LINE
				int linesLeft = Globals.client.newUser.NumberLineBet - pressInt;
				NumberLineBet.text = "Select "+linesLeft+" more lines";
				SlicedSprite.enabled = true;
				if (lineToken.Sprite.spriteName == "ButtEmpty@2x~ipad")
					lineToken.Sprite.spriteName = "color02@2x~ipad";
		}
		
		
		
		if (Globals.Tototurial != 1) 
		{
			foreach (var pbt in SlotMachine.ProgressBarTime.element) 
			{
				pbt.enabled = false;
			}
			SlotMachine.ProgressBarTime.SpriteTimeBackground.enabled = false;
			SlotMachine.ProgressBarTime.Foreground.enabled = false;
			SlotMachine.ProgressBarTime.SpriteTime.enabled = false;
		}
		
		if(BetButton.blankspinlabel)
				{
					
				}
				else
				{
					BetButton.ButtonsHide.SpinLabel.spriteName = "photo1-a-11";
				}
				NumberLineBet.text = "All lines selected!";
	}
	
	/// <summary>
	/// Press feedback: the token grows to 65 while held and returns to 55 on release. After release
	/// the highlight stays on only if the token shows the selected sprite.
	/// </summary>
	void OnPress(bool isOver)
	{
		if (isOver) {
			lineToken.Sprite.transform.localScale = new Vector3(65,65,1);
			SlicedSprite.enabled = true;
		}
		else
		{
			lineToken.Sprite.transform.localScale = new Vector3(55,55,1);					
			if (lineToken.Sprite.spriteName != "color02@2x~ipad")
				SlicedSprite.enabled = false;
		}

	}
	
	// Update is called once per frame
	void Update ()
	{
		// Each flag is cleared before its coroutine starts, so one set runs one coroutine. Hand.i
		// then advances, so successive tutorial selections run steps 0, 1, 2 and 3 in order.
		if (BlankLines)
		{
			BlankLines=false;
			StartCoroutine(Animate(SlotMachine.PopUpGame.Hand.i));
			SlotMachine.PopUpGame.Hand.i++;
		}
		
		if(BlankTitleSelect)
		{
			BlankTitleSelect = false;
			StartCoroutine(AnimateNumberLineBet());	
		}
	}
	
	
	/// <summary>
	/// Blinks NumberLineBet five times at half-second intervals, about five seconds in all. The
	/// label is hidden only while the popup label shows the "select 4 lines" text, and each cycle
	/// ends with it enabled, so it is always visible when the coroutine finishes.
	/// </summary>
	IEnumerator AnimateNumberLineBet()
	{
		yield return new WaitForSeconds(.5f);
		if (SlotMachine.PopUpGame.LabelTot.text == "Each player shall select 4\nspecific & different lines")
		{
			NumberLineBet.enabled = false;
		}
		yield return new WaitForSeconds(.5f);
		NumberLineBet.enabled = true;
		yield return new WaitForSeconds(.5f);
		if (SlotMachine.PopUpGame.LabelTot.text == "Each player shall select 4\nspecific & different lines")
		{
			NumberLineBet.enabled = false;
		}
		yield return new WaitForSeconds(.5f);
		NumberLineBet.enabled = true;
		yield return new WaitForSeconds(.5f);
		if (SlotMachine.PopUpGame.LabelTot.text == "Each player shall select 4\nspecific & different lines")
		{
			NumberLineBet.enabled = false;
		}
		yield return new WaitForSeconds(.5f);
		NumberLineBet.enabled = true;
		yield return new WaitForSeconds(.5f);
		if (SlotMachine.PopUpGame.LabelTot.text == "Each player shall select 4\nspecific & different lines")
		{
			NumberLineBet.enabled = false;
		}
		yield return new WaitForSeconds(.5f);
		NumberLineBet.enabled = true;
		yield return new WaitForSeconds(.5f);
		if (SlotMachine.PopUpGame.LabelTot.text == "Each player shall select 4\nspecific & different lines")
		{
			NumberLineBet.enabled = false;
		}
		yield return new WaitForSeconds(.5f);
		NumberLineBet.enabled = true;
	}
	
	/// <summary>
	/// Tutorial step: blinks this line's highlight for 2 s, then moves the popup, arrow and hand
	/// to the next line. Step 3 starts the turn timer.
	/// </summary>
	IEnumerator Animate(int step)
	{
		// The hand's position and visibility are reset first so it stays hidden during the blink;
		// it is shown again once the blink ends.
		SlotMachine.PopUpGame.Hand.PosCoin1 = new Vector3(-1450,-320,0);
		SlotMachine.PopUpGame.Hand.SpriteBackHand.enabled = false;
		if (step == 3) {
				SlotMachine.PopUpGame.Hand.SpriteBackHand.enabled = false;
				SlotMachine.PopUpGame.LabelTot.enabled = true;
				SlotMachine.PopUpGame.SpriteBackTot.enabled = true;
				SlotMachine.PopUpGame.SpriteBackMark.enabled = true;
				SlotMachine.timeleft = true;
				// The turn deadline is now plus TurnTime seconds; with a TurnTime of 30 it falls
				// 30 s after this step runs.
				SlotMachine.BetinRoundTime = System.DateTime.Now.AddSeconds(Globals.client.newUser.TurnTime);
				SlotMachine.PopUpGame.SpriteBackTot1.enabled = false;
				SlotMachine.PopUpGame.LabelTot1.enabled = false;
				SlotMachine.PopUpGame.SpriteBackMark1.enabled = false;
				SlotMachine.PopUpGame.SpriteBackTot.enabled = true;
				SlotMachine.PopUpGame.LabelTot.enabled = true;
				SlotMachine.PopUpGame.SpriteBackMark.transform.localPosition = new Vector3(19.46294f,-260.7521f,-101f);
				SlotMachine.PopUpGame.SpriteBackMark.transform.localRotation = Quaternion.Euler(0,0,180);
				SlotMachine.PopUpGame.SpriteBackMark.transform.localScale = new Vector3(28.4728f,31.69613f,0);
				SlotMachine.PopUpGame.SpriteBackTot.transform.localPosition = new Vector3(21.31629f,-183,-100);
				SlotMachine.PopUpGame.SpriteBackTot.transform.localScale = new Vector3(471.025f,120.2967f,0);
				SlotMachine.PopUpGame.LabelTot.transform.localPosition = new Vector3(17.13635f,-181,-103);
				SlotMachine.PopUpGame.LabelTot.transform.localScale = new Vector3(42,45,1);
				SlotMachine.PopUpGame.LabelTot.text = "Great! You have selected\nall your lines, click here";
			}
		// Four half-second waits toggle the highlight off, on, off, on, ending visible because the
		// line is selected.
		yield return new WaitForSeconds(.5f);
		SlicedSprite.enabled = false;
		yield return new WaitForSeconds(.5f);
		SlicedSprite.enabled = true;
		yield return new WaitForSeconds(.5f);
		SlicedSprite.enabled = false;
		yield return new WaitForSeconds(.5f);
		SlicedSprite.enabled = true;
		
		SlotMachine.PopUpGame.Hand.SpriteBackHand.enabled = true;
		if (step == 0) {
				SlotMachine.PopUpGame.LabelTot.enabled = true;
				SlotMachine.PopUpGame.SpriteBackTot.enabled = true;
				SlotMachine.PopUpGame.SpriteBackMark.enabled = true;
				foreach(LineSelect Line in SlotMachine.lineSelects)
						{
							if(Line.Line == 3)
							{
								Line.lineToken.Col.enabled = false;
							}
						}
				SlotMachine.PopUpGame.SpriteBackMark1.enabled = false;
				SlotMachine.PopUpGame.SpriteBackMark1.transform.localPosition = new Vector3(13.44143f,-172.8043f,-101);
				SlotMachine.PopUpGame.SpriteBackMark1.transform.localRotation = Quaternion.Euler(0,0,0.00001001791f);
				SlotMachine.PopUpGame.SpriteBackMark1.transform.localScale = new Vector3(42.90357f,47.76056f,0);
				SlotMachine.PopUpGame.SpriteBackTot1.transform.localPosition = new Vector3(14,-230,-102);
				SlotMachine.PopUpGame.SpriteBackTot1.transform.localScale = new Vector3(369.35f,73,0);
				SlotMachine.PopUpGame.LabelTot1.transform.localPosition = new Vector3(12.33411f,-227.4159f,-103);
				SlotMachine.PopUpGame.LabelTot1.transform.localScale = new Vector3(42,45,1);
				SlotMachine.PopUpGame.LabelTot1.text = "3 remaining lines";
				SlotMachine.PopUpGame.SpriteBackMark.transform.localPosition = new Vector3(-370.4691f,168.2822f,-100);
				SlotMachine.PopUpGame.SpriteBackMark.transform.localRotation = Quaternion.Euler(0,0,90);
				SlotMachine.PopUpGame.SpriteBackMark.transform.localScale = new Vector3(42.90357f,47.76056f,0);
				SlotMachine.PopUpGame.SpriteBackTot.transform.localPosition = new Vector3(-212,130.5692f,-100);
				SlotMachine.PopUpGame.SpriteBackTot.transform.localScale = new Vector3(271,125,0);
				SlotMachine.PopUpGame.LabelTot.transform.localPosition = new Vector3(-207.9825f,133.3651f,-103);
				SlotMachine.PopUpGame.LabelTot.transform.localScale = new Vector3(42,45,1);
				SlotMachine.PopUpGame.LabelTot.text = "Click to\nselect a line";
				if(Globals.client.uGameBO.ToturialVersion == 1)
				{
					foreach(LineSelect Line in SlotMachine.lineSelects)
					{
						if(Line.Line == 2)
						{
							Line.lineToken.Col.enabled = true;
							Line.lineToken.Sprite.color = SlotMachine.MyColor;
							SlotMachine.PopUpGame.Hand.lineToken = Line.lineToken;
						}
					}
				}
				
				SlotMachine.PopUpGame.Hand.PosCoin1 = new Vector3(-434,136,-18);
								
				SlotMachine.PopUpGame.Hand.goTo(-434,136);
			}
		if (step == 1) {
				SlotMachine.PopUpGame.LabelTot.enabled = true;
				SlotMachine.PopUpGame.SpriteBackTot.enabled = true;
				SlotMachine.PopUpGame.SpriteBackMark.enabled = true;
				SlotMachine.PopUpGame.LabelTot1.text = "2 remaining lines";
				SlotMachine.PopUpGame.SpriteBackMark.transform.localPosition = new Vector3(421.8653f,-40.29353f,-100);
				SlotMachine.PopUpGame.SpriteBackMark.transform.localRotation = Quaternion.Euler(0,0,270);
				SlotMachine.PopUpGame.SpriteBackMark.transform.localScale = new Vector3(42.90357f,47.76056f,0);
				SlotMachine.PopUpGame.SpriteBackTot.transform.localPosition = new Vector3(263.1591f,-79.00539f,-100);
				SlotMachine.PopUpGame.SpriteBackTot.transform.localScale = new Vector3(271,125,0);
				SlotMachine.PopUpGame.LabelTot.transform.localPosition = new Vector3(263.1591f,-78.21137f,-103);
				SlotMachine.PopUpGame.LabelTot.transform.localScale = new Vector3(42,45,1);
				SlotMachine.PopUpGame.LabelTot.text = "Click to\nselect a line";
				if(Globals.client.uGameBO.ToturialVersion == 1)
				{
					foreach(LineSelect Line in SlotMachine.lineSelects)
					{
						if(Line.Line == 11)
						{
							Line.lineToken.Col.enabled = true;
							Line.lineToken.Sprite.color = SlotMachine.MyColor;
							SlotMachine.PopUpGame.Hand.lineToken = Line.lineToken;
						}
						
						if (Line.Line == 25) 
						{
							SlotMachine.PopUpGame.Hand.lineToken25 = Line.lineToken;
						}
					}	
				}
				SlotMachine.PopUpGame.Hand.PosCoin1 = new Vector3(464,-89,-18);
				SlotMachine.PopUpGame.Hand.goTo(464,-89);
			}
		if (step == 2) 
		{
				// Step 1 keeps line 25 only with ToturialVersion 1.
				if (SlotMachine.PopUpGame.Hand.lineToken25 != null)
				{
					SlotMachine.PopUpGame.Hand.lineToken25.LineLabel.enabled = true;
				}
				
				SlotMachine.PopUpGame.Hand.lineToken25 = null;
				SlotMachine.PopUpGame.LabelTot.enabled = true;
				SlotMachine.PopUpGame.SpriteBackTot.enabled = true;
				SlotMachine.PopUpGame.SpriteBackMark.enabled = true;
				SlotMachine.ButtonsBetCol[2].enabled = true;
				SlotMachine.PopUpGame.SpriteBackTot1.transform.localScale = new Vector3(208.4339f,64,0);
				SlotMachine.PopUpGame.LabelTot1.text = "Last line!";
				SlotMachine.PopUpGame.SpriteBackMark.transform.localPosition = new Vector3(-391.3871f,56.9266f,-100);
				SlotMachine.PopUpGame.SpriteBackMark.transform.localRotation = Quaternion.Euler(0,0,90);
				SlotMachine.PopUpGame.SpriteBackMark.transform.localScale = new Vector3(42.90357f,47.76056f,0);
				SlotMachine.PopUpGame.SpriteBackTot.transform.localPosition = new Vector3(-231.3053f,17.19353f,-100);
				SlotMachine.PopUpGame.SpriteBackTot.transform.localScale = new Vector3(271,125,0);
				SlotMachine.PopUpGame.LabelTot.transform.localPosition = new Vector3(-231.7031f,20.79575f,-103);
				SlotMachine.PopUpGame.LabelTot.transform.localScale = new Vector3(42,45,1);
				SlotMachine.PopUpGame.LabelTot.text = "Click to\nselect a line";
				if(Globals.client.uGameBO.ToturialVersion == 1)
				{
					foreach(LineSelect Line in SlotMachine.lineSelects)
					{
						if(Line.Line == 6)
						{
							Line.lineToken.Col.enabled = true;
							Line.lineToken.Sprite.color = SlotMachine.MyColor;
							SlotMachine.PopUpGame.Hand.lineToken = Line.lineToken;
						}
					}
				}
				SlotMachine.PopUpGame.Hand.PosCoin1 = new Vector3(-436,18,-18);
				SlotMachine.PopUpGame.Hand.goTo(-436,18);
			}
	}
}
