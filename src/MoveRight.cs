using UnityEngine;

public class MoveRight : MonoBehaviour
{
	public PayTablePic PayTablePic;
	
	void OnClick()
	{
		if (PayTablePic.Background1.transform.localPosition.y == -8f)
		{
			PayTablePic.Background2.transform.localPosition = new Vector3(0f, -8f, -500f);
			PayTablePic.ExitPayTable2.transform.localPosition = new Vector3(415f, 265f, -500f);
			
			// This toggles like MoveLeft, so either arrow swaps between the two pages.
			PayTablePic.Background1.transform.localPosition = new Vector3(0f, 7200f, -500f);
			PayTablePic.ExitPayTable.transform.localPosition = new Vector3(700f, 7200f, -500f);
		}
		
		else 
		{
			PayTablePic.Background1.transform.localPosition = new Vector3(0f, -8f, -500f);
			PayTablePic.ExitPayTable.transform.localPosition = new Vector3(415f, 265f, -500f);

			PayTablePic.Background2.transform.localPosition = new Vector3(0f, 7200f, -500f);
			PayTablePic.ExitPayTable2.transform.localPosition = new Vector3(0f, 7000f, -500f);
		}
		
		// These run after both branches, so the page-two size and exit x are set even when page
		// one was just shown; the exit keeps its height, so it stays off screen with its page.
		if (Globals.simulate5G)
		{
			PayTablePic.Background2.transform.localScale = new Vector3(1145f, 650f, 0f);
			PayTablePic.ExitPayTable2.transform.localPosition = new Vector3(445f, PayTablePic.ExitPayTable2.transform.localPosition.y, -500f);
			
		}
		if (Globals.simulate4G || Globals.simulateIPad)
		{
			PayTablePic.Background2.transform.localScale = new Vector3(1050f, 650f, 0f);
			PayTablePic.ExitPayTable2.transform.localPosition = new Vector3(400f, PayTablePic.ExitPayTable2.transform.localPosition.y, -500f);
		}
		
	}
}
