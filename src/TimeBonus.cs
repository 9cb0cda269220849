/*
 * Runs a bonus countdown that, once the deadline held in the shared game object passes, turns into
 * a Collect button. Update formats the remaining time each frame until expiry, then sets isCollect
 * and stops refreshing. A click sends a request to the server, and the reply handler builds a gift
 * from the JSON, advances the round counter that drives the fill bar and the TIME BONUS / MEGA
 * BONUS label, sets the next deadline and restores the countdown look. isSending blocks further
 * clicks while a request is under way.
 */
using UnityEngine;
using System;
using System.Collections;
using AssemblyCSharp;
using System.Collections.Generic;
using SimpleJSON;
using Prime31;

public class TimeBonus : MonoBehaviour
{
    public UISprite Background;
    public UILabel numberBONUSLabel;
    public UILabel TIMEBONUSLabel;
    public UISprite Foreground;
    public UIButton BackgroundButton;
    public Menu Menu;
    public ChooseGift ChooseGift;
    bool isCollect;
    bool isSending;


    /// <summary>
    /// Fill ratio for Foreground: both counts are read as floats before dividing, so 3 of 5 rounds
    /// gives 0.6 rather than 0.
    /// </summary>
    public float BonosPrsent
    {
        get
        {
            float rounds = Globals.client.uGameBO.RundToBigGiftTime;
            float maxRounds = Globals.client.uGameBO.MagaRundToBigGiftTime;
            return rounds / maxRounds;
        }
    }
    /// <summary>
    /// OnClick rebuilds both, and only dictAndroid is passed to the analytics event.
    /// </summary>
    public Dictionary<string, string> dict = new Dictionary<string, string>();
    public Dictionary<string, string> dictAndroid = new Dictionary<string, string>();
    /// <summary>
    /// Collecting works only once the countdown has expired and no collect request is under way;
    /// other clicks do nothing. Both dictionaries are rebuilt each time, so no key survives from a
    /// previous collect.
    /// </summary>
    void OnClick()
    {
        if (!isSending && Globals.client.uGameBO.RundTimeLiftDate <= DateTime.Now)
        {
            dict = new Dictionary<string, string>();
            dictAndroid = new Dictionary<string, string>();

            // Any other label text leaves the new dictionaries empty, so the event is tagged with
            // no attributes.
            if (TIMEBONUSLabel.text == "TIME BONUS")
            {
                dict["bonus"] = "time bonus"; dictAndroid["bonus"] = "time bonus";

            } else if (TIMEBONUSLabel.text == "MEGA BONUS")
            {
                dict["bonus"] = "mega bonus"; dictAndroid["bonus"] = "mega bonus";
            }
            Prime31.Localytics.tagEventWithAttributes("bonus collect", dictAndroid); 
            // The int overload builds the request URL and sends -1 as GiftId.
            SetBonusTime(-1);

        }

    }

    void Start()
    {
        Foreground.fillAmount = BonosPrsent;
        // Seeds a placeholder "bonus" value when nothing set one before Start.
        if (!dict.ContainsKey("bonus"))
        {
            dict.Add("bonus", "null");
            dictAndroid.Add("bonus", "null");
        }

    }



    void Update()
    {
        if (!isCollect)
        {
            if (Globals.client.uGameBO.RundTimeLiftDate > DateTime.Now)
            {
                TimeSpan Difference = Globals.client.uGameBO.RundTimeLiftDate - DateTime.Now;
                string timerString = String.Empty;
                // Only Hours, Minutes and Seconds are shown, each padded to two digits: 1 h 5 m 9
                // s left gives 01:05:09.
                if (Difference.Hours < 10)
                {
                    timerString = timerString + "0";
                }
                timerString = timerString + Difference.Hours + ":";
                if (Difference.Minutes < 10)
                {
                    timerString = timerString + "0";
                }
                timerString = timerString + Difference.Minutes + ":";
                if (Difference.Seconds < 10)
                {
                    timerString = timerString + "0";
                }
                timerString = timerString + Difference.Seconds;
                this.numberBONUSLabel.text = timerString;
            }
            else
            {
                // The collect state is entered once and stops the per-frame refresh until the
                // reply handler clears isCollect.
                isCollect = true;
                this.numberBONUSLabel.text = "Collect";
                this.Background.spriteName = "megaBonus@2x~iphone";
                this.Background.transform.localPosition = new Vector3(this.Background.transform.localPosition.x,-5f, this.Background.transform.localPosition.z);
            }
        }
    }
    /// <summary>
    /// Two overloads share this name: this one sends the request, and the string one handles the
    /// reply.
    /// </summary>
    void SetBonusTime(int GiftId)
    {
        string _url = "https://slots-server.example/testwebservice/FriendAndGiftHandler.ashx?Op=SetBonusTime&Session=" + Globals.client.Session.ToString() + "&GiftId=" + GiftId;
        StartCoroutine(Send(_url));
    }

