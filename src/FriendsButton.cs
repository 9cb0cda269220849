/*
 * Switches the leaderboard to the friends view. A click acts only while the shared friends sprite
 * shows "friendsButtOff". It then logs a view event, disables the All button's collider and marks
 * the friends button pressed. Last, it calls LeadelAllButton.OnClick.
 */
using UnityEngine;
using System.Collections.Generic;

public class FriendsButton : MonoBehaviour {
    public LeadelAllButton LeadelAllButton;
    public Dictionary<string, string> dict = new Dictionary<string, string>();
    public Dictionary<string, string> dictAndroid = new Dictionary<string, string>();
    // Use this for initialization
    void Start() {
        // Seeds placeholder attributes once; OnClick replaces both dictionaries before tagging.
        if (!dict.ContainsKey("action")) {
            dict.Add("action", "null");
            dictAndroid.Add("action", "null");
            dict.Add("view", "friends");
            dictAndroid.Add("view", "friends");
        }
    }

    // Update is called once per frame
    void Update() {

    }
    void OnClick() {
        // Once the sprite becomes "friendsButtPress", later clicks do nothing until other code
        // resets it.
        if (this.LeadelAllButton.ShowLeader.LeaderBoard1.FriendsButton.spriteName == "friendsButtOff") {
            dict = new Dictionary<string, string>();
            dictAndroid = new Dictionary<string, string>();
            dict["action"] = "view";
            dictAndroid["action"] = "view";
            dict["view"] = "friends";
            dictAndroid["view"] = "friends";
            Prime31.Localytics.tagEventWithAttributes("leader board", dictAndroid);
            this.LeadelAllButton.ShowLeader.LeaderBoard1.AllButtonCol.enabled = false;
            this.LeadelAllButton.ShowLeader.LeaderBoard1.FriendsButton.spriteName = "friendsButtPress";
            this.LeadelAllButton.OnClick();
        }
    }
}
