using UnityEngine;
using GoogleMobileAds.Api;

public class GoogleMobileAdsController : MonoBehaviour {

	public static string AD_UNIT_ID = "YOUR_AD_UNIT_ID";

	private static BannerView bannerView;

	/// <summary>
	/// Every scene's GameController calls this, so the banner is made only once.
	/// </summary>
	public static void Init ()
	{
		if (bannerView == null) {
			bannerView = new BannerView (AD_UNIT_ID, AdSize.Banner, AdPosition.Bottom);
			bannerView.LoadAd (new AdRequest ());
		}
	}

	/// <summary>
	/// Before Init there is no banner, and nothing is shown.
	/// </summary>
	public static void ShowAd ()
	{
		if (bannerView != null) {
			bannerView.Show ();
		}
	}

	public static void HideAd ()
	{
		if (bannerView != null) {
			bannerView.Hide ();
		}
	}
}
