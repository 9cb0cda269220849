using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;

/// <summary>
/// The slot table's message pop-up, the game-scene twin of PopUpMessage: it shows the messages that
/// reach Globals.Messages at the table, one at a time, with their action buttons (TextureToken),
/// which answer the server and close it.
/// </summary>
public class PopUpMessageGame : MonoBehaviour
{
	public TextureToken TextureTokenPrefab;
	public UITexture textureBackGround;
	public State state;
	public MessageBO Message;
	public bool isBackGroundDane;
	public bool isRaun;
	public List<TextureToken> TextureTokens = new List<TextureToken>();
	public PopUpGame PopUpGame;
	public Dictionary<string, string> dict = new Dictionary<string, string>();
	public Dictionary<string, string> dictAndroid = new Dictionary<string, string>();
	public int ActionButtonId;
	public long Messageid;
	public bool isFaecbookLogin;

	public delegate void GetPic(TextureToken t, Texture2D pic);

	public enum State
	{
		Idle, start, picUplode, stop
	}

	void Start()
	{
		textureBackGround.enabled = false;
	}

	public void SendEventsToLocalytics(Dictionary<string, string> dict, Dictionary<string, string> dictAndroid)
	{
		Prime31.Localytics.tagEventWithAttributes("popup", dictAndroid);
	}

	void Update()
	{
		// As in the lobby, a message's Facebook connect is answered with the player's Facebook id
		// once his profile has brought it.
		if (isFaecbookLogin && Globals.facebookID != string.Empty)
		{
			isFaecbookLogin = false;
			responseMessage(Globals.facebookID, ActionButtonId, Messageid);
		}

		// As in the lobby, messages are shown one at a time; the head of the queue is taken as it
		// is shown, and isRaun holds the next one until this one closes.
		if (Globals.Tototurial == 1 && !isRaun && Globals.Messages.Count > 0)
		{
			isRaun = true;
			Message = Globals.Messages[0];
			Globals.Messages.RemoveAt(0);
			state = State.start;
		}

		if (state == State.start)
		{
			dict = new Dictionary<string, string>();
			dictAndroid = new Dictionary<string, string>();
			dict["name"] = Message.MessageTitle;
			dictAndroid["name"] = Message.MessageTitle;
			dict["action"] = "opened";
			dictAndroid["action"] = "opened";
			SendEventsToLocalytics(dict, dictAndroid);

			isBackGroundDane = false;
			StartCoroutine(GetTextureBack(Message.Picture));
			TextureTokens.Clear();
			foreach (ActionButtonBO action in Message.Action)
			{
				if (!action.IsCheckBox)
				{
					AddToken(action, Message.MessageID);
				}
			}
			state = State.picUplode;
		}

		if (isBackGroundDane && state == State.picUplode)
		{
			state = State.Idle;
			foreach (TextureToken item in TextureTokens)
			{
				if (item.uILabelToken != null)
				{
					item.uILabelToken.Label.enabled = true;
				}
				if (item.TextureButton != null)
				{
					item.TextureButton.UITextureTexture.enabled = true;
				}
			}
			textureBackGround.enabled = true;
		}
	}

