/*
 * Drives the in-game menus and audio settings. It shows or hides the pause, continue, lose and
 * record panels and freezes or restores Time.timeScale around them. Scene changes go through the
 * loading scene after CustomeLoader._Scene is set. The sliders write into SoundManager's global
 * volumes, and the mute buttons keep the last nonzero slider value in PlayerPrefs so it can be
 * restored. Gameplay state lives on test2.Instance, whose StateGamePlay flag is cleared when a
 * pause or continue screen opens and set again on resume.
 */
using UnityEngine;

using EazyTools.SoundManager;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ButtonController : MonoBehaviour {
	public GameObject MainUI;
	public GameObject PauseUI;
	public Text PauseDistanceText;

	public GameObject LoseUI;
	public GameObject ContinueUI;
	public GameObject WinUI;
	public Text LoseDistanceText;
	public Text WinDistanceText;
	public Text ContinueDistanceText;

	public Text HeartText;

	public Slider SoundSlider;
	public Slider MusicSlider;

	public GameObject SoundOff;
	public GameObject MusicOff;

	/// <summary>
	/// Time scale in force when the pause panel opened; BackButton puts it back, so a speed other
	/// than 1 survives a pause.
	/// </summary>
	float pauseBuffer;

	/// <summary>
	/// Assigned in Start, not Awake, so it stays null until this object's Start has run.
	/// </summary>
	public static ButtonController instance;
	void Start()
	{
		instance = this;

		PauseUI.SetActive(false);
		MainUI.SetActive(true);

		LoseUI.SetActive(false);
		WinUI.SetActive(false);
		ContinueUI.SetActive(false);

		// The sliders take the current global volumes before CheckOffIcons runs, so the off icons
		// are right from the first frame.
		MusicSlider.value = SoundManager.globalMusicVolume;
		SoundSlider.value = SoundManager.globalSoundsVolume;

		CheckOffIcons();
		// An ad impression pauses through the same path as the pause button, so it does nothing
		// unless StateGamePlay is true; OnDisable removes this handler.
		AlraTec.Ad.Interstitial.Impression += PauseButton;
	}
	void CheckOffIcons()
	{
		// Each off icon is shown exactly when its slider sits at zero.
		if (MusicSlider.value == 0)
		{
			MusicOff.SetActive(true);

		}
		else
		{
			MusicOff.SetActive(false);

		}

		if (SoundSlider.value == 0)
		{
			SoundOff.SetActive(true);

		}
		else
		{
			SoundOff.SetActive(false);

		}

	}
	/// <summary>
	/// Toggles mute. At zero it restores the value stored under SoundBuffer (0 if that key was
	/// never set); otherwise it stores the current value and drops the slider to 0. For example,
	/// 0.6 becomes 0 with 0.6 stored, and the next press brings back 0.6. The result is then saved
	/// as SoundVolume.
	/// </summary>
	public void SoundSwitchButton()
	{
		if (SoundSlider.value == 0)
		{
			SoundSlider.value = PlayerPrefs.GetFloat("SoundBuffer");
			GlobalSoundVolumeChanged();
		}
		else
		{
			PlayerPrefs.SetFloat("SoundBuffer", SoundSlider.value);
			SoundSlider.value = 0;
			GlobalSoundVolumeChanged();
		}
		HoldUpHandleSound();
	}
	/// <summary>
	/// Same toggle for music, using MusicBuffer as the store and MusicVolume for the saved result.
	/// </summary>
	public void MusicSwitchButton()
	{
		if (MusicSlider.value == 0)
		{
			MusicSlider.value = PlayerPrefs.GetFloat("MusicBuffer");
			GlobalMusicVolumeChanged();
			CheckOffIcons();
		}
		else
		{
			PlayerPrefs.SetFloat("MusicBuffer", MusicSlider.value);
			MusicSlider.value = 0;
			GlobalMusicVolumeChanged();
			CheckOffIcons();
		}
		HoldUpHandleMusic();
	}
	/// <summary>
	/// Only acts while gameplay runs, so a second press or an ad impression during a menu does
	/// nothing.
	/// </summary>
	public void PauseButton()
	{
		
		if (test2.Instance.StateGamePlay)
		{
			test2.Instance.StateGamePlay = false;
			if (CustomeSoundPlayer.instance != null)
			{
				CustomeSoundPlayer.instance.ClickUI();
			}
			PauseUI.SetActive(true);

			// The scale is read before it is zeroed; otherwise BackButton would restore 0 and the
			// game would stay frozen.
			pauseBuffer = Time.timeScale;
			Time.timeScale = 0;
			PauseDistanceText.text = "Distance: " + test2.Instance.Distance.ToString() + " m";
		}
		
	}
	public void BackButton()
	{
		if (CustomeSoundPlayer.instance != null)
		{
			CustomeSoundPlayer.instance.ClickUI();
		}
		// Restores the scale saved by PauseButton rather than assuming 1.
		Time.timeScale = pauseBuffer;
		PauseUI.SetActive(false);
		test2.Instance.StateGamePlay = true;
	}
	public void RestartButton()
	{
		if (CustomeSoundPlayer.instance != null)
		{
			CustomeSoundPlayer.instance.ClickUI();
		}
		// Time.timeScale is global and outlives scene loads, so a paused 0 is reset before
		// leaving.
		Time.timeScale = 1;
		// CustomeLoader reads this static target when the loading scene starts.
		CustomeLoader._Scene = "game";
		SceneManager.LoadScene("loading");
	}
	public void MenuButton()
	{
		if (CustomeSoundPlayer.instance != null)
		{
			CustomeSoundPlayer.instance.ClickUI();
		}
		Time.timeScale = 1;
		CustomeLoader._Scene = "menu";
		SceneManager.LoadScene("loading");
	}
	/// <summary>
	/// Resumes from the continue screen: normal speed, a HeartIncrement call, and the continued
	/// flag set before play restarts.
	/// </summary>
	public void ContinueButton()
	{
		if (CustomeSoundPlayer.instance != null)
		{
			CustomeSoundPlayer.instance.ClickUI();
		}
		Time.timeScale = 1;
		test2.Instance.HeartIncrement();
		ContinueUI.SetActive(false);
		test2.Instance.continued = true;
		test2.Instance.StateGamePlay = true;
	}

	/// <summary>
	/// Only the global value changes here; HoldUpHandleMusic saves it to PlayerPrefs.
	/// </summary>
	public void GlobalMusicVolumeChanged()
	{
		SoundManager.globalMusicVolume = MusicSlider.value;
		CheckOffIcons();
	}
	/// <summary>
	/// UI sounds share the effects slider, so both global volumes follow it.
	/// </summary>
	public void GlobalSoundVolumeChanged()
	{
		SoundManager.globalSoundsVolume = SoundSlider.value;
		SoundManager.globalUISoundsVolume  = SoundSlider.value;
		CheckOffIcons();
	}
	/// <summary>
	/// Saved under MusicVolume, which CustomeSoundPlayer reads back on every scene change.
	/// </summary>
	public void HoldUpHandleMusic()
	{
		PlayerPrefs.SetFloat("MusicVolume", MusicSlider.value);
	}
	public void HoldUpHandleSound()
	{
		PlayerPrefs.SetFloat("SoundVolume", SoundSlider.value);
		
	}
	public void HoldDownHandleMusic()
	{
	}
	public void HoldDownHandleSound()
	{
		if (CustomeSoundPlayer.instance != null)
		{
			CustomeSoundPlayer.instance.ClickUI();
		}
	}
	/// <summary>
	/// Ends the run: time freezes, the continue panel hides, and either the record panel or the
	/// lose panel opens. A distance equal to the stored Score counts as no record. For example,
	/// stored 120 and distance 150 overwrites Score with 150 and shows WinUI.
	/// </summary>
	public void Lose()
	{
		// The NoAds value reads as 0 when the key is absent, so the in-app panel is shown unless
		// it was set to something else.
		if (PlayerPrefs.GetInt("NoAds") == 0)
		{
			test2.Instance.ShowInappPanel();
		}
		Time.timeScale = 0;
		ContinueUI.SetActive(false);
		if (test2.Instance.Distance > PlayerPrefs.GetInt("Score"))
		{
			PlayerPrefs.SetInt("Score", test2.Instance.Distance);
			WinUI.SetActive(true);
			WinDistanceText.text = "Distance: " + test2.Instance.Distance.ToString() + " m";
			if (CustomeSoundPlayer.instance != null)
			{
				CustomeSoundPlayer.instance.PlayWinRecord();
				SoundLike();
			}
		}
		else
		{
			LoseUI.SetActive(true);
			LoseDistanceText.text = "Distance: " + test2.Instance.Distance.ToString() + " m";
			if (CustomeSoundPlayer.instance != null)
			{
				CustomeSoundPlayer.instance.PlayWin();
				SoundLike();
			}
		}
	}
	/// <summary>
	/// Stops play and time and offers a continue; ContinueButton resumes from here.
	/// </summary>
	public void ContinueScreen()
	{
		test2.Instance.StateGamePlay = false;
		Time.timeScale = 0;
		ContinueUI.SetActive(true);
		ContinueDistanceText.text = "Distance: " + test2.Instance.Distance.ToString() + " m";
		if (CustomeSoundPlayer.instance != null)
		{
			CustomeSoundPlayer.instance.PlayWin();
		}
	}
	/// <summary>
	/// Dereferences the instance without a check, so it is only called inside the null guards.
	/// </summary>
	void SoundLike()
	{
		CustomeSoundPlayer.instance.ActionLike();
	}
	void OnDisable()
	{
		AlraTec.Ad.Interstitial.Impression -= PauseButton;
	}
}
