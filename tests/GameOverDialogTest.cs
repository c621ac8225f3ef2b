/*
 * Checks the game-over dialog, built from a GameOverHandler with named Text children. It should
 * start hidden, show the local name, best and current score at once, and show the server's top
 * entry after a short wait. Buttons 1 to 3 should raise submit, next level and replay and hide the
 * dialog. With the server stopped, the last global score should stay without any logged error.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameOverDialogTest : GameTest
{
	[Fact]
	public void DialogShowsLocalAndServerTopScoresAndButtonsRaiseTheirEvents ()
	{
		// The server's top entry is recorded before the game starts, so the dialog has it to
		// fetch.
		Host.mServer.RecordScore ("", "Ann", "France", 42);
		ToMenu ();
		GameObject lDialog = new GameObject ("GameOverDialog", typeof (GameOverHandler));
		foreach (string lName in new string[] { "local_top_score_name", "local_top_score", "local_current_score", "game_over_title",
			"global_top_score_name", "global_player_country", "global_top_score", "nextLevelGameOverDlg" })
			new GameObject (lName, typeof (Text)).transform.SetParent (lDialog.transform);
		Engine.Frame ();
		Assert.False (IsShown ("GameOverDialog"));
		GameOverHandler.GetInstance ().showGameOverDialog (7, 3, "Bob");
		Assert.Equal ("Name : Bob", TextOf ("local_top_score_name"));
		Assert.Equal ("Best score : 3", TextOf ("local_top_score"));
		Assert.Equal ("Current score : 7", TextOf ("local_current_score"));
		Assert.Equal (4, PlayerPrefs.GetInt ("LocalTopScore"));
		// The global entry comes from the server, so it is read only after a short wait.
		Wait (0.1f);
		Assert.Equal ("Name : Ann", TextOf ("global_top_score_name"));
		Assert.Equal ("Country : France", TextOf ("global_player_country"));
		Assert.Equal ("Best score : 42", TextOf ("global_top_score"));
		Assert.Equal ("Level completed", TextOf ("game_over_title"));
		List<GameOverHandler.EGameOverEvents> lEvents = new List<GameOverHandler.EGameOverEvents> ();
		// A listener is added before each press, yet the list should hold each event once, so each
		// press should reach only one listener.
		for (int i = 1; i <= 3; i++) {
			GameOverHandler._mHandleGameEvent += e => lEvents.Add (e);
			GameOverHandler.GetInstance ().HandleGameOverDialogEvent (i);
			Assert.False (IsShown ("GameOverDialog"));
		}
		Assert.Equal (new[] { GameOverHandler.EGameOverEvents.EActionSubmit, GameOverHandler.EGameOverEvents.EActionNextLevel,
			GameOverHandler.EGameOverEvents.EActionReplay }, lEvents);
		GameOverHandler.GetInstance ().showGameOverDialogWithoutNextLevelButon (7, 5, "Bob");
		// This variant should hide the next-level button.
		Assert.False (IsShown ("nextLevelGameOverDlg"));
		Wait (0.1f);
		Assert.Equal ("Game over", TextOf ("game_over_title"));

		Host.mServer.Stop (); // no connection; the next test's Host.Start starts the server again
		GameOverHandler.GetInstance ().showGameOverDialog (9, 5, "Bob");
		Wait (0.1f);
		// With no connection, the global score fetched earlier stays.
		Assert.Equal ("Best score : 42", TextOf ("global_top_score"));
		Assert.Empty (Debug.mErrors);
	}
}
