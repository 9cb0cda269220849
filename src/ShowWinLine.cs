/*
 * Plays slot win results one at a time. startRunLin copies a result's winning lines, its per-line
 * announcements and the lines the player bet on into a ShowWinLineBO and queues it. FixedUpdate
 * takes the oldest queued result once nothing is playing. The Do coroutine reorders the lines,
 * then for each one lights the line sprite and the token frames of the winning cells, starts the
 * spinners' picture animation, writes the win text and plays the sound before hiding it all again.
 * When every line is done, isPlaying is cleared and EventWinResolt is raised, so the next result
 * can start.
 */
using System;
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;
using System.Collections;

public class ShowWinLine : MonoBehaviour
{
    /// <summary>
    /// Cleared the first time the tutorial hint shows, so the hint appears once per instance.
    /// </summary>
    public bool onetimeshowtoturialwining = true;
    public WinAnnouncement_list winAnnouncements;
    /// <summary>
    /// Raised once at the end of each played result.
    /// </summary>
    public event winResoltDelegeate EventWinResolt;

    public void onEventWinResolt()
    {
        // Skipped when there are no subscribers.
        if (EventWinResolt != null)
        {
            this.EventWinResolt();
        }
    }

    public AudioSource AudioWinner;

    public List<TokenFrameSliced> Tokenframe;

    public List<ShowLineSliced> SpriteShow;

    /// <summary>
    /// FIFO queue of results waiting to be played.
    /// </summary>
    public List<ShowWinLineBO> ShowWinLine1 = new List<ShowWinLineBO>();

    /// <summary>
    /// True from the moment FixedUpdate starts a result until Do finishes it, so results never
    /// overlap.
    /// </summary>
    private bool isPlaying;

    public Announcement Announcement;

    public Spinner spinner;

    public SlotMachine SlotMachine;

    private void Start()
    {
        // The announcement labels start hidden; Do turns them on only while a win is shown.
        Announcement.AnnouncementLabel.enabled = false;
        Announcement.NumberAnnouncementLabel.enabled = false;
        Announcement.GoodLuckLabel.enabled = false;
    }

    /// <summary>
    /// Takes the next queued result once the one before it has finished playing.
    /// </summary>
    private void FixedUpdate()
    {
        if (ShowWinLine1.Count > 0 && !isPlaying)
        {
            isPlaying = true;
            ShowWinLineBO ShowWinLine = ShowWinLine1[0];
            // Removed before playing so the same result can't be taken twice.
            this.ShowWinLine1.RemoveAt(0);
            startRunLin(ShowWinLine);
        }

    }

