/*
 * Animates a running cash total on WinnercashLabel. cashLabel only queues an amount with a step
 * count; FixedUpdate drains that queue and starts a Do coroutine for each entry. Each Do waits
 * while Fun is win and then sets it, so only one run counts up at a time and queued amounts play
 * one after another. Every run adds to the shared private cash total, which only reset and Start
 * set back to zero.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using AssemblyCSharp;

public class WinnerPlayer : MonoBehaviour
{
    public UISlicedSprite WinnerBackground;
    public UISlicedSprite WinnerBackgroundglow;
    public UILabel WinnercashLabel;
    public UILabel WinnerLevel;
    public UILabel WinnerLabel;
    public UILabel StatusLabel;

    public bool existWinnerPlayer = false;
    public int playerID;
    public long UserID;

    public Vector3 Vector = new Vector3();
    public float CoinX;
    public float CoinY;
    public long amout;
    public int spide;

    public UISlicedSprite WinnerBack;

    public enum GameState
    {
        Nuthing,
        win
    };

    public GameState Fun = GameState.Nuthing;

    private long cash = 0;

    private CultureInfo ci = new CultureInfo("en-us");
    private List<SpeedAmountBO> speedAmount = new List<SpeedAmountBO>();

    public void cashLabel(long amount, int steps)
    {
        speedAmount.Add(new SpeedAmountBO(amount, steps));

    }

    IEnumerator Do(long amount, int steps)
    {
        while (Fun == GameState.win)
        {
            yield return new WaitForSeconds(0.01f);
        }
        Fun = GameState.win;

        // Two thirds of the given steps, at least 1, e.g. steps 30 gives 20 steps, so 1000 adds 50 per
        // tick.
        steps = steps / 3 * 2;
        if (steps <= 0)
        {
            steps = 1;
        }

        // For small amounts, integer division can give 0, as with 5 over 20 steps. That step is
        // raised to 1 below, so the loop still ends after 5 ticks.
        long step = amount / steps;

        long added = 0;

        if (step <= 0)
        {
            step = 1;
        }
        float nextStepTime = Time.realtimeSinceStartup;
        while (added < amount)
        {
            // Ticks are spaced at least 0.02 s apart in real time, so the count-up ignores
            // Time.timeScale.
            if (nextStepTime < Time.realtimeSinceStartup)
            {
                nextStepTime = Time.realtimeSinceStartup + 0.02f;

                // The last step is clipped so exactly amount is added in total.
                if (amount - added < step)
                {
                    cash = cash + amount - added;
                    added += amount - added;
                }
                else
                {
                    cash = cash + step;
                    added += step;
                }

                // N01 with en-us gives thousands separators and one decimal, so 12345 becomes
                // 12,345.0, and removing .0 leaves 12,345.
                WinnercashLabel.text = cash.ToString("N01", ci).Replace(".0", string.Empty);

                yield return new WaitForSeconds(0.01f);
            }

        }
        Fun = GameState.Nuthing;
    }


    public void reset()
    {
        WinnercashLabel.text = "0";
        cash = 0;
    }

    // Use this for initialization
    void Start()
    {
        WinnerBack.enabled = false;
        WinnerBackgroundglow.enabled = false;

        WinnercashLabel.text = "0";
        cash = 0;
        WinnerLabel.text = string.Empty;


    }

    void FixedUpdate()
    {
        while (speedAmount.Count > 0)
        {
            SpeedAmountBO st = speedAmount[0];
            speedAmount.RemoveAt(0);
            StartCoroutine(Do(st.amout, st.spide));
        }
    }
}
