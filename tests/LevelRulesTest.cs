/*
 * Checks HandleGameLevel's level rules for all four modes. Level opens the game scene through the
 * classic toggle and then overrides the current mode, so only values read after that point see the
 * mode under test. The raise test puts a finished level's coins and time into GamePlay and reads
 * the next targets back from static fields. The pass and game-over test writes the counters
 * straight into those fields and calls the private checks by reflection.
 */
using System.Reflection;
using UnityEngine;
using Xunit;
using M = ToggleButtonHandler.EActiveModes;

public class LevelRulesTest : GameTest
{
	[Fact]
	public void OnlyATapWithTheArrowInTheCoinsQuarterScoresAndEachTapIsAnAttempt ()
	{
		ToMenu ();
		ToGame ("ClassicToggle");
		StartLevel ();
		// The first text is coins over the target and the second is attempts over the allowed
		// count, so a hit moves both ("01/04", "1/6") and a miss moves only the attempts ("2/6").
		TapWhen (true);
		Assert.Equal ("01/04", TextOf ("first_coin_text"));
		Assert.Equal ("1/6", TextOf ("second_coin_text"));
		TapWhen (false);
		Assert.Equal ("01/04", TextOf ("first_coin_text"));
		Assert.Equal ("2/6", TextOf ("second_coin_text"));
	}

	/// <summary>
	/// Each row gives the mode, the finished level's coins and time, then the expected next coins,
	/// life and time; for example time mode with 4 coins and 20 s expects 6 coins, 9 lives and 30
	/// s.
	/// </summary>
	[Theory]
	[InlineData (M.EClassicMode, 4, 0, 6, 9, 0)]
	[InlineData (M.EClassicMode, 6, 0, 8, 12, 0)]
	[InlineData (M.EClassicMode, 8, 0, 10, 15, 0)]
	[InlineData (M.EClassicMode, 20, 0, 24, 30, 0)]
	[InlineData (M.ETimeMode, 2, 10, 4, 6, 20)]
	[InlineData (M.ETimeMode, 4, 20, 6, 9, 30)]
	[InlineData (M.ETimeMode, 6, 30, 8, 12, 40)]
	[InlineData (M.ETimeMode, 20, 60, 25, 30, 75)]
	[InlineData (M.EManVsMachineMode, 2, 20, 3, 0, 30)]
	[InlineData (M.EManVsMachineMode, 3, 30, 4, 0, 40)]
	[InlineData (M.EManVsMachineMode, 4, 40, 5, 0, 50)]
	[InlineData (M.EManVsMachineMode, 8, 60, 10, 0, 75)]
	[InlineData (M.EDoublePlayMode, 2, 20, 3, 0, 30)]
	[InlineData (M.EDoublePlayMode, 3, 30, 4, 0, 40)]
	[InlineData (M.EDoublePlayMode, 4, 40, 5, 0, 50)]
	[InlineData (M.EDoublePlayMode, 8, 60, 10, 0, 75)]
	public void CompletedLevelRaisesTheModesTarget (M aMode, int aCoins, int aTime, int aNextCoins, int aNextLife, int aNextTime)
	{
		HandleGameLevel lLevel = Level (aMode);
		switch (aMode) {
		case M.EClassicMode: GamePlay.SetClassicCoin (aCoins); break;
		case M.ETimeMode: GamePlay.SetTimeCoin (aCoins); GamePlay.SetTimeTime (aTime); break;
		case M.EManVsMachineMode: GamePlay.SetManVsMachineCoin (aCoins); GamePlay.SetManVsMachineTime (aTime); break;
		default: GamePlay.SetDoubleCoin (aCoins); GamePlay.SetDoubleTime (aTime); break;
		}
		lLevel.UpdateLevelValue ();
		Assert.Equal (aNextCoins, HandleGameLevel.mTargetCoins);
		// Only classic and time modes are asked for a life count; the two-player modes compare
		// against 0, which their rows supply.
		Assert.Equal (aNextLife, aMode == M.EClassicMode ? GamePlay.GetClassicLife () : aMode == M.ETimeMode ? GamePlay.GetTimeLife () : 0);
		// Classic rows pass time 0 and expect 0, and their next time is not checked at all.
		if (aMode != M.EClassicMode)
			Assert.Equal (aNextTime, HandleGameLevel.mTargetTimeInSeconds);
	}

	/// <summary>
	/// The target is always 2 coins, and each row gives both players' coins, attempts used, seconds
	/// left, and the expected pass and over results. Classic is over at 6 attempts and time mode at
	/// 4, time -1 means time ran out, and a second player at 2 coins ends man vs machine but passes
	/// double play.
	/// </summary>
	[Theory]
	[InlineData (M.EClassicMode, 2, 0, 3, 60, true, false)]
	[InlineData (M.EClassicMode, 1, 0, 5, 60, false, false)]
	[InlineData (M.EClassicMode, 1, 0, 6, 60, false, true)]
	[InlineData (M.ETimeMode, 2, 0, 1, 5, true, false)]
	[InlineData (M.ETimeMode, 1, 0, 3, 5, false, false)]
	[InlineData (M.ETimeMode, 1, 0, 4, 5, false, true)]
	[InlineData (M.ETimeMode, 1, 0, 1, -1, false, true)]
	[InlineData (M.EManVsMachineMode, 2, 1, 0, 5, true, false)]
	[InlineData (M.EManVsMachineMode, 1, 1, 0, 5, false, false)]
	[InlineData (M.EManVsMachineMode, 1, 2, 0, 5, false, true)]
	[InlineData (M.EManVsMachineMode, 1, 1, 0, -1, false, true)]
	[InlineData (M.EDoublePlayMode, 2, 1, 0, 5, true, false)]
	[InlineData (M.EDoublePlayMode, 1, 2, 0, 5, true, false)]
	[InlineData (M.EDoublePlayMode, 1, 1, 0, 5, false, false)]
	[InlineData (M.EDoublePlayMode, 1, 1, 0, -1, false, true)]
	public void LevelPassesAtTheTargetAndIsOverWithoutAttemptsOrTimeOrWhenTheOtherGetsThereFirst (M aMode, int aFirst, int aSecond, int aAttempts, int aTime, bool aIsPass, bool aIsOver)
	{
		HandleGameLevel lLevel = Level (aMode);
		HandleGameLevel.mTargetCoins = 2;
		HandleGameLevel.mFirstCoinCount = aFirst;
		HandleGameLevel.mSecondCoinCount = aSecond;
		HandleGameLevel.mLifeCount = aAttempts;
		HandleGameLevel.mTargetTimeInSeconds = aTime;
		Assert.Equal (aIsPass, Call (lLevel, "IsLevelPass"));
		Assert.Equal (aIsOver, Call (lLevel, "IsGameOver"));
	}

	private static HandleGameLevel Level (M aMode)
	{
		ToMenu ();
		ToGame ("ClassicToggle");
		// This is set after ToGame, so it replaces the mode that the classic toggle chose.
		ToggleButtonHandler.mCurrentActiveMode = aMode;
		return GameObject.Find ("spinner_Image").GetComponent<HandleGameLevel> ();
	}

	private static bool Call (HandleGameLevel aLevel, string aMethod)
	{
		// The checks are non-public instance methods, so they are reached by reflection. Invoke's
		// object result is unboxed to bool, and a renamed method makes GetMethod return null and
		// the call throw.
		return (bool)typeof (HandleGameLevel).GetMethod (aMethod, BindingFlags.Instance | BindingFlags.NonPublic).Invoke (aLevel, null);
	}
}
