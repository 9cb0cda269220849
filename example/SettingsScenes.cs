// The lobby's store, settings and slot info parts: the top bar's Buy Coins, the Settings window with
// its controls, and the info blocks of the nine machines.
using UnityEngine;

public static class SettingsScenes
{
	public static void AddToLobby(Menu menu)
	{
		// The top bar's Buy Coins opens the store.
		TopBackGround top = Scenes.Once<TopBackGround>("TopBackGround");
		top.BuyCoins = Engine.Make("BuyCoins", typeof(UISlicedSprite), typeof(GoStore), typeof(BoxCollider)).GetComponent<UISlicedSprite>();

		// The Settings window: its controls take clicks only while it is open (Settings1.coll); the
		// sliders send their value to the music and effects volumes; the popup's exit closes it.
		Settings1 settings = Scenes.Add<Settings1>("Settings1");
		settings.TurnMusicOffLabel = Scenes.Label("SoundLabel", "Sound");
		settings.MusicLabel = Scenes.Label("MusicLabel", "Music");
		settings.FXLabel = Scenes.Label("FxLabel", "Effects");
		settings.LabelPrivacy = Scenes.Label("PrivacyLabel", "Privacy");
		settings.LabelTC = Scenes.Label("TermsLabel", "Terms");
		settings.LabelRealHelp = Scenes.Label("HelpLabel", "Help");
		SoundOnOff sound = Scenes.Button<SoundOnOff>("SoundOnOff");
		sound.from = "settings";
		MusicVolume music = Scenes.Button<MusicVolume>("MusicVolume");
		settings.MusicSlider = music.gameObject.AddComponent<UISlider>();
		FxVolume fx = Scenes.Button<FxVolume>("FxVolume");
		settings.FxSlider = fx.gameObject.AddComponent<UISlider>();
		FullScreen fullScreen = Scenes.Button<FullScreen>("FullScreen");
		fullScreen.LogOutButton = fullScreen.collider;
		Privacy privacy = Scenes.Button<Privacy>("Privacy");
		privacy.PopupID = "Privacy";
		Terms terms = Scenes.Button<Terms>("Terms");
		terms.PopupID = "FromT&C";
		RealHelp help = Scenes.Button<RealHelp>("Help");
		help.PopupID = "RealHelp";
		settings.coll.AddRange(new Collider[] { sound.collider, music.collider, fx.collider, fullScreen.collider, privacy.collider, terms.collider, help.collider });

		// A machine's info button shows its block, which the lobby fills from getLevelInfo.
		Blocks blocks = Scenes.Add<Blocks>("Blocks");
		for (int level = 1; level <= 9; level++)
		{
			InfoBlock block = Scenes.Add<InfoBlock>("InfoBlock" + level);
			block.BlockID = level;
			blocks.infoBlock.Add(block);
			menu.iButtonButton[level - 1].GetComponent<iButton>().infoBlock = block;
		}
	}

	/// <summary>The table's sound button (no settings panel there): its effects are the reels', the win
	/// line's and the jackpot's sounds and the bet buttons' click sounds.</summary>
	public static void AddToTable(SlotMachine machine)
	{
		SoundOnOff sound = Scenes.Button<SoundOnOff>("SoundOnOff");
		sound.Settings1 = Scenes.None<Settings1>();
		foreach (Spinner reel in machine.Spinners)
		{
			reel.AudioStartSpin = Audio(sound, reel, "AudioStartSpin");
			reel.AudioSlotsSpin = Audio(sound, reel, "AudioSlotsSpin");
			reel.Audiostillmoving = Audio(sound, reel, "Audiostillmoving");
			reel.AudioFinalStop = Audio(sound, reel, "AudioFinalStop");
		}
		Scenes.Once<ShowWinLine>("ShowWinLine").AudioWinner = Audio(sound, machine, "AudioWinner");
		Scenes.Once<JackPot>("JackPot").Audiocashwining = Audio(sound, machine, "Audiocashwining");
		foreach (Collider button in machine.ButtonsBetCol)
		{
			sound.ChooseBetSound.Add(button.gameObject.AddComponent<UIButtonSound>());
		}
	}

	static AudioSource Audio(SoundOnOff sound, Component holder, string name)
	{
		AudioSource source = Scenes.Add<AudioSource>(name);
		source.transform.parent = holder.transform;
		sound.FxElements.Add(source);
		return source;
	}
}
