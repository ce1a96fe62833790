// Stand-in for the Unity engine (not Unity itself): objects, game objects, components and
// behaviours, with Unity's messages, Invoke and coroutines run by Engine.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { return a ? ReferenceEquals(a, b) : !b; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// Takes effect at once here: the object is marked destroyed and a component leaves its
		/// game object's list immediately, whereas Unity delays destruction until after the current
		/// Update loop.
		/// </summary>
		public static void Destroy(Object o)
		{
			if (o is GameObject go)
				Engine.Destroy(go);
			else if (o is Component c && c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return System.Linq.Enumerable.ToArray(Engine.Components<T>());
		}

		public static void DontDestroyOnLoad(Object o)
		{
			var t = o is GameObject go ? go.transform : ((Component)o).transform;
			while (t.parent != null)
				t = t.parent;
			t.gameObject.keep = true;
		}

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			var copy = Clone(original, null, map);
			foreach (var o in map.Values)
				if (o is Component c)
					Engine.Remap(c, map);
			copy.transform.position = position;
			copy.name = original.name + "(Clone)";
			Engine.Activate(copy, true);
			return copy;
		}

		static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var go = (GameObject)source.MemberwiseClone();
			go.components = new List<Component>();
			map[source] = go;
			Engine.objects.Add(go);
			foreach (var c in source.components)
			{
				var copy = (Component)c.MemberwiseClone();
				copy.gameObject = go;
				if (copy is MonoBehaviour mb)
					mb.awoken = mb.started = false;
				go.components.Add(copy);
				map[c] = copy;
			}
			go.transform = (Transform)map[source.transform];
			go.transform.children = new List<Transform>();
			go.transform.parent = parent;
			foreach (var child in source.transform.children)
				Clone(child.gameObject, go.transform, map);
			return go;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool active = true, keep;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (active == value)
				return;
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy)
				Engine.Activate(this, value);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour mb && activeInHierarchy && !Engine.building)
				Engine.Wake(mb);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (var c in components)
				if (c is T t)
					return t;
			return default(T);
		}

		public void SendMessage(string methodName, params object[] args)
		{
			foreach (var c in components.ToArray())
				if (c is MonoBehaviour mb && mb.awoken)
					Engine.Call(mb, methodName, args);
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.Find(go => go.name == name && go.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent
		{
			get { return parentTransform; }
			// Keeps localPosition, so the world position moves with the new parent; Unity's parent
			// setter keeps the world position and changes the local one instead.
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		/// <summary>
		/// Adds only the parent's world position and ignores rotation and scale, which Unity's
		/// Transform applies.
		/// </summary>
		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public void Translate(Vector3 translation) { localPosition += translation; }
	}

	public class RectTransform : Transform { }

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value)
					return;
				isEnabled = value;
				if (this is MonoBehaviour mb && mb.awoken && gameObject.activeInHierarchy)
					Engine.Enable(mb, value);
			}
		}
	}

	public sealed class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal bool done;

		internal void Step()
		{
			if (routine.Current is Coroutine inner && !inner.done)
				return;
			done = !routine.MoveNext();
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, time = Time.time + time, repeat = repeatRate });
		}

		public void CancelInvoke() { Engine.invokes.RemoveAll(i => i.owner == this); }
		public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => i.owner == this && i.method == methodName); }
		public bool IsInvoking(string methodName) { return Engine.invokes.Exists(i => i.owner == this && i.method == methodName); }

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine { routine = routine, owner = this };
			c.Step();
			if (!c.done)
				Engine.coroutines.Add(c);
			return c;
		}

		public static void print(object message) { Debug.Log(message); }
	}
}
