using UnityEngine;
using Xunit;

public class ManVsMachineTest : GameTest
{
	[Fact]
	public void TurnsAlternateWithTheComputerAndTheFirstToTheTargetWins ()
	{
		ToMenu ();
		ToGame ("ManVsMachineToggle");
		Assert.Equal ("Collect 2 Coins within 20 seconds", TextOf ("ShowTargettext"));
		StartLevel ();
		// The computer always spins first.
		Assert.Equal ("COMPUTER'S TURN", TextOf ("change_turn"));
		// By 3 s the computer's spin has stopped. About a second later the turn passes to the
		// player.
		Wait (3f);
		Assert.False (HandleGameLevel.mIsSpinnerRotate);
		Wait (1.1f);
		Assert.Equal ("YOUR TURN", TextOf ("change_turn"));
		Do ("tap 470 400"); // on the speed slider's strip: still the player's turn
		Assert.True (HandleGameLevel.mIsFirstPlayer);
		Assert.Equal ("YOU WIN", PlayUntilOver (true));
		Assert.Equal ("02/02", TextOf ("first_coin_text"));
		Assert.Equal ("01/02", TextOf ("second_coin_text"));
		Wait (2f);
		Do ("click ReplayButton");
		Wait (0.6f);
		// The replayed level carries the target raised by the win, 3 coins, and the computer
		// reaches it first.
		Assert.Equal ("YOU LOST", PlayUntilOver (false));
		Assert.Equal ("00/03", TextOf ("first_coin_text"));
		Assert.Equal ("03/03", TextOf ("second_coin_text"));
	}

	// Lets the computer play its turns and taps on (or off) the coin in the player's, until the end message.
	private static string PlayUntilOver (bool aOnCoin)
	{
		// Capped at 2000 frames. The loop ends once the end message object exists.
		for (int i = 0; i < 2000 && !IsShown ("Animation_Text"); i++) {
			if (HandleGameLevel.mIsFirstPlayer && HandleGameLevel.mIsSpinnerRotate)
				TapWhen (aOnCoin);
			else
				Engine.Frame ();
		}
		return TextOf ("Animation_Text");
	}
}
