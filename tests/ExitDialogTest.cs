/*
 * Checks escape on the menu: the exit question should show and the music should pause. No should
 * hide the dialog and resume the music without quitting, and Yes should quit.
 */
using UnityEngine;
using Xunit;

public class ExitDialogTest : GameTest
{
	private static bool IsMusicOn ()
	{
		return GameObject.Find ("AudioSourceBackgroundMusic").GetComponent<AudioSource> ().isPlaying;
	}

	[Fact]
	public void EscapeAsksToExitNoResumesMusicYesQuits ()
	{
		ToMenu (true);
		Do ("escape");
		Wait (0.4f);
		Assert.Equal ("Do you want to exit the game?", TextOf ("EntryExitDlgText"));
		Assert.False (IsMusicOn ());
		Do ("click elnonor_dialog_no");
		Assert.False (IsShown ("ElnonorExitEntryDialog"));
		Assert.True (IsMusicOn ());
		Assert.False (Engine.mIsQuit);
		Do ("escape");
		Wait (0.4f);
		Do ("click elnonor_dialog_yes");
		Assert.True (Engine.mIsQuit);
	}
}