	/// <summary>
	/// One action of the message: a text label for the text types, a picture button when it has a
	/// picture, and the token itself, which takes the click.
	/// </summary>
	public void AddToken(ActionButtonBO ActionButton, long Messageid)
	{
		TextureToken token = Instantiate(TextureTokenPrefab) as TextureToken;
		token.transform.parent = transform;
		token.PopUpMessageGame = this;
		token.PopUpGame = PopUpGame;
		token.ActionButton = ActionButton;
		token.Messageid = Messageid;

		if (ActionButton.actionType == ActionButtonBO.ActionType.Text || ActionButton.actionType == ActionButtonBO.ActionType.TextPic)
		{
			token.uILabelToken.Label.text = ActionButton.MessageTitle;
			token.uILabelToken.Label.transform.localPosition = new Vector3(float.Parse(ActionButton.X), float.Parse(ActionButton.Y), float.Parse(ActionButton.Z));
			token.uILabelToken.Label.enabled = false;
			token.ColButton.enabled = false;
		}
		else
		{
			token.uILabelToken.Label.enabled = false;
			token.uILabelToken = null;
		}

		if (ActionButton.Picture != string.Empty && ActionButton.Picture != null)
		{
			token.TextureButton.UITextureTokenCol = token.TextureButton.collider;
			token.TextureButton.textureToken = token;
			token.TextureButton.UITextureTexture.enabled = false;
			token.TextureButton.transform.localPosition = new Vector3(float.Parse(ActionButton.X), float.Parse(ActionButton.Y), float.Parse(ActionButton.Z));
			token.TextureButton.transform.localScale = new Vector3(float.Parse(ActionButton.ScaleX), float.Parse(ActionButton.ScaleY), token.transform.localScale.z);
			StartCoroutine(getUrL(ActionButton.Picture, GetTexture, token));
		}
		else
		{
			token.TextureButton.enabled = false;
			token.TextureButton = null;
		}
		if (ActionButton.actionType == ActionButtonBO.ActionType.Pic && token.TextureButton != null)
		{
			token.ColButton.enabled = false;
			token.TextureButton.UITextureTokenCol.enabled = false;
		}
		TextureTokens.Add(token);
	}

	public IEnumerator getUrL(string Url, GetPic Callback, TextureToken t)
	{
		WWW www = new WWW(Url);
		yield return www;
		if (www.error == null && Callback != null && t != null)
		{
			Callback(t, www.texture);
		}
		www.Dispose();
	}

	public void GetTexture(TextureToken t, Texture2D pic)
	{
		Shader shaderInResources = Shader.Find("Unlit/Transparent Colored");
		if (shaderInResources != null && t.TextureButton != null)
		{
			Material m = new Material(shaderInResources);
			m.mainTexture = pic;
			t.TextureButton.UITextureTexture.material = m;
		}
	}

	IEnumerator GetTextureBack(string PictureUrl)
	{
		WWW www = new WWW(PictureUrl);
		yield return www;
		Shader shaderInResources = Shader.Find("Unlit/Transparent Colored");
		if (shaderInResources != null)
		{
			Material m = new Material(shaderInResources);
			m.mainTexture = www.texture;
			textureBackGround.material = m;
		}
		isBackGroundDane = true;
	}

	/// <summary>
	/// Closes the message: its tokens go at once, and the next message may show.
	/// </summary>
	public IEnumerator Offfrompopup()
	{
		textureBackGround.enabled = false;
		while (TextureTokens.Count > 0)
		{
			TextureToken token = TextureTokens[0];
			TextureTokens.RemoveAt(0);
			if (token.uILabelToken != null)
			{
				token.uILabelToken.isDateTimeLabel = false;
			}
			NGUITools.DestroyImmediate(token.gameObject);
		}
		Message.Action.Clear();
		isRaun = false;
		yield return new WaitForSeconds(0.01f);
	}

	public void responseMessage(string msgBody, int ActionButtonID, long Messageid)
	{
		string url = "https://game-server.example/ashtestwebservice/MessageHandler.ashx?Op=responseMessage&Session=" + Globals.client.Session.ToString()
			+ "&MessageId=" + Messageid + "&ActionButtonID=" + ActionButtonID + "&msgBody=" + msgBody;
		StartCoroutine(Globals.client.getUrL(url, null));
	}

	public void LoginCallback(FBResult r)
	{
		FbDebug.Log("call login: " + FB.UserId);
		FB.API("/me?fields=id,first_name,name,gender,picture", Facebook.HttpMethod.GET, APICallback);
	}

	/// <summary>
	/// The profile of the player who connected: his Facebook id and name.
	/// </summary>
	private void APICallback(FBResult r)
	{
		Dictionary<string, string> profile = FBUtil.DeserializeJSONProfile(r.Text);
		if (profile.ContainsKey("id"))
		{
			Globals.facebookID = profile["id"];
		}
		if (profile.ContainsKey("name"))
		{
			Globals.facebookName = profile["name"];
		}
	}
}
