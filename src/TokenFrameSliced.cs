/*
 * Loops a frame animation on a sliced sprite frame, driven by other code setting fun. Update
 * consumes run by starting runPic, and stopRun by clearing the flag at once without hiding the
 * sprite, so the last frame shown stays visible. Start shifts the frame on simulated devices and
 * hides it.
 */
using UnityEngine;
using System.Collections;
using AssemblyCSharp;
using SimpleJSON;
using System.Collections.Generic;

public class TokenFrameSliced : MonoBehaviour 
{
    public UISlicedSprite TokenFrameShow;
    public TokenFrameState fun;
    public int TokenFrameIndex;
    public bool isStartTorunPic = false;

    public enum TokenFrameState
    {
        Nuthing = 0,
        start = 1,
        run = 2,
        stop = 3,
        stopRun = 4,
    }


    public IEnumerator runPic()
    {
        // j runs 1 to 23, giving frame1_0001 up to frame1_00023 since the number is appended
        // without padding; 23 frames at 0.08 s make a 1.84 s pass.
        int j = 1;
        while (isStartTorunPic)
        {

            TokenFrameShow.spriteName = "frame1_000" + j;
            
            yield return new WaitForSeconds(0.08f);
            j++;
            if (j == 24)
            {
                j = 1;
            }
        }
    }


	void Start () 
    {
        if (Globals.simulate5G || Globals.simulate4G || Globals.simulateIPad)
        {
            // Indices five apart share an offset, so 2, 7 and 12 all move right by 8; the five
            // offsets in order are -6, +3, +8, +13 and +24.
            if (TokenFrameIndex == 0 || TokenFrameIndex == 5 || TokenFrameIndex == 10)
            {
                TokenFrameShow.transform.localPosition = new Vector3(TokenFrameShow.transform.localPosition.x - 6f, TokenFrameShow.transform.localPosition.y, TokenFrameShow.transform.localPosition.z);
            }

            if (TokenFrameIndex == 1 || TokenFrameIndex == 6 || TokenFrameIndex == 11)
            {
                TokenFrameShow.transform.localPosition = new Vector3(TokenFrameShow.transform.localPosition.x + 3f, TokenFrameShow.transform.localPosition.y, TokenFrameShow.transform.localPosition.z);


            }
            if (TokenFrameIndex == 2 || TokenFrameIndex == 7 || TokenFrameIndex == 12)
            {
                TokenFrameShow.transform.localPosition = new Vector3(TokenFrameShow.transform.localPosition.x + 8, TokenFrameShow.transform.localPosition.y, TokenFrameShow.transform.localPosition.z);

            }


            if (TokenFrameIndex == 3 || TokenFrameIndex == 8 || TokenFrameIndex == 13)
            {
                TokenFrameShow.transform.localPosition = new Vector3(TokenFrameShow.transform.localPosition.x + 13f, TokenFrameShow.transform.localPosition.y, TokenFrameShow.transform.localPosition.z);


            }


            if (TokenFrameIndex == 4 || TokenFrameIndex == 9 || TokenFrameIndex == 14)
            {
                TokenFrameShow.transform.localPosition = new Vector3(TokenFrameShow.transform.localPosition.x + 24f, TokenFrameShow.transform.localPosition.y, TokenFrameShow.transform.localPosition.z);

            }
        }
        TokenFrameShow.enabled = false;
	}
	
	void Update () 
    {
        if (fun == TokenFrameState.run)
        {
            isStartTorunPic = true;
            StartCoroutine(runPic());
            fun = TokenFrameState.stop;
        }

        if (fun == TokenFrameState.stopRun)
        {
            fun = TokenFrameState.stop;
            // The running loop ends after its current 0.08 s wait.
            isStartTorunPic = false;
        }
	}

}
