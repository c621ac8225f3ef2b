/*
 * Checks the turning decorations under the seeded random. After two frames the note spinner, the
 * target and spinner_Image should each stand at a set angle. In a level, one frame should turn
 * only the coin whose number CoinHandler chose.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DecorationTest : GameTest
{
	[Fact]
	public void DecorationsAndTheActiveCoinTurnEachFrame ()
	{
		ToMenu ();
		Transform lNote = new GameObject ("NoteSpinner", typeof (NoteSpinnerRotate)).transform;
		Transform lTarget = new GameObject ("Target", typeof (rotation)).transform;
		Transform lSpinner = new GameObject ("spinner_Image").transform;
		// spinner_Image has no script of its own, so its turn is expected to come from this
		// object's component.
		new GameObject ("Turner", typeof (Test));
		Engine.Frame ();
		Engine.Frame ();
		Assert.Equal (new Vector3 (0, 0, 344), lNote.eulerAngles);
		Assert.Equal (new Vector3 (0, 13, 0), lTarget.eulerAngles);
		Assert.Equal (new Vector3 (0, 0, 264), lSpinner.eulerAngles);

		ToGame ("ClassicToggle");
		StartLevel ();
		Transform[] lCoins = Enumerable.Range (1, 4).Select (i => Scenes.Made ("coin" + i).transform).ToArray ();
		float[] lBefore = lCoins.Select (c => c.eulerAngles.y).ToArray ();
		Engine.Frame ();
		Assert.True (lCoins[CoinHandler.mCoinRandomNumber - 1].gameObject.activeSelf);
		// Angles wrap at 360, so the expected value is taken modulo 360. It is compared to three
		// decimal places, with the active coin expected to move 500/30 degrees.
		for (int i = 0; i < 4; i++)
			Assert.Equal ((lBefore[i] + (i + 1 == CoinHandler.mCoinRandomNumber ? 500f / 30 : 0)) % 360, lCoins[i].eulerAngles.y, 3);
	}
}
