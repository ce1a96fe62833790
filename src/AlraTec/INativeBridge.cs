/*
 * Declares the calls a native platform bridge must provide: a debug flag and user info, scene
 * lifecycle notifications, ad listeners keyed by game object name and banner type, interstitial
 * and rewarded video control, banner size queries and automatic in-app purchase actions.
 */
namespace AlraTec
{
	interface INativeBridge
	{
		bool DebugMode { get; set; }

		void SetUserInfo(string userInfo);

		//Unity-Events Module
		//New Scene Event
		void NewSceneEvent();

		void PauseSceneEvent();

		void ResumeSceneEvent();

		void ApplicationInactiveEvent();

		void OrientationChangeEvent();

		//Ad Module

		//Cross Ad
		void AddAdListener(string gameObjectName, string bannerType);

		void RemoveAdListener(string gameObjectName, string bannerType);

		void EnableCross(string gameObjectName);

		void CrossClickedHandler();

		bool IsAdDisabled();

		void DisableAd(string gameObjectName);

		void AdDisabledMessageHandler(string message);

		//Interstitial Event
		bool SetInterstitialListener(string gameObjectName);
		void RemoveInterstitialListener();

		bool IsInterstitialLoaded();

		bool IsVideoLoaded();

		//Show Interstitial
		void ShowInterstitial();

		void ShowMandatoryInterstitial();

		void ShowInterstitialOnExit();    
		
		//Rewarded Video
		void ShowRewardedVideo();

		/// <summary>
		/// Reports readiness as a bool, so a caller can check it before ShowRewardedVideo.
		/// </summary>
		bool IsRewardedVideoReady();

		int GetBannerWidth();

		int GetBannerHeight();

		//Inapp Module

		//Automatic Inapp
		void ShowAutoInApp();

		void BuyAutoInApp();

		void RestoreAutoInApp();
    }

}
