// The scene table of the start, messages part: the lobby's message window (PopUpMessage) with the
// prefabs of its buttons, and the time bonus button with its labels.
using UnityEngine;

public static class MessagesScenes
{
	public static void AddToLobby(Menu menu)
	{
		// The message window shows the message's picture behind its buttons once it has come.
		PopUpMessage popUp = Scenes.Add<PopUpMessage>("PopUpMessage");
		popUp.textureBackGround = Scenes.Add<UITexture>("MessagePicture");
		popUp.textureBackGround.enabled = false;
		menu.PopUpMessage = popUp;

		// A button of a message: a spot that takes a click, its picture (which takes the click too)
		// and its text, each made from its prefab. The table's pop-ups are not in the lobby.
		TextureToken token = Engine.MakePrefab("MessageButton", typeof(TextureToken), typeof(BoxCollider)).GetComponent<TextureToken>();
		token.ColButton = token.collider;
		token.PopUpGame = Scenes.None<PopUpGame>();
		token.PopUpMessageGame = Scenes.None<PopUpMessageGame>();
		token.uICheckboxToken = Scenes.None<UICheckboxToken>();
		token.TextureButton = Engine.MakePrefab("MessageButtonPicture", typeof(UITextureToken), typeof(UITexture), typeof(BoxCollider)).GetComponent<UITextureToken>();
		token.TextureButton.UITextureTexture = token.TextureButton.GetComponent<UITexture>();
		token.TextureButton.textureToken = token;
		token.uILabelToken = Engine.MakePrefab("MessageText", typeof(UILabelToken), typeof(UILabel)).GetComponent<UILabelToken>();
		token.uILabelToken.Label = token.uILabelToken.GetComponent<UILabel>();
		popUp.TextureTokenPrefab = token;

		// The time bonus counts down to its collect.
		TimeBonus timeBonus = Scenes.Button<TimeBonus>("TimeBonus");
		timeBonus.BackgroundButton = timeBonus.gameObject.AddComponent<UIButton>();
		timeBonus.numberBONUSLabel = Scenes.Add<UILabel>("TimeBonusTime");
		timeBonus.TIMEBONUSLabel = Scenes.Add<UILabel>("TimeBonusTitle");
		timeBonus.TIMEBONUSLabel.text = "TIME BONUS";
	}
}
