/*
 * Follows the promo shown in the exit dialog. Escape from the menu shows the loaded promo picture,
 * clicking it opens that game's store page, and each closing of the dialog moves on to the next
 * promo. ExitDialog opens the dialog by escape, waits for it, and clicks the given button.
 */
using Stubs.Android;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PromoTest : GameTest
{
	private static void ExitDialog (string aButton)
	{
		Do ("escape");
		Wait (0.4f);
		Do ("click " + aButton);
		Wait (0.2f);
	}

	[Fact]
	public void NextPromoShowsAfterTheDialogAndItsPictureOpensItsStorePage ()
	{
		ToMenu (true);
		Do ("escape");
		Wait (0.4f);
		Assert.Same (GameObject.Find ("textureloadertag").GetComponent<TextureLoader> ().mLoadedTexture,
			GameObject.Find ("elnonor_ads_image").GetComponent<Image> ().sprite.texture);
		Do ("click elnonor_ads_image");
		Assert.Equal ("Open url: market://details?id=com.example.wordhunt", LastShown ("Open url"));
	}

	[Fact]
	public void InstalledPromoIsSkippedAndTheListWraps ()
	{
		// Marking the second promo as installed makes it skipped, both before and after the list
		// wraps.
		Phone.mInstalledPackages.Add ("com.example.wordhunt");
		Wait (1.5f);
		Do ("click elnonor_ads_image");
		Assert.Equal ("Open url: market://details?id=com.example.coinrush", LastShown ("Open url"));
		ExitDialog ("elnonor_dialog_no");
		ExitDialog ("elnonor_ads_image");
		Assert.Equal ("Open url: market://details?id=com.example.bubblepop", LastShown ("Open url"));
		ExitDialog ("elnonor_dialog_no");
		// The saved counter is 0 here, just before the list starts again from its first promo that
		// is not installed.
		Assert.Equal (0, PlayerPrefs.GetInt ("counter"));
		ExitDialog ("elnonor_ads_image");
		Assert.Equal ("Open url: market://details?id=com.example.coinrush", LastShown ("Open url"));
	}
}
