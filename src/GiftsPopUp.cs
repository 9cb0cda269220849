using UnityEngine;

/// <summary>
/// The pop-up of a friend's request; it answers the request through the message service.
/// </summary>
public class GiftsPopUp : MonoBehaviour
{
	public long IdForServer;
	public long MessageidForServer;
	public GameObject PopUpForFriendge;

	public void ResponseMessageGetBonus(long id, long messageid, bool isAccept, RespondUserRequestButton button)
	{
		string url = "https://game-server.example/webservice/MessageHandler.ashx?Op=responseMessage&Session=" + Globals.client.Session + "&MessageId=" + messageid + "&ActionButtonID=" + id + "&msgBody=" + isAccept;
		StartCoroutine(Globals.client.getUrL(url, Globals.client.IgnoreResult));
	}
}
