/*
 * Awake sets up the shared AdsManager. It places the banner at the top, initialises the banner,
 * interstitial, several ad networks and the large native ad, then starts an AppLovin load.
 */
using GoogleMobileAds.Api;
using UnityEngine;

public class adsShow : MonoBehaviour
{
	public string largeNativeID;
	public AdPosition largeNativePosition;

	/// <summary>
	/// Passed with largewidth to initLargeNativeAd, so the default native ad is 280 by 250.
	/// </summary>
	public int largeheight = 250;
    public int largewidth = 280;

	public static bool ads = true;

	[SerializeField]
	private string AppLovin_sdk_Key = "YOUR_APPLOVIN_SDK_KEY";

	void Awake()
	{        
	    // Set before initAdmobBanner runs.
	    AdsManager.BannerAtTop = true;

		AdsManager.Instance.initAdmobBanner ("YOUR_ADMOB_BANNER_UNIT_ID");

		AdsManager.Instance.initAdmobInterstitial ("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");

		AdsManager.Instance.InitUnityadd ("YOUR_UNITY_ADS_GAME_ID");

		AdsManager.Instance.InitHeyzap ("YOUR_HEYZAP_PUBLISHER_ID");

		AdsManager.Instance.initLargeNativeAd (largeNativeID,largewidth,largeheight,largeNativePosition);

		AdsManager.Instance.InitAppLovin (AppLovin_sdk_Key);

		AdsManager.Instance.LoadAppLovin ();

	}
}
