/*
 * Spin button component that keeps a reference to a SlotMachine in a public field.
 */
using UnityEngine;

public class SpinButton : MonoBehaviour {

    public SlotMachine Machine;

    void OnClick()
    {
    }
}
