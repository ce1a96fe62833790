// Stand-in for the Unity engine (not Unity itself): time, input set by the host, PlayerPrefs kept
// in a text file, application, screen, log and the attributes the scripts carry.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime, time, realtimeSinceStartup;
		public static float fixedDeltaTime = 0.02f;
	}

	public enum KeyCode { None, Escape, Space, Z }

	public struct Touch
	{
		public Vector2 position;
	}

	public static class Input
	{
		static HashSet<string> down = new HashSet<string>(), up = new HashSet<string>();
		static bool mouseDown;
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];
		public static int touchCount { get { return touches.Length; } }

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key.ToString().ToLowerInvariant()); }
		public static bool GetKeyDown(string name) { return down.Contains(name); }
		public static bool GetKeyUp(string name) { return up.Contains(name); }
		/// <summary>
		/// Reports only the left button; Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }

		public static void PressKey(string name) { down.Add(name); }
		public static void ReleaseKey(string name) { up.Add(name); }
		public static void Click(Vector2 position) { mousePosition = position; mouseDown = true; }
		public static void Tap(Vector2 position) { touches = new[] { new Touch { position = position } }; }

		internal static void EndFrame()
		{
			down.Clear();
			up.Clear();
			mouseDown = false;
			touches = new Touch[0];
		}
	}

	public static class PlayerPrefs
	{
		static string path = Path.Combine(Path.GetTempPath(), "endless-runner-prefs.txt");
		static Dictionary<string, string> values;

		public static void Open(string file)
		{
			path = file;
			values = null;
		}

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
					values = File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
				return values;
			}
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static string GetString(string key) { return HasKey(key) ? Values[key] : ""; }
		public static int GetInt(string key) { return int.TryParse(GetString(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out var v) ? v : 0; }
		public static float GetFloat(string key) { return float.TryParse(GetString(key), NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : 0; }
		public static void SetInt(string key, int value) { SetString(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { SetString(key, value.ToString("R", CultureInfo.InvariantCulture)); }

		/// <summary>
		/// Writes the whole file on every set; Unity's PlayerPrefs reach disk only on Save or when
		/// the application quits.
		/// </summary>
		public static void SetString(string key, string value)
		{
			Values[key] = value;
			Save();
		}

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}

		public static void Save() { File.WriteAllLines(path, Values.Select(p => p.Key + "\t" + p.Value)); }
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static bool quitting;
		public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }

		/// <summary>
		/// Only logs and raises quitting; Unity's Quit closes the running player.
		/// </summary>
		public static void Quit()
		{
			Debug.Log("Application.Quit");
			quitting = true;
		}

		public static void LoadLevelAsync(string name) { SceneManagement.SceneManager.LoadScene(name); }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
		public static int sleepTimeout;
	}

	public static class RenderSettings
	{
		public static float fogEndDistance;
		public static Color fogColor;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	public class ContextMenuAttribute : Attribute
	{
		public ContextMenuAttribute(string itemName) { }
	}
}
