/*
 * Plays the game headless from standard input. Main reads --desktop and an optional --prefs file,
 * registers the scenes, starts preload and hands each non-empty line to Run until quit, end of
 * input or Application.quitting. Run maps one command to a button press, a slider change, an input
 * event or an engine message, then advances one 1/60 s frame. The wait command runs its own
 * frames, while screen and unknown commands run none.
 */
using System;
using System.Globalization;
using AlraTec;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: loads the preload scene and plays the game from one typed command a line.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Desktop = Array.IndexOf(args, "--desktop") >= 0;
		// --prefs must be followed by a path; as the last argument, args[prefs + 1] throws.
		int prefs = Array.IndexOf(args, "--prefs");
		if (prefs >= 0)
			PlayerPrefs.Open(args[prefs + 1]);
		Scenes.Register();
		SceneManager.Start("preload");
		string line;
		while (!Application.quitting && (line = Console.ReadLine()) != null)
		{
			// Everything after # is dropped, so "press Play # start" runs "press Play".
			line = line.Split('#')[0].Trim();
			if (line.Length > 0 && !Run(line))
				break;
		}
	}

	static T Find<T>(string name)
	{
		var go = GameObject.Find(name);
		if (go == null)
			Console.WriteLine("no active " + name);
		// A missing object yields default(T), which is null for these component types, so callers
		// chain with ?. and the command still advances its frame.
		return go == null ? default(T) : go.GetComponent<T>();
	}

	static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Runs one command and the frame that follows it; false on quit.
	/// </summary>
	public static bool Run(string line)
	{
		Console.WriteLine("> " + line);
		// A command missing a needed word makes w[1] or w[2] throw, and nothing here or in Main
		// catches it.
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w[0])
		{
			case "wait":
				Engine.Run(Number(w[1]));
				return true;
			case "press":
				Find<Button>(w[1])?.onClick?.Invoke();
				break;
			case "hold":
				Find<Selectable>(w[1])?.onDown?.Invoke();
				break;
			case "release":
				Find<Selectable>(w[1])?.onUp?.Invoke();
				break;
			case "slide":
				var slider = Find<Slider>(w[1]);
				if (slider != null)
				{
					slider.value = Number(w[2]);
					slider.onValueChanged?.Invoke();
				}
				break;
			case "tap":
				Input.Tap(new Vector2(Number(w[1]), Number(w[2])));
				Find<Button>("TapButton")?.onClick?.Invoke();
				break;
			case "key":
				Input.PressKey(w[1]);
				break;
			case "keyup":
				Input.ReleaseKey(w[1]);
				break;
			case "click":
				Input.Click(new Vector2(Number(w[1]), Number(w[2])));
				break;
			case "net":
				Application.internetReachability = w[1] == "on" ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
				break;
			case "focus":
				Engine.Broadcast("OnApplicationFocus", w[1] == "on");
				break;
			case "pause":
				Engine.Broadcast("OnApplicationPause", w[1] == "on");
				break;
			case "cross":
				NativeBridge.instance?.CrossClickedHandler();
				break;
			case "screen":
				Engine.Print();
				return true;
			case "quit":
				return false;
			default:
				Console.WriteLine("unknown command " + w[0]);
				return true;
		}
		Engine.Frame(1 / 60f);
		return true;
	}
}
