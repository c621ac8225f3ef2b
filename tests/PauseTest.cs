/*
 * Escape during a classic level pauses it: the target text reads "Game Paused", resume and replay
 * buttons show without the second play button, and the spinner stops. A second escape, 0.6 s later
 * while that pause is open, loads spinner selection.
 */
using UnityEngine;
using Xunit;

public class PauseTest : GameTest
{
	[Fact]
	public void EscapePausesThePlayAndWithTheDialogOpenReturnsToTheSpinnerSelection ()
	{
		ToMenu ();
		ToGame ("ClassicToggle");
		StartLevel ();
		Do ("escape");
		Assert.Equal ("Game Paused", TextOf ("ShowTargettext"));
		Assert.True (IsShown ("ResumePlayButton") && IsShown ("ResumeReplayButton") && !IsShown ("SecondPlayButton"));
		Assert.False (HandleGameLevel.mIsSpinnerRotate);
		Wait (0.6f);
		Do ("escape");
		Assert.Equal ("spinner_selection_scene", Application.loadedLevelName);
	}
}
