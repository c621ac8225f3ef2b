/*
 * Builds the shared top and bottom banner wrappers and the full-screen interstitial wrapper in
 * Awake and keeps them in static fields for other scripts. Update then hides both banners every
 * frame and swallows any exception.
 */
using UnityEngine;

public class InitializeAddHandler : MonoBehaviour
{

	public static GoogleAdBanner _GoogleBannerTopAd;
	public static GoogleAdBanner _GoogleBannerBottomAd;
	public static GoogleInterstialAdFull _GoogleIntertitalFullAd;

	/// <summary>
	/// An empty value makes GoogleInterstitialAd quit the app when its ad ends; otherwise it names
	/// the scene that LoadingScriptOnAdd loads.
	/// </summary>
	public static string _Screen = string.Empty;
	public static string _FullScreenGoogleId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
	public static string _BannerAddGoogleId =  "YOUR_BANNER_AD_UNIT_ID";

	
	void Awake ()
	{
		_GoogleBannerTopAd = new GoogleAdBanner (true);
		_GoogleBannerBottomAd = new GoogleAdBanner (false);
		_GoogleIntertitalFullAd = new GoogleInterstialAdFull ();
	}

	void GetGoogleRequest ()
	{
		_GoogleBannerTopAd.RequesGoogleAdBanner ();
		_GoogleBannerBottomAd.RequesGoogleAdBanner ();
	}
	
	void Update ()
	{
		try {
			_GoogleBannerTopAd.HideGoogleBanner ();
			_GoogleBannerBottomAd.HideGoogleBanner ();
		} catch (System.Exception ex) {

		}
	}
}
