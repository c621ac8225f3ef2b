/*
 * Covers spinner selection. Each mode toggle stores its name under TurnStatus and sets
 * ToggleButtonHandler's current mode. Escape returns to the menu, and spinner 1 starts the game
 * straight away. Spinners 2 to 9 stay locked until TotalCoins reaches their threshold, and the
 * test returns to selection after each one.
 */
using Stubs.Android;
using UnityEngine;
using Xunit;

public class SpinnerSelectionTest : GameTest
{
	[Fact]
	public void ModeTogglesSetTheModeEscapeReturnsAndSpinnerOneStartsTheGame ()
	{
		ToMenu ();
		Do ("click PlayButton");
		Wait (0.1f);
		Do ("toggle TimeToggle on");
		Assert.Equal ("Time", PlayerPrefs.GetString ("TurnStatus"));
		Assert.Equal (ToggleButtonHandler.EActiveModes.ETimeMode, ToggleButtonHandler.mCurrentActiveMode);
		Do ("toggle DoublePlayerToggle on");
		Assert.Equal ("Double", PlayerPrefs.GetString ("TurnStatus"));
		Assert.Equal (ToggleButtonHandler.EActiveModes.EDoublePlayMode, ToggleButtonHandler.mCurrentActiveMode);
		Do ("escape");
		Assert.Equal ("main_menu", Application.loadedLevelName);
		Do ("click PlayButton");
		Wait (0.1f);
		Do ("click Spinner1");
		Assert.Equal ("game_play", Application.loadedLevelName);
		Assert.Equal (1, ToggleButtonHandler.mSpinnerSelect);
	}

	[Fact]
	public void LockedSpinnerAlertsBelowItsThresholdAndStartsTheGameAtIt ()
	{
		// Spinner i+2 needs lThresholds[i] coins; for example spinner 2 shows the
		// insufficient-coins alert at 299 and opens at 300.
		int[] lThresholds = { 300, 600, 900, 1200, 1500, 1800, 2100, 2500 };
		ToMenu ();
		Do ("click PlayButton");
		Wait (0.1f);
		for (int i = 0; i < lThresholds.Length; i++) {
			PlayerPrefs.SetInt ("TotalCoins", lThresholds[i] - 1);
			Do ("click Spinner" + (i + 2));
			Assert.Equal ("spinner_selection_scene", Application.loadedLevelName);
			Assert.Equal ("Alert: Insufficient Coins | You do not have sufficient coins to unlock this level. [Ok]", Phone.OpenDialog ());
			Do ("answer yes");
			PlayerPrefs.SetInt ("TotalCoins", lThresholds[i]);
			Do ("click Spinner" + (i + 2));
			Assert.Equal ("game_play", Application.loadedLevelName);
			Assert.Equal (i + 2, ToggleButtonHandler.mSpinnerSelect);
			Wait (0.1f);
			// The help canvas may show on entering the game; it is closed first and given time to
			// go, so the next escape leaves the game.
			if (IsShown ("HelpCanvas")) {
				Do ("escape");
				Wait (0.6f);
			}
			Do ("escape");
			Wait (0.1f);
			Assert.Equal ("spinner_selection_scene", Application.loadedLevelName);
		}
	}
}
