/*
 * Drives the main menu: on Awake it seeds first-launch volume defaults and sets up the ad state,
 * and while enabled it listens to ad events and, unless NoAds is 1, polls Restore every two
 * seconds until the NoAds item reports bought. Volume sliders write into SoundManager and
 * PlayerPrefs, and the toggle buttons keep the last non-zero value in a buffer key. Escape quits
 * the app, or closes settings when they are open. Play waits one second, then loads the loading
 * scene with "game" as its target.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using AlraTec;
using EazyTools.SoundManager;

public class menu : MonoBehaviour {

	/// <summary>
	/// When set, Awake writes NoAds=1 before OnEnable reads it, so Restore polling never starts.
	/// </summary>
	public bool paid;
	public static bool tutor;

	/// <summary>
	/// True while the settings panel is open; CheckExit uses it to choose between closing the panel
	/// and quitting.
	/// </summary>
	private bool showSettings;
	public Animator anima;

	public Text scoreText;
	public GameObject NoNetPanel;
	public GameObject SettingsPanel;
	public Slider SoundSlider;
	public Slider MusicSlider;
	public GameObject SoundOff;
	public GameObject MusicOff;
	public Text configVersion;
	public GameObject noadsButton;
	public GameObject[] forHide;

	// Use this for initialization
	void Awake() {
		if (paid)
			PlayerPrefs.SetInt ("NoAds", 1);

		GCCconfigsHandler.GCCConfigs ();

		configVersion.text = GCCconfigsHandler.version_congig_save;

		// A missing FirstLaunch key reads as 0, so these defaults are written only once.
		if (PlayerPrefs.GetInt ("FirstLaunch") == 0) {
			PlayerPrefs.SetFloat ("MusicVolume", 1.0f);
			PlayerPrefs.SetFloat ("SoundVolume", 0.5f);
			PlayerPrefs.SetInt ("FirstLaunch", 1);
		}

		if (Ad.Banner.IsAdDisabled ()) {
			Ad.Banner.DisableAd ();
		} else {
			Ad.EnableCross (false);
		}

	}
	void OnEnable() {
		// Each subscription is removed in OnDisable, so handlers don't stack up across enable
		// cycles.
		Ad.CrossClicked += BuyNoAds;
		Ad.Interstitial.Finished += SetKey;
		Ad.Interstitial.VideoFinished += SetKey;
		if (PlayerPrefs.GetInt ("NoAds") != 1)
			InvokeRepeating ("Restore", 0.0f, 2.0f);
	}
	void OnDisable() {
		Ad.CrossClicked -= BuyNoAds;
		Ad.Interstitial.Finished -= SetKey;
		Ad.Interstitial.VideoFinished -= SetKey;
		if (IsInvoking ("Restore")) {
			CancelInvoke ("Restore");
		}
	}

	public void SetKey () {
		// Convert.ToString uses the current culture, so anything parsing this marker must use the
		// same format.
		PlayerPrefs.SetString ("NoAdsTimeMarker", Convert.ToString(System.DateTime.Now));
	}

	public void BuyNoAds (){
		PlayClick ();

		// Only carrier or LAN reachability counts as online; anything else shows the no-network
		// panel.
		if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork ||
			Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) {
			DDDStoreManager.Instance.BuyItem (DDDStoreManager.Instance.FindItemByID ("NoAds"), InappSuccess, InappFailed);
		} else {
			ShowNoNetPanel ();
		}


	}
	public void InappSuccess (DDDItemBase temp){

		if (this.noadsButton != null)
			this.noadsButton.SetActive (false);
		Ad.Banner.DisableAd ();
		PlayerPrefs.SetInt ("NoAds", 1);
	}

	public void InappFailed (DDDItemBase temp)
	{
		Ad.Interstitial.ShowInterstitial ();
	}

	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// The integer overload excludes the upper bound, so Blend is 0 or 1.
		anima.SetFloat ("Blend", UnityEngine.Random.Range (0, 2));

		// A stored score of 120 shows as "Score: 120 m".
		scoreText.text = "Score: " + PlayerPrefs.GetInt ("Score")+ " m";

		SettingsPanel.SetActive (false);

		MusicSlider.value = SoundManager.globalMusicVolume;
		SoundSlider.value = SoundManager.globalSoundsVolume;

		CheckOffIcons ();
	}
	/// <summary>
	/// Each off icon is visible exactly when its slider is at 0.
	/// </summary>
	private void CheckOffIcons() {
		if (MusicSlider.value == 0)
			MusicOff.SetActive (true);
		else
			MusicOff.SetActive (false);
		if (SoundSlider.value == 0)
			SoundOff.SetActive (true);
		else
			SoundOff.SetActive (false);

	}

	/// <summary>
	/// From 0.7 the value goes to SoundBuffer and the slider to 0; pressing again restores 0.7.
	/// With no buffer saved, GetFloat gives 0 and the sound stays muted.
	/// </summary>
	public void SoundSwitchButton() {
		if (SoundSlider.value == 0) {
			SoundSlider.value = PlayerPrefs.GetFloat ("SoundBuffer");
			GlobalSoundVolumeChanged ();
		} else {
			PlayerPrefs.SetFloat ("SoundBuffer", SoundSlider.value);
			SoundSlider.value = 0.0f;
			GlobalSoundVolumeChanged ();
		}
		HoldUpHandleSound ();
	}
	public void MusicSwitchButton() {
		if (MusicSlider.value == 0) {
			MusicSlider.value = PlayerPrefs.GetFloat ("MusicBuffer");
			GlobalMusicVolumeChanged ();
			CheckOffIcons ();
		} else {
			PlayerPrefs.SetFloat ("MusicBuffer", MusicSlider.value);
			MusicSlider.value = 0.0f;
			GlobalMusicVolumeChanged ();
			CheckOffIcons ();
		}
		HoldUpHandleMusic ();
	}

	public void GlobalMusicVolumeChanged() {
		SoundManager.globalMusicVolume = MusicSlider.value;
		CheckOffIcons ();
	}
	/// <summary>
	/// Sound also drives the UI sounds volume, while music sets only the music volume.
	/// </summary>
	public void GlobalSoundVolumeChanged() {
		SoundManager.globalSoundsVolume = SoundSlider.value;
		SoundManager.globalUISoundsVolume = SoundSlider.value;
		CheckOffIcons ();
	}

	public void HoldUpHandleMusic() {
		PlayerPrefs.SetFloat ("MusicVolume", MusicSlider.value);
	}
	public void HoldUpHandleSound() {
		PlayerPrefs.SetFloat ("SoundVolume", SoundSlider.value);
	}

	// Update is called once per frame
	void Update () {
		CheckExit ();
	}

	public void Play() {

		CustomeSoundPlayer.instance.PlayClickUI ();
		// The load runs one second after the click sound starts.
		Invoke ("Load", 1.0f);
	}

	void Load() {

		// The static target must be set before the loading scene starts.
		CustomeLoader._Scene = "game";
		SceneManager.LoadScene ("loading");

	}

	void CheckExit() {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (!showSettings) {
				Application.Quit ();
			} else {
				CloseSettingsPanel ();
			}
		}
	}

	public void NoAds() {
    }


	public void PlayClick() {
		if (CustomeSoundPlayer.instance != null)
			CustomeSoundPlayer.instance.ClickUI();
	}

	public void Restore(){
		if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork ||
			Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) {
			DDDStoreManager.Instance.Restore();
			// Checked on every poll right after Restore; once bought, it hides the button,
			// disables the banner, saves the flag and stops polling.
			if(DDDStoreManager.Instance.FindItemByID("NoAds").bought){

				if(this.noadsButton != null)
					this.noadsButton.SetActive(false);
				Ad.Banner.DisableAd();
				PlayerPrefs.SetInt("NoAds", 1);
				CancelInvoke("Restore");
			}
		}
	}

	public void ShowNoNetPanel() {
		NoNetPanel.SetActive (true);
	}
	public void CloseNoNetPanel() {
		NoNetPanel.SetActive (false);
	}

	public void ShowSettingsPanel() {
		showSettings = true;

		if (CustomeSoundPlayer.instance != null)
			CustomeSoundPlayer.instance.ClickUI ();

		SettingsPanel.SetActive (true);
		// These objects stay hidden while settings are open and return on close.
		for (int i = 0; i < forHide.Length; i++) {
			forHide [i].SetActive (false);
		}
	}

	public void CloseSettingsPanel() {

		if (CustomeSoundPlayer.instance != null)
			CustomeSoundPlayer.instance.ClickUI ();

		SettingsPanel.SetActive (false);
		for (int i = 0; i < forHide.Length; i++) {
			forHide [i].SetActive (true);
		}
		showSettings = false;
	}
}
