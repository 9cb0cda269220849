/*
 * Handles the music slider and the music on/off button. The static musicOn flag is shared by all
 * instances. Globals.MusicVolume2 keeps the level from before the music was switched off, so the
 * button can restore it. Each switch logs a "music" event whose "from" value is "lobby" when
 * SoundOnOff.Settings1 is present and "table" otherwise.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;
using System.Linq;
using ArabicSupport;

public class MusicVolume : MonoBehaviour
{
	public	SoundOnOff SoundOnOff;

	public UISlicedSprite MessageIcon;
	
	//IOS
	public Dictionary<string, string> dict = new Dictionary<string, string>();

	//Android
	public Dictionary<string, string> dictAndroid = new Dictionary<string, string>();


	/// <summary>
	/// Static, so all MusicVolume instances share one music on/off state.
	/// </summary>
	static	public bool musicOn = true;

	void Start () 
	{	
		if(!dict.ContainsKey("opened"))
		{
			//IOS
			dict.Add("turned","null");
			dict.Add("from","null");
			//Android
			dictAndroid.Add("turned","null");
			dictAndroid.Add("from","null");
		}
		// The global flag lets only the first Start ever set the music to half volume. Later
		// instances keep the current level.
		if(!Globals.flagForMusicHalf)
		{
			Globals.flagForMusicHalf = true;
			OnSliderChange(0.5f);
		}
	}

	void Update () 
	{
	}

	void OnClick()
	{	
		// The button does nothing while MutedOn is false, that is, while both the music and
		// effects volumes are zero.
		if(Globals.MutedOn)
		{
			if(Globals.MusicVolume>0 && musicOn==true)
			{
	            MessageIcon.spriteName = "M_Icon@2x~ipad x";
				// The current level is saved before it is zeroed. For example, music at 0.8 stores
				// 0.8 in MusicVolume2, and the next click restores 0.8.
				Globals.MusicVolume2 = Globals.MusicVolume;
				this.SoundOnOff.AudioMusic.volume = 0;
				Globals.MusicVolume = 0;
				musicOn =false;
				dict = new Dictionary<string, string>();
				dictAndroid = new Dictionary<string, string>();
				if(SoundOnOff.Settings1!=null)
				{
					//IOS
					dict["turned"]="off";
					dict["from"]="lobby";
					//Android
					dictAndroid["turned"]="off";
					dictAndroid["from"]="lobby";
				}
				else
				{
					//IOS
					dict["turned"]="off";
					dict["from"]="table";
					//Android
					dictAndroid["turned"]="off";
					dictAndroid["from"]="table";
				}
				Localytics.tagEventWithAttributes("music",dictAndroid);
			}
			else
			{
				// This branch also runs when musicOn is true but the volume is already 0. It then
				// sets the music to whatever MusicVolume2 holds.
				MessageIcon.spriteName = "M_Icon@2x~ipad";
				SoundOnOff.AudioMusic.volume = Globals.MusicVolume2;
				Globals.MusicVolume = Globals.MusicVolume2;
				musicOn = true;
				dict = new Dictionary<string, string>();
				dictAndroid = new Dictionary<string, string>();
				
				if(SoundOnOff.Settings1!=null)
				{
					//IOS
					dict["turned"]="on";
					dict["from"]="lobby";
					//Android
					dictAndroid["turned"]="on";
					dictAndroid["from"]="lobby";
				}
				else
				{
					//IOS
					dict["turned"]="on";
					dict["from"]="table";
					//Android
					dictAndroid["turned"]="on";
					dictAndroid["from"]="table";
				}
				Localytics.tagEventWithAttributes("music",dictAndroid);
			}
		}
	}
	
	void OnSliderChange(float volume)
	{
		SoundOnOff.AudioMusic.volume = volume;
		Globals.MusicVolume = volume;
		// Any slider move marks the music as on again, even when the new value is 0.
		if(musicOn==false)
		{
			musicOn = true;
		}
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
		// The music icon is reset to its unmuted sprite only for a volume above zero. Moving the
		// slider to 0 leaves the icon as it was.
		if( Globals.MusicVolume>0)
		{
			MessageIcon.spriteName = "M_Icon@2x~ipad";
		}
	}



}
