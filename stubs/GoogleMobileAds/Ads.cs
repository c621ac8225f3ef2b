// Stand-in for Google's Mobile Ads SDK (GoogleMobileAds.Api): there is no ad network here, so every
// load ends in AdFailedToLoad with a message, a moment after the request, and nothing is ever loaded.
// A destroyed interstitial raises no more events, as the SDK's Destroy releases the ad.
using System;
using System.Collections;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize ();
	}

	public class AdRequest
	{
		public class Builder
		{
			/// <summary>
			/// The id is ignored here; the SDK's builder records it as a test device.
			/// </summary>
			public Builder AddTestDevice (string aDeviceId)
			{
				return this;
			}

			public AdRequest Build ()
			{
				return new AdRequest ();
			}
		}
	}

	public class InterstitialAd
	{
		public event EventHandler<EventArgs> AdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
		public event EventHandler<EventArgs> AdOpened;
		public event EventHandler<EventArgs> AdClosing;
		public event EventHandler<EventArgs> AdClosed;
		public event EventHandler<EventArgs> AdLeftApplication;
		private bool mIsDestroyed;

		public InterstitialAd (string aAdUnitId)
		{
		}

		public void LoadAd (AdRequest aRequest)
		{
			AdNetwork.Fail (this, (s, e) => { if (!mIsDestroyed && AdFailedToLoad != null) AdFailedToLoad (s, e); });
		}

		public bool IsLoaded ()
		{
			// Always false here, unlike the SDK, where it turns true once an ad has loaded.
			return false;
		}

		public void Show ()
		{
		}

		public void Destroy ()
		{
			mIsDestroyed = true;
		}
	}

	public class BannerView
	{
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

		public BannerView (string aAdUnitId, AdSize aAdSize, AdPosition aPosition)
		{
		}

		public void LoadAd (AdRequest aRequest)
		{
			AdNetwork.Fail (this, (s, e) => { if (AdFailedToLoad != null) AdFailedToLoad (s, e); });
		}

		public void Show ()
		{
		}

		public void Hide ()
		{
		}

		public void Destroy ()
		{
		}
	}

	// Answers the SDK's requests on the game's loop, as the SDK raises its events on Unity's main thread.
	internal class AdNetwork : MonoBehaviour
	{
		private const float REQUEST_SECONDS = 1f;

		public static void Fail (object aAd, EventHandler<AdFailedToLoadEventArgs> aFailed)
		{
			GameObject lObject = GameObject.Find ("MobileAdsEventExecutor");
			if (lObject == null) {
				lObject = new GameObject ("MobileAdsEventExecutor", typeof (AdNetwork));
				DontDestroyOnLoad (lObject);
			}
			lObject.GetComponent<AdNetwork> ().StartCoroutine (FailLater (aAd, aFailed));
		}

		private static IEnumerator FailLater (object aAd, EventHandler<AdFailedToLoadEventArgs> aFailed)
		{
			yield return new WaitForSeconds (REQUEST_SECONDS);
			aFailed (aAd, new AdFailedToLoadEventArgs { Message = "No fill: there is no ad network" });
		}
	}
}
