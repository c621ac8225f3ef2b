/*
 * Requests a full-screen Google Mobile Ads interstitial and keeps _isGoogleInterstitialLoaded in
 * step with its callbacks: true once the ad loads, false when loading fails, which callers can
 * read before showing the ad.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class GoogleInterstialAdFull
{
	public bool _isGoogleInterstitialLoaded = false;
	private InterstitialAd mInterstitial;

	public void RequestGoogleAdd ()
	{
		// An earlier ad is destroyed before its replacement is loaded.
		if (mInterstitial != null)
			mInterstitial.Destroy ();
		mInterstitial = new InterstitialAd (InitializeAddHandler._FullScreenGoogleId);
		mInterstitial.AdLoaded += HandleInterstitialLoaded;
		mInterstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
		mInterstitial.LoadAd (new AdRequest.Builder ().AddTestDevice ("SIMULATOR").Build ());
	}

	public void HandleInterstitialLoaded (object sender, System.EventArgs args)
	{
		_isGoogleInterstitialLoaded = true;
	}

	public void HandleInterstitialFailedToLoad (object sender, AdFailedToLoadEventArgs args)
	{
		_isGoogleInterstitialLoaded = false;
		Debug.Log ("GoogleInterstialAdFull failed to load: " + args.Message);
	}
}
