/*
 * Persistent audio hub: the first instance survives scene loads and later copies destroy
 * themselves, so CustomeSoundPlayer.instance is the single entry for one-shot sounds through
 * SoundManager's UI channel. On each active-scene change it starts menu or game music and
 * reapplies the saved volumes. PlaySlowOn and PlaySlowOff set a flag that makes Update ease the
 * music pitch toward 0.8 or back to 1.
 */
using UnityEngine;
using EazyTools.SoundManager;

using UnityEngine.SceneManagement;

public class CustomeSoundPlayer : MonoBehaviour {
	public static CustomeSoundPlayer instance;

	public bool pause;

	public int musicID;

	public AudioClip[] GameMusic;
	public AudioClip MenuMusic;

	public AudioClip Click;
	public AudioClip PlayClick;

	public AudioClip[] Fail;
	public AudioClip[] Success;

	public AudioClip[] Dislike;
	public AudioClip[] Like;
	public AudioClip[] Keep;

	public AudioClip[] Step;
	public AudioClip[] Trick;

	public AudioClip SlowOn;
	public AudioClip SlowOff;

	public AudioClip BlowBlock;
	public AudioClip ChangeColor;
	public AudioClip Win;
	public AudioClip WinRecord;

	public AudioClip BuyInapp;

	bool slowMusic;

	AudioSource music;
	// Use this for initialization
	void Awake () {
		if (instance == null)
		{
			instance = this;
		}
		else
		{
			Destroy(this.gameObject);
			// Destroy is deferred, so without this return a duplicate would still subscribe to
			// scene changes.
			return;
		}

		DontDestroyOnLoad(this);
		SceneManager.activeSceneChanged += OnSceneChanged;
	}
	void Update()
	{
		if (slowMusic)
		{
			if (music != null)
			{
				// Each frame closes 5×deltaTime of the remaining gap; at 60 fps that is about 8%
				// of the way from 1 toward 0.8.
				music.pitch = Mathf.Lerp(music.pitch, 0.8f, Time.deltaTime * 5);
			}
		}
		else
		{
			if (music != null)
			{
				music.pitch = Mathf.Lerp(music.pitch, 1, Time.deltaTime * 5);
			}
		}
		
	}

	public void ClickUI()
	{
		SoundManager.PlayUISound(Click);
	}
	public void PlayClickUI()
	{
		SoundManager.PlayUISound(PlayClick);
	}
	public void PlaySlowOn()
	{
		SoundManager.PlayUISound(SlowOn);
		slowMusic = true;
	}
	public void PlaySlowOff()
	{
		SoundManager.PlayUISound(SlowOff);
		slowMusic = false;
	}
	public void PlayFail()
	{
		// Integer Random.Range excludes the upper bound, so any index from 0 to Length-1 can come
		// up; an empty array makes the indexing throw.
		SoundManager.PlayUISound(Fail[UnityEngine.Random.Range(0, Fail.Length)]);
	}
	public void PlaySuccess()
	{
		SoundManager.PlayUISound(Success[UnityEngine.Random.Range(0, Success.Length)]);
	}
	public void PlayStep()
	{
		SoundManager.PlayUISound(Step[UnityEngine.Random.Range(0, Step.Length)]);
	}
	/// <summary>
	/// The trick index comes from animator parameters: jumps use Select×2 truncated (0.5 gives 1),
	/// slides use Select_slide×2+3 (1 gives 5). Trick must hold the largest index produced.
	/// </summary>
	public void PlayTrick(bool jump)
	{
		int i;
		if (jump)
			 i = (int)(test2.Instance.animator.GetFloat("Select") * 2);
		else
			i = (int)(test2.Instance.animator.GetFloat("Select_slide") * 2 + 3);
		
		SoundManager.PlayUISound(Trick[i]);
	}
	public void ActionDislike()
	{
		SoundManager.PlayUISound(Dislike[UnityEngine.Random.Range(0, Dislike.Length)]);
	}
	public void ActionLike()
	{
		SoundManager.PlayUISound(Like[UnityEngine.Random.Range(0, Like.Length)]);
	}
	public void ActionKeep()
	{
		SoundManager.PlayUISound(Keep[UnityEngine.Random.Range(0, Keep.Length)]);
	}
	public void PlayBlowBlock()
	{
		SoundManager.PlayUISound(BlowBlock, 0.7f);
	}
	public void PlayChangeColor()
	{
		SoundManager.PlayUISound(ChangeColor, 0.5f);
	}
	public void PlayWin()
	{
		SoundManager.PlayUISound(Win);
	}
	public void PlayWinRecord()
	{
		SoundManager.PlayUISound(WinRecord);
	}
	public void PlayGetReady()
	{
		// Reuses the first Keep clip as the get-ready cue.
		SoundManager.PlayUISound(Keep[0]);
	}
	public void PlayBuyInapp()
	{
		SoundManager.PlayUISound(BuyInapp);
	}
	/// <summary>
	/// Scenes other than menu and game start no new music, but volumes are reapplied on every
	/// change; keys never saved read as 0.
	/// </summary>
	void OnSceneChanged(Scene temp1, Scene temp2)
	{
		if (SceneManager.GetActiveScene().name == "menu")
		{
			musicID = SoundManager.PlayMusic(MenuMusic, 0.3f);
			music = SoundManager.GetMusicAudio(musicID).audioSource;
		}
		else if (SceneManager.GetActiveScene().name == "game")
		{
			// Random.Range(0, 2) yields 0 or 1, so only the first two GameMusic clips are picked.
			musicID = SoundManager.PlayMusic(GameMusic[UnityEngine.Random.Range(0, 2)], 0.3f);
			music = SoundManager.GetMusicAudio(musicID).audioSource;
		}

		SoundManager.globalMusicVolume = PlayerPrefs.GetFloat("MusicVolume");
		SoundManager.globalSoundsVolume = PlayerPrefs.GetFloat("SoundVolume");
		SoundManager.globalUISoundsVolume = PlayerPrefs.GetFloat("SoundVolume");
	}
}
