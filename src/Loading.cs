using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour 
{
	public UISlicedSprite ShowLoading;

	private int currentFrame;
    public float FPS;
    public float secondToWait;
	
    public bool Loop;

    	public enum LoginState
	{
		Nuthing,
		Login,
		predLoder,
		Press
		
	}
	
	public LoginState fun;
	private bool isLoadStarted;
	
	// Use this for initialization
	void Start () 
	{
	}

    /// <summary>
    /// Cycles sprites "c01" to "c08" forever. The modulo 9 wraps to 0, which is skipped, so "c00"
    /// only appears if currentFrame starts at 0.
    /// </summary>
    private IEnumerator CycleFrames()
    {
        while (true)
        {
            ShowLoading.spriteName = "c0" + currentFrame;
            currentFrame++;
            currentFrame = currentFrame % 9;
            
            if ( currentFrame == 0 )
            {
                currentFrame = 1;                
            }

            yield return new WaitForSeconds(secondToWait);
        }

    }
	// Update is called once per frame
	
	void Update () 
	{
		// predLoder sets the frame rate and moves to Login. Login starts the loop once and moves
		// on to Press so it is not restarted every frame.
		if (fun == LoginState.predLoder)
        {
            ShowLoading.transform.localPosition = new Vector3(-9, -127, 0);
            currentFrame = 1;
            // Delay per frame is 1/FPS, e.g. FPS 12 gives about 0.083 s. FPS 0 gives infinity and
            // the animation never advances.
            secondToWait = 1.0f / FPS;
			fun=LoginState.Login;

        }

		if (fun == LoginState.Login)
        {
			fun=LoginState.Press;
			StartCoroutine(CycleFrames());
        }
	}
	
    /// <summary>
    /// Plays frames 1 to 8 once per pass, rescheduling itself. With Loop set, the first pass that
    /// reaches frame 9 frees unused assets and starts loading the "Login" scene, then it keeps
    /// playing.
    /// </summary>
    private IEnumerator Animate()
    {
		bool stop = false;
        if ( currentFrame >= 9 )
        {
            if (!Loop)
            {

				stop = true;
            }
            else
            {
                currentFrame = 1;
				// The clean up and the load start once; later passes only animate.
				if (!isLoadStarted)
				{
					isLoadStarted = true;
					// clean all the Textures in the archive cach
					System.GC.Collect();
					Resources.UnloadUnusedAssets();
					StartCoroutine(waitToloadLevel());
				}
            }
        }

        yield return new WaitForSeconds(secondToWait);
        // Without Loop the animation stops on frame 8; there is no frame 9.
        if (stop)
        {
            yield break;
        }
        ShowLoading.spriteName = "c0" + currentFrame;
        currentFrame++;
		if (!stop) {
			StartCoroutine (Animate ());
		}

    }
	
	IEnumerator waitToloadLevel()
	{
		// The short wait lets the unload and GC finish a frame before the async load starts.
		yield return new WaitForSeconds(0.01f);
		Application.LoadLevelAsync("Login");
	}
	

	public void invoker(){

			currentFrame = 1;
            secondToWait = 1.0f / FPS;
            StartCoroutine(Animate());


	}
	
	void Press()
	{
	
		ShowLoading.transform.localPosition = new Vector3(-9, -127, 0);
			invoker();
	}
	
}