    /// <summary>
    /// Uses the copied lists: LineOn is reordered, and announcements are removed from the per-line
    /// lists as they are shown.
    /// </summary>
    private IEnumerator Do(List<int> LineOn, Dictionary<int, List<WinAnnouncement>> LineShowWinAnnouncement, List<int> LineIBet)
    {
        LineOn.Sort();
        int index = 0;

        // After sorting, each element equal to the next one is moved to the end, so repeats of a
        // line are spread out. For 1,1,2 the first 1 moves behind 2, giving 1,2,1. The length
        // never changes, since each Add is paired with a RemoveAt. When every entry is the same
        // line, as in 3,3,3, the order stays as it is and the 0.2 second pause below separates the
        // repeats.
        while (index < LineOn.Count - 1)
        {
            if (LineOn[index] == LineOn[index + 1])
            {
                if (LineOn.Count - 1 == index)
                {
                    int temp = LineOn[0];
                    LineOn[0] = LineOn[index + 1];
                    LineOn[index + 1] = temp;
                }
                else
                {
                    LineOn.Add(LineOn[index]);
                    LineOn.RemoveAt(index);
                }
            }
            index++;
        }


        // Last line shown, used to pause between back-to-back repeats of one line.
        int lastLine = -1;

        foreach (int i in LineOn)
        {
            // Entry -1 stands for a win with no line sprite. Its announcements must be stored
            // under key -1, because the dictionary indexer throws on a missing key.
            if (i == -1)
            {
                WinAnnouncement winAnnouncement = new WinAnnouncement();
               

                // Each showing takes and removes the first announcement for its key, so repeats of
                // a key use successive announcements; with none left, a new WinAnnouncement is
                // used.
                if (LineShowWinAnnouncement[i].Count > 0)
                {
                    winAnnouncement = LineShowWinAnnouncement[i][0];
                    LineShowWinAnnouncement[i].RemoveAt(0);
                }


                List<int> frameIndexes = new List<int>();
                if (winAnnouncement.WinType == WinAnnouncement.WinTypes.Scatered) //Scatered
                {
                    // Only a Scatered win sets the text here; for other types the label keeps the
                    // text it had.
                    Announcement.NumberAnnouncementLabel.text = "Win = " + winAnnouncement.Amount.ToString() + " Free Spins";
                }

                foreach (Photo photo in winAnnouncement.PhotoList)
                {
                    frameIndexes.Add(photo.Line * WinLines.Width + photo.Cell);

                    int cell = photo.Cell;
                    int line = photo.Line;
                    int NumberOfPhoto = photo.NumberOfPhoto;
                    if (Globals.simulate4G)
                    {
                        // The spinner is picked by cell; the third runPic argument is false only
                        // under simulate4G.
                        StartCoroutine(SlotMachine.Spinners[cell].runPic(line, NumberOfPhoto, false));
                    }
                    else
                    {
                        StartCoroutine(SlotMachine.Spinners[cell].runPic(line, NumberOfPhoto, true));
                    }

                }

                foreach (int j in frameIndexes)
                {
                    Tokenframe[j].TokenFrameShow.enabled = true;
                    Tokenframe[j].fun = TokenFrameSliced.TokenFrameState.run;
                }

                Announcement.NumberAnnouncementLabel.enabled = true;

                AudioWinner.Play();
                // The win stays shown for 1.7 seconds, then everything is hidden and 0.5 seconds
                // pass before the next entry.
                yield return new WaitForSeconds(1.7f);

                foreach (int j in frameIndexes)
                {
                    Tokenframe[j].TokenFrameShow.enabled = false;
                    Tokenframe[j].fun = TokenFrameSliced.TokenFrameState.stopRun;
                }

                Announcement.AnnouncementLabel.enabled = false;
                Announcement.NumberAnnouncementLabel.enabled = false;

                foreach (Spinner spinner in SlotMachine.Spinners)
                {
                    // Cleared on every spinner, not only on those animated for this win.
                    spinner.isStartTorunPic = false;
                }

                yield return new WaitForSeconds(0.5f);
            }

            else
            {
                // Shows the line through the first sprite whose LineIndex matches. If none
                // matches, the entry is skipped and its announcement stays in the list.
                foreach (ShowLineSliced showLineSliced in SpriteShow)
                {
                    if (showLineSliced.LineIndex == i)
                    {
                        if (i == lastLine)
                        {
                            // A 0.2 second pause when the same line comes again right after
                            // itself.
                            yield return new WaitForSeconds(0.2f);
                        }
                        lastLine = i;
                        WinAnnouncement winAnnouncement = new WinAnnouncement();
                       
                        if (LineShowWinAnnouncement[i].Count > 0)
                        {
                            winAnnouncement = LineShowWinAnnouncement[i][0];
                            LineShowWinAnnouncement[i].RemoveAt(0);
                        }

                        List<int> frameIndexes = new List<int>();
                        List<int> photoNumbers = new List<int>();
                        if (winAnnouncement != null)
                        {

                            // Lines in LineIBet are labelled as the player's win and other lines
                            // as others' wins; a Bonus win gets its own text and sets
                            // flagformessagebonus in both cases.
                            if (LineIBet.Contains(i))
                            {
                                if (winAnnouncement.WinType == WinAnnouncement.WinTypes.Bonus)
                                {
                                    Announcement.NumberAnnouncementLabel.text = "Table Won BONUS";
                                    SlotMachine.flagformessagebonus = true;
                                }
                                else if (SlotMachine.flagforfreespin)
                                {
                                    // Amount is scaled by BetLevel, and also by BetFree during
                                    // free spins: Amount 5 with BetLevel 2 shows $10, and with
                                    // BetFree 3 it shows $30.
                                    Announcement.NumberAnnouncementLabel.text = "Line " + showLineSliced.LineIndex.ToString() + ": YOUR WIN = $" + (winAnnouncement.Amount * Globals.client.newUser.BetLevel * Globals.client.newUser.BetFree).ToString();
                                }else
                                {
                                    Announcement.NumberAnnouncementLabel.text = "Line " + showLineSliced.LineIndex.ToString() + ": YOUR WIN = $" + (winAnnouncement.Amount * Globals.client.newUser.BetLevel).ToString();
                                }

                               
                            }
                            else
                            {
                                if (winAnnouncement.WinType == WinAnnouncement.WinTypes.Bonus)
                                {
                                    Announcement.NumberAnnouncementLabel.text = "Table Won BONUS";
                                    SlotMachine.flagformessagebonus = true;
                                }
                                else if (SlotMachine.flagforfreespin)
                                {
                                    Announcement.NumberAnnouncementLabel.text = "Line " + showLineSliced.LineIndex.ToString() + ": OTHERS WIN = $" + (winAnnouncement.Amount * Globals.client.newUser.BetLevel * Globals.client.newUser.BetFree).ToString();
                                }else
                                {
                                    Announcement.NumberAnnouncementLabel.text = "Line " + showLineSliced.LineIndex.ToString() + ": OTHERS WIN = $" + (winAnnouncement.Amount *  Globals.client.newUser.BetLevel).ToString();
                                }
                                
                            }

                            foreach (Photo photo in winAnnouncement.PhotoList)
                            {
                                frameIndexes.Add(photo.Line * WinLines.Width + photo.Cell);
                                photoNumbers.Add(photo.NumberOfPhoto);
                                int cell = photo.Cell;
                                int line = photo.Line;
                                int NumberOfPhoto = photo.NumberOfPhoto;
                                if (Globals.simulate4G)
                                {
                                    StartCoroutine(SlotMachine.Spinners[cell].runPic(line, NumberOfPhoto, false));
                                }
                                else
                                {
                                    StartCoroutine(SlotMachine.Spinners[cell].runPic(line, NumberOfPhoto, true));
                                }
                            }
                        }



                        foreach (int j in frameIndexes)
                        {
                            Tokenframe[j].fun = TokenFrameSliced.TokenFrameState.run;
                            Tokenframe[j].TokenFrameShow.enabled = true;
                        }

                        
                        Announcement.AnnouncementLabel.enabled = false;
                        Announcement.NumberAnnouncementLabel.enabled = true;

                        showLineSliced.SlicedSpriteShow.enabled = true;
                       
                        AudioWinner.Play();

                        yield return new WaitForSeconds(1.7f);
                        // The tutorial hint shows once per instance, on the first line shown while
                        // countforround is 0 and Tototurial isn't 1. It adds a 5 second wait
                        // before the line is hidden.
                        if (Globals.Tototurial != 1 && SlotMachine.countforround == 0)
                        {
                            if (onetimeshowtoturialwining == true)
                            {
                                onetimeshowtoturialwining = false;
                                SlotMachine.PopUpGame.LabelTot1.enabled = true;
                                SlotMachine.PopUpGame.SpriteBackTot1.enabled = true;
                                SlotMachine.PopUpGame.SpriteBackMark1.enabled = true;

                                SlotMachine.PopUpGame.SpriteBackTot1.transform.localPosition = new Vector3(12f, -172f, -100f);
                                SlotMachine.PopUpGame.SpriteBackTot1.transform.localScale = new Vector3(372.75f, 100f, 0f);
                                SlotMachine.PopUpGame.LabelTot1.transform.localPosition = new Vector3(13f, -170f, -102f);
                                SlotMachine.PopUpGame.LabelTot1.transform.localScale = new Vector3(42f, 45f, 1f);
                                SlotMachine.PopUpGame.LabelTot1.text = "YOUR or OTHERS\nWin Line & Amount";

                                SlotMachine.PopUpGame.SpriteBackMark1.transform.localPosition = new Vector3(5f, -237f, -101f);
                                SlotMachine.PopUpGame.SpriteBackMark1.transform.localRotation = Quaternion.Euler(0, 0, 180);
                                SlotMachine.PopUpGame.SpriteBackMark1.transform.localScale = new Vector3(28.4728f, 31.69613f, 0f);

                                yield return new WaitForSeconds(5f);

                                SlotMachine.PopUpGame.LabelTot1.enabled = false;
                                SlotMachine.PopUpGame.SpriteBackTot1.enabled = false;
                                SlotMachine.PopUpGame.SpriteBackMark1.enabled = false;

                                // Also hides the other tutorial hint's parts, LabelTot and its two
                                // sprites.
                                SlotMachine.PopUpGame.LabelTot.enabled = false;
                                SlotMachine.PopUpGame.SpriteBackTot.enabled = false;
                                SlotMachine.PopUpGame.SpriteBackMark.enabled = false;
                            }
                        }
                      




                        showLineSliced.SlicedSpriteShow.enabled = false;


                        foreach (Spinner spinner1 in SlotMachine.Spinners)
                        {
                            spinner1.isStartTorunPic = false;
                        }

                        foreach (int j in frameIndexes)
                        {
                            Tokenframe[j].TokenFrameShow.enabled = false;
                            Tokenframe[j].fun = TokenFrameSliced.TokenFrameState.stopRun;
                        }

                        Announcement.AnnouncementLabel.enabled = false;
                        Announcement.NumberAnnouncementLabel.enabled = false;

                        yield return new WaitForSeconds(0.5f);
                        break;
                    }
                }
            }
        }

        // A final 0.7 second pause before isPlaying is cleared, which lets FixedUpdate start the
        // next queued result.
        yield return new WaitForSeconds(0.7f);

        isPlaying = false;
        this.onEventWinResolt();
    }

