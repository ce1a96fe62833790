// Stand-in for Unity's scene management (not Unity itself): scenes are built by functions the host
// registers; a load takes effect at the end of the frame.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		/// <summary>
		/// Holds only a name; Unity's Scene also has a build index, a path and a loaded state.
		/// </summary>
		public string name;
	}

	public static class SceneManager
	{
		public static event Action<Scene, Scene> activeSceneChanged;
		static Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static Scene active;
		static string pending;

		public static void AddScene(string name, Action build) { builders[name] = build; }
		public static Scene GetActiveScene() { return active; }
		public static void LoadScene(string sceneName) { pending = sceneName; }

		internal static void LoadPending()
		{
			if (pending == null)
				return;
			var old = active;
			active = new Scene { name = pending };
			pending = null;
			foreach (var go in Engine.objects.ToArray())
				if (!go.keep && go.transform.parent == null)
					Engine.Destroy(go);
			Debug.Log("[scene] " + active.name);
			int first = Engine.objects.Count;
			Engine.building = true;
			builders[active.name]();
			Engine.building = false;
			foreach (var go in Engine.objects.GetRange(first, Engine.objects.Count - first))
				if (go.transform.parent == null)
					Engine.Activate(go, true);
			activeSceneChanged?.Invoke(old, active);
		}

		internal static void Reset()
		{
			activeSceneChanged = null;
			pending = null;
		}

		public static void Start(string sceneName)
		{
			LoadScene(sceneName);
			LoadPending();
		}
	}
}
