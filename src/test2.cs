/*
 * Drives the player in an endless runner. Each physics step pushes the rigidbody forward along z,
 * can fire a jump or slide near the current block, and reports each 100 m of distance to
 * analytics. Each frame handles input, slow-motion energy, camera field of view, the hit flicker
 * and red flash, and reward-video timing. Ad events are subscribed in OnEnable and removed in
 * OnDisable. Buying the no-ads item turns banners off and saves a PlayerPrefs flag, while a stored
 * time marker limits how often the no-ads offer panel appears.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using AnalytiAll;
using AlraTec;


public class test2 : MonoBehaviour
{
	/// <summary>
	/// Set to this component in Awake; HeartDecrement and ButtonTimeOff read state through it.
	/// </summary>
	public static test2 Instance;
	/// <summary>
	/// True while a run is in progress; it is cleared at zero hearts or while the no-network panel
	/// is open, and the app only pauses on focus loss while it is true.
	/// </summary>
	public bool StateGamePlay;

	[Header("Mobile control")]
	public bool Mobile;

	[Header("Colors")]
	public Color colorJump;

	public Color colorSlide;

	//For other scripts
	public static Color _colorJump;
	public static Color _colorSlide;

	[Header("Coeficients")]

	public float WayAnchorCfc= 4f;
	/// <summary>
	/// Units added to z on each physics step; Awake replaces it with the Speed config value.
	/// </summary>
	public float AccelerationCfc;
	/// <summary>
	/// Fraction of the gap to the target field of view that is closed each frame; 0.02 closes 2%
	/// per frame.
	/// </summary>
	public float FOVCfc = 0.02f;

	[Header("UI")]

	public Text Distance_Label;
	public Text HeartCount_Label;
	public Image FillTimeEnergy;

	[Header("Other")]

	public RectTransform City;
	public RectTransform Sky;

	private bool moveCanvas;

	public Image leftButton;
	public Image red;
	/// <summary>
	/// noRed is fully transparent red and is the fade target; redActive keeps the overlay's
	/// inspector color for the flash.
	/// </summary>
	private Color noRed;
	private Color redActive;

	public SkinnedMeshRenderer mesh;
	public Animator cloneAnimator;
	public Animator animator;
	private AnimatorStateInfo stateInfo;
	private Vector3 cur;
	private Rigidbody body;
	private Vector3 bodyMove;
	public Camera cameramain;
	private CameraFilterPack_Blur_Focus CamFilter;

	public bool slowTime;
	public float NormalFOV;
	public float SlowFOV;
	public float DeathFOV;
	public BlockChange block;

	/// <summary>
	/// Picks the input action: 0 slides, 1 jumps, and any other value does nothing.
	/// </summary>
	public static int ActionHero;
	/// <summary>
	/// Set when the player is hit; MeshFlicker clears it after the flicker, and so does the next
	/// jump or slide input.
	/// </summary>
	public static bool Killed;
	public Collider[] currentOstacle;

	private Vector3 tempVector;
	private bool deathflag;
	private bool flick;
	private int flickCount;
	public static int tutorCount;

	public event MethodContainer onCount;


	public delegate void MethodContainer();

	public Transform thisTransform;
	public bool calculate;

	public Transform currentblock;
	/// <summary>
	/// Gap in z before the current block at which Calculator fires the action.
	/// </summary>
	public float bufferActionDistance;
	private float distance;
	public float currentBlockPositionZ;
	private RaycastHit hit;

	public float animatorJumpVariable;
	public float animatorSlideVariable;

	public int Distance;
	public int HeartCount;
	/// <summary>
	/// Slow-motion energy from 0 to 1, shown by FillTimeEnergy.
	/// </summary>
	public float TimeEnergy;
	public float TimeEnergyUp;
	public float TimeEnergyDown;
	public float TimeMin;
	public bool pressTimeSlow;

	public Transform marker;

	/// <summary>
	/// Read by HeartDecrement: false sends zero hearts to the continue screen, true sends it to the
	/// lose screen.
	/// </summary>
	public bool continued;
	private int SoundCount;

	public GameObject NoNetPanel;
	public GameObject BuyInappPanel;
	public GameObject SuccessInappPanel;

	private bool rewardSuccess;
	private bool rewardClosed;

	private System.DateTime rew_t1;
	private System.DateTime rew_t2;

	private System.DateTime dt;
	private System.DateTime dt2;
	private int seconds;
	private int rew_sec;

	public int NoAdsTimer;
	private bool rew_flag;

	/// <summary>
	/// Next distance in metres that triggers the analytics event.
	/// </summary>
	private int distanceCount;
	private int distanceCountStep;

	/// <summary>
	/// Game state saved by ShowNoNetPanel and restored by CloseNoNetPanel.
	/// </summary>
	private bool BufferGamePlay;
	private float BufferTimeScale;

	public GameObject noadsButton;

	void Awake()
	{
		// Config values read here replace whatever the inspector set for these fields.
		GCCconfigsHandler.GCCConfigs();
	
		AccelerationCfc = GCCconfigsHandler.GetParamConfigFloat("Speed");
		HeartCount = GCCconfigsHandler.GetParamConfigToInt("HeartCount");
		TimeMin = GCCconfigsHandler.GetParamConfigFloat("TimeMinimum");
		TimeEnergyUp = GCCconfigsHandler.GetParamConfigFloat("TimeIncrement");
		TimeEnergyDown = GCCconfigsHandler.GetParamConfigFloat("TimeDecrement");
		NoAdsTimer = GCCconfigsHandler.GetParamConfigToInt("NoAdsTimer");

		continued = false;


		distanceCount = 100;
		distanceCountStep = 100;
	
		Instance = this;
		_colorJump = colorJump;
		_colorSlide = colorSlide;
		tutorCount = 0;


		// With ads disabled the banner is turned off; otherwise the cross promotion is enabled
		// with false.
		if (AlraTec.Ad.Banner.IsAdDisabled ()) {
			AlraTec.Ad.Banner.DisableAd ();
		} else {
			AlraTec.Ad.EnableCross(false);
		}
	}

	[ContextMenu("ClearPrefs")]
	public void ClearPrefs()
	{
		PlayerPrefs.DeleteAll();
	}

	/// <summary>
	/// Each handler added here is removed in Unsubscribe; OnEnable and OnDisable pair the two so
	/// that re-enabling does not register a handler twice.
	/// </summary>
	private void Subscribe()
	{
		
		AlraTec.Ad.CrossClicked += BuyNoAds;
			AlraTec.Ad.RewardedVideo.Closed += RewardClosed;
			AlraTec.Ad.RewardedVideo.Success += RewardSuccess;
		// Both interstitial finish events restart the no-ads offer cooldown through SetKey.
		AlraTec.Ad.Interstitial.Finished += SetKey;
		AlraTec.Ad.Interstitial.VideoFinished += SetKey;


	}
	private void Unsubscribe()
	{
 	
		AlraTec.Ad.CrossClicked -= BuyNoAds;
			AlraTec.Ad.RewardedVideo.Closed -= RewardClosed;
			AlraTec.Ad.RewardedVideo.Success -= RewardSuccess;
		AlraTec.Ad.Interstitial.Finished -= SetKey;
		AlraTec.Ad.Interstitial.VideoFinished -= SetKey;


	}

	public void SetKey()
	{
		// Stored as the current culture's date string and parsed back with Convert.ToDateTime in
		// ShowInappPanel.
		PlayerPrefs.SetString("NoAdsTimeMarker", Convert.ToString(System.DateTime.Now));
	}

	/// <summary>
	/// Purchase callback for the NoAds item: hides the no-ads button, turns off banners, saves
	/// NoAds = 1 and shows the success panel.
	/// </summary>
	public void InappSuccess(DDDItemBase temp)
	{
		if (noadsButton != null) {
			noadsButton.SetActive(false);
		}

		AlraTec.Ad.Banner.DisableAd ();
		PlayerPrefs.SetInt ("NoAds", 1);
		ShowInappPanelPositive ();
	}

	public void InappFailed(DDDItemBase temp)
	{
		AlraTec.Ad.Interstitial.ShowInterstitial ();
	}


	private void RewardSuccess(int temp)
	{
		rewardSuccess = true;
	}

	/// <summary>
	/// A reward received before the video closed continues the run; otherwise the run is lost.
	/// </summary>
	private void RewardClosed()
	{
		rewardClosed = true;
		if (rewardSuccess) {
		ButtonController.instance.ContinueButton ();
					
	} else {
		ButtonController.instance.Lose ();
	}
	
}

	/// <summary>
	/// Resets both reward flags and starts the timer that Update polls through Rew_Check while
	/// rew_flag is set.
	/// </summary>
	public void Rew_Start()
	{

		
		rew_flag = true;
		rew_t1 = System.DateTime.Now;
		rewardSuccess = false;
		rewardClosed = false;
	}
	void Rew_Finish()
	{
		rew_flag = false;
	}
	/// <summary>
	/// Closing within ten seconds only stops the polling. At ten seconds or more the reward counts
	/// as earned, so a close at 12 s leads RewardClosed to continue the run.
	/// </summary>
	void Rew_Check()
	{
		rew_t2 = System.DateTime.Now;

		rew_sec = (int)(rew_t2 - rew_t1).TotalSeconds;

		if (rew_sec < 10) {
			if (rewardClosed) {
				Rew_Finish ();
			}
		} else {
			rewardSuccess = true;
			Rew_Finish ();
		}
	}
		

	void OnEnable()
	{
		Subscribe();
		// Purchases are restored only on Wi-Fi/LAN or carrier data reachability.
		if(Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
			DDDStoreManager.Instance.Restore();
        }
	}

	void OnDisable()
	{
		Unsubscribe();
	}

	/// <summary>
	/// Called on cross clicks: buys NoAds with InappSuccess and InappFailed as callbacks, or shows
	/// the no-network panel when offline.
	/// </summary>
	public void BuyNoAds()
	{
		PlayClick ();
	
		if(Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
			DDDStoreManager.Instance.BuyItem(DDDStoreManager.Instance.FindItemByID("NoAds"), InappSuccess, InappFailed);
        }
		else
        {
			ShowNoNetPanel ();
        }

	}

	/// <summary>
	/// Saves the time scale and gameplay flag, then freezes time.
	/// </summary>
	public void ShowNoNetPanel()
	{
		NoNetPanel.SetActive (true);
		BufferTimeScale = Time.timeScale;
		Time.timeScale = 0;
		BufferGamePlay = StateGamePlay;
		if (StateGamePlay) {
		StateGamePlay = false;
		}
	}

	public void CloseNoNetPanel()
	{
		NoNetPanel.SetActive (false);
		StateGamePlay = BufferGamePlay;
		// The time scale returns only if a run was in progress; otherwise it stays at 0.
		if (StateGamePlay) {
			Time.timeScale = BufferTimeScale;
		}
	}

	/// <summary>
	/// Shows the offer panel the first time, then only once NoAdsTimer seconds have passed since
	/// the stored marker, and each show restamps the marker. With NoAdsTimer 120, a marker 90 s old
	/// keeps the panel hidden and one 130 s old shows it.
	/// </summary>
	public void ShowInappPanel()
	{
		if (!PlayerPrefs.HasKey("NoAdsTimeMarker")) {
			PlayClick ();
			BuyInappPanel.SetActive (true);

			PlayerPrefs.SetString ("NoAdsTimeMarker", Convert.ToString(System.DateTime.Now));
		} else {
			dt = Convert.ToDateTime (PlayerPrefs.GetString ("NoAdsTimeMarker"));
			dt2 = System.DateTime.Now;

			seconds = (int)(dt2 - dt).TotalSeconds;

			if (seconds >= NoAdsTimer) {
				PlayClick ();
				BuyInappPanel.SetActive (true);
				PlayerPrefs.SetString ("NoAdsTimeMarker", Convert.ToString(System.DateTime.Now));
			}

		}

	}

	/// <summary>
	/// Reacts only while the offer panel is open.
	/// </summary>
	public void ShowInappPanelPositive()
	{
		if (BuyInappPanel.activeInHierarchy) {
			PlayClick ();
			SuccessInappPanel.SetActive (true);
		}
	}

	public void CloseInappPanelPositive()
	{
			PlayClick ();
			BuyInappPanel.SetActive (false);
	}

	public void CloseInappPanelNegative()
	{
			PlayClick ();
			BuyInappPanel.SetActive (false);
			AlraTec.Ad.Interstitial.ShowInterstitial ();
		
	}

		
	void Start()
	{
		BuyInappPanel.SetActive (false);

		StateGamePlay = true;
		// Narrower screens get a wider view: 4:3 (1.33) uses 70/60 for normal/slow FOV, 16:9
		// (1.78) uses 60/50.
		if (UnityEngine.Camera.main.aspect < 1.5f)
		{
			NormalFOV = 70;
			SlowFOV = 60;
		} else
		{
			NormalFOV = 60;
			SlowFOV = 50;
		}
			

		HeartCount_Label.text = "" + HeartCount;

		// With the Tutorial pref at 1, the player starts at z = -3.
		if (PlayerPrefs.GetInt("Tutorial") == 1) 
		{
			transform.position = new Vector3(0, 0.5f, -3);
		}
		thisTransform = this.transform;
		noRed = Color.red;
		noRed.a = 0f;
		redActive = red.color;
		red.enabled = false;
		Killed = false;
		flickCount = 0;
		flick = false;
		deathflag = false;

		animator = this.transform.GetComponent<Animator>();
		animator.SetFloat("Select_slide", animatorSlideVariable);
		animator.SetFloat("Select", animatorJumpVariable);
		if (cloneAnimator)
		{
			cloneAnimator.SetFloat("Select_slide", 0.5f);
		}
		body = GetComponent<Rigidbody>();
		// 2 matches neither action, so input triggers nothing until ActionHero is set to 0 or 1.
		ActionHero = 2;

		TimeEnergy = 1f;

	}

	/// <summary>
	/// Refills energy each frame outside slow motion. The clamp to 1 applies on the frame after
	/// energy reaches 1, so one frame can show up to 1 + TimeEnergyUp.
	/// </summary>
	private void EnergyRespawn()
	{
		if (!slowTime) {
			if (TimeEnergy < 1f) {
				TimeEnergy += TimeEnergyUp;
			} else 
			{
				TimeEnergy = 1f;
			}
			FillTimeEnergy.fillAmount = TimeEnergy;
		}
	}
	/// <summary>
	/// Drains energy each frame in slow motion. At 0 or below, time returns to normal and energy is
	/// pinned at 0. Both methods run per frame, so the rate per second follows the frame rate.
	/// </summary>
	private void EnergyDown()
	{
		if (slowTime) {
			if (TimeEnergy > 0f) {
				TimeEnergy -= TimeEnergyDown;
			} else
			{
				Time.timeScale = 1f;
				slowTime = false;
				TimeEnergy = 0f;
			}
			FillTimeEnergy.fillAmount = TimeEnergy;
		}
	}
	/// <summary>
	/// Runs every 0.1 s from KilledCheck. Starting with flick true, the calls alternate the mesh
	/// off and on, so after the eighth call, about 0.8 s, the mesh is visible and the kill state is
	/// cleared.
	/// </summary>
	private void MeshFlicker()
	{
		if (flick)
		{
			mesh.enabled = false;
		} else
		{
			mesh.enabled = true;
		}
		flickCount++;
		flick = !flick;
		if (flickCount == 8)
		{
			flickCount = 0;
			flick = false;
			CancelInvoke("MeshFlicker");
			deathflag = false;
			Killed = false;
		}
	}
	private void RedScreenActivator()
	{
		
		// Fades the overlay 20% of the way to transparent each frame while the kill response runs.
		if(deathflag)
		{
			red.color = Color.Lerp(red.color, noRed, 0.2f);

		} else {
			red.color = noRed;
		}
	}

	/// <summary>
	/// Hearts are lost only when the Tutorial pref is 1. At exactly zero the run stops and goes to
	/// the continue screen, or to lose after a continue.
	/// </summary>
	public void HeartDecrement()
	{
		if (PlayerPrefs.GetInt ("Tutorial") == 1) {
			HeartCount--;
			HeartCount_Label.text = "" + HeartCount;
		}

		if (HeartCount == 0) {
			StateGamePlay = false;
			if (!Instance.continued) {

				ButtonController.instance.ContinueScreen ();

			} else
			{
				ButtonController.instance.Lose();
			}

		}
	}

	public void ShowRewardVideo()
	{
		PlayClick ();
		AlraTec.Ad.RewardedVideo.ShowRewardedVideo();
		Rew_Start();

	}

	public void HeartIncrement()
	{
		HeartCount++;
		HeartCount_Label.text = "" + HeartCount;
	}

	/// <summary>
	/// The body moves first, so block proximity and distance use the new position.
	/// </summary>
	void FixedUpdate()
	{
		Acceleration();
		Calculator();
		CalculateDistance();


	}


void AnalyticsDistance()
	{

		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add ("distance", distanceCount.ToString ());
		EventManager.Custom ("Distance_gone", parameters);
		print ("Distance_Gone - " + distanceCount.ToString ());
	}

	/// <summary>
	/// Distance is the z position truncated and floored at 0. With step 100, reaching 100 reports
	/// 100 and moves the threshold to 200.
	/// </summary>
	void CalculateDistance()
	{
		
		Distance = (int)transform.position.z;
		if (Distance <= 0)
		{
			Distance = 0;
		}
		Distance_Label.text = "" + Distance + " m";

		if (Distance >= distanceCount) {
			AnalyticsDistance ();
			distanceCount += distanceCountStep;
		
		}
	}
	void MoveCanvas()
	{
		City.transform.Translate(-Vector3.right * Time.deltaTime * 2.5f);
		Sky.transform.Translate(-Vector3.right * Time.deltaTime * 14.5f);
	}
	/// <summary>
	/// Skipped during the JumpRoof, start and End_Run states; stateInfo comes from layer 0 and is
	/// refreshed in Update.
	/// </summary>
	void Acceleration()
	{
		bodyMove = transform.position;
		bodyMove.z += AccelerationCfc;

		if (!stateInfo.IsName("JumpRoof") && !stateInfo.IsName("start") && !stateInfo.IsName("End_Run"))
		{
			body.MovePosition(bodyMove);
		}
	}
	/// <summary>
	/// Fires ButtonAction once the gap to currentBlockPositionZ drops below bufferActionDistance,
	/// then clears calculate. SoundCount cycles from 0 to 4, so a matching action plays the success
	/// sound on the 1st, 6th and 11th match, and so on.
	/// </summary>
	void Calculator()
	{
		if (calculate)
		{
			distance = currentBlockPositionZ - thisTransform.position.z;
			if (distance < bufferActionDistance)
			{
				ButtonAction();
				calculate = false;
				currentblock = null;
				if (block.NeedAction == block.Action) {
					if (SoundCount == 0) {
					if (CustomeSoundPlayer.instance != null) {
						CustomeSoundPlayer.instance.PlaySuccess ();
					}
					}
					SoundCount++;
					if (SoundCount == 5) {
						SoundCount = 0;
					}
				}
			}
		}
	}

	void CheckExit()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			CustomeLoader._Scene = "menu";
			SceneManager.LoadScene("loading");


		}
	}

	void Update()
	{
		EnergyRespawn();
		EnergyDown();
		CheckExit();

		// Refreshed before the calls below and read by Acceleration in FixedUpdate.
		stateInfo = animator.GetCurrentAnimatorStateInfo(0);
		KeyBoardControl();
		CameraFieldOfView();
		WayAnchor();
		RedScreenActivator();
		KilledCheck();

	if (rew_flag) {
			Rew_Check ();
		}
	}
	

	/// <summary>
	/// Pulls x toward 0 by Time.deltaTime * WayAnchorCfc of the gap each frame; at 60 fps with 4
	/// that is about 6.7%.
	/// </summary>
	void WayAnchor()
	{
		cur = transform.position;
		cur.x = 0;
		transform.position = Vector3.Lerp(transform.position, cur, Time.deltaTime * WayAnchorCfc);
	}

	/// <summary>
	/// Without a clone, a new hit starts the mesh flicker and the red flash. With a clone, the
	/// clone's animator freezes at the player's position and ResetClone restarts it after 1 s, or
	/// the else branch restarts it at once if Killed clears first. deathflag lets each response
	/// start only once per hit.
	/// </summary>
	void KilledCheck()
	{
		if (Killed)
		{
			if (!cloneAnimator)
			{
				if (!deathflag)
				{
					flick = true;
					flickCount = 0;
					InvokeRepeating("MeshFlicker", 0f, 0.1f);
					slowTime = false;
					deathflag = true;
					red.enabled = true;
					red.color = redActive;
				}
			} else
			{
				if (!deathflag)
				{
					cloneAnimator.transform.position = transform.position;
					cloneAnimator.enabled = false;
					slowTime = false;
					Invoke("ResetClone", 1f);
					deathflag = true;
				}
			}
		} else
		{
			if (!cloneAnimator)
			{
				if (deathflag)
				{
					deathflag = false;
				}
				
			} else
			{
				if (deathflag)
				{
					cloneAnimator.transform.position = transform.position;
					cloneAnimator.enabled = true;
					deathflag = false;
					slowTime = false;
				}
			}
		}
	}
	void ResetClone()
	{
		cloneAnimator.transform.position = transform.position;
		cloneAnimator.enabled = true;
		deathflag = false;
		slowTime = false;
	}
	/// <summary>
	/// Eases toward SlowFOV or NormalFOV, or toward DeathFOV once hearts reach zero.
	/// </summary>
	void CameraFieldOfView()
	{
		if (HeartCount != 0)
		{
			if (slowTime)
			{
				cameramain.fieldOfView = Mathf.Lerp(cameramain.fieldOfView, SlowFOV, FOVCfc);
			} else
			{
				cameramain.fieldOfView = Mathf.Lerp(cameramain.fieldOfView, NormalFOV, FOVCfc);
			}
		} else
		{
			cameramain.fieldOfView = Mathf.Lerp(cameramain.fieldOfView, DeathFOV, FOVCfc);
		}
	}
	/// <summary>
	/// Desktop only: a click or Z slides or jumps according to ActionHero, and ResetSlide or
	/// ResetJump clears the bool after 0.5 s. A click while Killed clears Killed instead. Holding
	/// space halves the time scale.
	/// </summary>
	void KeyBoardControl()
	{
		if (!Mobile) {
			if (Input.GetMouseButtonDown (0) || Input.GetKeyDown ("z")) {
				if (!Killed) {
					if (ActionHero == 0) {
						animator.SetBool ("Slide", true);
						if (cloneAnimator) {
							cloneAnimator.SetBool ("Slide", true);
						}
						Invoke ("ResetSlide", 0.5f);
					} else if (ActionHero == 1) {
						animator.SetBool ("Jump", true);
						if (cloneAnimator) {
							cloneAnimator.SetBool ("Jump", true);
						}
						Invoke ("ResetJump", 0.5f);
					}
				} else {
					Killed = false;
				}
			}

			if (Input.GetKeyDown ("space")) {
				Time.timeScale = 0.5f;
				slowTime = true;
			} else if (Input.GetKeyUp ("space")) {
				Time.timeScale = 1f;
				slowTime = false;
			}
		}
	}

	/// <summary>
	/// Mobile path called by Calculator: the block's ActionVariable picks the animation variant
	/// before the bool is set.
	/// </summary>
	public void ButtonAction()
	{
		if (Mobile) {
			if (!Killed) {
				if (ActionHero == 0) {
					animator.SetFloat ("Select_slide", block.ActionVariable);
				
					animator.SetBool ("Slide", true);
					Invoke ("ResetSlide", 0.5f);
				
					if (cloneAnimator) {
						cloneAnimator.SetBool ("Slide", true);
					}

				} else if (ActionHero == 1) {
					animator.SetFloat ("Select", block.ActionVariable);
					animator.SetBool ("Jump", true);
					Invoke ("ResetJump", 0.5f);
					if (cloneAnimator) {
						cloneAnimator.SetBool ("Jump", true);
					}
				}


			} else {
				Killed = false;
			}
		}
	}
		
	/// <summary>
	/// Skipped while a tutorial instance exists. Slow motion starts only with energy above 0.05,
	/// but pressTimeSlow is set either way.
	/// </summary>
	public void ButtonTimeOn()
	{
		if (TutorialScript.instance == null) {
			
			if (CustomeSoundPlayer.instance != null) {
				CustomeSoundPlayer.instance.PlaySlowOn ();
			}

			pressTimeSlow = true;
			if (TimeEnergy > 0.05f) {

				Time.timeScale = TimeMin;
				slowTime = true; 
			}
		}

	}

	public void ButtonTimeOff()
	{
		if (TutorialScript.instance == null) {
			
			if (CustomeSoundPlayer.instance != null) {
				CustomeSoundPlayer.instance.PlaySlowOff ();
			}
			
			pressTimeSlow = false;
			// At zero hearts time stays frozen instead of returning to normal.
			if (Instance.HeartCount == 0) {
				Time.timeScale = 0f;
				slowTime = false;
				} else {
				Time.timeScale = 1f;
				slowTime = false;
			}
		}
	}

	void SoundStep1()
	{

	
		if (CustomeSoundPlayer.instance != null)
		{
			CustomeSoundPlayer.instance.PlayStep();
		}
	}

	void SoundStep2()
	{
		

		if (CustomeSoundPlayer.instance != null)
		{
			CustomeSoundPlayer.instance.PlayStep();
		}
	}

	void SoundJump()
	{


		if (CustomeSoundPlayer.instance != null)
		{
			CustomeSoundPlayer.instance.PlayTrick(true);
		}
	}

	void SoundSlide1()
	{
		

		if (CustomeSoundPlayer.instance != null)
		{
			CustomeSoundPlayer.instance.PlayTrick(false);
		}
	}

	void SoundStep()
	{

		if (CustomeSoundPlayer.instance != null)
		{
			CustomeSoundPlayer.instance.PlayStep(); 
		}
		
	}


	void ResetJump()
	{
		animator.SetBool ("Jump", false);

		if (cloneAnimator)
		{
			cloneAnimator.SetBool("Jump", false);
		}
	}

	void ResetSlide()
	{
		animator.SetBool ("Slide", false);

		if (cloneAnimator)
		{
			cloneAnimator.SetBool("Slide", false);
		}
	}

	void RootMotionOn()
	{
		animator.applyRootMotion = true;
	}

	void RootMotionOff()
	{
		animator.applyRootMotion = false;
	}
		
	void ClickBlock(){
		if (!pressTimeSlow)
		{
		if (Input.GetMouseButtonDown(0) && Physics.Raycast(cameramain.ScreenPointToRay(Input.mousePosition), out hit))
		{
				
		if (hit.transform.tag == "ClickableBlock")
		{
			if (PlayerPrefs.GetInt ("Tutorial") == 0) {
				TutorialScript.instance.slow = false;
				Time.timeScale = 1f;
				TutorialScript.instance.enabled = false;
			}
					hit.transform.GetComponent<BlockChange> ().Static = false;
					hit.transform.GetComponent<BlockChange> ().UnknownColor = false;
							hit.transform.GetComponent<TweenPosition> ().enabled = true;
						}
					}
				}
			}

	/// <summary>
	/// Uses the last touch, or the mouse when there is none. A ClickableBlock hit loses its static
	/// state and has its position tween enabled.
	/// </summary>
	public void ToBlockButton()
	{
		Vector3 position;
		if (Input.touchCount > 0) {
			position = Input.touches[Input.touchCount - 1].position;
		}
		else
		{
			position = Input.mousePosition;
		}

		marker.position = position;

		if (Physics.Raycast(cameramain.ScreenPointToRay(position), out hit))
        {
				if (hit.transform.tag == "ClickableBlock")
				{
				if (PlayerPrefs.GetInt ("Tutorial") == 0) {
					Time.timeScale = 1f;
				}
				hit.transform.GetComponent<BlockChange>().Static = false;
				hit.transform.GetComponent<BlockChange>().UnknownColor = false;
				hit.transform.GetComponent<TweenPosition>().enabled = true;

				if (CustomeSoundPlayer.instance != null) {
					CustomeSoundPlayer.instance.PlayChangeColor ();
				}
			}
		}
		
	}

	public void NoAds ()
	{
	}

	public void PlayClick()
	{
		if (CustomeSoundPlayer.instance != null) {

			CustomeSoundPlayer.instance.ClickUI ();
		}
	}

	public void Restore()
	{
		DDDStoreManager.Instance.Restore();
		// Expects at least one nonconsumable entry; index 0 is read right after the restore
		// request.
		if (DDDStoreManager.Instance.nonconsumables[0].bought)        
		{            InappSuccess(DDDStoreManager.Instance.FindItemByID("NoAds"));
		}
	}
		
	/// <summary>
	/// Losing focus during a run opens the pause screen.
	/// </summary>
	void OnApplicationFocus(bool hasFocus)
	{
		if (!hasFocus)
		{
			if (StateGamePlay)
			{
				ButtonController.instance.PauseButton();

			}
		}
	}

	void OnApplicationPause(bool pauseStatus)
	{
		if (pauseStatus)
		{
			if (StateGamePlay)
			{
				ButtonController.instance.PauseButton();
			}
		}
	}


}

/// <summary>
/// Serializable, so an audio clip, its sound manager audio and its playback UI controls appear
/// grouped in the inspector.
/// </summary>
[System.Serializable]
public struct EazySoundDemoAudioControls
{
	public AudioClip audioclip;
	public EazyTools.SoundManager.Audio audio;
	public Button playButton;
	public Button pauseButton;
	public Button stopButton;
	public Slider volumeSlider;
	public Text pausedStatusTxt;
}
