/*
 * Handles a click from a Unity bet control: it cancels the linked bet button's pending send, and
 * under tutorial version 2 or 3 the control with id 1 starts the round timer and hides the
 * tutorial popup hints.
 */
using UnityEngine;
using System;

public class EventBet : MonoBehaviour
{
    public BetButton betButton;
    /// <summary>
    /// Defaults to -1, so only an instance set to 1 takes the tutorial branch.
    /// </summary>
    public int id = -1;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{

	}

    public void OnClick()
    {
        betButton.CancelSendBetFlag = true;
        betButton.SlotMachine.pressbetbuton = false;
        if (Globals.Tototurial != 1)
        {
            if (Globals.client.uGameBO.ToturialVersion == 2 || Globals.client.uGameBO.ToturialVersion == 3)
            {
                if (id == 1)
                {
                    // Keeps an already running countdown's deadline.
                    if (!betButton.SlotMachine.timeleft)
                    {
                        betButton.SlotMachine.justonetime = true;
                        betButton.SlotMachine.pressbetbuton = false;
                        betButton.SlotMachine.timeleft = true;
                        // Deadline is now plus TurnTime seconds; a TurnTime of 30 ends the round
                        // 30 seconds later.
                        betButton.SlotMachine.BetinRoundTime = DateTime.Now.AddSeconds(Globals.client.newUser.TurnTime);
                    }

                    betButton.SlotMachine.PopUpGame.SpriteBackTot1.enabled = false;
                    betButton.SlotMachine.PopUpGame.LabelTot1.enabled = false;
                    betButton.SlotMachine.PopUpGame.SpriteBackMark1.enabled = false;
                }
            }
        }
    }
}
