// Stand-in for the Unity engine's static services (Time, Application, Screen, SystemInfo, PlayerPrefs,
// Resources, Random, Debug) and yield instructions. A plain stand-in.
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace UnityEngine
{
	public static class Time
	{
		static Stopwatch clock = Stopwatch.StartNew();
		public static float time, deltaTime, timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }
	}

	public static class Application
	{
		public static string loadedLevelName { get { return Engine.SceneName; } }
		public static void LoadLevel(string name) { Engine.QueueLoad(name, false); }
		public static AsyncOperation LoadLevelAsync(string name) { return Engine.QueueLoad(name, false); }
		public static void LoadLevelAdditive(string name) { Engine.QueueLoad(name, true); }
		/// <summary>The links opened, oldest first.</summary>
		public static readonly List<string> OpenedURLs = new List<string>();
		public static void OpenURL(string url) { OpenedURLs.Add(url); Console.WriteLine("OpenURL " + url); }
	}

	public static class Screen
	{
		public static int width = 1280, height = 800, sleepTimeout;
		public static bool fullScreen;
		public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
		public static void SetResolution(int w, int h, bool full, int preferredRefreshRate) { SetResolution(w, h, full); }
	}
	public static class SleepTimeout { public const int NeverSleep = -1; }

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier
		{
			get
			{
				string id = Environment.GetEnvironmentVariable("DEVICE_ID");
				if (!string.IsNullOrEmpty(id)) return id;
				try { return System.IO.File.ReadAllText("/etc/machine-id").Trim(); }
				catch (Exception) { return Environment.MachineName; }
			}
		}
		public static string deviceModel = "Stand-in device";
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory and are lost when the program ends or Engine.Reset runs,
		/// unlike Unity, which keeps them between runs.
		/// </summary>
		static Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	/// <summary>Missing art: every load gives a blank object of the asked type.</summary>
	public static class Resources
	{
		public static Object Load(string path, Type type)
		{
			if (typeof(Component).IsAssignableFrom(type))
			{
				GameObject go = new GameObject(path);
				Object.DontDestroyOnLoad(go);
				return go.AddComponent(type);
			}
			if (type == typeof(GameObject)) return new GameObject(path);
			Object o = (Object)Activator.CreateInstance(type);
			o.name = path;
			return o;
		}
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
	}

	public static class Random
	{
		static System.Random source = new System.Random();
		public static void InitState(int seed) { source = new System.Random(seed); }
		public static int Range(int min, int max) { return max <= min ? min : source.Next(min, max); }
	}

	public static class Debug
	{
		public static bool quiet = Environment.GetEnvironmentVariable("QUIET_LOG") == "1";
		public static void Log(object message) { if (!quiet) Console.WriteLine(message); }
		static HashSet<string> reported = new HashSet<string>();
		/// <summary>Prints an exception the first time it happens at a place, as a console that collapses repeats.</summary>
		public static void LogException(Exception e)
		{
			string place = e.GetType().Name + e.StackTrace;
			lock (reported) if (!reported.Add(place)) return;
			Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}
	}

	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public class Coroutine : YieldInstruction { internal bool done; }
	public class AsyncOperation : YieldInstruction
	{
		public bool isDone;
	}
}
