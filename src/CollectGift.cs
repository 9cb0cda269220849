/*
 * Handles the collect click on one gift token. It disables the token's collider and its collect
 * control so the click cannot repeat, sends the gift back if asked to, and then hands the token to
 * ChooseGift.OnClick.
 */
using AssemblyCSharp;
using System.Collections.Generic;
using UnityEngine;

public class CollectGift : MonoBehaviour
{
    public ChooseGift ChooseGift;
    public ChooseFriends ChooseFriends;
    public GiftToken giftToken;
    public UnityEngine.Collider CollectGiftCol;
    public Dictionary<string, string> dict = new Dictionary<string, string>();
    public Dictionary<string, string> dictAndroid = new Dictionary<string, string>();

    public bool isGiftBack = false;
    public string userid = "-1";
    public string giftid = "-1";

    void Start()
    {
        if (!dict.ContainsKey("action"))
        {
            dict.Add("action", "collect & send back");
            dictAndroid.Add("action", "collect & send back");
        }
    }
    void Update()
    {
    }
    
    void OnClick()
    {
        CollectGiftCol.enabled = false;
        dict = new Dictionary<string,string>();
        dictAndroid = new Dictionary<string, string>();

        this.giftToken.CollectGift.enabled = false;
        // The event is tagged and the gift returned to userid only when isGiftBack is set.
        // Resetting the flag keeps a later collect from sending again.
        if(isGiftBack)
        {            
            dict["action"] = "collect & send back";
            dictAndroid["action"] = "collect & send back";
            Prime31.Localytics.tagEventWithAttributes("collect gifts", dictAndroid);
            isGiftBack = false;
            ChooseFriends.OnClickSendBack(userid, giftid);
        }
        ChooseGift.OnClick(giftToken);

        
    }
    
}
