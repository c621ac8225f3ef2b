/*
 * Calls AlertHandlerPlugin and ElnonorUtilityAndroid directly and checks what reaches Phone's log
 * and state. Phone.mShown is counted first and that many entries are skipped, so messages from the
 * menu's start stay out of the comparison. It also covers connectivity, installed-package checks,
 * app details, the shuffled index list, screen scaling, icon changes and sharing.
 */
using System.Collections;
using System.Linq;
using Stubs.Android;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PhoneUtilitiesTest : GameTest
{
	[Fact]
	public void PluginUtilitiesReachThePhone ()
	{
		ToMenu ();
		AlertHandlerPlugin lPlugin = AlertHandlerPlugin.GetInstance ();
		int lShown = Phone.mShown.Count;
		lPlugin.showMsg ("Hi");
		lPlugin.showMsg ("Hi", 3);
		lPlugin.showMsgInLoop ("Hi");
		lPlugin.showProgressBarDialog ("Wait");
		lPlugin.cancelProgressBar ();
		lPlugin.OpenUrl ("com.example.bubblepop");
		lPlugin.OpenUrl ("http://www.site.example/?a=1mmitandb=2");
		lPlugin.sendEmail ();
		lPlugin.showAlertDialog ("OK", "Title", "Text");
		// A bare package name becomes a store link, "mmitand" in a URL becomes "&", and the number
		// given to showMsg is reported as the toast's milliseconds.
		Assert.Equal (new[] { "Toast: Hi", "Toast (3 ms): Hi", "Toast (loop): Hi", "Progress: Wait", "Progress closed",
			"Open url: market://details?id=com.example.bubblepop", "Open url: http://www.site.example/?a=1&b=2",
			"E-mail: support@coinspinner.example | Feedback for Coin Spinner", "Alert: Title | Text [OK]" }, Phone.mShown.Skip (lShown));
		Assert.True (lPlugin.IsConnected ());
		// Connectivity follows Phone.mIsConnected, so clearing it makes IsConnected return false.
		Phone.mIsConnected = false;
		Assert.False (lPlugin.IsConnected ());
		Assert.True (lPlugin.IsPackageInstalled ("com.example.coinspinner"));
		Assert.False (lPlugin.IsPackageInstalled ("com.example.unknown"));
		Assert.Equal ("1.0", lPlugin.getApplicationVersionCode ());
		Assert.Equal ("com.android.vending", lPlugin.getInstallerAppName ());
		Assert.Equal ("com.example.coinspinner", lPlugin.GetPackageName ());
		ArrayList lShuffled = lPlugin.GetShuffledArray (5);
		// The order is random, so the result is sorted first; this checks only that each index 0
		// to 4 is present once, as a string.
		Assert.Equal (new[] { "0", "1", "2", "3", "4" }, lShuffled.Cast<string> ().OrderBy (s => s));
		// Equal input and output mean a scale factor of 1 at this test's screen size.
		Assert.Equal (120f, AlertHandlerPlugin.ScaleX (120));
		Assert.Equal (200f, AlertHandlerPlugin.ScaleY (200));
		lPlugin.ChangeIcon ("soundButton", "mainMenu/VOLUME");
		// The icon path names a resource, and the sprite's texture takes the path's last part as
		// its name.
		Assert.Equal ("VOLUME", GameObject.Find ("soundButton").GetComponent<Image> ().sprite.texture.name);
	}

	[Fact]
	public void AndroidUtilityKnowsTheGameAndSharesIt ()
	{
		ToMenu ();
		Assert.True (ElnonorUtilityAndroid.IsPackageInstalled ("com.example.coinspinner"));
		Assert.False (ElnonorUtilityAndroid.IsPackageInstalled ("com.example.unknown"));
		Assert.Equal ("com.example.coinspinner", ElnonorUtilityAndroid.GetPackageName ());
		Assert.Equal ("Coin Spinner", ElnonorUtilityAndroid.GetGameName ());
		ElnonorUtilityAndroid.ShareApUrl (GameObject.Find ("MainMenuCanvas").GetComponent<MainMenuButtonsHandler> ());
		// The share is read only after one more frame, so ShareApUrl posts it later through the
		// MainMenuButtonsHandler it is given.
		Engine.Frame ();
		Assert.Equal ("Share: Game for You | Hi! sharing you awesome game Coin Spinner. https://play.google.com/store/apps/details?id=com.example.coinspinner",
			LastShown ("Share"));
	}
}
