/*
 * Flips the pay table between its two pages. Whichever page's background sits at y -8 is the one
 * shown, the other is parked off screen at y 7200, and each exit button moves with its page.
 */
using UnityEngine;

public class MoveLeft : MonoBehaviour
{
	public PayTablePic PayTablePic;
	
	void OnClick()
	{
		// Page one counts as shown only when its y is exactly -8, the value both this method and
		// PayTable.OnClick assign.
		if (PayTablePic.Background1.transform.localPosition.y == -8f)
		{
			PayTablePic.Background2.transform.localPosition = new Vector3(0f, -8f, -500f);
			PayTablePic.ExitPayTable2.transform.localPosition = new Vector3(415f, 265f, -500f);

			// Exit x is 445 on 5G, 400 on 4G or iPad, and 415 otherwise. The 4G/iPad check runs
			// last, so it wins if both flags are set.
			if (Globals.simulate5G)
			{
				PayTablePic.ExitPayTable2.transform.localPosition = new Vector3(445f, 265f, -500f);    
			}
			
			if (Globals.simulate4G || Globals.simulateIPad)
			{
				PayTablePic.ExitPayTable2.transform.localPosition = new Vector3(400f, 265f, -500f);
			}
			
			PayTablePic.Background1.transform.localPosition = new Vector3(0f, 7200f, -500f);
			PayTablePic.ExitPayTable.transform.localPosition = new Vector3(700f, 7200f, -500f);
		}
		
		else 
		{
			PayTablePic.Background1.transform.localPosition = new Vector3(0f, -8f, -500f);
			PayTablePic.ExitPayTable.transform.localPosition = new Vector3(415f, 265f, -500f);

			if (Globals.simulate5G)
			{
				PayTablePic.ExitPayTable.transform.localPosition = new Vector3(445f, 265f, -500f);    
			} 
			
			if (Globals.simulate4G || Globals.simulateIPad)
			{
				PayTablePic.ExitPayTable.transform.localPosition = new Vector3(400f, 265f, -500f);
			}
			
			PayTablePic.Background2.transform.localPosition = new Vector3(0f, 7200f, -500f);
			PayTablePic.ExitPayTable2.transform.localPosition = new Vector3(0f, 7000f, -500f);
		}
		
	}
}
