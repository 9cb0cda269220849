/*
 * Holds the two pay-table pages and their exit buttons; Start parks page two off screen.
 */
using UnityEngine;

public class PayTablePic : MonoBehaviour
{
	public UISprite Background1;
	public UISprite Background2;
	public UISprite ExitPayTable;
	public UISprite ExitPayTable2;	
	
	void Start()
	{
		Background2.transform.localPosition = new Vector3(0f, 7200f, -500f);
	}
	
	void Update()
	{
		
	}
}
