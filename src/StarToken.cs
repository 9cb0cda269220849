/*
 * Fills one benefit row of a star table from a StarBO. The StarObject setter links the row's
 * button to this component, shows a readable title for the benefit and writes the five tier values
 * in a format chosen by benefit type. IsEnabled shows or hides every visual of the row together.
 */
using ArabicSupport;
using AssemblyCSharp;
using UnityEngine;

public class StarToken : MonoBehaviour
{
    public UISprite iPackage;

    public UISlicedSprite iPopUp;

    public UILabel iPopUpLabel;

    public UILabel PackageLabel;

    public UILabel StarLabel1;

    public UILabel StarLabel2;

    public UILabel StarLabel3;

    public UILabel StarLabel4;

    public UILabel StarLabel5;

    public iStarButton iStarButton;
    /// <summary>
    /// Setting it updates the button first and stores the object last; benefits not listed below
    /// show their enum name unchanged as the title.
    /// </summary>
    public StarBO StarObject
    {
        get
        {
            return _StarObject;
        }

        set
        {
            iStarButtonId = (int)value.Benefit;

            iStarButton.StarToken = this;

            iStarButton.iStarButtonId = (int)value.Benefit;

            string str = value.Benefit.ToString();
            if (value.Benefit.ToString() == "STARSNextLevelPoints")
            {
                str = "Next VIP Level";
            }
            if (value.Benefit.ToString() == "CoinsPurchase")
            {
                str = "Coins Purchase";
            }
            if (value.Benefit.ToString() == "JackpotBonus")
            {
                str = "Jackpot Bonus";
            }
            if (value.Benefit.ToString() == "StarsPoints")
            {
                str = "VIP Points";
            }
            if (value.Benefit.ToString() == "LevelPoints")
            {
                str = "Level Points";
            }
            if (value.Benefit.ToString() == "DailyBonus")
            {
                str = "Daily Bonus";
            }


            if (value.Benefit.ToString() == "FreeCoinsGift")
            {
                str = "Free Coins Gift";
            }


            if (value.Benefit.ToString() == "ShareGift")
            {
                str = "Share Gift";
            }



            PackageLabel.text = str;


            // Three formats: most benefits prefix tier 1 with "x"; JackpotBonus prefixes tier 1
            // with "+" and appends "%" to tiers 2 to 5; STARSNextLevelPoints shows raw values.
            if (value.Benefit.ToString() != "STARSNextLevelPoints" && value.Benefit.ToString() != "JackpotBonus")
            {
                StarLabel1.text = "x" + value.Star1;
                StarLabel2.text = value.Star2;
                StarLabel3.text = value.Star3;
                StarLabel4.text = value.Star4;
                StarLabel5.text = value.Star5;
            }
            else if (value.Benefit.ToString() == "JackpotBonus")
            {
                StarLabel1.text = "+" + value.Star1;
                StarLabel2.text = value.Star2 + "%";
                StarLabel3.text = value.Star3 + "%";
                StarLabel4.text = value.Star4 + "%";
                StarLabel5.text = value.Star5 + "%";
            }
            else
            {
                StarLabel1.text = value.Star1;
                StarLabel2.text = value.Star2;
                StarLabel3.text = value.Star3;
                StarLabel4.text = value.Star4;
                StarLabel5.text = value.Star5;
            }
            iPopUpLabel.text = value.Info_Text;

            _StarObject = value;
        }
    }

    /// <summary>
    /// Write-only; toggles the package sprite, popup and all labels but leaves the button
    /// untouched.
    /// </summary>
    public bool IsEnabled
    {
        set
        {
            iPackage.enabled = value;
            iPopUp.enabled = value;
            iPopUpLabel.enabled = value;
            PackageLabel.enabled = value;
            StarLabel1.enabled = value;
            StarLabel2.enabled = value;
            StarLabel3.enabled = value;
            StarLabel4.enabled = value;
            StarLabel5.enabled = value;
        }
    }

    /// <summary>
    /// Public backing field: assigning it directly skips the label and button updates done by
    /// StarObject.
    /// </summary>
    public StarBO _StarObject;

    /// <summary>
    /// Stays -1 until StarObject is first set, then holds the benefit as an int.
    /// </summary>
    public int iStarButtonId = -1;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
