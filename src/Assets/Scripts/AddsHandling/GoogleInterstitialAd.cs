using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Shows one interstitial as soon as it loads, then always ends in ExitWrapperAdd, whether the ad
/// closes or fails to load. The component destroys itself there.
/// </summary>
public class GoogleInterstitialAd : MonoBehaviour, GoogleCallBack
{
    private InterstitialAd interstitial;
    private bool _isAddLoaded;
    private float _AddFetchingTime;


    public static int mTimingForProgress = 6;

    void Start()
    {
        try
        {
            _isAddLoaded = false;
            _AddFetchingTime = Time.time;
            // Turns on the progress overlay while the request is pending. It is cleared on load or
            // on exit.
            LoadingProgress._isProgressRuning = true;
            this.RequestInterstitial();

        }
        catch (System.SystemException e)
        {
            
        }
    }

    void FixedUpdate()
    {
    }

    private void ExitWrapperAdd()
    {
        LoadingProgress._isProgressRuning = false;
        // An empty _Screen means no follow-up scene is set, so leaving the ad quits the
        // application instead of changing level.
        if (string.IsNullOrEmpty(InitializeAddHandler._Screen))
        {
            if (interstitial != null)
                interstitial.Destroy();
            Destroy(this);
            Application.Quit();
        }
        else
        {
            if (interstitial != null)
                interstitial.Destroy();
            // Starts the next full-screen request before leaving if none is loaded yet.
            if (!InitializeAddHandler._GoogleIntertitalFullAd._isGoogleInterstitialLoaded)
            {
                InitializeAddHandler._GoogleIntertitalFullAd.RequestGoogleAdd();
            }


            // LoadingScriptOnAdd polls this static flag in FixedUpdate and loads _Screen on its
            // next physics step.
            LoadingScriptOnAdd._isLaodingScene = true;
            Destroy(this);
        }
    }

	private void RequestInterstitial()
	{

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
		// Load the ad request.
		interstitial.LoadAd(createAdRequest());
	}

	private AdRequest createAdRequest()
	{
		return new AdRequest.Builder()
			.AddTestDevice("SIMULATOR")
			.Build();
	}


	private void ShowInterstitial()
	{
		if (interstitial.IsLoaded())
		{
			interstitial.Show();
		}
		else
		{
			print("Interstitial is not ready yet.");
		}
	}

    public void closedCallBack()
    {
        ExitWrapperAdd();
    }


	// Called when an ad request has successfully loaded.
	public void HandleInterstitialLoaded(object sender, System.EventArgs args)
	{
        LoadingProgress._isProgressRuning = false;
        _isAddLoaded = true;
        // The ad is shown immediately on load; nothing else triggers it in this class.
        ShowInterstitial();
		print("HandleInterstitialLoaded event received.");
	}

	// Called when an ad request failed to load.
	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleInterstitialFailedToLoad event received with message: "
			+ args.Message);
        ExitWrapperAdd();
	}

	// Called when an ad is shown.
	public void HandleInterstitialOpened(object sender, System.EventArgs args)
	{
		print("HandleInterstitialOpened event received");
	}

	void HandleInterstitialClosing(object sender, System.EventArgs args)
	{
		print("HandleInterstitialClosing event received");
	}

	// Called when the ad is closed.
	public void HandleInterstitialClosed(object sender, System.EventArgs args)
	{
        // Exits first and logs after, so the log line runs on a component already marked for
        // destruction.
        ExitWrapperAdd();
		print("HandleInterstitialClosed event received");
	}

	// Called when the ad click caused the user to leave the application.
    public void HandleInterstitialLeftApplication(object sender, System.EventArgs args)
	{
		print("HandleInterstitialLeftApplication event received");
	}
}
