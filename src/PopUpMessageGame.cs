using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;

/// <summary>
/// The slot table's message pop-up, the game-scene twin of PopUpMessage: it holds the message
/// being shown and the button that was pressed, and closes the message tokens.
/// </summary>
public class PopUpMessageGame : MonoBehaviour
{
	public MessageBO Message;
	public int ActionButtonId;
	public long Messageid;
	public bool isFaecbookLogin;
	public UITexture textureBackGround;
	public List<TextureToken> TextureTokens = new List<TextureToken>();

	public void SendEventsToLocalytics(Dictionary<string, string> dict, Dictionary<string, string> dictAndroid)
	{
		Prime31.Localytics.tagEventWithAttributes("popup", dictAndroid);
	}

	public IEnumerator Offfrompopup()
	{
		textureBackGround.enabled = false;
		foreach (TextureToken token in TextureTokens)
		{
			if (token != null)
			{
				Destroy(token.gameObject);
			}
		}
		TextureTokens.Clear();
		yield return new WaitForSeconds(0.01f);
	}

	public void LoginCallback(FBResult r)
	{
		FbDebug.Log("call login: " + FB.UserId);
	}
}
