/*
 * Checks the first-visit entry dialog for each of its three buttons. After the splash it should
 * ask about sound with Yes and No labels and show the loaded promo texture. The button pressed
 * should set sound and music on or off, and only the promo image should open the store page. The
 * dialog should stay hidden when the player comes back to the menu.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EntryDialogTest : GameTest
{
	[Theory]
	[InlineData ("elnonor_dialog_yes", true, null)]
	[InlineData ("elnonor_dialog_no", false, null)]
	[InlineData ("elnonor_ads_image", false, "Open url: market://details?id=com.example.coinrush")]
	public void FirstVisitAsksForSoundWithThePromoThenStaysHidden (string aButton, bool aIsSoundOn, string aOpened)
	{
		Wait (1.5f);
		Assert.Equal ("Do you want to enable sound?", TextOf ("EntryExitDlgText"));
		Assert.Equal ("Yes", GameObject.Find ("elnonor_dialog_yes").GetComponentInChildren<Text> ().text);
		Assert.Equal ("No", GameObject.Find ("elnonor_dialog_no").GetComponentInChildren<Text> ().text);
		Assert.Same (GameObject.Find ("textureloadertag").GetComponent<TextureLoader> ().mLoadedTexture,
			GameObject.Find ("elnonor_ads_image").GetComponent<Image> ().sprite.texture);
		Do ("click " + aButton);
		Assert.False (IsShown ("ElnonorExitEntryDialog"));
		Assert.Equal (aIsSoundOn, EntryExitDialogHandler.mIsSoundEnable);
		Assert.Equal (aIsSoundOn, GameObject.Find ("AudioSourceBackgroundMusic").GetComponent<AudioSource> ().isPlaying);
		Assert.Equal (aOpened, LastShown ("Open url"));
		Do ("click PlayButton");
		// Escape after Play should lead back to main_menu.
		Do ("escape");
		Wait (0.2f);
		Assert.Equal ("main_menu", Application.loadedLevelName);
		Assert.False (IsShown ("ElnonorExitEntryDialog"));
	}
}
