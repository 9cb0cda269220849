/*
 * Lays out the top bar and keeps flipping the Buy Coins label, and the VIP label when one is
 * assigned, around the X axis, swapping their texts at the edge-on point. Start shifts most bar
 * elements left by 27 units when no device simulation flag is set and the scene is not the menu;
 * LobbyLabel, TopBg and VipLabel stay in place. Update starts runPic whenever isStartTorunPic is
 * false, and runPic sets that flag before its first yield.
 */
using UnityEngine;
using System.Collections;
using AssemblyCSharp;
using SimpleJSON;
using System.Collections.Generic;


public class TopBackGround : MonoBehaviour 
{

   public UISprite Background;
   public UISlicedSprite BuyCoins;
   public UILabel BuyCoinsLabel;
   public UIFilledSprite Foreground;
   public UILabel LevelLabel;
   public UISlicedSprite LevelPicture;
   public UILabel LobbyLabel;
   public FullScreen FullScreen;
   public UISlicedSprite LogOutIcon;
   public UISlicedSprite LogOutTopButton;
   public UISlicedSprite MIcon;
   public MusicVolume MusicVolume;
   public UILabel ProgressBar;
   public UISlicedSprite SoundIcon;
   public SoundOnOff SoundOnOff;
   public UISlicedSprite Symbol;
   public UISlicedSprite TopBg;
   public UILabel UserCashLabel;
   public UILabel VipLabel;
   public bool isStartTorunPic = false;


    void Start()
    {
        if (!Globals.simulate3G && !Globals.simulate4G && !Globals.simulate5G && !Globals.simulateIPad && !Globals.isMenu)
        {
            this.Background.transform.localPosition = new Vector3(this.Background.transform.localPosition.x - 27, this.Background.transform.localPosition.y, this.Background.transform.localPosition.z);
            this.BuyCoins.transform.localPosition = new Vector3(this.BuyCoins.transform.localPosition.x - 27, this.BuyCoins.transform.localPosition.y, this.BuyCoins.transform.localPosition.z);
            this.BuyCoinsLabel.transform.localPosition = new Vector3(this.BuyCoinsLabel.transform.localPosition.x - 27, this.BuyCoinsLabel.transform.localPosition.y, this.BuyCoinsLabel.transform.localPosition.z);
            this.Foreground.transform.localPosition = new Vector3(this.Foreground.transform.localPosition.x - 27, this.Foreground.transform.localPosition.y, this.Foreground.transform.localPosition.z);

            this.LevelLabel.transform.localPosition = new Vector3(this.LevelLabel.transform.localPosition.x - 27, this.LevelLabel.transform.localPosition.y, this.LevelLabel.transform.localPosition.z);
            this.LevelPicture.transform.localPosition = new Vector3(this.LevelPicture.transform.localPosition.x - 27, this.LevelPicture.transform.localPosition.y, this.LevelPicture.transform.localPosition.z);

            this.FullScreen.transform.localPosition = new Vector3(this.FullScreen.transform.localPosition.x - 27, this.FullScreen.transform.localPosition.y, this.FullScreen.transform.localPosition.z);

            this.LogOutIcon.transform.localPosition = new Vector3(this.LogOutIcon.transform.localPosition.x - 27, this.LogOutIcon.transform.localPosition.y, this.LogOutIcon.transform.localPosition.z);
            this.LogOutTopButton.transform.localPosition = new Vector3(this.LogOutTopButton.transform.localPosition.x - 27, this.LogOutTopButton.transform.localPosition.y, this.LogOutTopButton.transform.localPosition.z);

            this.MIcon.transform.localPosition = new Vector3(this.MIcon.transform.localPosition.x - 27, this.MIcon.transform.localPosition.y, this.MIcon.transform.localPosition.z);
            this.MusicVolume.transform.localPosition = new Vector3(this.MusicVolume.transform.localPosition.x - 27, this.MusicVolume.transform.localPosition.y, this.MusicVolume.transform.localPosition.z);

            this.ProgressBar.transform.localPosition = new Vector3(this.ProgressBar.transform.localPosition.x - 27, this.ProgressBar.transform.localPosition.y, this.ProgressBar.transform.localPosition.z);

            this.SoundIcon.transform.localPosition = new Vector3(this.SoundIcon.transform.localPosition.x - 27, this.SoundIcon.transform.localPosition.y, this.SoundIcon.transform.localPosition.z);
            this.SoundOnOff.transform.localPosition = new Vector3(this.SoundOnOff.transform.localPosition.x - 27, this.SoundOnOff.transform.localPosition.y, this.SoundOnOff.transform.localPosition.z);

            this.Symbol.transform.localPosition = new Vector3(this.Symbol.transform.localPosition.x - 27, this.Symbol.transform.localPosition.y, this.Symbol.transform.localPosition.z);

            this.UserCashLabel.transform.localPosition = new Vector3(this.UserCashLabel.transform.localPosition.x - 27, this.UserCashLabel.transform.localPosition.y, this.UserCashLabel.transform.localPosition.z);
        }
    }

    public IEnumerator runPic()
    {

        // ofset starts at -1 so the first pass, at move 0, flips it to +1; move then climbs 1 to
        // 90 and falls back to 0, one unit per step, reversing at each bound.
        float ofset = -1;
        float move = 0;
        isStartTorunPic = true;
        // Once the flag is cleared, the loop runs on until move returns to 0, leaving the label
        // flat.
        while (isStartTorunPic || move != 0)
        {
            if (move >= 90 || move <= 0)
            {
                ofset = -ofset;
            }
            move = move + ofset;

            // Steps are whole numbers on a float, so move hits 90f exactly; at 90 degrees the
            // label is edge-on, which is where the text swaps between Buy Coins and Click Now, or
            // VIP and DEAL.
            if (move == 90f)
            {
                BuyCoinsLabel.text = BuyCoinsLabel.text == "Buy Coins" ? "Click Now" : "Buy Coins";
                if (VipLabel != null)
                {
                    VipLabel.text = VipLabel.text == "VIP" ? "DEAL" : "VIP";
                }
            }
           
            BuyCoinsLabel.transform.localRotation = Quaternion.Euler(move, 0, 0);
            if (VipLabel != null)
            {
                VipLabel.transform.localRotation = Quaternion.Euler(move, 0, 0);
            }
          
            // A 0.01 s wait is shorter than most frames, so the angle usually advances one degree
            // per frame: at 60 fps a full 0 to 90 to 0 swing takes about 3 s.
            yield return new WaitForSeconds(0.01f);
        }
    }

	void Update () 
    {
        // StartCoroutine runs runPic up to its first yield, so the flag is already true when this
        // returns and no second loop starts next frame.
        if (!isStartTorunPic)
        {
           StartCoroutine(runPic());
        }
	}
}
