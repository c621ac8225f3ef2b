/*
 * Plays classic mode through the host's commands. Four taps on the coin win level one, with 4
 * coins in 6 attempts, and Next Level raises the target to 6 in 9. Six misses end the level with
 * the game-over buttons, and a replay can then be won.
 */
using Xunit;

public class ClassicTest : GameTest
{
	[Fact]
	public void FourCoinsWinTheLevelAndNextLevelRaisesTheTarget ()
	{
		ToMenu ();
		ToGame ("ClassicToggle");
		Assert.Equal ("Collect 4 Coins in 6 attempts", TextOf ("ShowTargettext"));
		StartLevel ();
		for (int i = 0; i < 4; i++) {
			TapWhen (true);
			Wait (1.2f);
		}
		Assert.Equal ("04/04", TextOf ("first_coin_text"));
		Assert.Equal ("YOU WIN", TextOf ("Animation_Text"));
		// The result text shows at once, but the dialog's title is checked only after two seconds.
		Wait (2f);
		Assert.Equal ("Level Complete", TextOf ("GameOverText"));
		Do ("click NextLevelButton");
		Wait (0.6f);
		Assert.Equal ("Collect 6 Coins in 9 attempts", TextOf ("ShowTargettext"));
	}

	[Fact]
	public void SixMissesAreGameOverWithSubmitAndCancel ()
	{
		ToMenu ();
		ToGame ("ClassicToggle");
		StartLevel ();
		// Misses are tapped back to back, with no wait between them as there is after a hit.
		for (int i = 0; i < 6; i++)
			TapWhen (false);
		Assert.Equal ("6/6", TextOf ("second_coin_text"));
		Assert.Equal ("GAME OVER", TextOf ("Animation_Text"));
		Wait (2f);
		Assert.Equal ("Game Over", TextOf ("GameOverText"));
		// After a loss, Submit, Cancel and Replay should show but not Next Level.
		Assert.True (IsShown ("SubmittButton") && IsShown ("CancelButton") && IsShown ("ReplayButton") && !IsShown ("NextLevelButton"));
		Do ("click ReplayButton");
		Wait (0.6f);
		for (int i = 0; i < 4; i++) {
			TapWhen (true);
			Wait (1.2f);
		}
		Wait (2f);
		Assert.Equal ("Level Complete", TextOf ("GameOverText"));
		Assert.True (IsShown ("NextLevelButton"));
	}
}
