// Stand-in for the Unity engine (not Unity itself): the player loop. Scenes are built by the host,
// then each frame runs Start, fixed steps with physics, Update, Invoke, coroutines and animators in
// Unity's order; Print is the text renderer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float time, repeat;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static bool building;
		static List<MonoBehaviour> starting = new List<MonoBehaviour>();
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static float fixedTime;

		public static void Reset()
		{
			foreach (var go in objects.ToArray())
				Destroy(go);
			invokes.Clear();
			coroutines.Clear();
			contacts.Clear();
			Time.time = fixedTime = 0;
			Time.timeScale = 1;
			SceneManager.Reset();
		}

		public static void Run(float seconds)
		{
			for (float t = 0; t < seconds - 0.0001f; t += 1 / 60f)
				Frame(1 / 60f);
		}

		public static void Frame(float dt)
		{
			Time.realtimeSinceStartup += dt;
			Time.time += dt * Time.timeScale;
			while (fixedTime + Time.fixedDeltaTime <= Time.time)
			{
				fixedTime += Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				Broadcast("FixedUpdate");
				StepPhysics();
			}
			Time.deltaTime = dt * Time.timeScale;
			// This loop broadcasts only FixedUpdate and Update; LateUpdate, which Unity calls
			// after every Update, is never called here.
			Broadcast("Update");
			foreach (var i in invokes.ToArray())
			{
				if (!i.owner)
					invokes.Remove(i);
				else if (i.time <= Time.time && invokes.Contains(i))
				{
					if (i.repeat > 0)
						i.time += i.repeat;
					else
						invokes.Remove(i);
					Call(i.owner, i.method);
				}
			}
			foreach (var c in coroutines.ToArray())
				if (c.owner && !c.done)
					c.Step();
			coroutines.RemoveAll(c => c.done || !c.owner);
			foreach (var a in Components<Animator>())
				if (a.enabled)
					a.Tick(Time.deltaTime);
			SceneManager.LoadPending();
			Input.EndFrame();
		}

		internal static IEnumerable<T> Components<T>()
		{
			return objects.ToArray().Where(go => go && go.activeInHierarchy).SelectMany(go => go.components.OfType<T>().ToArray());
		}

		public static void Broadcast(string methodName, params object[] args)
		{
			RunStarts();
			foreach (var mb in Components<MonoBehaviour>())
				if (mb && mb.enabled && mb.started && mb.gameObject.activeInHierarchy)
					Call(mb, methodName, args);
		}

		static void RunStarts()
		{
			while (starting.Count > 0)
			{
				var mb = starting[0];
				starting.RemoveAt(0);
				if (mb && !mb.started && mb.enabled && mb.gameObject.activeInHierarchy)
				{
					mb.started = true;
					Call(mb, "Start");
				}
			}
		}

		internal static void Call(MonoBehaviour mb, string methodName, params object[] args)
		{
			var key = (mb.GetType(), methodName);
			if (!methods.TryGetValue(key, out var m))
				methods[key] = m = mb.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null || m.GetParameters().Length != args.Length)
				return;
			try
			{
				if (m.Invoke(mb, args) is IEnumerator routine)
					mb.StartCoroutine(routine);
			}
			catch (TargetInvocationException e)
			{
				Debug.Log("[exception] " + e.InnerException);
			}
		}

		internal static void Wake(MonoBehaviour mb)
		{
			if (!mb.awoken)
			{
				mb.awoken = true;
				Call(mb, "Awake");
			}
			if (mb && mb.enabled && mb.gameObject.activeInHierarchy)
				Enable(mb, true);
		}

		internal static void Enable(MonoBehaviour mb, bool on)
		{
			Call(mb, on ? "OnEnable" : "OnDisable");
			if (on && !mb.started)
				starting.Add(mb);
		}

		internal static void Activate(GameObject go, bool on)
		{
			if (building || !go.active)
				return;
			foreach (var c in go.components.ToArray())
				if (c is MonoBehaviour mb && go)
				{
					if (on)
						Wake(mb);
					else if (mb.awoken && mb.enabled)
						Enable(mb, false);
				}
			foreach (var t in go.transform.children.ToArray())
				Activate(t.gameObject, on);
		}

		internal static void Destroy(GameObject go)
		{
			if (!go)
				return;
			foreach (var t in go.transform.children.ToArray())
				Destroy(t.gameObject);
			bool live = go.activeInHierarchy;
			foreach (var c in go.components.ToArray())
			{
				if (c is MonoBehaviour mb && mb.awoken)
				{
					if (live && mb.enabled)
						Call(mb, "OnDisable");
					Call(mb, "OnDestroy");
				}
				c.destroyed = true;
			}
			go.destroyed = true;
			go.transform.parent = null;
			objects.Remove(go);
		}

		internal static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (var type = c.GetType(); type != typeof(Object); type = type.BaseType)
				foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					var value = f.GetValue(c);
					if (value is Object o && map.TryGetValue(o, out var copy))
						f.SetValue(c, copy);
					else if (value is Object[] array && f.FieldType.GetElementType().IsSubclassOf(typeof(Object)))
					{
						var clone = (Object[])array.Clone();
						for (int i = 0; i < clone.Length; i++)
							if (clone[i] is Object e && map.TryGetValue(e, out var mapped))
								clone[i] = mapped;
						f.SetValue(c, clone);
					}
				}
		}

		static void StepPhysics()
		{
			var all = Components<Collider>().ToList();
			var now = new HashSet<(Collider, Collider)>();
			// Only colliders on objects with a Rigidbody start a test. When both objects have one,
			// the pair is met as (a, b) and as (b, a), so each side gets its enter message twice,
			// where Unity sends one per pair.
			foreach (var a in all.Where(a => a.GetComponent<Rigidbody>() != null))
				foreach (var b in all)
				{
					if (a.gameObject == b.gameObject || !a.Overlaps(b))
						continue;
					now.Add((a, b));
					// A pair still overlapping since the last step is skipped, and pairs that part
					// are simply dropped; unlike Unity, no Stay or Exit message is ever sent.
					if (contacts.Contains((a, b)))
						continue;
					if (a.isTrigger || b.isTrigger)
					{
						b.gameObject.SendMessage("OnTriggerEnter", a);
						a.gameObject.SendMessage("OnTriggerEnter", b);
					}
					else
					{
						a.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = b.gameObject });
						b.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = a.gameObject });
					}
				}
			contacts = now;
		}

		public static void Print()
		{
			var cam = Camera.main;
			Console.WriteLine("[screen] scene " + SceneManager.GetActiveScene().name + (cam ? " fov " + cam.fieldOfView.ToString("0.0") : "") + " fog " + RenderSettings.fogEndDistance.ToString("0.0") + " " + RenderSettings.fogColor);
			foreach (var go in objects.ToArray().Where(go => go.activeInHierarchy))
			{
				var line = "";
				if (go.GetComponent<Text>() is Text text && text.enabled)
					line += " text \"" + text.text + "\"";
				if (go.GetComponent<Image>() is Image image && image.enabled)
					line += (image.type == Image.Type.Filled ? " fill " + image.fillAmount.ToString("0.00") : "") + (image.color != Color.white ? " colour " + image.color : "");
				if (go.GetComponent<Slider>() is Slider slider)
					line += " value " + slider.value.ToString("0.00");
				if (go.GetComponent<Button>() != null)
					line += " button";
				if ((go.GetComponent<Graphic>() is Graphic g && g.enabled) || go.GetComponent<Selectable>() != null)
					Console.WriteLine("[screen]   " + go.name + line);
			}
			foreach (var source in Components<AudioSource>().Where(s => s.loop && s.isPlaying))
				Console.WriteLine("[screen] music " + source.clip.name + " volume " + source.volume.ToString("0.00") + " pitch " + source.pitch.ToString("0.00"));
			foreach (var r in Components<Renderer>().Where(r => r.enabled && cam))
			{
				var p = cam.WorldToScreenPoint(r.transform.position);
				if (p.z > 0 && p.z < 60)
					Console.WriteLine("[screen] " + (r.transform.parent == null ? "" : r.transform.parent.gameObject.name + "/") + r.gameObject.name + " colour " + r.material.color + " at " + p.x.ToString("0") + " " + p.y.ToString("0"));
			}
		}
	}
}
