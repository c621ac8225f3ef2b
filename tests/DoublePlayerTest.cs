/*
 * Checks double-player mode. The names dialog should reject empty, one-letter or equal names with
 * a toast and stay open, and accept two different names. Players then take turns until one reaches
 * the two-coin target. The helpers go from the menu to the names dialog and tap on the coin for
 * whichever player has the turn.
 */
using UnityEngine;
using Xunit;

public class DoublePlayerTest : GameTest
{
	[Fact]
	public void NamesDialogToastsEmptyShortOrSameNamesAndRemembersValidOnes ()
	{
		ToGameWithNames ("", "Bob");
		Assert.Equal ("Toast: Please enter players name", LastShown ("Toast: "));
		EnterNames ("A", "Bob");
		Assert.Equal ("Toast: Player name is too small", LastShown ("Toast: "));
		EnterNames ("Bob", "Bob");
		Assert.Equal ("Toast: Players name can't be same", LastShown ("Toast: "));
		Assert.True (IsShown ("PlayersNamePopupCanvas"));
		EnterNames ("Ann", "Bob");
		Assert.False (IsShown ("PlayersNamePopupCanvas"));
		Assert.Equal ("Ann", GamePlay.GetFirstPlayerName ());
		Assert.Equal ("Bob", GamePlay.GetSecondPlayerName ());
		Assert.Equal ("Collect 2 Coins within 20 seconds", TextOf ("ShowTargettext"));
	}

	[Fact]
	public void PlayersTakeTurnsAndTheFirstToTheTargetWins ()
	{
		ToGameWithNames ("Ann", "Bob");
		StartLevel ();
		// The second name entered, Bob, has the first turn.
		Assert.Equal ("Bob'S TURN", TextOf ("change_turn"));
		TapOnCoin ();
		Wait (1.2f);
		Assert.Equal ("Ann'S TURN", TextOf ("change_turn"));
		TapOnCoin ();
		Wait (1.2f);
		Assert.Equal ("Bob'S TURN", TextOf ("change_turn"));
		// first_coin_text counts Ann's hits and second_coin_text counts Bob's. After one hit each,
		// Bob's next hit reaches two and wins.
		Assert.Equal ("01/02", TextOf ("first_coin_text"));
		TapOnCoin ();
		Assert.Equal ("02/02", TextOf ("second_coin_text"));
		Assert.Equal ("Bob WIN", TextOf ("Animation_Text"));
	}

	private static void ToGameWithNames (string aFirst, string aSecond)
	{
		ToMenu ();
		ToGame ("DoublePlayerToggle");
		// In this mode the help shows before the names dialog, so it is closed first.
		Do ("click HelpBackButton");
		Wait (0.6f);
		EnterNames (aFirst, aSecond);
	}

	private static void EnterNames (string aFirst, string aSecond)
	{
		Do ("type FirstInputField " + aFirst);
		Do ("type SecondInputField " + aSecond);
		Do ("click PlayersNameOkButton");
		Wait (0.6f);
	}

	// Taps, on the turn of either player, when the arrow points into the coin's quarter.
	private static void TapOnCoin ()
	{
		// Up to 600 frames are tried before the test fails.
		for (int i = 0; i < 600; i++) {
			Vector3 lArrow = GameObject.Find ("arrow_image").transform.position;
			// Either player's turn counts. The arrow must be more than 20 units from the centre of
			// the 480 by 800 screen on both axes, so its quarter is clear.
			if ((HandleGameLevel.mIsFirstPlayer || HandleGameLevel.mIsSecondPlayer) && HandleGameLevel.mIsSpinnerRotate && HandleGameLevel.mIsUpdateEntry
				&& Host.QuarterOf (lArrow) == CoinHandler.mCoinRandomNumber && System.Math.Abs (lArrow.x - 240) > 20 && System.Math.Abs (lArrow.y - 400) > 20) {
				Do ("tap");
				return;
			}
			Engine.Frame ();
		}
		Assert.Fail ("no turn came with the arrow on the coin");
	}
}
