// Stand-in for NGUI 2.x's UIInput (a text field), written from the game's search fields, not NGUI's code:
// selecting the field clears its default text, typed text (OnInput) goes into its label, and leaving it
// empty puts the default text back.
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public UILabel label;
	string mDefaultText;

	void Start() { mDefaultText = label.text; }

	void OnSelect(bool isSelected)
	{
		if (isSelected && label.text == mDefaultText) label.text = "";
		else if (!isSelected && string.IsNullOrEmpty(label.text)) label.text = mDefaultText;
	}

	void OnInput(string input)
	{
		foreach (char c in input)
		{
			if (c != '\b') label.text += c;
			else if (label.text.Length > 0) label.text = label.text.Substring(0, label.text.Length - 1);
		}
	}
}
