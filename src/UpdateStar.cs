/*
 * On click, logs a VIP Upgrade event with AppsFlyer and then asks BottomVip to buy the level named
 * by ButtonID.
 */
using UnityEngine;

public class UpdateStar : MonoBehaviour 
{

    public BottomVip BottomVip;
    public string ButtonID = string.Empty;


	// Use this for initialization
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnClick()
    {
        AppsFlyer.trackEvent("VIP Upgrade", "VIP Upgrade");
        // Only IDs 2 to 5 lead to a purchase call; any other value, including the default empty
        // string, just logs the event.
        if (ButtonID == "2")
        {
            BottomVip.OnClickBuy(2);
        }
        if (ButtonID == "3")
        {
            BottomVip.OnClickBuy(3);
        }
        if (ButtonID == "4")
        {
            BottomVip.OnClickBuy(4);
        }
        if (ButtonID == "5")
        {
            BottomVip.OnClickBuy(5);
        }

    }

}