    public void startRunLin(List<int> LineOn, Dictionary<int, List<WinAnnouncement>> LineShowWinAnnouncement, List<int> LineIBet)
    {
        // The lists are copied so the caller may reuse or change its own. The dictionary copy is
        // shallow: its per-line lists stay shared with the caller, and Do removes announcements
        // from them.
        Dictionary<int, List<WinAnnouncement>> LineShowWinAnnouncement2 = new Dictionary<int, List<WinAnnouncement>>(LineShowWinAnnouncement);
        List<int> LineOn2 = new List<int>(LineOn);
        List<int> LineIBet2 = new List<int>(LineIBet);

        ShowWinLineBO ShowWinLine = new ShowWinLineBO();
        ShowWinLine.LineIBet = LineIBet2;
        ShowWinLine.LineOn = LineOn2;
        ShowWinLine.LineShowWinAnnouncement = LineShowWinAnnouncement2;
        ShowWinLine1.Add(ShowWinLine);
    }

    public void startRunLin(ShowWinLineBO ShowWinLine)
    {
        // Copied again so Do's sorting and reordering don't change the queued object.
        Dictionary<int, List<WinAnnouncement>> LineShowWinAnnouncement2 = new Dictionary<int, List<WinAnnouncement>>(ShowWinLine.LineShowWinAnnouncement);
        List<int> LineOn2 = new List<int>(ShowWinLine.LineOn);
        List<int> LineIBet2 = new List<int>(ShowWinLine.LineIBet);
        base.StartCoroutine(this.Do(LineOn2, LineShowWinAnnouncement2, LineIBet2));
    }


    /// <summary>
    /// Signature of EventWinResolt handlers: no arguments and no result.
    /// </summary>
    public delegate void winResoltDelegeate();
}
