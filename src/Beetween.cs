/*
 * Animates a loader sprite and fills a progress bar, then frees unused assets and loads the Menu
 * scene asynchronously. Animate reschedules itself as a new coroutine after each frame, and Update
 * adds 0.01 to the bar per rendered frame.
 */
using UnityEngine;
using System.Collections;

public class Beetween : MonoBehaviour
{
	public UISprite ShowLoader;
	public float FPS;
	public float secondToWait;
	public bool Loop;
	private int currentFrame;
	public UISprite BackgroundPro;
	public UISprite ForegroundPro;
	public UISprite SpritePro;
	public int start = 0;

	void Start (){
		currentFrame = 1;
		// For example, FPS 10 gives 0.1 s per frame.
		secondToWait = 1f/FPS;
		StartCoroutine(Animate());
	}

	void Update(){
		if (start == 0) {
			start++;
			ForegroundPro.fillAmount = 0f;
		}
		
		if (ForegroundPro.fillAmount <= 1.0f)
			ForegroundPro.fillAmount += 0.01f; // update progress bar


	}

	private IEnumerator Animate(){
		bool stop = false;
		// A call that starts at frame 4 or later either ends the cycle after that frame, when Loop
		// is off, or starts the Menu load.
		if (currentFrame >= 4)
		{
			if (!Loop)
			{
				stop = true;
			}
			else
			{
				System.GC.Collect();
				Resources.UnloadUnusedAssets();
				StartCoroutine (waitToloadLevel ());
			}
		}

		yield return new WaitForSeconds(secondToWait);
		ShowLoader.spriteName = "logoAnim0"+ currentFrame + "@2x~iphone";
		currentFrame++;
		// After frame 7 the counter becomes 8 % 8 = 0, which is then reset to 1, so frames cycle
		// from 1 to 7.
		currentFrame = currentFrame%8;
		if (currentFrame == 0)
		{
			currentFrame = 1;
		}
		if (!stop)
			StartCoroutine(Animate());
	}

	private IEnumerator waitToloadLevel(){
		yield return new WaitForSeconds(0.01f);
		Application.LoadLevelAsync("Menu");
		NGUITools.Destroy (this);
	}
	
}
