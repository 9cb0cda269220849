/*
 * Opens the Collect Gifts popup when Popup.funMessageStateCollectGift reaches NotMessageCame. A
 * click sets that state to Idle and sets the menu's collect-gift action.
 */
using ArabicSupport; 
using AssemblyCSharp;
using System.Collections.Generic;
using UnityEngine;

public class CollectGiftButton : MonoBehaviour
{
    public Popup Popup;
    public Dictionary<string, string> dict = new Dictionary<string, string>();
    public Dictionary<string, string> dictAndroid = new Dictionary<string, string>();

    

    void Start()
    {
        if (!dict.ContainsKey("action"))
        {
            dict.Add("action", "opened");
            dictAndroid.Add("action", "opened");
        }
    }
    void Update()
    {        
        if (this.Popup.funMessageStateCollectGift == Popup.MessageState.NotMessageCame)
        {
            // Setting the state to Nuthing before opening makes the popup open once per
            // NotMessageCame.
            this.Popup.funMessageStateCollectGift = Popup.MessageState.Nuthing;
            OpenPopup();
        }
    }
    
    public void OnClick()
    {
        this.Popup.funMessageStateCollectGift = Popup.MessageState.Idle;
        
        
        this.Popup.Menu.SetActionButton(SettingsBO.ActionType.CollectGift, "0");
        
    }
    
    
    private void OpenPopup()
    {
        this.Popup.OnClick("Collect Gifts");
        dict["action"] = "opened";
        dictAndroid["action"] = "opened";
        // Each opening is tagged as a collect gifts event with the action opened.
        Prime31.Localytics.tagEventWithAttributes("collect gifts", dictAndroid);
    }      
}
