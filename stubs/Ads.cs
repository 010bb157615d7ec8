// Stand-ins for the ad SDKs, which are not here: AdMob (GoogleMobileAds.Api), Unity Ads
// (UnityEngine.Advertisements), Heyzap, AppLovin, Airpush and the VR reward ad (CubeSettings,
// AdvrEventSystem). No ad network is reached: every load fills at once, a shown interstitial is
// used up until the next load or fetch, and each ad shown writes one line naming its network and kind.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Top, Bottom }

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize (0, 0);
		public AdSize (int width, int height) { }
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build () { return new AdRequest (); }
		}
	}

	public class BannerView
	{
		public BannerView (string adUnitId, AdSize adSize, AdPosition position) { }
		public void LoadAd (AdRequest request) { }
		public void Show () { Console.WriteLine ("AdMob: banner shown"); }
		public void Hide () { }
	}

	public class InterstitialAd
	{
		bool loaded;
		public InterstitialAd (string adUnitId) { }
		public void LoadAd (AdRequest request) { loaded = true; }
		public bool IsLoaded () { return loaded; }

		public void Show ()
		{
			if (loaded)
				Console.WriteLine ("AdMob: interstitial shown");
			loaded = false;
		}
	}

	public class NativeExpressAdView
	{
		public event EventHandler<EventArgs> OnAdLoaded;
		public NativeExpressAdView (string adUnitId, AdSize adSize, AdPosition position) { }

		public void LoadAd (AdRequest request)
		{
			if (OnAdLoaded != null)
				OnAdLoaded (this, EventArgs.Empty);
		}

		public void Show () { Console.WriteLine ("AdMob: native ad shown"); }
		public void Hide () { }
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static bool ready;
		public static void Initialize (string gameId) { ready = true; }
		public static bool IsReady () { return ready; }
		public static void Show () { Console.WriteLine ("Unity Ads: video shown"); }
	}
}

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;
		public static void Start (string publisherId, int options) { }
	}

	public static class HZInterstitialAd
	{
		static bool fetched;
		public static void Fetch () { fetched = true; }
		public static bool IsAvailable () { return fetched; }

		public static void Show ()
		{
			if (fetched)
				Console.WriteLine ("Heyzap: interstitial shown");
			fetched = false;
		}
	}

	public static class HZIncentivizedAd
	{
		public delegate void AdDisplayListener (string adState, string adTag);

		static AdDisplayListener listener;
		static bool fetched;

		public static void Fetch () { fetched = true; }
		public static bool IsAvailable () { return fetched; }
		public static void SetDisplayListener (AdDisplayListener displayListener) { listener = displayListener; }

		public static void Show ()
		{
			Console.WriteLine ("Heyzap: incentivized video shown");
			new GameObject ("HZIncentivizedAd").AddComponent<Result> ();
		}

		// Reports the finished video one frame later, as the SDK does from its own object.
		class Result : MonoBehaviour
		{
			void Start ()
			{
				gameObject.SetActive (false);
				if (listener != null)
					listener ("incentivized_result_complete", "");
			}
		}
	}
}

public static class AppLovin
{
	public static void SetSdkKey (string sdkKey) { }
	public static void InitializeSdk () { }
	public static void PreloadInterstitial () { }
}

namespace AirpushSDK
{
	public class CallAdManager : MonoBehaviour
	{
		public void call_Vast3D () { Console.WriteLine ("Airpush: VAST 3D ad shown"); }
	}
}

/// <summary>
/// The VR reward ad's object: hides objectsToHide while the ad plays.
/// </summary>
public class CubeSettings : MonoBehaviour
{
	public bool isReward;
	public List<GameObject> objectsToHide = new List<GameObject> ();

	void Start ()
	{
		foreach (var o in objectsToHide)
			o.SetActive (false);
	}
}

/// <summary>
/// The VR reward ad's events: the ad plays for 3 s, then the reward is granted.
/// </summary>
public class AdvrEventSystem : MonoBehaviour
{
	public Action OnAdFailed, OnRewardFinished;
	public Action<long> OnSkipClicked;

	void Start ()
	{
		Console.WriteLine ("AdVR: reward video shown");
		Invoke ("Finish", 3);
	}

	void Finish ()
	{
		gameObject.SetActive (false);
		if (OnRewardFinished != null)
			OnRewardFinished ();
	}
}
