/*
 * Plays a looping frame animation with sound on a big token frame, driven by other code setting
 * fun. Update consumes run by starting runPic and the music, and stopRun by starting a 0.6 s
 * delayed stop that ends the loop and hides the sprite. Start nudges and widens the frame on
 * simulated devices and hides it; the loop itself never enables the sprite.
 */
using UnityEngine;
using System.Collections;
using AssemblyCSharp;
using SimpleJSON;
using System.Collections.Generic;

public class TokenBigFrame : MonoBehaviour 
{
    public UISlicedSprite TokenFrameShow;
    public TokenBigFrameState fun;
    public int TokenFrameIndex;
    public bool isStartTorunPic = false;
    public AudioSource AudioMusic;
    public enum TokenBigFrameState
    {
        Nuthing = 0,
        start = 1,
        run = 2,
        stop = 3,
        stopRun = 4,
    }
    public IEnumerator runPic()
    {
        // Cycles sprite names frame2001 through frame2009 at 0.08 s each, so one pass takes 0.72
        // s; the flag is checked only after each wait, so a stop takes effect within one step.
        int j = 1;
        while (isStartTorunPic)
        {

            TokenFrameShow.spriteName = "frame200" + j;

            yield return new WaitForSeconds(0.08f);
            j++;
            if (j == 10)
            {
                j = 1;
            }
        }
    }

    public IEnumerator StopAfterDelay()
    {
        yield return new WaitForSeconds(0.6f);
        isStartTorunPic = false;
        TokenFrameShow.enabled = false;
       
    }


    void Start ()
    {           
        // On simulated devices, indices 0, 1 and 2 move right by 8, 16 and 24, and each gets 14
        // added to its X scale.
        if (Globals.simulate5G || Globals.simulate4G || Globals.simulateIPad)
        {
            if (TokenFrameIndex == 2)
            {
                TokenFrameShow.transform.localPosition = new Vector3(TokenFrameShow.transform.localPosition.x + 24f, TokenFrameShow.transform.localPosition.y, TokenFrameShow.transform.localPosition.z);
                TokenFrameShow.transform.localScale = new Vector3(TokenFrameShow.transform.localScale.x + 14, TokenFrameShow.transform.localScale.y, TokenFrameShow.transform.localScale.z);

            }

            if (TokenFrameIndex == 1)
            {
                TokenFrameShow.transform.localPosition = new Vector3(TokenFrameShow.transform.localPosition.x +16f, TokenFrameShow.transform.localPosition.y, TokenFrameShow.transform.localPosition.z);
                TokenFrameShow.transform.localScale = new Vector3(TokenFrameShow.transform.localScale.x + 14, TokenFrameShow.transform.localScale.y, TokenFrameShow.transform.localScale.z);


            }
            if (TokenFrameIndex == 0)
            {
                TokenFrameShow.transform.localPosition = new Vector3(TokenFrameShow.transform.localPosition.x + 8, TokenFrameShow.transform.localPosition.y, TokenFrameShow.transform.localPosition.z);
                TokenFrameShow.transform.localScale = new Vector3(TokenFrameShow.transform.localScale.x + 14, TokenFrameShow.transform.localScale.y, TokenFrameShow.transform.localScale.z);

            }
        }
        TokenFrameShow.enabled = false;
	}
	
	void Update () 
    {
        // Each state is consumed by switching to stop. A run first stops the loop and any delayed
        // stop left from before, so one loop runs and no stale stop cuts it off.
        if (fun == TokenBigFrameState.run)
        {
            StopAllCoroutines();
            isStartTorunPic = true;
            AudioMusic.Play();
           
            StartCoroutine(runPic());
            fun = TokenBigFrameState.stop;
        }

        if (fun == TokenBigFrameState.stopRun)
        {
            fun = TokenBigFrameState.stop;
            // isStartTorunPic stays true during the delay, so frames keep cycling for 0.6 s before
            // the loop ends and the sprite is hidden.
            StartCoroutine(StopAfterDelay());
        }
	}

}
