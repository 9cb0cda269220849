// The host's commands: show the scene, and send NGUI's messages (OnClick, OnActivate ...) to an object by name.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class Host
{
	/// <summary>The scene name, then the enabled labels with their text, then the objects that take a click.</summary>
	public static string Show()
	{
		StringBuilder text = new StringBuilder("scene " + Application.loadedLevelName + "\n");
		List<string> clickable = new List<string>();
		foreach (GameObject go in Engine.Objects())
		{
			if (!go.activeInHierarchy) continue;
			UILabel label = go.GetComponent<UILabel>();
			if (label != null && label.enabled && !string.IsNullOrEmpty(label.text)) text.Append("  " + go.name + ": " + label.text.Replace("\n", " / ") + "\n");
			Collider collider = go.GetComponent<Collider>();
			if (collider != null && collider.enabled && Engine.Handles(go, "OnClick") && !clickable.Contains(go.name)) clickable.Add(go.name);
		}
		text.Append("click: " + string.Join(", ", clickable.ToArray()));
		return text.ToString();
	}

	/// <summary>A player's click: OnClick reaches the object only while it is active and its collider is on.</summary>
	public static string Click(string name)
	{
		GameObject go = GameObject.Find(name);
		Collider collider = go == null ? null : go.GetComponent<Collider>();
		if (collider == null || !collider.enabled) return name + " takes no click now";
		return Send(name, "OnClick", null);
	}

	/// <summary>Sends a message with its argument (a bool, number or text) to the active object so named.</summary>
	public static string Send(string name, string message, string arg)
	{
		GameObject go = GameObject.Find(name);
		if (go == null) return "no object " + name;
		if (arg == null) { go.SendMessage(message); return "sent " + message + " to " + name; }
		bool b; float f;
		if (bool.TryParse(arg, out b)) go.SendMessage(message, b);
		else if (float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) go.SendMessage(message, f);
		else go.SendMessage(message, arg);
		return "sent " + message + "(" + arg + ") to " + name;
	}
}
