/*
 * Opens the leaderboard popup. A click logs an opened leader board analytics event and disables
 * the popup's background and exit colliders. It starts Popup.OffFriends when PopupID is
 * FromLeader, then calls Popup.OnClick with LeaderBoard.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;
using AssemblyCSharp;

public class LeaderButton : MonoBehaviour
{
    public Popup Popup;

    public Dictionary<string, string> dict = new Dictionary<string, string>();
    public Dictionary<string, string> dictAndroid = new Dictionary<string, string>();
    /// <summary>
    /// Empty by default; only the value FromLeader starts the OffFriends coroutine.
    /// </summary>
    public string PopupID = string.Empty;
	
    void Start()
    {
        
        if (!dict.ContainsKey("action"))
        {

            dict.Add("action", "opened");
            dictAndroid.Add("action", "opened");
            dict.Add("view", "null");
            dictAndroid.Add("view", "null");
        }
        
    }

    void Update()
    {

    }
    void OnClick()
    {

        dict = new Dictionary<string, string>();
        dictAndroid = new Dictionary<string, string>();

        dict["action"] = "opened";
        dictAndroid["action"] = "opened";

        dict["view"] = "null";
        dictAndroid["view"] = "null";
            
        Localytics.tagEventWithAttributes("leader board", dictAndroid);
            
        Popup.HideBackground.enabled = false;
        Popup.PopupExitCol.enabled = false;

        if (PopupID == "FromLeader")
        {
            StartCoroutine(Popup.OffFriends());
        }
        

        Popup.OnClick("LeaderBoard");


    }
}
