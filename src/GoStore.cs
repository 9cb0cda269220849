using UnityEngine;

/// <summary>
/// Opens the store from a lobby message.
/// </summary>
public class GoStore : MonoBehaviour
{
	public void OnClick()
	{
		Globals.mutedOn1 = Globals.MutedOn;
		Globals.fxVolume1 = Globals.FxVolume;
		Globals.MusicVolume1 = Globals.MusicVolume;
		Application.LoadLevelAsync("Store");
	}
}
