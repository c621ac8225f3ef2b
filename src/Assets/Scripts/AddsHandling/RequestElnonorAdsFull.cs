/*
 * Persistent interstitial and banner controller that also drives the startup splash. Start keeps
 * the object alive across scenes, requests the interstitial, animates a loading icon and starts a
 * timer. The splash ends on whichever comes first: the first ad failing, the first ad closing with
 * no _mClosedAd listener, or the timer running out. Any of these loads _mNextScreen and sets the
 * static _mIsFirstAd. After that, callers show the cached ad through ShowInterstitial and hear of
 * its closing through _mClosedAd. When PaidFileHandler.mHandlerPaidAppVersion is set, ad requests
 * and banner calls return early.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using GoogleMobileAds.Api;

public class RequestElnonorAdsFull : MonoBehaviour
{
	public string _mNextScreen;
	/// <summary>
	/// Static, so the hand-off to _mNextScreen happens once per app run, even if another instance
	/// starts.
	/// </summary>
	private static	bool _mIsFirstAd = false;
	
	
	public delegate void AdClosedDelegate ();
	public static event AdClosedDelegate _mEventExitAd;
	public static event AdClosedDelegate _mClosedAd;
		
	private int mCounter = 1;
	private int WAIT_TIME = 5;
	public static GoogleAdBanner _GoogleBannerTopAd;
	public static GoogleAdBanner _GoogleBannerBottomAd;
	
	/// <summary>
	/// Static and built once, so its event handlers are attached once and later requests only
	/// reload it.
	/// </summary>
	static GoogleMobileAds.Api.InterstitialAd interstitial = null;
	
	public static bool mIsShowingAd;
	
	void Start ()
	{
				
		DontDestroyOnLoad (gameObject);
		RequestInterstitial ();
		StartCoroutine (LoadImage ());


		_GoogleBannerBottomAd = new GoogleAdBanner (true);
		_GoogleBannerTopAd = new GoogleAdBanner (true);
			
		StartCoroutine (this.Timer());
	}

	
	private IEnumerator Timer(){
		int counter = 1;
		// counter starts at 1 and the loop stops at WAIT_TIME, which allows at most four
		// one-second waits. In the paid version the loop body never runs, so the next scene loads
		// at once.
		while (!_mIsFirstAd && (counter < WAIT_TIME && (PaidFileHandler.mHandlerPaidAppVersion == false))) {
			yield return new WaitForSeconds (1);
			counter++;
		}
		if (!_mIsFirstAd) {
			Application.LoadLevel (_mNextScreen);
			_mIsFirstAd = true;
		}
	
	
	
	}
	
	
	private IEnumerator LoadImage ()
	{
		while (!_mIsFirstAd) {
			yield return new WaitForSeconds (0.2f);
			// Cycles the icon through Progress/1 to Progress/11, one step every 0.2 s, until the
			// splash hand-off.
			AlertHandlerPlugin.GetInstance ().ChangeIcon ("loadingImage", "Progress/" + (mCounter++));
			if (mCounter >= 12)
				mCounter = 1;
		}
	}
	
	
	
	public void ShowBannerAds (bool aIsTop)
	{
		if (PaidFileHandler.mHandlerPaidAppVersion) return;
		
		// Requests the chosen banner, hides the other one, then shows the chosen one.
		if (aIsTop) {
			_GoogleBannerTopAd.RequesGoogleAdBanner ();
			_GoogleBannerBottomAd.HideGoogleBanner ();
			_GoogleBannerTopAd.ShowGoogleBannerAdd ();
		} else {
			_GoogleBannerBottomAd.RequesGoogleAdBanner ();
			_GoogleBannerTopAd.HideGoogleBanner ();
			
			_GoogleBannerBottomAd.ShowGoogleBannerAdd ();
		}
		
		
 
	 


	}
	
	
	public void ShowBannerAds ()
	{
		if (PaidFileHandler.mHandlerPaidAppVersion) return;
		
		
		_GoogleBannerTopAd.RequesGoogleAdBanner ();
		_GoogleBannerBottomAd.HideGoogleBanner ();
		_GoogleBannerTopAd.ShowGoogleBannerAdd ();




	}
	
	public void HideBannerAd ()
	{
		if (PaidFileHandler.mHandlerPaidAppVersion) return;
		
		_GoogleBannerTopAd.HideGoogleBanner ();
		_GoogleBannerBottomAd.HideGoogleBanner ();
	}
	

	
	public static RequestElnonorAdsFull GetInstance ()
	{
		return GameObject.Find ("ElnonorAdsHandler").GetComponentInChildren<RequestElnonorAdsFull> ();
	}

	public void RequestInterstitial()
	{
		if (PaidFileHandler.mHandlerPaidAppVersion) return;
		
		
		// An ad that is already loaded is kept for the next ShowInterstitial instead of being
		// requested again.
		if (interstitial != null && interstitial.IsLoaded ())
			return;
		
		
		
		if (interstitial == null) {
				
			string adUnitId = InitializeAddHandler._FullScreenGoogleId;
			interstitial = new InterstitialAd(adUnitId);
			// Called when an ad request has successfully loaded.
			interstitial.AdLoaded += HandleInterstitialLoaded;
			// Called when an ad request failed to load.
			interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
			// Called when an ad is shown.
			interstitial.AdOpened += HandleInterstitialOpened;
			// Called when the ad is closing.
			interstitial.AdClosing += HandleInterstitialClosing;
			// Called when the ad is closed.
			interstitial.AdClosed += HandleInterstitialClosed;
			// Called when the ad click caused the user to leave the application.
			interstitial.AdLeftApplication += HandleInterstitialLeftApplication;
		}
		// Load the ad request.
		interstitial.LoadAd(createAdRequest());
	}
	
	private AdRequest createAdRequest()
	{
		return new AdRequest.Builder()
			.AddTestDevice("SIMULATOR")
			.Build();
	}
	
	public bool IsAdLoaded(){
		if(interstitial!=null){
			return interstitial.IsLoaded();
		}
		return false;
		
	}
	
	public void ShowInterstitial()
	{
		
		// In the paid version no ad is shown, but _mClosedAd listeners are notified at once so
		// their flow carries on as if an ad had closed.
		if (PaidFileHandler.mHandlerPaidAppVersion)
		{
			if(_mClosedAd!=null)
				_mClosedAd();
			
			return;
		}
		
		
		
		if (interstitial.IsLoaded ()) {
			mIsShowingAd = true;
			interstitial.Show ();
		}
	}
	
	public void closedCallBack()
	{
		
	}
	
	// Called when an ad request has successfully loaded.
	public   void HandleInterstitialLoaded(object sender, System.EventArgs args)
	{
		// During the splash the first ad is shown as soon as it loads; later loads are only
		// cached.
		if(!_mIsFirstAd)
			ShowInterstitial ();
	}
	
	// Called when an ad request failed to load.
	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		HandleAdsExit ();
		
	}
	
	// Called when an ad is shown.
	public void HandleInterstitialOpened(object sender, System.EventArgs args)
	{
	}
	
	void HandleInterstitialClosing(object sender, System.EventArgs args)
	{
		
	}
	
	// Called when the ad is closed.
	public void HandleInterstitialClosed(object sender, System.EventArgs args)
	{
		// The next ad starts loading before listeners are notified.
		RequestInterstitial ();
		if (_mClosedAd != null)
			_mClosedAd ();
		else
			HandleAdsExit ();
	}
	
	// Called when the ad click caused the user to leave the application.
	public void HandleInterstitialLeftApplication(object sender, System.EventArgs args)
	{
		
	}
	
	
	
	private void HandleAdsExit ()
	{
		if (!_mIsFirstAd) {
					
			Application.LoadLevel (_mNextScreen);
			_mIsFirstAd = true;
		}
		
		if (_mEventExitAd != null) {
			_mEventExitAd ();
		}
	}
}