    // The request is under way until its reply is handled or it fails.
    IEnumerator Send(string _url)
    {
        isSending = true;
        yield return StartCoroutine(Globals.client.getUrL(_url, SetBonusTime));
        isSending = false;
    }

    void SetBonusTime(string result)
    {
        var json = JSON.Parse(result);
        MyGiftBO myGift = new MyGiftBO();
        // Only FacebookID is checked for presence; long.Parse throws if UserID is missing or not a
        // number, and then no counter or deadline below is updated.
        if (json["FacebookID"] != null)
        {
            myGift.FacebookID = (String)json["FacebookID"];
        }
        myGift.Description = (String)json["Description"];
        myGift.GiftID = json["GiftID"].AsInt;
        myGift.GiftType = (GiftShareResponseBO.GiftTypes)json["GiftType"].AsInt;
        myGift.GiftUserId = json["GiftUserId"].AsInt;
        myGift.isGiftBack = json["isGiftBack"].AsBool;
        myGift.Nickname = (String)json["Nickname"];
        myGift.PicUrl = (String)json["PicUrl"];
        myGift.UserID = long.Parse((String)json["UserID"]);
        myGift.UserPictureUrl = (String)json["UserPictureUrl"];

        // With a maximum of 5, a counter at 4 becomes 5 and shows MEGA BONUS; the next reply makes
        // it 6, which wraps to 0 and shows TIME BONUS. Other values leave the label as it is.
        Globals.client.uGameBO.RundToBigGiftTime = Globals.client.uGameBO.RundToBigGiftTime + 1;

        if (Globals.client.uGameBO.RundToBigGiftTime > Globals.client.uGameBO.MagaRundToBigGiftTime)
        {
            Globals.client.uGameBO.RundToBigGiftTime = 0;
            TIMEBONUSLabel.text = "TIME BONUS";
        }
        else if (Globals.client.uGameBO.RundToBigGiftTime == Globals.client.uGameBO.MagaRundToBigGiftTime)
        {
            TIMEBONUSLabel.text = "MEGA BONUS";
        }

        // RundTime is parsed as a TimeSpan, so "04:00:00" sets the next deadline four hours from
        // now; a string it can't parse throws here.
        Globals.client.uGameBO.RundTimeLiftDate = DateTime.Now + TimeSpan.Parse(Globals.client.uGameBO.RundTime);
        Foreground.fillAmount = BonosPrsent;
        this.Background.spriteName = "timeBonus@2x~ipad";
        this.Background.transform.localPosition = new Vector3(this.Background.transform.localPosition.x, -4f, this.Background.transform.localPosition.z);
        // Clearing isCollect lets Update resume the countdown display.
        isCollect = false;
        
        ChooseGift.ApplyMyGift(myGift.GiftUserId, 1);

        // A value other than -1 means a second gift is applied and action button 30 is set instead
        // of 29.
        int megaGiftUserID = json["MegaBonusGiftUserID"].AsInt;

        if (megaGiftUserID != -1)
        {
            Menu.SetActionButton(30, "0");
            ChooseGift.ApplyMyGift(megaGiftUserID, 1);
        }
        else
        {
            Menu.SetActionButton(29, "0");
        }



    }

}
