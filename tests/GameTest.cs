/*
 * Gives every test the same start: the constructor clears the engine, points PlayerPrefs at a new
 * empty temporary file, seeds Random with 1, resets the static flags the game classes keep and
 * registers the scenes, and only then sends console output to a buffer that Dispose hands back.
 * Helpers drive play by feeding text commands to Program.Run and read results from found objects
 * and buffered lines. Because all of this state is static, the assembly attribute stops tests from
 * running in parallel.
 */
using System;
using System.IO;
using System.Linq;
using AlraTec;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the host's own scenes through its commands, with fresh prefs and captured output.
/// </summary>
public abstract class GameTest : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		Engine.Reset();
		PlayerPrefs.Open(Path.GetTempFileName());
		UnityEngine.Random.InitState(1);
		Application.quitting = false;
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		CustomeLoader._Scene = null;
		AssetsSettings.OneDownload = false;
		DDDStoreManager.Instance.nonconsumables[0].bought = false;
		if (NativeBridge.instance != null)
			NativeBridge.instance.adDisabled = false;
		Scenes.Desktop = false;
		Scenes.Register();
		Console.SetOut(output);
	}

	public void Dispose() { Console.SetOut(console); }

	protected string Output { get { return output.ToString(); } }
	protected static string Scene { get { return SceneManager.GetActiveScene().name; } }
	protected static test2 Hero { get { return test2.Instance; } }

	protected static void Do(params string[] commands)
	{
		foreach (var command in commands)
			Program.Run(command);
	}

	protected static bool Shown(string name) { return GameObject.Find(name) != null; }
	protected static string Text(string name) { return GameObject.Find(name).GetComponent<Text>().text; }

	protected int Count(string text)
	{
		// Counts matching lines, not occurrences, so two matches on one line count once.
		return Output.Split('\n').Count(line => line.Contains(text));
	}

	protected static void StartMenu()
	{
		SceneManager.Start("preload");
		Do("wait 1.5");
	}

	protected static void StartGame(bool tutorialDone = true)
	{
		if (tutorialDone)
			PlayerPrefs.SetInt("Tutorial", 1);
		StartMenu();
		Do("press Play", "wait 2.2");
	}

	protected static BlockChange NextBlock()
	{
		// Picks the nearest block more than one unit ahead of the hero; First throws if no block
		// is ahead.
		return UnityEngine.Object.FindObjectsOfType<BlockChange>().Where(b => b.transform.position.z > Hero.transform.position.z + 1)
			.OrderBy(b => b.transform.position.z).First();
	}

	protected static void Tap(BlockChange block)
	{
		var point = Camera.main.WorldToScreenPoint(block.transform.position);
		// Invariant formatting keeps a dot as the decimal separator whatever the machine's
		// culture.
		Do(FormattableString.Invariant($"tap {point.x} {point.y}"));
	}

	protected static void Hit()
	{
		Do("wait 1");
		Hero.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = new GameObject("Rock") { tag = "Block" } });
		Do("wait 0.3");
	}
}
