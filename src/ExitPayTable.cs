/*
 * Closes the pay table popup on click: it resets the machine's open-popup state, pops its stack,
 * and moves both pay table backgrounds and both exit buttons up to y 7200.
 */
using UnityEngine;

public class ExitPayTable : MonoBehaviour {
public PayTablePic PayTablePic;
public SlotMachine SlotMachine;

	void OnClick()
	{
		SlotMachine.Fun1 = SlotMachine.PopUpOpen.Nuthing;
		SlotMachine.stack.Pop();
		PayTablePic.Background1.transform.localPosition = new Vector3(0, 7200, -500);
		PayTablePic.Background2.transform.localPosition = new Vector3(0, 7200, -500);
		PayTablePic.ExitPayTable.transform.localPosition = new Vector3(10, 7200, -500);
		PayTablePic.ExitPayTable2.transform.localPosition = new Vector3(10, 7200, -500);
	}
}
