/*
 * Applies the effects slider value to all button sounds and effect AudioSources, stores it in
 * Globals.FxVolume and updates the sound icons.
 */
using UnityEngine;

public class FxVolume : MonoBehaviour 
{
	public	SoundOnOff SoundOnOff;

	void Start () 
	{	
	}

	void Update () 
	{	
	}

	void OnSliderChange(float volume)
	{
		foreach(UIButtonSound buttonSound in SoundOnOff.ChooseLevelSound)
		{
			buttonSound.volume = volume;
		}
		foreach(UIButtonSound buttonSound in SoundOnOff.ChooseBetSound)
		{
			buttonSound.volume = volume;
		}

		foreach(AudioSource FxElement in SoundOnOff.FxElements)
		{
			FxElement.volume = volume;
		}
		Globals.FxVolume = volume;
		// MutedOn is set true while either the effects or the music volume is above zero, and true
		// selects the sound-on icon. For example, effects at 0 and music at 0.5 still show
		// sound-on.
		if(Globals.FxVolume>0 ||  Globals.MusicVolume>0)
		{
			Globals.MutedOn = true;
		}
		else
		{
			Globals.MutedOn = false;
		}
		if(Globals.MutedOn)
		{
			this.SoundOnOff.soundon.spriteName = "soundOnIcon@2x~ipad";
			// Settings1 may be null, so its icon is updated only when it is present.
			if( this.SoundOnOff.Settings1  !=  null)
			{
				this.SoundOnOff.Settings1.SoundIcon.spriteName = "soundOnIcon@2x~ipad";
			}
		}
		else
		{
			this.SoundOnOff.soundon.spriteName = "soundOffIcon~ipad";
			if( this.SoundOnOff.Settings1  != null)
			{
				this.SoundOnOff.Settings1.SoundIcon.spriteName = "soundOffIcon~ipad";
			}
		}
	}
}
