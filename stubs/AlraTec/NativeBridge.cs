// Stand-in for the native ad layer: shows no real ad. A shown interstitial reports impression and
// finish, a rewarded video its reward and close, and a tap on the cross ad (the host's cross
// command) its click, each as a Unity message to the listener object; the disabled-ads flag is kept.
using UnityEngine;

namespace AlraTec
{
	public class NativeBridge : INativeBridge
	{
		public static NativeBridge instance;
		public bool adDisabled;
		string listener, crossListener;

		public NativeBridge() { instance = this; }

		public bool DebugMode { get; set; }

		void Send(string target, string message, params object[] args)
		{
			Debug.Log("[ads] " + message);
			GameObject.Find(target)?.SendMessage(message, args);
		}

		public void SetUserInfo(string userInfo) { }
		public void NewSceneEvent() { }
		public void PauseSceneEvent() { }
		public void ResumeSceneEvent() { }
		public void ApplicationInactiveEvent() { }
		public void OrientationChangeEvent() { }
		public void AddAdListener(string gameObjectName, string bannerType) { }
		public void RemoveAdListener(string gameObjectName, string bannerType) { }

		public void EnableCross(string gameObjectName) { crossListener = gameObjectName; }

		public void CrossClickedHandler()
		{
			if (crossListener != null)
				Send(crossListener, "OnCrossClicked");
		}

		public bool IsAdDisabled() { return adDisabled; }

		public void DisableAd(string gameObjectName)
		{
			adDisabled = true;
			Debug.Log("[ads] banner disabled");
		}

		public void AdDisabledMessageHandler(string message) { }

		public bool SetInterstitialListener(string gameObjectName)
		{
			listener = gameObjectName;
			return true;
		}

		public void RemoveInterstitialListener() { listener = null; }
		public bool IsInterstitialLoaded() { return !adDisabled; }
		public bool IsVideoLoaded() { return true; }

		public void ShowInterstitial()
		{
			if (adDisabled)
				return;
			Send(listener, "OnInterstitialImpression");
			Send(listener, "OnInterstitialFinished");
		}

		public void ShowMandatoryInterstitial() { ShowInterstitial(); }
		public void ShowInterstitialOnExit() { ShowInterstitial(); }

		public void ShowRewardedVideo()
		{
			Send(listener, "OnRewardedVideoSuccess", 1);
			Send(listener, "OnRewardedVideoClosed");
		}

		public bool IsRewardedVideoReady() { return true; }
		public int GetBannerWidth() { return 0; }
		public int GetBannerHeight() { return 0; }
		public void ShowAutoInApp() { }
		public void BuyAutoInApp() { }
		public void RestoreAutoInApp() { }
	}
}
