/*
 * Puts the ad SDKs behind one shared instance. The init methods create and preload each network's
 * ads. The show methods try the networks in a fixed order and then preload again. The banner,
 * interstitial and native ad fields are set only by their init methods, so the matching show and
 * hide calls need that init to have run first.
 */
using GoogleMobileAds.Api;
using Heyzap;
using UnityEngine.Advertisements;

/// <summary>
/// One ad hub for the whole run: the AdMob banner, interstitial and native ad, Unity Ads, Heyzap and AppLovin.
/// </summary>
public class AdsManager
{
	public static AdsManager Instance = new AdsManager ();
	/// <summary>
	/// It is read only when the banner is created, so it must be set before initAdmobBanner is
	/// called.
	/// </summary>
	public static bool BannerAtTop;

	BannerView banner;
	InterstitialAd interstitial;
	NativeExpressAdView largeNativeAd;

	public void initAdmobBanner (string id)
	{
		banner = new BannerView (id, AdSize.SmartBanner, BannerAtTop ? AdPosition.Top : AdPosition.Bottom);
		banner.LoadAd (new AdRequest.Builder ().Build ());
		// The banner is loaded but kept hidden until showBanner.
		banner.Hide ();
	}

	public void initAdmobInterstitial (string id)
	{
		interstitial = new InterstitialAd (id);
		interstitial.LoadAd (new AdRequest.Builder ().Build ());
	}

	public void InitUnityadd (string gameId)
	{
		Advertisement.Initialize (gameId);
	}

	public void InitHeyzap (string publisherId)
	{
		HeyzapAds.Start (publisherId, HeyzapAds.FLAG_NO_OPTIONS);
		HZInterstitialAd.Fetch ();
	}

	public void initLargeNativeAd (string id, int width, int height, AdPosition position)
	{
		largeNativeAd = new NativeExpressAdView (id, new AdSize (width, height), position);
		// The handler is registered before LoadAd, so a load that completes during that call is
		// not missed.
		largeNativeAd.OnAdLoaded += (sender, args) => MenuController.showFrame = true;
		largeNativeAd.LoadAd (new AdRequest.Builder ().Build ());
		largeNativeAd.Hide ();
	}

	public void InitAppLovin (string key)
	{
		AppLovin.SetSdkKey (key);
		AppLovin.InitializeSdk ();
	}

	public void LoadAppLovin ()
	{
		AppLovin.PreloadInterstitial ();
	}

	public void ShowAdmobHeyzap ()
	{
		// AdMob is tried first and Heyzap is the fallback; the AdMob interstitial is reloaded
		// whether or not anything was shown.
		if (interstitial.IsLoaded ())
			interstitial.Show ();
		else if (HZInterstitialAd.IsAvailable ())
			HZInterstitialAd.Show ();
		interstitial.LoadAd (new AdRequest.Builder ().Build ());
	}

	public void showHeyzapUnity ()
	{
		// Heyzap is tried first and Unity Ads second; Heyzap fetches again afterwards.
		if (HZInterstitialAd.IsAvailable ())
			HZInterstitialAd.Show ();
		else if (Advertisement.IsReady ())
			Advertisement.Show ();
		HZInterstitialAd.Fetch ();
	}

	public void showBanner ()
	{
		banner.Show ();
	}

	public void hideBanner ()
	{
		banner.Hide ();
	}

	public void showNativeAds (string size)
	{
		// Only "large" shows an ad; any other size does nothing.
		if (size == "large")
			largeNativeAd.Show ();
	}

	public void hideLargeNativeAd ()
	{
		largeNativeAd.Hide ();
	}
}
