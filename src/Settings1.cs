/*
 * Hides every settings widget, slider and listed collider when the object starts, so the panel
 * begins invisible and does not react to input. Nothing in this class shows them again; the fields
 * are public so that other components can turn the parts back on.
 */
using UnityEngine;
using System.Collections.Generic;
 public class Settings1 : MonoBehaviour {

	public UILabel FXLabel;
	public UILabel MusicLabel;
	public UISprite BackgroundFx;
	public UISprite ForegroundFx;
	public UISprite ThumbFx;
	public UISprite BackgroundMusic;
	public UISprite ForegroundMusic;
	public UISprite ThumbMusic;
	public UISlider MusicSlider;
	public UISlider FxSlider;
	public UISlicedSprite SoundIcon;
	public UISprite SoundTopButton;

	public UILabel TurnMusicOffLabel;

	public	UISprite SpritePlan;
	public	UILabel LabelPlan;
	public	UISprite SpriteToturial;
	public	UILabel LabelToturial;
	public	UISprite SpriteTC;
	public	UILabel LabelTC;
	public	UISprite SpriteRealHelp;
	public	UILabel LabelRealHelp;
	public	UISprite SpritePrivacy;
	public	UILabel LabelPrivacy;

	public List<Collider> coll = new List<Collider> ();

	// Use this for initialization
	void Start () {
		FXLabel.enabled = false;
		MusicLabel.enabled = false;
		BackgroundFx.enabled = false;
		ForegroundFx.enabled = false;
		ThumbFx.enabled = false;
		BackgroundMusic.enabled = false;
		ForegroundMusic.enabled = false;
		ThumbMusic.enabled = false;
		MusicSlider.enabled = false;
		FxSlider.enabled = false;
		SoundIcon.enabled = false;
		SoundTopButton.enabled = false;
		TurnMusicOffLabel.enabled = false;
		SpritePlan.enabled = false;
		SpriteToturial.enabled = false;
		LabelPlan.enabled = false;
		LabelToturial.enabled = false;
		SpriteTC.enabled = false;
		LabelTC.enabled = false;
		SpriteRealHelp.enabled = false;
		LabelRealHelp.enabled = false;
		SpritePrivacy.enabled = false;
		LabelPrivacy.enabled = false;

		// Each collider in coll is disabled. An empty list disables nothing, and those colliders
		// keep receiving clicks.
		foreach (var col in coll) {
			col.enabled = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
