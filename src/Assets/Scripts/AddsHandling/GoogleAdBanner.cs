/*
 * Wraps one Google Mobile Ads smart banner at the top or bottom, created and loaded only on the
 * first request. Show and hide do nothing before that request.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class GoogleAdBanner
{
	private BannerView mBannerView;
	private bool mIsTop;

	public GoogleAdBanner (bool aIsTop)
	{
		mIsTop = aIsTop;
	}

	public void RequesGoogleAdBanner ()
	{
		if (mBannerView != null)
			return;
		mBannerView = new BannerView (InitializeAddHandler._BannerAddGoogleId, AdSize.SmartBanner, mIsTop ? AdPosition.Top : AdPosition.Bottom);
		mBannerView.LoadAd (new AdRequest.Builder ().AddTestDevice ("SIMULATOR").Build ());
	}

	public void ShowGoogleBannerAdd ()
	{
		if (mBannerView != null)
			mBannerView.Show ();
	}

	public void HideGoogleBanner ()
	{
		if (mBannerView != null)
			mBannerView.Hide ();
	}
}
