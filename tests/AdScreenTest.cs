/*
 * Checks the ad screen that a scene change passes through. It builds the screen's components on
 * one object and runs one frame. While the interstitial runs, a progress overlay is expected. The
 * named scene should load after the ad closes or its load fails, and the game should quit when no
 * scene is named.
 */
using UnityEngine;
using Xunit;

public class AdScreenTest : GameTest
{
	private static GoogleInterstitialAd AdScreen (string aScreen)
	{
		// The scene to load next goes in a static field before the components exist.
		InitializeAddHandler._Screen = aScreen;
		GameObject lScreen = new GameObject ("AdScreen", typeof (InitializeAddHandler), typeof (LoadingProgress), typeof (LoadingScriptOnAdd), typeof (GoogleInterstitialAd));
		Engine.Frame ();
		return lScreen.GetComponent<GoogleInterstitialAd> ();
	}

	[Fact]
	public void InterstitialRunsWithProgressThenItsScreenLoadsOrTheGameQuits ()
	{
		ToMenu ();
		Do ("click PlayButton");
		GoogleInterstitialAd lAd = AdScreen ("main_menu");
		Assert.True (LoadingProgress._isProgressRuning);
		Wait (0.5f);
		// Half a second is short of the ad stub's one-second failure, so the ad is still pending
		// and no scene has changed.
		Assert.Equal ("spinner_selection_scene", Application.loadedLevelName);
		// The close callback is called directly, because no ad ever loads or shows here.
		lAd.closedCallBack ();
		Assert.False (LoadingProgress._isProgressRuning);
		Wait (0.1f);
		Assert.Equal ("main_menu", Application.loadedLevelName);

		// No ad: when its load fails, the overlay goes and the screen loads.
		AdScreen ("spinner_selection_scene");
		Assert.True (LoadingProgress._isProgressRuning);
		// This passes the one second after which every interstitial load fails.
		Wait (1.5f);
		Assert.False (LoadingProgress._isProgressRuning);
		Assert.Equal ("spinner_selection_scene", Application.loadedLevelName);

		// Setting the flag makes the loading screen try mainGame, which the host rejects with the
		// logged error, so the scene stays and no toast shows.
		new GameObject ("Loading", typeof (LoadingScreen));
		LoadingScreen._isLaodingScene = true;
		Wait (0.1f);
		Assert.Contains ("Level 'mainGame' couldn't be loaded because it has not been added to the build settings.", Debug.mErrors);
		Assert.Equal ("spinner_selection_scene", Application.loadedLevelName);
		Assert.Null (LastShown ("Toast: "));

		AdScreen ("").closedCallBack ();
		Assert.True (Engine.mIsQuit);
	}
}
