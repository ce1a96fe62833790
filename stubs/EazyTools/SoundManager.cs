// Replacement for the EazyTools sound manager package: global volumes, one music track at a time
// and UI sounds, played through the engine stand-in's AudioSource.
using UnityEngine;

namespace EazyTools.SoundManager
{
	public class Audio
	{
		public int audioID;
		public float volume;
		public AudioSource audioSource;
	}

	public class SoundManager : MonoBehaviour
	{
		public static float globalMusicVolume = 1;
		public static float globalSoundsVolume = 1;
		public static float globalUISoundsVolume = 1;
		static SoundManager instance;
		static Audio music;
		AudioSource uiSource;

		static SoundManager Instance
		{
			get
			{
				if (instance == null)
				{
					var go = new GameObject("SoundManager");
					DontDestroyOnLoad(go);
					instance = go.AddComponent<SoundManager>();
					instance.uiSource = go.AddComponent<AudioSource>();
				}
				return instance;
			}
		}

		public static int PlayMusic(AudioClip clip, float volume)
		{
			var source = Instance.gameObject.AddComponent<AudioSource>();
			if (music != null)
			{
				music.audioSource.Stop();
				Destroy(music.audioSource);
			}
			music = new Audio { audioID = (music == null ? 0 : music.audioID) + 1, volume = volume, audioSource = source };
			source.clip = clip;
			source.loop = true;
			source.volume = volume * globalMusicVolume;
			source.Play();
			return music.audioID;
		}

		public static Audio GetMusicAudio(int audioID)
		{
			return music != null && music.audioID == audioID ? music : null;
		}

		public static void PlayUISound(AudioClip clip, float volume = 1)
		{
			Instance.uiSource.PlayOneShot(clip, volume * globalUISoundsVolume);
		}

		void Update()
		{
			if (music != null)
				music.audioSource.volume = music.volume * globalMusicVolume;
		}
	}
}
