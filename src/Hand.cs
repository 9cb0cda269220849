using UnityEngine;

/// <summary>
/// The tutorial's pointing hand: it moves to the point it is sent to and counts the tutorial steps.
/// </summary>
public class Hand : MonoBehaviour
{
	public int i;
	public Vector3 PosCoin1;
	public UISprite SpriteBackHand;
	public LineToken lineToken;
	public LineToken lineToken25;

	public void goTo(float x, float y)
	{
		transform.localPosition = new Vector3(x, y, transform.localPosition.z);
	}
}
