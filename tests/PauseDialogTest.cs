/*
 * Builds a GamePauseDialog with title and promo-image children inside the menu scene, then drives
 * it through GamePauseHandler's instance. Showing it fills the title and sets the promo image to
 * TextureLoader's loaded texture. Event 1 opens a promo's store page, and events 2 to 4 close the
 * dialog and raise back-key, resume and play-again in that order.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PauseDialogTest : GameTest
{
	[Fact]
	public void DialogShowsTitleAndPromoPictureAndButtonsRaiseTheirEvents ()
	{
		ToMenu ();
		GameObject lDialog = new GameObject ("GamePauseDialog", typeof (GamePauseHandler));
		new GameObject ("game_pause_title", typeof (Text)).transform.SetParent (lDialog.transform);
		new GameObject ("advertisement", typeof (Image)).transform.SetParent (lDialog.transform);
		// One frame passes after building the dialog, and from then on it must be hidden until
		// shown.
		Engine.Frame ();
		Assert.False (IsShown ("GamePauseDialog"));
		GamePauseHandler.GetInstance ().showGamePauseDialog ();
		Assert.Equal ("Game paused", TextOf ("game_pause_title"));
		Texture2D lPromo = GameObject.Find ("textureloadertag").GetComponent<TextureLoader> ().mLoadedTexture;
		Assert.NotNull (lPromo);
		Assert.Same (lPromo, GameObject.Find ("advertisement").GetComponent<Image> ().sprite.texture);
		GamePauseHandler.GetInstance ().HandleGamePauseEvents (1);
		// the entry dialog has moved the promo on to the second one
		Assert.Equal ("Open url: market://details?id=com.example.wordhunt", LastShown ("Open url"));
		List<GamePauseHandler.EGamePauseEvents> lEvents = new List<GamePauseHandler.EGamePauseEvents> ();
		for (int i = 2; i <= 4; i++) {
			GamePauseHandler.GetInstance ().showGamePauseDialog ();
			// A listener is added each round, yet exactly one event per round is expected, so the
			// handler must drop its listeners between rounds; otherwise later events would be
			// recorded more than once.
			GamePauseHandler._mHandleGameEvent += e => lEvents.Add (e);
			GamePauseHandler.GetInstance ().HandleGamePauseEvents (i);
		}
		Assert.False (IsShown ("GamePauseDialog"));
		Assert.Equal (new[] { GamePauseHandler.EGamePauseEvents.EBackKeyClicked, GamePauseHandler.EGamePauseEvents.EResume,
			GamePauseHandler.EGamePauseEvents.EPlayAgain }, lEvents);
	}
}
