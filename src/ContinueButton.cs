/*
 * Runs a click-driven tutorial on the slot machine screen, plus a server-checked exit path when no
 * tutorial is running. Each click in tutorial mode runs the step chosen by the counter i, then
 * advances it. A step restyles, moves and re-texts the PopUpGame labels, backing sprites and
 * marker sprites, tags an analytics event, and drives SlotMachine directly or through a fixed spin
 * announcement. The ToturialVersion value chooses between layouts and texts, and from step 4 on it
 * chooses different flows. When Globals.Tototurial equals 1, a click instead hides the popup and
 * posts an action-button request, and a false reply from the server sends the player back to the
 * Loading scene.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Every method except the web-request ones dereferences SlotMachine, so that field must be
/// assigned before Start runs. Because the fields are public, Unity serializes SlotMachine and i,
/// and a scene value for i replaces the 0 initializer.
/// </summary>
public class ContinueButton : MonoBehaviour 

{
    public SlotMachine SlotMachine;

    /// <summary>
    /// Index of the next tutorial step. OnClick runs the branch that matches i and then increments
    /// it, so the first seven clicks run steps 0 to 6. Later clicks still increment i, but no
    /// branch matches, so those clicks change nothing on screen.
    /// </summary>
    public int i = 0;

    /// <summary>
    /// Attribute maps for the analytics call, each keyed by "action". Every tagging step assigns
    /// new dictionaries instead of editing these ones, and only dictAndroid is passed to the call.
    /// </summary>
    public Dictionary<string, string> dict = new Dictionary<string, string>();
    public Dictionary<string, string> dictAndroid = new Dictionary<string, string>();
    // Use this for initialization
	void Start () 
    {
        // Dictionary.Add throws ArgumentException when the key already exists, so the entry is
        // added only when it is missing.
        if (!dict.ContainsKey("action"))
        {
            dict.Add("action", "wait next spin");
            dictAndroid.Add("action", "wait next spin");
        }
        // The tutorial table opens on its first step; PopUpGame hides its parts at Start, so
        // Continue shows a frame later.
        if (Globals.Tototurial != 1)
        {
            // The guard is the same Tototurial test that OnClick uses to pick the stepped flow, so
            // the first Continue prompt appears only in tutorial mode.
            StartCoroutine(ShowFirstStep());
        }
	
	}

    /// <summary>
    /// A `yield return null` suspends the coroutine until the next frame. ShowContinue therefore
    /// runs after every Start call of the current frame has finished.
    /// </summary>
    System.Collections.IEnumerator ShowFirstStep()
    {
        yield return null;
        SlotMachine.ShowContinue();
    }
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    /// <summary>
    /// Single handler for the Continue control. In tutorial mode it runs the step numbered by i and
    /// advances i. Otherwise it hides the popup and hands the decision to the server through
    /// SetActionButton.
    /// </summary>
    public void OnClick()
    {
        


        if (Globals.Tototurial != 1)
        {
            Debug.Log(i + "=i");
            // Step 0 closes whatever SlotMachine has open and starts a game with the new user's
            // player list. It then opens a betting round and lays out the first explanation box.
            if (i == 0)
            {
                dict = new Dictionary<string, string>();
                dictAndroid = new Dictionary<string, string>();
                dict["action"] = "wait next spin";
                dictAndroid["action"] = "wait next spin";
                // Every tagging step sends the same "tutorial" event name. Only the "action" value
                // tells the steps apart.
                Prime31.Localytics.tagEventWithAttributes("tutorial", dictAndroid);
                // The popup fields are set after CloseAll, onGameStart and onbettingRoundEvent.
                // Any popup changes made inside those calls are therefore overwritten by the
                // values below.
                SlotMachine.CloseAll();

                SlotMachine.PopUpGame.SpriteContinueCol.enabled = true;
                SlotMachine.onGameStart(Globals.client.newUser.Player.ToArray());

                SlotMachine.onbettingRoundEvent();
                SlotMachine.PopUpGame.SpriteBackTot1.enabled = false;
                SlotMachine.PopUpGame.LabelTot1.enabled = true;
                SlotMachine.PopUpGame.LabelTot1.color = Color.white;
                SlotMachine.PopUpGame.SpriteContinue.enabled = true;
                SlotMachine.PopUpGame.SpriteContinueCol.enabled = true;
                // In this step LabelTot1 is the white Continue caption at scale 45, and LabelTot
                // is the body text at scale 42. Step 1 swaps these two roles.
                SlotMachine.PopUpGame.LabelTot1.transform.localScale = new Vector3(45,45,1);
                SlotMachine.PopUpGame.LabelTot1.text = "Continue";

                SlotMachine.PopUpGame.LabelTot.enabled = true;
                SlotMachine.PopUpGame.SpriteBackMark.enabled = false;
                SlotMachine.PopUpGame.SpriteBackMark1.transform.localPosition = new Vector3(28, 288, -101);
                SlotMachine.PopUpGame.SpriteBackMark1.transform.localRotation = Quaternion.Euler(0, 0, 1.001791E-05f);
                SlotMachine.PopUpGame.SpriteBackMark1.transform.localScale = new Vector3(42.90357f, 47.76056f, 0f);
                SlotMachine.PopUpGame.SpriteBackTot.enabled = true;
                SlotMachine.PopUpGame.LabelTot.transform.localScale = new Vector3(42, 45, 1);


                // Version 1 places the box high on the screen (LabelTot y 203, Continue y 118).
                // Every other version places it low (LabelTot y -22, Continue y -107), with a
                // wider backing sprite for the longer text.
                if (Globals.client.uGameBO.ToturialVersion == 1)
                {
                    SlotMachine.PopUpGame.SpriteBackMark1.enabled = true;
                    SlotMachine.PopUpGame.LabelTot.text = "Each player shall select 4\nspecific & different lines";
                    SlotMachine.PopUpGame.SpriteBackTot.transform.localScale = new Vector3(484.6875f, 190, 0);
                    SlotMachine.PopUpGame.LabelTot.transform.localPosition = new Vector3(22, 203, -102);
                    SlotMachine.PopUpGame.LabelTot1.transform.localPosition = new Vector3(30, 118, -105);
                    SlotMachine.PopUpGame.SpriteContinue.transform.localPosition = new Vector3(30, 117, -103);
                    SlotMachine.PopUpGame.SpriteBackTot.transform.localPosition = new Vector3(16, 168, -100);

                    // Sets BlankTitleSelect only on lines whose Line value is 3. That is the same
                    // line that steps 2 and 3 later make clickable for version 1.
                    foreach (LineSelect line in SlotMachine.lineSelects)
                    {
                        if (line.Line == 3)
                        {
                            line.BlankTitleSelect = true;
                        }
                    }
                }
                else
                {
                    SlotMachine.PopUpGame.SpriteBackMark1.enabled = false;
                    SlotMachine.PopUpGame.LabelTot.text = "In each single spin you can\nbet on different specific lines";
                    SlotMachine.PopUpGame.SpriteBackTot.transform.localScale = new Vector3(539.2148f, 190, 0);
                    SlotMachine.PopUpGame.LabelTot.transform.localPosition = new Vector3(15, -22, -102);
                    SlotMachine.PopUpGame.LabelTot1.transform.localPosition = new Vector3(14, -107, -105);
                    SlotMachine.PopUpGame.SpriteContinue.transform.localPosition = new Vector3(14, -108, -103);
                    SlotMachine.PopUpGame.SpriteBackTot.transform.localPosition = new Vector3(16, -57, -100);

                    // For versions other than 1, this turns off Col on every line token. Step 2
                    // re-enables colliders only in its version-1 branch, so in these versions they
                    // stay off for the rest of the tutorial.
                    foreach (LineSelect line in SlotMachine.lineSelects)
                    {
                        line.lineToken.Col.enabled = false;
                    }

                }

                // The body text is set to black after the branch so that both versions end with
                // the same label colour.
                SlotMachine.PopUpGame.LabelTot.color = Color.black;
            }

            else if (i == 1)
            {
                // Step 1 shows the turn timer. LabelTot now becomes the white Continue caption at
                // the top, and LabelTot1 becomes the black explanation text on SpriteBackTot1.
                dict = new Dictionary<string, string>();
                dictAndroid = new Dictionary<string, string>();
                dict["action"] = "timer";
                dictAndroid["action"] = "timer";
                Prime31.Localytics.tagEventWithAttributes("tutorial", dictAndroid);
                SlotMachine.PopUpGame.SpriteBackMark.transform.localPosition = new Vector3(16.52024f, -160, -100);
                SlotMachine.PopUpGame.SpriteBackMark.transform.localRotation = Quaternion.Euler(0, 0, 0);
                SlotMachine.PopUpGame.SpriteBackMark.transform.localScale = new Vector3(28.4728f, 31.69613f, 0f);
                SlotMachine.PopUpGame.SpriteBackTot.transform.localPosition = new Vector3(20, -225, -100);
                SlotMachine.PopUpGame.SpriteBackTot.transform.localScale = new Vector3(670, 100, 0);
                SlotMachine.PopUpGame.SpriteBackMark1.enabled = true;
                SlotMachine.PopUpGame.SpriteContinue.transform.localPosition = new Vector3(15.7393f, 170, -102);
                SlotMachine.PopUpGame.LabelTot.color = Color.white;
                SlotMachine.PopUpGame.LabelTot.transform.localPosition = new Vector3(15.56182f, 169.603f, -103);
                SlotMachine.PopUpGame.LabelTot.transform.localScale = new Vector3(45, 45, 1);
                SlotMachine.PopUpGame.LabelTot.text = "Continue";
                SlotMachine.PopUpGame.LabelTot.enabled = true;
                SlotMachine.PopUpGame.SpriteBackTot.enabled = false;
                SlotMachine.PopUpGame.SpriteBackMark.enabled = false;
                

                //-----------------time--------------------------------
                SlotMachine.PopUpGame.SpriteBackMark1.transform.localPosition = new Vector3(13.65403f, 105, -101);
                // A 180-degree Z rotation flips SpriteBackMark1 relative to step 0, which used an
                // almost-zero angle.
                SlotMachine.PopUpGame.SpriteBackMark1.transform.localRotation = Quaternion.Euler(0, 0, 180);
                SlotMachine.PopUpGame.SpriteBackMark1.transform.localScale = new Vector3(28.4728f, 31.69613f, 0f);
                // Switches the machine backing to the sprite named "GameDarkLayer" and shows the
                // timer full (fillAmount 1). The timer digit uses the sprite named "8", which
                // matches the 8 seconds stated in both texts below.
                SlotMachine.slotMachineHide.Background.spriteName = "GameDarkLayer";
                SlotMachine.ProgressBarTime.SpriteTimeBackground.spriteName = "TimerBg";
                SlotMachine.ProgressBarTime.Foreground.enabled = true;
                SlotMachine.ProgressBarTime.Foreground.fillAmount = 1;
                SlotMachine.ProgressBarTime.SpriteTime.enabled = true;
                SlotMachine.ProgressBarTime.SpriteTimeBackground.enabled = true;
                SlotMachine.ProgressBarTime.Foreground.fillAmount = 1;
                SlotMachine.ProgressBarTime.SpriteTime.spriteName = "8";
                SlotMachine.ProgressBarTime.BlankClock = true;

                SlotMachine.PopUpGame.LabelTot1.color = Color.black;

                SlotMachine.PopUpGame.LabelTot1.transform.localPosition = new Vector3(19, 258.5175f, -102);
                SlotMachine.PopUpGame.LabelTot1.transform.localScale = new Vector3(42, 45, 1);
                SlotMachine.PopUpGame.SpriteBackTot1.enabled = true;
                SlotMachine.PopUpGame.SpriteBackTot1.transform.localPosition = new Vector3(19, 216, -100);
                // Both texts set the same Y scale (191.5375). Only the width changes: 688.75 for
                // the version-1 text and 594.0468 for the other.
                if (Globals.client.uGameBO.ToturialVersion == 1)
                {
                    SlotMachine.PopUpGame.LabelTot1.text = "The players have 8 seconds to select\nthe 4 lines before the spin starts";
                    SlotMachine.PopUpGame.SpriteBackTot1.transform.localScale = new Vector3(688.75f, 191.5375f, 0);
                }
                else
                {
                    SlotMachine.PopUpGame.LabelTot1.text = "You have 8 seconds to select\nyour lines and confirm your bet";
                    SlotMachine.PopUpGame.SpriteBackTot1.transform.localScale = new Vector3(594.0468f, 191.5375f, 0);
                }

               
                
            }
            else if (i == 2)
            {
                // Step 2 explains the bars. LabelTot1 returns to being the white Continue caption
                // near the bottom (y -329), and LabelTot carries the explanation just above it.
                dict = new Dictionary<string, string>();
                dictAndroid = new Dictionary<string, string>();
                dict["action"] = "bars";
                dictAndroid["action"] = "bars";
                Prime31.Localytics.tagEventWithAttributes("tutorial", dictAndroid);
                SlotMachine.PopUpGame.SpriteBackMark1.enabled = true;
                SlotMachine.PopUpGame.SpriteBackMark1.transform.localPosition = new Vector3(13.44143f, -172.8043f, -101);
                SlotMachine.PopUpGame.SpriteBackMark1.transform.localRotation = Quaternion.Euler(0, 0, 1.001791E-05f);
                SlotMachine.PopUpGame.SpriteBackMark1.transform.localScale = new Vector3(42.90357f, 47.76056f, 0f);
                SlotMachine.PopUpGame.SpriteBackTot1.enabled = false;

                SlotMachine.PopUpGame.LabelTot1.color = Color.white;
                SlotMachine.PopUpGame.SpriteContinue.transform.localPosition = new Vector3(15, -331, -103);
                SlotMachine.PopUpGame.LabelTot1.transform.localPosition = new Vector3(15, -329, -105);
                SlotMachine.PopUpGame.LabelTot1.transform.localScale = new Vector3(45, 45, 1);
                SlotMachine.PopUpGame.LabelTot1.text = "Continue";
                SlotMachine.PopUpGame.LabelTot.enabled = true;
                SlotMachine.PopUpGame.SpriteBackTot.enabled = true;
                SlotMachine.PopUpGame.SpriteBackTot.transform.localPosition = new Vector3(10,-285, -100);
                SlotMachine.PopUpGame.SpriteBackTot.transform.localScale = new Vector3(523.2499f, 190, 0);
                SlotMachine.PopUpGame.SpriteBackMark.enabled = false;
                SlotMachine.PopUpGame.LabelTot.transform.localPosition = new Vector3(10, -245, -102);
                SlotMachine.PopUpGame.LabelTot.transform.localScale = new Vector3(42, 45, 1);
                SlotMachine.PopUpGame.LabelTot.text = "These bars show you how\nmany lines are left to select";

                if (!SlotMachine.AutobetButton)
                {
                    // Enables the first NumberLineBet sprites in element and leaves the rest as
                    // they are. For example, with NumberLineBet 4 and 16 elements, elements 0 to 3
                    // are enabled and 4 to 15 are untouched. The loop still visits all 16, because
                    // k only gates enabling. This happens only when AutobetButton tests false.
                    int k = 0;
                    foreach (UISprite s in SlotMachine.ProgressBarTime.element)
                    {
                        if (k < Globals.client.newUser.NumberLineBet)
                        {
                            s.enabled = true;
                            k++;
                        }
                    }
                }
                SlotMachine.PopUpGame.LabelTot.color = Color.black;
                SlotMachine.ProgressBarTime.BlankCubes = true;

                if (Globals.client.uGameBO.ToturialVersion == 1)
                {
                    foreach (LineSelect line in SlotMachine.lineSelects)
                    {
                        if (line.Line == 3)
                        {
                            line.lineToken.Col.enabled = true;
                        }
                        else
                        {
                            line.lineToken.Col.enabled = false;
                        }

                    }
                }
            }
            else if (i == 3)
            {
                // Step 3 tags no analytics event. It clears every bar and timer part that steps 1
                // and 2 turned on. It also turns off SpriteContinue, SpriteContinueCol and
                // LabelTot1, so this step's prompt is only the LabelTot box with its
                // SpriteBackMark pointer.
                foreach (UISprite r in SlotMachine.ProgressBarTime.element)
                {
                    r.enabled = false;
                }
                SlotMachine.ProgressBarTime.SpriteTimeBackground.enabled = false;
                SlotMachine.ProgressBarTime.Foreground.enabled = false;
                SlotMachine.ProgressBarTime.SpriteTime.enabled = false;

                SlotMachine.PopUpGame.LabelTot1.color = Color.black;
                SlotMachine.PopUpGame.SpriteContinue.enabled = false;
                SlotMachine.PopUpGame.SpriteContinueCol.enabled = false;
                SlotMachine.PopUpGame.LabelTot1.enabled = false;
                SlotMachine.PopUpGame.SpriteBackTot1.enabled = false;
                SlotMachine.PopUpGame.SpriteBackMark1.enabled = false;

                SlotMachine.PopUpGame.LabelTot.enabled = true;
                SlotMachine.PopUpGame.SpriteBackTot.enabled = true;
                SlotMachine.PopUpGame.SpriteBackMark.enabled = true;

                SlotMachine.PopUpGame.LabelTot.transform.localScale = new Vector3(42, 45, 1);

                SlotMachine.PopUpGame.SpriteBackMark.transform.localScale = new Vector3(42.90357f, 47.76056f, 0f);
                if (Globals.client.uGameBO.ToturialVersion == 1)
                {
                    foreach (LineSelect line in SlotMachine.lineSelects)
                    {
                        // The collider is enabled, the sprite whitened and the token handed to
                        // Hand for each line whose Line value is 3. If several lines match, Hand
                        // keeps the last one visited.
                        if (line.Line == 3)
                        {
                            line.lineToken.Col.enabled = true;
                            line.lineToken.Sprite.color = Color.white;

                            SlotMachine.PopUpGame.Hand.lineToken = line.lineToken;
                        }

                    }
                    // PosCoin1 is assigned the same coordinates (-435, -203) that goTo moves the
                    // hand to.
                    SlotMachine.PopUpGame.Hand.PosCoin1 = new Vector3(-435, -203, -18);
                    SlotMachine.PopUpGame.Hand.goTo(-435, -203);

                    SlotMachine.PopUpGame.SpriteBackMark.transform.localPosition = new Vector3(-370.4691f, -169.6747f, -100);
                    SlotMachine.PopUpGame.SpriteBackMark.transform.localRotation = Quaternion.Euler(0, 0, 90);
                    SlotMachine.PopUpGame.SpriteBackTot.transform.localPosition = new Vector3(-213, -211, -100);
                    SlotMachine.PopUpGame.SpriteBackTot.transform.localScale = new Vector3(271, 125, 0);
                    SlotMachine.PopUpGame.LabelTot.transform.localPosition = new Vector3(-213.5742f, -207.3876f, -103);
                    SlotMachine.PopUpGame.LabelTot.text = "Click to\nselect a line";
                }
                else
                {
                    SlotMachine.PopUpGame.SpriteBackMark.transform.localPosition = new Vector3(7f, -261f, -100);
                    SlotMachine.PopUpGame.SpriteBackMark.transform.localRotation = Quaternion.Euler(0, 0, 180);
                    SlotMachine.PopUpGame.SpriteBackTot.transform.localPosition = new Vector3(15, -178, -100);
                    SlotMachine.PopUpGame.SpriteBackTot.transform.localScale = new Vector3(470.8625f, 125, 0);
                    SlotMachine.PopUpGame.LabelTot.transform.localPosition = new Vector3(14, -174, -103);
                    SlotMachine.PopUpGame.LabelTot.text = "Click to get your random\nlines and start the spin";


                    // Makes the third bet button clickable for versions other than 1, to match the
                    // "random lines" text. This index needs ButtonsBetCol to hold at least three
                    // entries.
                    SlotMachine.ButtonsBetCol[2].enabled = true;
                }
                

               

            }
            else if (i == 4)
            {
                // Step 4 diverges by version. Version 1 hides the whole popup and plays a fixed
                // spin. Other versions end the betting round here and play their fixed spin at
                // step 5.
                if (Globals.client.uGameBO.ToturialVersion == 1)
                {
                     dict = new Dictionary<string, string>();
                    dictAndroid = new Dictionary<string, string>();
                    dict["action"] = "start spin";
                    dictAndroid["action"] = "start spin";
                    Prime31.Localytics.tagEventWithAttributes("tutorial", dictAndroid);
                    SlotMachine.PopUpGame.SpriteBackTot1.enabled = false;
                    SlotMachine.PopUpGame.LabelTot1.enabled = false;

                    SlotMachine.PopUpGame.LabelTot.color = Color.black;
                    SlotMachine.PopUpGame.SpriteContinue.enabled = false;
                    SlotMachine.PopUpGame.SpriteContinueCol.enabled = false;
                    SlotMachine.PopUpGame.LabelTot.enabled = false;
                    // A hard-coded announcement made of four parts joined by "datasep": a leading
                    // number, a Body XML block, an ArrayOfBetGroupSlot XML block, and a run of
                    // datasep-separated numbers, closed by "ENDMSG". BodyParser splits the text
                    // and SpinAnnouncementMessageHandling processes it. Changing any part changes
                    // what this step plays.
                    string SpinAnnouncementString = "15" + "datasep" + "<Body><WinAnnouncement WinTypes=\"simple\" LineNumber=\"3\" NameOfWining=\"Simple Pic\" Amount=\"15\"><PhotoList><Photo NumberOfPhoto=\"7\" Line=\"2\" Cell=\"0\" /><Photo NumberOfPhoto=\"12\" Line=\"2\" Cell=\"1\" /><Photo NumberOfPhoto=\"7\" Line=\"2\" Cell=\"2\" /></PhotoList></WinAnnouncement><WinAnnouncement WinTypes=\"simple\" LineNumber=\"7\" NameOfWining=\"Simple Pic\" Amount=\"3\"><PhotoList><Photo NumberOfPhoto=\"3\" Line=\"1\" Cell=\"0\" /><Photo NumberOfPhoto=\"12\" Line=\"2\" Cell=\"1\" /></PhotoList></WinAnnouncement></Body>" + "datasep" + "<ArrayOfBetGroupSlot><BetGroupSlot Level=\"6\" JackpotBonosExperience=\"0\" Stars=\"2\" JackpotBonosStars=\"0\" JackpotBonos=\"0\" Amount=\"300\" UserId=\"111988\" Lines=\"4 7 1 6\" Jackpot=\"0\" WinSize=\"3\" /><BetGroupSlot Level=\"5\" JackpotBonosExperience=\"0\" Stars=\"1\" JackpotBonosStars=\"0\" JackpotBonos=\"0\" Amount=\"1500\" UserId=\"1\" Lines=\"3 11 2 8\" Jackpot=\"60\" WinSize=\"18\" /></ArrayOfBetGroupSlot>" + "datasep" + "0datasep7datasep3datasep9datasep12datasep6datasep1datasep7datasep12datasep6datasep10datasep14datasep3datasep14datasep1datasep6" + "ENDMSG";
                    AssemblyCSharp.BodyParser body = new AssemblyCSharp.BodyParser(SpinAnnouncementString);
                    SlotMachine.SpinAnnouncementMessageHandling(body);
                }
                else
                {
                    // Versions other than 1 end the betting round by calling the round-end handler
                    // with the text "bettingRoundEnd". Their fixed spin then follows on the next
                    // click.
                    SlotMachine.onBettingRoundEndEvent("bettingRoundEnd");
                }
            }

            else if (i == 5)
            {
                // Step 5 plays a fixed spin for every version. Version 1 gets a second, different
                // announcement; the other versions get the same string that version 1 used at step
                // 4.
                if (Globals.client.uGameBO.ToturialVersion == 1)
                {
                    dict = new Dictionary<string, string>();
                    dictAndroid = new Dictionary<string, string>();
                    dict["action"] = "start spin";
                    dictAndroid["action"] = "start spin";
                    Prime31.Localytics.tagEventWithAttributes("tutorial", dictAndroid);
                    SlotMachine.PopUpGame.SpriteBackTot1.enabled = false;
                    SlotMachine.PopUpGame.LabelTot1.enabled = false;

                    SlotMachine.PopUpGame.LabelTot.color = Color.black;
                    SlotMachine.PopUpGame.SpriteContinue.enabled = false;
                    SlotMachine.PopUpGame.SpriteContinueCol.enabled = false;
                    SlotMachine.PopUpGame.LabelTot.enabled = false;
                    // BetLevel and BetFree are written before the announcement is handled.
                    // Anything the handler reads from newUser therefore already sees 30 and 2.
                    Globals.client.newUser.BetLevel = 30;
                    Globals.client.newUser.BetFree = 2;
                    string SpinAnnouncementString = "15" + "datasep" + "<Body><WinAnnouncement WinTypes=\"simple\" LineNumber=\"3\" NameOfWining=\"Simple Pic\" Amount=\"4\"><PhotoList><Photo NumberOfPhoto=\"4\" Line=\"2\" Cell=\"0\" /><Photo NumberOfPhoto=\"4\" Line=\"2\" Cell=\"1\" /></PhotoList></WinAnnouncement><WinAnnouncement WinTypes=\"simple\" LineNumber=\"9\" NameOfWining=\"Simple Pic\" Amount=\"4\"><PhotoList><Photo NumberOfPhoto=\"4\" Line=\"2\" Cell=\"0\" /><Photo NumberOfPhoto=\"4\" Line=\"2\" Cell=\"1\" /></PhotoList></WinAnnouncement></Body>" + "datasep" + "<ArrayOfBetGroupSlot><BetGroupSlot Level=\"6\" JackpotBonosExperience=\"0\" Stars=\"1\" JackpotBonosStars=\"0\" JackpotBonos=\"2\" Amount=\"240\" UserId=\"111988\" Lines=\"3 9 12 8\" Jackpot=\"60\" WinSize=\"8\" /><BetGroupSlot Level=\"5\" JackpotBonosExperience=\"0\" Stars=\"1\" JackpotBonosStars=\"0\" JackpotBonos=\"0\" Amount=\"120\" UserId=\"1\" Lines=\"16 9 5 14\" Jackpot=\"0\" WinSize=\"4\" /></ArrayOfBetGroupSlot>" + "datasep" + "0datasep4datasep1datasep9datasep4datasep11datasep9datasep11datasep14datasep8datasep10datasep8datasep3datasep2datasep5datasep6" + "ENDMSG";
                    AssemblyCSharp.BodyParser body = new AssemblyCSharp.BodyParser(SpinAnnouncementString);
                    SlotMachine.SpinAnnouncementMessageHandling(body);
                }
                else
                {
                    SlotMachine.PopUpGame.SpriteBackTot1.enabled = false;
                    SlotMachine.PopUpGame.LabelTot1.enabled = false;

                    SlotMachine.PopUpGame.LabelTot.color = Color.black;
                    SlotMachine.PopUpGame.SpriteContinue.enabled = false;
                    SlotMachine.PopUpGame.SpriteContinueCol.enabled = false;
                    SlotMachine.PopUpGame.LabelTot.enabled = false;
                    string SpinAnnouncementString = "15" + "datasep" + "<Body><WinAnnouncement WinTypes=\"simple\" LineNumber=\"3\" NameOfWining=\"Simple Pic\" Amount=\"15\"><PhotoList><Photo NumberOfPhoto=\"7\" Line=\"2\" Cell=\"0\" /><Photo NumberOfPhoto=\"12\" Line=\"2\" Cell=\"1\" /><Photo NumberOfPhoto=\"7\" Line=\"2\" Cell=\"2\" /></PhotoList></WinAnnouncement><WinAnnouncement WinTypes=\"simple\" LineNumber=\"7\" NameOfWining=\"Simple Pic\" Amount=\"3\"><PhotoList><Photo NumberOfPhoto=\"3\" Line=\"1\" Cell=\"0\" /><Photo NumberOfPhoto=\"12\" Line=\"2\" Cell=\"1\" /></PhotoList></WinAnnouncement></Body>" + "datasep" + "<ArrayOfBetGroupSlot><BetGroupSlot Level=\"6\" JackpotBonosExperience=\"0\" Stars=\"2\" JackpotBonosStars=\"0\" JackpotBonos=\"0\" Amount=\"300\" UserId=\"111988\" Lines=\"4 7 1 6\" Jackpot=\"0\" WinSize=\"3\" /><BetGroupSlot Level=\"5\" JackpotBonosExperience=\"0\" Stars=\"1\" JackpotBonosStars=\"0\" JackpotBonos=\"0\" Amount=\"1500\" UserId=\"1\" Lines=\"3 11 2 8\" Jackpot=\"60\" WinSize=\"18\" /></ArrayOfBetGroupSlot>" + "datasep" + "0datasep7datasep3datasep9datasep12datasep6datasep1datasep7datasep12datasep6datasep10datasep14datasep3datasep14datasep1datasep6" + "ENDMSG";
                    AssemblyCSharp.BodyParser body = new AssemblyCSharp.BodyParser(SpinAnnouncementString);
                    SlotMachine.SpinAnnouncementMessageHandling(body);
                }
            }

            else if (i == 6)
            {
                
                // Step 6 acts only for versions 2 and 3. It plays the same announcement, with the
                // same BetLevel and BetFree values, that version 1 played at step 5. Any other
                // version only advances i here.
                if (Globals.client.uGameBO.ToturialVersion == 2 || Globals.client.uGameBO.ToturialVersion == 3 )
                {
                    SlotMachine.PopUpGame.SpriteBackTot1.enabled = false;
                    SlotMachine.PopUpGame.LabelTot1.enabled = false;

                    SlotMachine.PopUpGame.LabelTot.color = Color.black;
                    SlotMachine.PopUpGame.SpriteContinue.enabled = false;
                    SlotMachine.PopUpGame.SpriteContinueCol.enabled = false;
                    SlotMachine.PopUpGame.LabelTot.enabled = false;
                    Globals.client.newUser.BetLevel = 30;
                    Globals.client.newUser.BetFree = 2;
                    string SpinAnnouncementString = "15" + "datasep" + "<Body><WinAnnouncement WinTypes=\"simple\" LineNumber=\"3\" NameOfWining=\"Simple Pic\" Amount=\"4\"><PhotoList><Photo NumberOfPhoto=\"4\" Line=\"2\" Cell=\"0\" /><Photo NumberOfPhoto=\"4\" Line=\"2\" Cell=\"1\" /></PhotoList></WinAnnouncement><WinAnnouncement WinTypes=\"simple\" LineNumber=\"9\" NameOfWining=\"Simple Pic\" Amount=\"4\"><PhotoList><Photo NumberOfPhoto=\"4\" Line=\"2\" Cell=\"0\" /><Photo NumberOfPhoto=\"4\" Line=\"2\" Cell=\"1\" /></PhotoList></WinAnnouncement></Body>" + "datasep" + "<ArrayOfBetGroupSlot><BetGroupSlot Level=\"6\" JackpotBonosExperience=\"0\" Stars=\"1\" JackpotBonosStars=\"0\" JackpotBonos=\"2\" Amount=\"240\" UserId=\"111988\" Lines=\"3 9 12 8\" Jackpot=\"60\" WinSize=\"8\" /><BetGroupSlot Level=\"5\" JackpotBonosExperience=\"0\" Stars=\"1\" JackpotBonosStars=\"0\" JackpotBonos=\"0\" Amount=\"120\" UserId=\"1\" Lines=\"16 9 5 14\" Jackpot=\"0\" WinSize=\"4\" /></ArrayOfBetGroupSlot>" + "datasep" + "0datasep4datasep1datasep9datasep4datasep11datasep9datasep11datasep14datasep8datasep10datasep8datasep3datasep2datasep5datasep6" + "ENDMSG";
                    AssemblyCSharp.BodyParser body = new AssemblyCSharp.BodyParser(SpinAnnouncementString);
                    SlotMachine.SpinAnnouncementMessageHandling(body);
                }
                
            }


            // The increment runs after every branch, including steps that did nothing for the
            // current version.
            i++;
        }
        else
        {
            // Outside tutorial mode, the popup parts are hidden before the request goes out. They
            // stay hidden whatever the server answers.
            SlotMachine.PopUpGame.SpriteBackTot.enabled = false;
            SlotMachine.PopUpGame.LabelTot.enabled = false;
            SlotMachine.PopUpGame.LabelTot1.enabled = false;
            SlotMachine.PopUpGame.SpriteContinueCol.enabled = false;
            SlotMachine.PopUpGame.SpriteContinue.enabled = false;

            SetActionButton(33, "0");
        }
    }


    /// <summary>
    /// Builds a query string from the client session, the numeric type and str, with plain
    /// concatenation. Globals.client.getUrL runs as a coroutine on this component, and its response
    /// text is delivered to SetActionButtonResult through the GetWWW delegate. Disabling or
    /// destroying this object stops that coroutine before any reply arrives.
    /// </summary>
    public void SetActionButton(int type, string str)
    {

        string url = "https://gameserver.example/testwebservice/MessageHandler.ashx?Op=ActionButton&Session=" + Globals.client.Session.ToString() + "&type=" + type + "&str=" + str;
        StartCoroutine(Globals.client.getUrL(url, new AssemblyCSharp.Client.GetWWW(SetActionButtonResult)));
    }
    public void SetActionButtonResult(string result)
    {
        // Boolean.Parse accepts "True" or "False" in any letter case, with surrounding whitespace.
        // Any other text throws FormatException, and null throws ArgumentNullException. A true
        // reply leaves the scene as it is.
        if (!System.Boolean.Parse(result))
        {
            // On a false reply the machine type is reselected and the current mute flag is copied
            // into mutedOn1. The user-left request is started before the socket disconnect. After
            // a forced collection and an unload of unused assets, the Loading scene is loaded
            // asynchronously.
            MonoSingleton<Globals>.Instance.SelectMachineType(Globals.MachineTypeIDentification);
            Globals.mutedOn1 = Globals.MutedOn;
            SendUserLeft();
           
            Globals.client.getSocketDisConected();
            
            System.GC.Collect();
            Resources.UnloadUnusedAssets();
            Application.LoadLevelAsync("Loading");
        }
    }
    /// <summary>
    /// Unlike SetActionButton, this request uses uGameBO.Session together with the user's
    /// GroupSlotId. Its reply goes to IgnoreResult, so nothing here depends on it.
    /// </summary>
    public void SendUserLeft()
    {

        string url = "https://gameserver.example/testwebservice/GroupSlotHandler.ashx?Op=UserLeft&Session=" + Globals.client.uGameBO.Session.ToString() + "&GroupSlotId=" + Globals.client.newUser.GroupSlotId;
        StartCoroutine(Globals.client.getUrL(url, new AssemblyCSharp.Client.GetWWW(Globals.client.IgnoreResult)));
    }
}
