using UnityEngine;

/// <summary>
/// The tutorial's pointing hand: it stands at PosCoin1, which the tutorial's steps move from line
/// to line (off the screen between them), and counts the tutorial steps. It shows from the first
/// point it is sent to.
/// </summary>
public class Hand : MonoBehaviour
{
	public int i;
	public Vector3 PosCoin1;
	public UISprite SpriteBackHand;
	public LineToken lineToken;
	public LineToken lineToken25;

	void Start()
	{
		SpriteBackHand.enabled = false;
	}

	void Update()
	{
		transform.localPosition = PosCoin1;
	}

	public void goTo(float x, float y)
	{
		PosCoin1 = new Vector3(x, y, PosCoin1.z);
		transform.localPosition = PosCoin1;
		SpriteBackHand.enabled = true;
	}
}
