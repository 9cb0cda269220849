// The host's commands: show the scene, and send NGUI's messages (OnClick, OnActivate ...) to an object by name.
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class Host
{
	/// <summary>The scene name, then the enabled labels with their text, then the objects that take a click
	/// (NAME#N for the N-th of several so named, such as copied rows).</summary>
	public static string Show()
	{
		StringBuilder text = new StringBuilder("scene " + Application.loadedLevelName + "\n");
		List<GameObject> clickable = new List<GameObject>();
		foreach (GameObject go in Engine.Objects())
		{
			if (!go.activeInHierarchy) continue;
			UILabel label = go.GetComponent<UILabel>();
			if (label != null && label.enabled && !string.IsNullOrEmpty(label.text)) text.Append("  " + go.name + ": " + label.text.Replace("\n", " / ") + "\n");
			Collider collider = go.GetComponent<Collider>();
			if (collider != null && collider.enabled && Engine.Handles(go, "OnClick")) clickable.Add(go);
		}
		List<string> names = new List<string>();
		foreach (GameObject go in clickable)
		{
			List<GameObject> same = Named(go.name);
			names.Add(same.Count == 1 ? go.name : go.name + "#" + (same.IndexOf(go) + 1));
		}
		text.Append("click: " + string.Join(", ", names.ToArray()));
		return text.ToString();
	}

	/// <summary>A player's click: OnClick reaches the object only while it is active and its collider is on.</summary>
	public static string Click(string name)
	{
		GameObject go = Target(name);
		Collider collider = go == null ? null : go.GetComponent<Collider>();
		if (collider == null || !collider.enabled) return name + " takes no click now";
		return Send(name, "OnClick", null);
	}

	/// <summary>Sends a message with its argument (a bool, number or text) to the active object so named.</summary>
	public static string Send(string name, string message, string arg)
	{
		GameObject go = Target(name);
		if (go == null) return "no object " + name;
		if (arg == null) { go.SendMessage(message); return "sent " + message + " to " + name; }
		bool b; float f;
		if (bool.TryParse(arg, out b)) go.SendMessage(message, b);
		else if (float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) go.SendMessage(message, f);
		else go.SendMessage(message, arg);
		return "sent " + message + "(" + arg + ") to " + name;
	}

	/// <summary>The active object so named, or with NAME#N the N-th of several.</summary>
	static GameObject Target(string name)
	{
		int hash = name.LastIndexOf('#'), n;
		return hash > 0 && int.TryParse(name.Substring(hash + 1), out n) && n >= 1 && n <= Named(name.Substring(0, hash)).Count
			? Named(name.Substring(0, hash))[n - 1] : GameObject.Find(name);
	}

	/// <summary>The active objects so named that have a collider, oldest first.</summary>
	static List<GameObject> Named(string name)
	{
		return Engine.Objects().FindAll(go => go.name == name && go.activeInHierarchy && go.GetComponent<Collider>() != null);
	}
}
