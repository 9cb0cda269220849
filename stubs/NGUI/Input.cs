// Stand-in for NGUI 2.x's UIInput (a text field): typed text (the OnInput message) goes into its label;
// selecting the field takes away the placeholder text, leaving it empty puts the placeholder back.
// A plain stand-in written from the game's fields, not NGUI's code.
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public UILabel label;
	string defaultText;

	void OnSelect(bool isSelected)
	{
		if (defaultText == null) defaultText = label.text;
		if (isSelected && label.text == defaultText) label.text = "";
		else if (!isSelected && label.text == "") label.text = defaultText;
	}

	void OnInput(string input) { label.text += input; }
}
