using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Flashes one payline sprite for one second. A start, run, start1 (flashing), stopRun, stop state
/// machine driven from Update runs startRunLin, and FlashWhenFree runs the same flash without it.
/// </summary>
public class ShowLineSliced : MonoBehaviour
{
    private void Start()
    {
        // On the simulated 5G, 4G and iPad layouts, the line sprite is widened by 45 and shifted
        // right by 8.
        if (Globals.simulate5G || Globals.simulate4G || Globals.simulateIPad)
        {
            this.SlicedSpriteShow.transform.localScale = new Vector3(this.SlicedSpriteShow.transform.localScale.x + 45f, this.SlicedSpriteShow.transform.localScale.y, this.SlicedSpriteShow.transform.localScale.z);
            this.SlicedSpriteShow.transform.localPosition = new Vector3(this.SlicedSpriteShow.transform.localPosition.x + 8f, this.SlicedSpriteShow.transform.localPosition.y, this.SlicedSpriteShow.transform.localPosition.z);
        }

        SlicedSpriteShow.enabled = false;

    }

    private void Update()
    {
        if (this.fun == ShowLineSliced.LineState.run)
        {
            // Fires only once per flash: fun leaves run here, and Do ends the flash after a second.
            base.StartCoroutine(this.Do());
            this.fun = ShowLineSliced.LineState.start1;
        }

        if (this.fun == ShowLineSliced.LineState.stopRun)
        {
            this.fun = ShowLineSliced.LineState.stop;
        }

        if (this.fun == ShowLineSliced.LineState.start)
        {
            SlicedSpriteShow.enabled = true;
            this.fun = ShowLineSliced.LineState.run;
        }
    }

    public void startRunLin()
    {
        this.fun = LineState.start;
    }

    private IEnumerator Do()
    {
        yield return new WaitForSeconds(1f);
        SlicedSpriteShow.enabled = false;
        fun = LineState.stopRun;
        yield break;

    }

    public IEnumerator FlashWhenFree()
    {

        // Waits while another flash runs, polling every 0.01 seconds, then flashes.
        while (fun != LineState.stop && fun != LineState.Nuthing)
        {
            yield return new WaitForSeconds(0.01f);
        }

        fun = LineState.start1;
        SlicedSpriteShow.enabled = true;
        yield return new WaitForSeconds(1f);
        SlicedSpriteShow.enabled = false;
        fun = LineState.stop;
        yield break;

    }



    public UISlicedSprite SlicedSpriteShow;

    public ShowLineSliced.LineState fun;

    public int LineIndex;

    public enum LineState
    {
        Nuthing,
        start,
        run,
        stop,
        stopRun,
        start1
    }
}
