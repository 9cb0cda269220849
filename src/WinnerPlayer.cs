using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using AssemblyCSharp;

/// <summary>
/// Rolling win counter. Queued amounts are counted up into WinnercashLabel one after another.
/// </summary>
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

    public void cashLabel(long amout, int spide)
    {
        // Only queues. FixedUpdate starts the counting coroutine.
        speedAmount.Add(new SpeedAmountBO(amout, spide));

    }

    IEnumerator Do(long amout, int spide)
    {
        // Coroutines resume one at a time on the main thread, so the first to see Nuthing claims
        // the counter and the rest keep waiting.
        while (Fun == GameState.win)
        {
            yield return new WaitForSeconds(0.01f);
        }
        Fun = GameState.win;

        // Two thirds of spide steps, at least 1, e.g. spide 30 gives 20 steps, so 1000 adds 50 per
        // tick.
        spide = spide / 3 * 2;
        if (spide <= 0)
        {
            spide = 1;
        }

        long uplode = amout / (long)(spide);

        long UplodeDane = 0;

        // An amount below the step count still advances by 1 per tick. An amount of zero or less
        // adds nothing.
        if (uplode <= 0)
        {
            uplode = 1;
        }
        float timeRuont = Time.realtimeSinceStartup;
        while (UplodeDane < amout)
        {
            // At most one step per 0.02 s of real time, unaffected by time scale.
            if (timeRuont < Time.realtimeSinceStartup)
            {
                timeRuont = Time.realtimeSinceStartup + 0.02f;

                // The last step is clipped so exactly amout is added in total.
                if (amout - UplodeDane < uplode)
                {
                    cash = cash + amout - UplodeDane;
                    UplodeDane += amout - UplodeDane;
                }
                else
                {
                    cash = cash + uplode;
                    UplodeDane += uplode;
                }

                // en-us thousands separators with one decimal, then ".0" is stripped, e.g. 12345
                // shows "12,345".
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
        // Drains the whole queue each tick in arrival order.
        while (speedAmount.Count > 0)
        {
            SpeedAmountBO st = speedAmount[0];
            speedAmount.RemoveAt(0);
            StartCoroutine(Do(st.amout, st.spide));
        }
    }
}
