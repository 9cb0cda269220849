/*
 * Adjusts some button sprites once at startup and makes the SpinLabel sprite pulse in size. In
 * Start, when Globals.simulate5G is set, four sprites are widened and five are moved right. Update
 * polls SpinLabel's sprite name. When it matches one specific name and no pulse is running, Update
 * raises startAnimation, and the next Update clears the flag and starts runPic. runPic then grows
 * and shrinks the label for as long as isStartTorunPic stays true.
 */
using UnityEngine;
using System.Collections;

public class ButtonsHide : MonoBehaviour {
	public bool startAnimation;
	public UISprite  betbutton;
	public UISprite  SpinLabel;
	public UISprite  AutoSelect;
	public UISprite  Clear;
	public UISprite  SlicedSprite;
	public Vector3 vector;
	public bool isStartTorunPic;


	public Vector3  _vector
	{
		get
		{
			return vector;
		}
		set
		{
			vector = value;
		}
	}
	
	// Use this for initialization
	void Start () {
		if (Globals.simulate5G) {
			betbutton.transform.localScale = new Vector3 (betbutton.transform.localScale.x + 10.0f, betbutton.transform.localScale.y, betbutton.transform.localScale.z);
			AutoSelect.transform.localScale = new Vector3 (AutoSelect.transform.localScale.x + 35.0f, AutoSelect.transform.localScale.y, AutoSelect.transform.localScale.z);
			Clear.transform.localScale = new Vector3 (Clear.transform.localScale.x + 35.0f, Clear.transform.localScale.y, Clear.transform.localScale.z);
			SlicedSprite.transform.localScale = new Vector3 (SlicedSprite.transform.localScale.x + 35.0f, SlicedSprite.transform.localScale.y, SlicedSprite.transform.localScale.z);


			betbutton.transform.localPosition = new Vector3 (betbutton.transform.localPosition.x+4.0f, betbutton.transform.localPosition.y, betbutton.transform.localPosition.z);
			SpinLabel.transform.localPosition = new Vector3 (SpinLabel.transform.localPosition.x + 4.0f, SpinLabel.transform.localPosition.y, SpinLabel.transform.localPosition.z);
			AutoSelect.transform.localPosition = new Vector3 (AutoSelect.transform.localPosition.x + 5.0f, AutoSelect.transform.localPosition.y, AutoSelect.transform.localPosition.z);
			Clear.transform.localPosition = new Vector3 (Clear.transform.localPosition.x + 5.0f, Clear.transform.localPosition.y, Clear.transform.localPosition.z);
			SlicedSprite.transform.localPosition = new Vector3 (SlicedSprite.transform.localPosition.x + 5.0f, SlicedSprite.transform.localPosition.y, SlicedSprite.transform.localPosition.z);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// startAnimation is cleared before StartCoroutine, so each true value starts exactly one
		// runPic. Setting it from outside also starts a pulse.
		if (startAnimation) {
			startAnimation = false;
			StartCoroutine(runPic());
		}

		// runPic sets isStartTorunPic itself, so this check stops re-arming once a pulse has
		// begun.
		if(SpinLabel.spriteName == "photo1-a-11"&& !isStartTorunPic){
			startAnimation = true;
		}

	}

	public IEnumerator runPic(){
		isStartTorunPic = true;
		float y = SpinLabel.transform.localScale.y;
		float x = SpinLabel.transform.localScale.x;
		// The bounds come from the scale at the moment runPic starts. With y = 85 the label climbs
		// 85, 93 … 181, then 189 is clamped to 185 and the direction flips. On the way down 81 is
		// clamped back to 85. A full cycle is 26 ticks of 0.04 s, about 1.04 s.
		float End = y+100.0f;
		float EndX =x + 100.0f;
		float Step = 8.0f;
		float StepX = 8.0f;
		bool isUp = true; 


		while (isStartTorunPic) {
			float newY = SpinLabel.transform.localScale.y;
			float newX = SpinLabel.transform.localScale.x;

			if(isUp)
			{
				newY +=Step;
				newX +=StepX;
				if(newY >= End){
					newY = End;
					newX = EndX;
					isUp = false;
				}
			}else
			{
				newY -=Step;
				newX -=StepX;
				// Only y is tested against the bounds; x is snapped to its own bound on the same
				// tick, so the two axes stay in step.
				if(newY <= y){
					newY = y;
					newX = x;
					isUp = true;
				}
			}

			SpinLabel.transform.localScale = new Vector3(newX,newY,SpinLabel.transform.localScale.z);
			yield return new WaitForSeconds(0.04f);
		}
		// After the loop the scale is set to fixed values, not to the x and y captured at the
		// start.
		SpinLabel.transform.localScale = new Vector3(276,85,0.0f);
	}
}
