/*
 * Every public call goes through Bridge, whose first use creates the listener GameObject with an
 * Ad component and registers its name with the bridge, so no setup call is needed. The private On…
 * methods are the message targets. Each forwards to a static event or delegate, and a callback is
 * dropped while that delegate is still null.
 */
using System;
using UnityEngine;

namespace AlraTec
{
	/// <summary>
	/// Managed side of the ad SDK. Calls go through the native bridge; its callbacks arrive as
	/// messages to one listener object kept alive across scenes, which raises these events.
	/// </summary>
	public class Ad : MonoBehaviour
	{
		public static event Action CrossClicked;
		static INativeBridge bridge = new NativeBridge();
		static Ad instance;
		static string listener = "AlraTecAdListener";

		static INativeBridge Bridge
		{
			get
			{
				// Unity's null check is also true for a destroyed component, so a lost listener is
				// recreated and registered again on the next call.
				if (instance == null)
				{
					var go = new GameObject(listener);
					DontDestroyOnLoad(go);
					instance = go.AddComponent<Ad>();
					bridge.SetInterstitialListener(listener);
				}
				return bridge;
			}
		}

		public static void EnableCross(bool debugMode)
		{
			// Reading Bridge first makes sure the listener object exists before the cross listener
			// is named.
			Bridge.DebugMode = debugMode;
			bridge.EnableCross(listener);
		}

		public static class Banner
		{
			public static bool IsAdDisabled() { return Bridge.IsAdDisabled(); }
			public static void DisableAd() { Bridge.DisableAd(listener); }
		}

		public static class Interstitial
		{
			public static Action Impression;
			public static Action Finished;
			public static Action VideoFinished;

			public static void ShowInterstitial() { Bridge.ShowInterstitial(); }
		}

		public static class RewardedVideo
		{
			public static Action Closed;
			public static Action<int> Success;

			public static void ShowRewardedVideo() { Bridge.ShowRewardedVideo(); }
		}

		void OnCrossClicked() { CrossClicked?.Invoke(); }
		void OnInterstitialImpression() { Interstitial.Impression?.Invoke(); }
		void OnInterstitialFinished() { Interstitial.Finished?.Invoke(); }
		void OnInterstitialVideoFinished() { Interstitial.VideoFinished?.Invoke(); }
		void OnRewardedVideoSuccess(int amount) { RewardedVideo.Success?.Invoke(amount); }
		void OnRewardedVideoClosed() { RewardedVideo.Closed?.Invoke(); }
	}
}
