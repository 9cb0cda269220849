// The scene table of the start, tutorial part: the lobby's tutorial prompt with its buttons and the
// settings' tutorial entry; at the table, the tutorial's Continue button.

public static class TutorialScenes
{
	/// <summary>The prompt: its texts, "Start Now" (also "Reconnect" when the connection is lost)
	/// and "Later"; and the settings window's tutorial entry, which shows the prompt again.</summary>
	public static void AddToLobby(Menu menu)
	{
		menu.SpriteBackGround = Scenes.Add<UISprite>("TutorialBackground");
		menu.Spritemark = Scenes.Add<UISprite>("TutorialMark");
		menu.LabelTotWelcome = Scenes.Add<UILabel>("TutorialWelcome");
		menu.LabelTotWelcome.text = "WELCOME!";
		menu.LabelTot = Scenes.Add<UILabel>("TutorialText");

		StartToturial start = Scenes.Button<StartToturial>("TutorialStart");
		start.id = "start";
		menu.StartToturial = start;
		menu.LabelstartCol = start.collider;
		menu.Spritestart = Scenes.Child<UISprite>(start, "TutorialStartSprite");
		menu.Labelstart = Scenes.Child<UILabel>(start, "TutorialStartLabel");
		menu.Labelstart.text = "Start Now";

		StartToturial later = Scenes.Button<StartToturial>("TutorialLater");
		later.id = "later";
		menu.LabelLaterCol = later.collider;
		menu.SpriteLater = Scenes.Child<UISprite>(later, "TutorialLaterSprite");
		menu.LabelLater = Scenes.Child<UILabel>(later, "TutorialLaterLabel");
		menu.LabelLater.text = "Later";

		Settings1 settings = Scenes.Once<Settings1>("Settings1");
		ToturialButton help = Scenes.Button<ToturialButton>("Tutorial");
		settings.coll.Add(help.collider);
		settings.SpriteToturial = Scenes.Child<UISprite>(help, "TutorialSprite");
		settings.LabelToturial = Scenes.Child<UILabel>(help, "TutorialLabel");
		settings.LabelToturial.text = "Tutorial";
	}

	/// <summary>The Continue button of the tutorial's steps, with its sprite; it takes no click until
	/// a step shows it.</summary>
	public static void AddToTable(SlotMachine machine)
	{
		PopUpGame popUpGame = Scenes.Once<PopUpGame>("PopUpGame");
		ContinueButton next = Scenes.Button<ContinueButton>("Continue");
		next.collider.enabled = false;
		popUpGame.SpriteContinueCol = next.collider;
		popUpGame.SpriteContinue = Scenes.Child<UISprite>(next, "ContinueSprite");
		// The hand's line 25 is set by the tutorial's steps: empty in the scene.
		Scenes.Once<Hand>("Hand").lineToken25 = Scenes.None<LineToken>();
	}
}
