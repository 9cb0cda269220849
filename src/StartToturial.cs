/*
 * Handles the tutorial prompt buttons, chosen by id: "start" resets the tutorial step, sends
 * analytics events and advances the menu; "later" hides the prompt and re-enables the menu
 * buttons; "Reconnect" hides the prompt and reports action 33 to the server. Other ids do nothing.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;

public class StartToturial : MonoBehaviour
{
    public Menu Menu;

    public string id = string.Empty;

    public Dictionary<string , string> dict = new Dictionary<string, string>();
    public Dictionary<string, string> dictAndroid = new Dictionary<string, string>();
    // Use this for initialization
    void Start()
    {
        // Seeds both analytics attribute maps with action "started" once; OnClick rebuilds them on
        // each start click.
        if (!dict.ContainsKey("action"))
        {
            dict.Add("action" , "started");
            dictAndroid.Add("action", "started");
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Sends the action type and value with the current session as query parameters; the reply
    /// reaches SetActionButtonResult when the request finishes.
    /// </summary>
    public void SetActionButton(int type, string str)
    {
        string url = "https://game-host.example/testwebservice/MessageHandler.ashx?Op=ActionButton&Session=" + Globals.client.Session +
                     "&type=" + type +
                     "&str=" + str;

        StartCoroutine(Globals.client.getUrL(url, new Client.GetWWW(SetActionButtonResult)));
    }

    /// <summary>
    /// The reply must read "true" or "false" in any case, or bool.Parse throws; a false reply sets
    /// Globals.AllreadyCallFaceBook.
    /// </summary>
    public void SetActionButtonResult(string result)
    {
        if (!bool.Parse(result))
        {
            Globals.AllreadyCallFaceBook = true;
        }
    }

    public void OnClick()
    {
        if (id == "start")
        {
            Globals.Tototurial = 0;
            dict = new Dictionary<string, string>();
            dictAndroid = new Dictionary<string, string>();
            dict["action"] = "started";
            dictAndroid["action"] = "started";
            AppsFlyer.trackEvent("tutorial start" , "tutorial start");
            Prime31.Localytics.tagEventWithAttributes("tutorial", dictAndroid);
            
            Menu.NextStep();
                
        }
        else if (id == "later")
        {
            // Hides every prompt element and turns the three menu buttons back on.
            Menu.EnableLevelsButton = true;

            Menu.EnableiButtonButton = true;

            Menu.EnableMenuFeturesButton = true;

            Menu.Spritestart.enabled = false;

            Menu.LabelstartCol.enabled = false;

            Menu.SpriteBackGround.enabled = false;

            Menu.LabelTotWelcome.enabled = false;

            Menu.LabelTot.enabled = false;

            Menu.Labelstart.enabled = false;

            Menu.LabelLater.enabled = false;

            Menu.LabelLaterCol.enabled = false;

            Menu.SpriteLater.enabled = false;
        }
        else if (id == "Reconnect")
        {
            Menu.Labelstart.enabled = false;

            Menu.Spritestart.enabled = false;

            Menu.LabelstartCol.enabled = false;

            Menu.SpriteBackGround.enabled = false;

            Menu.LabelTot.enabled = false;

            SetActionButton(33, "0");

        }
    }

}
