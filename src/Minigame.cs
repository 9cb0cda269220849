/*
 * Runs one guessing round. Activate shows the UIPanel and hides every object, and Choose supplies
 * the player's index. The computer's object is then revealed, Won is set on a match, and the panel
 * closes after three seconds.
 */
using UnityEngine;
using System.Collections;

public class Minigame : MonoBehaviour
{
    public GameObject[] Objects;

    //Status
    public bool Active { get { return state != State.Idle; } }

    //Result
    internal bool Won;


    private int computerChoice;
    private int? userChoice;

    private State state;
    private enum State
    {
        Idle, Choosing, Displaying
    }
    
    public void Activate()
    {
        StartCoroutine(Do());
    }

    public void Choose(int choice)
    {
        userChoice = choice;
    }

    void Start()
    {
        GetComponent<UIPanel>().enabled = false;
    }

    IEnumerator Do()
    {
        GetComponent<UIPanel>().enabled = true;

        state = State.Choosing;
        
        //Pick
        computerChoice = Random.Range(0, Objects.Length);
        // Cleared here so a Choose call from an earlier round cannot end the wait at once.
        userChoice = null;

        //Disable
        foreach (var o in Objects)
            o.SetActive(false);
        
        //Wait for user action.
        while (userChoice == null)
            yield return new WaitForSeconds(.5f);

        //Show
        Objects[computerChoice].SetActive(true);

        //Evaluate
        Won = userChoice == computerChoice && userChoice != null;

        //Close
        state = State.Displaying;
        // Active stays true during this pause, so callers can tell the result is still on screen.
        yield return new WaitForSeconds(3);
        GetComponent<UIPanel>().enabled = false;

        state = State.Idle;
    }
}
