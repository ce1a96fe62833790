// Stand-in for the Unity engine (not Unity itself): camera with a plain perspective along +z,
// renderers and materials, an Animator playing placeholder clips, and audio written to standard
// output.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public float aspect { get { return (float)Screen.width / Screen.height; } }

		public static Camera main
		{
			get
			{
				foreach (var c in Engine.Components<Camera>())
					if (c.enabled && c.tag == "MainCamera")
						return c;
				return null;
			}
		}

		float focal { get { return Screen.height / 2f / (float)Math.Tan(fieldOfView * Math.PI / 360); } }

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			var p = position - transform.position;
			return new Vector3(Screen.width / 2f + p.x * focal / p.z, Screen.height / 2f + p.y * focal / p.z, p.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			// The direction keeps z at 1 and is not normalized, unlike Unity, whose camera rays
			// have unit-length directions.
			var d = new Vector3((position.x - Screen.width / 2f) / focal, (position.y - Screen.height / 2f) / focal, 1);
			return new Ray(transform.position, d);
		}
	}

	public class Material
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial = new Material();
		Material instance;
		public Material material
		{
			get { return instance ?? (instance = new Material { color = sharedMaterial.color }); }
		}
	}

	public class SkinnedMeshRenderer : Renderer { }

	public struct AnimatorStateInfo
	{
		internal string state;
		public bool IsName(string name) { return state == name; }
	}

	public class Animator : Behaviour
	{
		class Clip
		{
			public float length, offset;
			public string message;
		}

		public bool applyRootMotion;
		Dictionary<string, float> floats = new Dictionary<string, float>();
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		Dictionary<string, Clip> clips = new Dictionary<string, Clip>();
		string state = "Run";
		float left;

		public void AddClip(string name, float length, float offset, string message)
		{
			clips[name] = new Clip { length = length, offset = offset, message = message };
		}

		public void SetFloat(string name, float value) { floats[name] = value; }
		public float GetFloat(string name) { return floats.TryGetValue(name, out var v) ? v : 0; }

		public void SetBool(string name, bool value)
		{
			bool was = bools.TryGetValue(name, out var b) && b;
			bools[name] = value;
			if (value && !was && enabled && clips.TryGetValue(name, out var clip))
			{
				Stop();
				state = name;
				left = clip.length;
				transform.localPosition += Vector3.up * clip.offset;
				gameObject.SendMessage(clip.message);
			}
		}

		/// <summary>
		/// Ignores layerIndex; Unity reports the state of the given layer.
		/// </summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { state = state }; }

		internal void Tick(float dt)
		{
			left -= dt;
			if (left <= 0)
				Stop();
		}

		void Stop()
		{
			if (clips.TryGetValue(state, out var clip))
				transform.localPosition -= Vector3.up * clip.offset;
			state = "Run";
		}
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool loop, isPlaying;

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine((loop ? "[music] " : "[sound] ") + clip.name + " volume " + volume.ToString("0.00", CultureInfo.InvariantCulture));
		}

		public void Stop() { isPlaying = false; }

		public void PlayOneShot(AudioClip oneShot, float volumeScale)
		{
			Console.WriteLine("[sound] " + oneShot.name + " volume " + (volume * volumeScale).ToString("0.00", CultureInfo.InvariantCulture));
		}
	}
}
