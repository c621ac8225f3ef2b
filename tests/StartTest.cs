/*
 * The first test starts from the splash: the loading image steps through its frames, and the menu
 * loads after about 1.2 s when no ad loads. There the paid flag is off, the promo texture is 400
 * pixels wide and English is the language. The second test keeps player prefs in a temporary file
 * and restarts twice, checking that the chosen language and the closed note persist.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTest : GameTest
{
	[Fact]
	public void SplashCyclesProgressThenGoesToTheMenuWhenNoAdLoads ()
	{
		Wait (0.3f);
		Assert.Equal ("1", GameObject.Find ("loadingImage").GetComponent<Image> ().sprite.name);
		Wait (0.2f);
		Assert.Equal ("2", GameObject.Find ("loadingImage").GetComponent<Image> ().sprite.name);
		Wait (0.4f);
		Assert.Equal ("splash", Application.loadedLevelName);
		Wait (0.3f);
		Assert.Equal ("main_menu", Application.loadedLevelName);
		Assert.False (PaidFileHandler.mHandlerPaidAppVersion);
		Texture2D lPromo = GameObject.Find ("textureloadertag").GetComponent<TextureLoader> ().GetElnonorAdvertisemetTexture ();
		Assert.Equal (400, lPromo.width);
		Assert.Equal ("lang_english", LanguageLoader.mCurrentLanguage);
		Assert.Equal ("Do you want to exit the game?", LanguageLoader.get_translation_by_key ("exit_game"));
	}

	[Fact]
	public void SavedStartLoadsThePickedLanguageAndKeepsTheNoteClosed ()
	{
		// A fresh, uniquely named folder keeps saved prefs from other runs out, and finally
		// removes it even when an assertion fails.
		string lFolder = Path.Combine (Path.GetTempPath (), Guid.NewGuid ().ToString ());
		string lFile = Path.Combine (lFolder, "PlayerPrefs.json");
		try {
			Restart (lFile);
			ToMenu ();
			Do ("click NoteBackButton");
			Do ("click LanguageSelector");
			Do ("click LanguageFrench");
			// Saving writes the closed note and the French choice to the file that the next
			// Restart reads.
			PlayerPrefs.Save ();
			Restart (lFile);
			ToMenu ();
			Assert.Equal ("lang_French", LanguageLoader.mCurrentLanguage);
			Assert.Equal ("Voulez-vous quitter le jeu ?", LanguageLoader.get_translation_by_key ("exit_game"));
			Assert.False (IsShown ("NoteCanvas"));
		} finally {
			Directory.Delete (lFolder, true);
		}
	}
}
