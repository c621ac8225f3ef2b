/*
 * Exercises the main menu's sound, note, help, share and link buttons. Sound state is checked
 * three ways: EntryExitDialogHandler.mIsSoundEnable, the button's sprite name and the background
 * music source. Revisit leaves for spinner selection and returns by escape, so the note's
 * show-until-closed rule can be checked across menu visits. Share and link actions are read back
 * from the phone's shown log with LastShown.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTest : GameTest
{
	private static string SoundIcon ()
	{
		return GameObject.Find ("soundButton").GetComponent<Image> ().sprite.name;
	}

	private static bool IsMusicOn ()
	{
		return GameObject.Find ("AudioSourceBackgroundMusic").GetComponent<AudioSource> ().isPlaying;
	}

	private static void Revisit ()
	{
		Do ("click PlayButton");
		Do ("escape");
		Wait (0.2f);
		Assert.Equal ("main_menu", Application.loadedLevelName);
	}

	[Fact]
	public void SoundButtonTogglesSoundIconAndMusic ()
	{
		ToMenu ();
		// Sound starts off, so the first click turns it on and the second turns it off again.
		Assert.Equal ("SOUND_OFF", SoundIcon ());
		Do ("click soundButton");
		Assert.True (EntryExitDialogHandler.mIsSoundEnable);
		Assert.Equal ("VOLUME", SoundIcon ());
		Assert.True (IsMusicOn ());
		Do ("click soundButton");
		Assert.False (EntryExitDialogHandler.mIsSoundEnable);
		Assert.Equal ("SOUND_OFF", SoundIcon ());
		Assert.False (IsMusicOn ());
	}

	[Fact]
	public void HelpOpensAndClosesAndTheNoteShowsUntilClosed ()
	{
		ToMenu ();
		Assert.True (IsShown ("NoteCanvas"));
		Revisit ();
		Assert.True (IsShown ("NoteCanvas"));
		Do ("click NoteBackButton");
		Assert.False (IsShown ("NoteCanvas"));
		// Closing the note saves NoteState 1, which is what keeps it hidden on the later revisit.
		Assert.Equal (1, PlayerPrefs.GetInt ("NoteState"));
		Do ("click HelpButton");
		Assert.True (IsShown ("HelpCanvas"));
		Do ("click HelpBackButton");
		Assert.False (IsShown ("HelpCanvas"));
		Revisit ();
		Assert.False (IsShown ("NoteCanvas"));
	}

	[Fact]
	public void ShareFacebookAndRateUsReachThePhone ()
	{
		ToMenu ();
		Do ("click ShareButton");
		// The share text appears only after a wait, and only its start, the game name and the
		// store link ending are pinned.
		Wait (0.6f);
		string lShare = LastShown ("Share: ");
		Assert.StartsWith ("Share: Game for You | ", lShare);
		Assert.Contains (" Coin Spinner.", lShare);
		Assert.EndsWith (". https://play.google.com/store/apps/details?id=com.example.coinspinner", lShare);
		Do ("click FacebookButton");
		Assert.Equal ("Open url: https://www.facebook.com/examplegamestudio/", LastShown ("Open url"));
		Do ("click RateUsButton");
		Assert.Equal ("Open url: market://details?id=com.example.coinspinner", LastShown ("Open url"));
	}
}
