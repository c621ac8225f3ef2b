/*
 * Time mode's first level asks for 2 coins within 10 s and 4 attempts, and the timer counts down
 * once per second. Running out shows "TIME OVER" and then the game-over text. The second test
 * shows that the target reached while the timer still reads 00:00:01 is a win.
 */
using UnityEngine;
using Xunit;

public class TimeModeTest : GameTest
{
	[Fact]
	public void TimerCountsDownAndRunningOutIsTimeOver ()
	{
		ToMenu ();
		ToGame ("TimeToggle");
		Assert.Equal ("Collect 2 Coins within 10 seconds and 4 attempts", TextOf ("ShowTargettext"));
		StartLevel ();
		Assert.Equal ("0/4", TextOf ("second_coin_text"));
		Assert.Equal ("00:00:10", TextOf ("timer_text"));
		TapWhen (true);
		Wait (1.2f);
		Assert.Equal ("01/02", TextOf ("first_coin_text"));
		Assert.Equal ("1/4", TextOf ("second_coin_text"));
		Assert.Equal ("00:00:09", TextOf ("timer_text"));
		Wait (9f);
		Assert.Equal ("TIME OVER", TextOf ("Animation_Text"));
		Wait (1f);
		Assert.Equal ("Game Over", TextOf ("GameOverText"));
	}

	[Fact]
	public void TheTargetReachedInTheLastSecondWins ()
	{
		ToMenu ();
		ToGame ("TimeToggle");
		StartLevel ();
		TapWhen (true);
		// Frames run until the remaining-time field reaches 0, while the timer text still shows
		// 00:00:01, so the second hit lands in the last second.
		while (HandleGameLevel.mTargetTimeInSeconds > 0)
			Engine.Frame ();
		TapWhen (true);
		Assert.Equal ("00:00:01", TextOf ("timer_text"));
		Wait (0.1f);
		Assert.Equal ("YOU WIN", TextOf ("Animation_Text"));
	}
}
