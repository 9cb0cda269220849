/*
 * Plays win banners and coin-flying effects for a slot screen. Other code sets Fun to BetWin,
 * JackPotWin, JackPotBonus, freeSpins or Bonus1a. The next FixedUpdate moves Fun to the matching
 * state ending in 1 and starts runPic, which flashes two sprites until Fun is changed again. Coin
 * requests go through createcoin into a queue that FixedUpdate drains, starting one Do coroutine
 * per request; each coroutine spawns coins with AddToken one after another.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using AssemblyCSharp;

public class JackPot : MonoBehaviour
{
    public UISprite SpriteBackTot;
    public UILabel LabelTot;

    public AudioSource Audiocashwining;
    public UISprite JackPotBackground;
    public UILabel NumberJackPotLabel;

    public Coin coinPrefab;

    public UISprite coinright;
    public UISprite coinleft;
    
    /// <summary>
    /// Each base state is a request, and its counterpart ending in 1 marks that request's banner as
    /// running, so FixedUpdate starts the banner once and runPic keeps flashing while Fun holds
    /// that value. Nuthing is the idle state.
    /// </summary>
    public enum GameState
    {
        Nuthing,
        BetWin,
        JackPotWin,
        JackPotBonus,
        freeSpins,
        Bonus1a,
        BetWin1,
        JackPotWin1,
        JackPotBonus1,
        freeSpins1,
        Bonus1a1
    }
    public GameState Fun = GameState.Nuthing;

    /// <summary>
    /// True while a runPic coroutine is using JackPotBackground; a later banner waits on it in 0.01
    /// s steps.
    /// </summary>
    private bool bannerShowing = false;

    /// <summary>
    /// Pending coin requests, filled by createcoin and emptied in arrival order by FixedUpdate.
    /// </summary>
    private List<CreateCoinBO> CreateCoin = new List<CreateCoinBO>();

    private object lockWin = new object();

    /// <summary>
    /// Instantiates coinPrefab as a child of this object, so it moves with the panel, and scales it
    /// to 50 by 50 local units.
    /// </summary>
    public Coin AddToken()
    {
        Coin coin = UnityEngine.Object.Instantiate(coinPrefab) as Coin;

        coin.transform.parent = transform;
        coin.transform.localScale = new Vector3(50f, 50f, 0f);

        return coin;

    }

    /// <summary>
    /// Fixed layout for the total panel and its label; these values replace whatever the scene had.
    /// </summary>
    void Start()
    {
        SpriteBackTot.transform.localPosition = new Vector3(-72f, 223, 0f);
        SpriteBackTot.transform.localScale = new Vector3(532f, 87, 0f);

        LabelTot.transform.localPosition = new Vector3(-71.45029f, 225, 0f);
        LabelTot.transform.localScale = new Vector3(42f, 42, 1f);
        
    }


    void FixedUpdate()
    {
        // Fun is switched to the running state before the coroutine starts, so the next tick
        // cannot start the same banner a second time.
        if (Fun == GameState.BetWin)
        {
            Fun = GameState.BetWin1;
            DoBetWin();
        }
        if (Fun == GameState.JackPotWin)
        {
            Fun = GameState.JackPotWin1;
            DoJackPotWin();
        }
        if (Fun == GameState.JackPotBonus)
        {
            Fun = GameState.JackPotBonus1;
            DoJackPotBonusWin();
        }
        if (Fun == GameState.freeSpins)
        {
            Fun = GameState.freeSpins1;
            DofreeSpinsWin();
        }
        if (Fun == GameState.Bonus1a)
        {
            Fun = GameState.Bonus1a1;
            DoBonus1aWin();
        }

        // Drains the whole queue on every tick; removing from the front keeps requests in the
        // order createcoin received them.
        while (CreateCoin.Count > 0)
        {
            var request = CreateCoin[0];
            CreateCoin.RemoveAt(0);

            StartCoroutine(Do(request.x, request.y, request.winpot, request.numcoin));

        }
    }


    /// <summary>
    /// Each Do...Win method picks the two sprite names to alternate and the running state that
    /// keeps them alternating.
    /// </summary>
    private void DoBetWin()
    {
        StartCoroutine(runPic("winResults1", "winResults2", GameState.BetWin1));
    }
    private void DoJackPotWin()
    {
        StartCoroutine(runPic("winnerCoins1", "winnerCoins2", GameState.JackPotWin1));
    }

    private void DoJackPotBonusWin()
    {
        StartCoroutine(runPic("VipBonus1", "VipBonus2", GameState.JackPotBonus1));
    }

    private void DofreeSpinsWin()
    {
        StartCoroutine(runPic("freeSpins1", "freeSpins2", GameState.freeSpins1));
    }

    private void DoBonus1aWin()
    {
        StartCoroutine(runPic("Bonus1a", "Bonus2a", GameState.Bonus1a1));
    }



    /// <summary>
    /// Waits until any banner already showing has ended, then alternates pic1 and pic2 every 0.2 s
    /// while Fun stays at sts. The bannerShowing flag keeps two banners from sharing the sprite.
    /// </summary>
    IEnumerator runPic(string pic1, string pic2, GameState sts)
    {

        while (bannerShowing)
        {
            yield return new WaitForSeconds(0.01f);
        }

        lock (lockWin)
        {
            
            JackPotBackground.spriteName = pic1;

            bannerShowing = true;
            JackPotBackground.enabled = true;

            // When Fun changes, the loop ends after the current 0.2 s wait, the banner is hidden
            // and bannerShowing is cleared so a waiting banner can start.
            while (Fun == sts)
            {
                JackPotBackground.spriteName = pic1;
                yield return new WaitForSeconds(.2f);
                JackPotBackground.spriteName = pic2;
                yield return new WaitForSeconds(.2f);
            }

            JackPotBackground.enabled = false;
            bannerShowing = false;
        }
    }

    /// <summary>
    /// Spawns numcoin coins toward (x, y). A new coin is made only once the previous one compares
    /// equal to null, which for a Unity object happens after it is destroyed, so coins fly one at a
    /// time. With numcoin 0 nothing is spawned.
    /// </summary>
    IEnumerator Do(float x, float y, long winpot, int numcoin)
    {

        Coin lastCoin = null;
        for (int i = 0; i < numcoin; i++)
        {
            while (lastCoin != null)
            {
                 yield return new WaitForSeconds(0.01f);
            }
            Coin coin = AddToken();
            lastCoin = coin;
            coin.goTo(x, y);
            
        }

    }

    /// <summary>
    /// Only queues the request; the coins start on the next FixedUpdate.
    /// </summary>
    public void createcoin(float x, float y, long winpot, int numcoin)
    {

        CreateCoin.Add(new CreateCoinBO(x, y, winpot, numcoin));

    }

    /// <summary>
    /// Sends two coins toward (x, y), one after another, the same way Do does.
    /// </summary>
    public IEnumerator createcoinBonusAlone(int i, float x, float y, long winpot)
    {

        int coinCount = 2;

        if (winpot > 48)
        {
            coinCount = 2;
        }

        Coin lastCoin = null;
        for (int ii = 0; ii < coinCount; ii++)
        {
            while (lastCoin != null)
            {
                yield return new WaitForSeconds(0.01f);
            }
            Coin coin = AddToken();
            lastCoin = coin;
            coin.goTo(x, y);

        }

    }

    /// <summary>
    /// Same two-coin sequence as createcoinBonusAlone, but without a win amount.
    /// </summary>
    public IEnumerator createcoinBonus(int i, float x, float y)
    {

        int coinCount = 2;
        

        Coin lastCoin = null;
        for (int ii = 0; ii < coinCount; ii++)
        {
            while (lastCoin != null)
            {
                yield return new WaitForSeconds(0.01f);
            }
            Coin coin = AddToken();
            lastCoin = coin;
            coin.goTo(x, y);

        }

    }

}
