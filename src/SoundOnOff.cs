/*
 * Turns game sound on and off from a button. A click flips the muted flag and sets the music
 * source and every listed effect sound either to 0 or to the Globals volumes. It also swaps the
 * on/off icon here, and on Settings1 if one is linked, then sends a Localytics event. Other code
 * can set state to start or stop instead; the next Update applies that once and returns to Idle.
 * Whether Settings1 is set, together with the from field, decides which event and which attributes
 * are sent.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundOnOff : MonoBehaviour {

    public UISlicedSprite soundon;
    public Settings1 Settings1;
    public AudioSource AudioMusic;

    /// <summary>
    /// Event attributes. OnClick replaces both dictionaries with new ones on every click.
    /// </summary>
    public  Dictionary<string,string> dict = new Dictionary<string, string>();
    public Dictionary<string, string> dictAndroid = new Dictionary<string, string>();

  
    /// <summary>
    /// Button sounds that follow the effects volume, alongside the FxElements sources.
    /// </summary>
    public List<UIButtonSound> ChooseLevelSound = new List<UIButtonSound>();
    public List<UIButtonSound> ChooseBetSound = new List<UIButtonSound>();
    public List<AudioSource> FxElements = new List<AudioSource>();

    public State state;
    public Trigger trigger;

    /// <summary>
    /// True after a click has muted the sound. Update's start and stop do not change it, so the
    /// next click still toggles from this value.
    /// </summary>
    public bool muted;

    /// <summary>
    /// Only the value "settings" changes the event sent. Any other value counts as lobby when
    /// Settings1 is set.
    /// </summary>
    public string from = string.Empty;

    void Start()
    {
        // Add throws on a key that is already present, so the seed entries are added only when
        // "opened" is missing.
        if (!dict.ContainsKey("opened"))
        {
            dict.Add("opened", "null");
            dictAndroid.Add("opened", "null");
            dict.Add("sound&music", "null");
            dictAndroid.Add("sound&music", "null");

          }
    }

    void Update()
    {

        // start restores volumes from Globals.MusicVolume and Globals.FxVolume as they stand now
        // and shows the sound-on icon. Setting state back to Idle makes this run once per request.
        if (state == State.start)
        {

            AudioMusic.volume = Globals.MusicVolume;
            foreach (UIButtonSound s in ChooseLevelSound)
            {
                s.volume = Globals.FxVolume;
            }
            foreach (UIButtonSound s in ChooseBetSound)
            {
                s.volume = Globals.FxVolume;
            }
            foreach (AudioSource s in FxElements)
            {
                s.volume = Globals.FxVolume;
            }
            soundon.spriteName = "soundOnIcon@2x~ipad";
            if (Settings1 != null)
                Settings1.SoundIcon.spriteName = "soundOnIcon@2x~ipad";
            state = State.Idle;
        }

        // stop sets the same sources to 0 and shows the sound-off icon, also only once per
        // request.
        if (state == State.stop)
        {
            AudioMusic.volume = 0;
            foreach (UIButtonSound s in ChooseLevelSound)
            {
                s.volume = 0;
            }
            foreach (UIButtonSound s in ChooseBetSound)
            {
                s.volume = 0;
            }
            foreach (AudioSource s in FxElements)
            {
                s.volume = 0;
            }
            soundon.spriteName = "soundOffIcon~ipad";
            if (Settings1 != null)
                Settings1.SoundIcon.spriteName = "soundOffIcon~ipad";
            state = State.Idle;
        }
    }

    public enum State
    {
        Idle,
        start,
        stop
    }

    /// <summary>
    /// OnClick is the only value, and the click handler does nothing unless trigger holds it.
    /// </summary>
    public enum Trigger
    {
        OnClick
    }

    /// <summary>
    /// Private, so it is reached by name through Unity message sending. It does nothing while the
    /// component is disabled.
    /// </summary>
    private void OnClick()
    {

        if (enabled)
        {
            if (trigger == SoundOnOff.Trigger.OnClick)
            {

                // When sound is playing, this branch mutes it: volumes go to 0 and muted becomes
                // true. Globals.MutedOn is set to false here and to true in the unmuting branch.
                if (muted == false)
                {
                    Globals.MutedOn = false;
                    AudioMusic.volume = 0;
                    foreach (UIButtonSound s in ChooseLevelSound)
                    {
                        s.volume = 0;
                    }
                    foreach (UIButtonSound s in ChooseBetSound)
                    {
                        s.volume = 0;
                    }
                    foreach (AudioSource s in FxElements)
                    {
                        s.volume = 0;
                    }
                    muted = true;
                    soundon.spriteName = "soundOffIcon~ipad";

                    // New dictionaries keep attributes from an earlier event, such as "turned" or
                    // "opened", out of this one.
                    dict = new Dictionary<string, string>();
                    dictAndroid = new Dictionary<string, string>();                        


                    // A linked Settings1 means the lobby. If from is "settings", a "settings"
                    // event is sent with opened and sound&music; otherwise a "sound" event is sent
                    // from lobby. With no Settings1, a "sound" event is sent from table.
                    if (Settings1 != null)
                    {
                        //settings tag

                        if (from == "settings")
                        {
                            dict["opened"] = "null";
                            dictAndroid["opened"] = "null";
                            dict["sound&music"] = "off";
                            dictAndroid["sound&music"] = "off";
                            Prime31.Localytics.tagEventWithAttributes("settings", dictAndroid);                           
                        }
                        else
                        {
                            dict["turned"] = "off";
                            dictAndroid["turned"] = "off";
                            dict["from"] = "lobby";
                            dictAndroid["from"] = "lobby";
                            Prime31.Localytics.tagEventWithAttributes("sound", dictAndroid);
                        }


                        Settings1.SoundIcon.spriteName = "soundOffIcon~ipad";
                    }
                    else 
                    {
                        //table tag

                        dict["turned"] = "off";
                        dictAndroid["turned"] = "off";
                        dict["from"] = "table";
                        dictAndroid["from"] = "table";
                        Prime31.Localytics.tagEventWithAttributes("sound", dictAndroid);
                    }

                   
                }
                else
                {
                    // Unmuting reads the volumes from Globals at this moment, so changes made to
                    // them while muted take effect here.
                    Globals.MutedOn = true;
                    AudioMusic.volume = Globals.MusicVolume;
                    foreach (UIButtonSound s in ChooseLevelSound)
                    {
                        s.volume = Globals.FxVolume;
                    }
                    foreach (UIButtonSound s in ChooseBetSound)
                    {
                        s.volume = Globals.FxVolume;
                    }
                    foreach (AudioSource s in FxElements)
                    {
                        s.volume = Globals.FxVolume;
                    }
                    muted = false;
                    soundon.spriteName = "soundOnIcon@2x~ipad";

                    // Same rebuild and event choice as the muting branch, with "on" in place of
                    // "off".
                    dict = new Dictionary<string, string>();
                    dictAndroid = new Dictionary<string, string>();
                    if (Settings1 != null)
                    {
                        //settings tag

                        if (from == "settings")
                        {
                            dict["opened"] = "null";
                            dictAndroid["opened"] = "null";
                            dict["sound&music"] = "on";
                            dictAndroid["sound&music"] = "on";

                            Prime31.Localytics.tagEventWithAttributes("settings", dictAndroid);
                        }
                        else
                        {

                            dict["turned"] = "on";
                            dictAndroid["turned"] = "on";
                            dict["from"] = "lobby";
                            dictAndroid["from"] = "lobby";
                            Prime31.Localytics.tagEventWithAttributes("sound", dictAndroid);
                        }


                        Settings1.SoundIcon.spriteName = "soundOnIcon@2x~ipad";
                    }
                    else
                    {
                        //table tag

                        dict["turned"] = "on";
                        dictAndroid["turned"] = "on";
                        dict["from"] = "table";
                        dictAndroid["from"] = "table";
                        Prime31.Localytics.tagEventWithAttributes("sound", dictAndroid);

                    }



                }
            }
        }
    }

}
