// The start: the host's part that Unity plays for the game. It registers the scenes, loads Login,
// runs frames about 30 times a second and reads typed commands between frames.
using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Register();
		Engine.LoadFirst("Login");
		Queue<string> commands = new Queue<string>();
		Thread reader = new Thread(() =>
		{
			string line;
			while ((line = Console.ReadLine()) != null) lock (commands) commands.Enqueue(line);
			lock (commands) commands.Enqueue("quit");
		});
		reader.IsBackground = true;
		reader.Start();
		float waitUntil = 0f;
		while (true)
		{
			Engine.Step(1f / 30f);
			Thread.Sleep(33);
			if (Time.realtimeSinceStartup < waitUntil) continue;
			string command = null;
			lock (commands) if (commands.Count > 0) command = commands.Dequeue();
			if (command == null) continue;
			Console.WriteLine("> " + command);
			// The fourth word is the rest of the line as typed, so a choice may begin with a space.
			string[] words = command.Trim().Split(new[] { ' ' }, 4);
			if (words.Length == 0) continue;
			switch (words[0])
			{
				case "quit": return;
				case "wait": waitUntil = Time.realtimeSinceStartup + float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture); break;
				case "show": Console.WriteLine(Host.Show()); break;
				case "click": Console.WriteLine(Host.Click(words[1])); break;
				case "send": Console.WriteLine(Host.Send(words[1], words[2], words.Length > 3 ? words[3] : null)); break;
				default: Console.WriteLine("commands: click NAME, send NAME Message [arg], wait SECONDS, show, quit"); break;
			}
		}
	}
}
