// Each test starts a new game, as on a first start: the engine, the phone and the server stand-ins reset,
// the game's static fields as loaded, and the splash scene built by the example host.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Stubs.Android;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public abstract class GameTest
{
	/// <summary>
	/// Filled once per process, after every type's static constructor has run. Each later test
	/// restores the statics from it.
	/// </summary>
	private static Dictionary<FieldInfo, object> mInitialStatics;

	protected GameTest ()
	{
		ResetStatics ();
		Host.Start ();
		// Seeded after Host.Start, so random draws from here on repeat from run to run.
		UnityEngine.Random.InitState (7);
	}

	private static void ResetStatics ()
	{
		if (mInitialStatics == null) {
			mInitialStatics = new Dictionary<FieldInfo, object> ();
			// Open generic types are skipped because their statics cannot be read without type
			// arguments. RunClassConstructor forces the initializers, so the values captured are
			// those at load.
			foreach (Type lType in typeof (GamePlay).Assembly.GetTypes ().Where (t => !t.ContainsGenericParameters)) {
				RuntimeHelpers.RunClassConstructor (lType.TypeHandle);
				// Const fields have no storage, and readonly ones are not set back.
				foreach (FieldInfo lField in lType.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					if (!lField.IsLiteral && !lField.IsInitOnly)
						mInitialStatics[lField] = lField.GetValue (null);
			}
		}
		// Only field values are put back: an object a test changed in place stays changed.
		foreach (KeyValuePair<FieldInfo, object> lField in mInitialStatics)
			lField.Key.SetValue (null, lField.Value);
	}

	// A new start of the game with the prefs that a file keeps, as the example starts from the user's file.
	protected static void Restart (string aPrefsFile)
	{
		ResetStatics ();
		Host.Start (aPrefsFile);
	}

	// Runs a typed command of the example host; fails when it finds nothing to act on.
	protected static void Do (string aCommand)
	{
		string lAnswer = Host.Execute (aCommand);
		// A null answer means done. An answer starting with "no " or "the phone shows no" means
		// the command found nothing to act on.
		Assert.True (lAnswer == null || !lAnswer.StartsWith ("no ") && !lAnswer.StartsWith ("the phone shows no"), aCommand + ": " + lAnswer);
	}

	protected static void Wait (float aSeconds)
	{
		Engine.RunSeconds (aSeconds);
	}

	protected static string TextOf (string aName)
	{
		return GameObject.Find (aName).GetComponent<Text> ().text;
	}

	protected static bool IsShown (string aName)
	{
		return GameObject.Find (aName) != null;
	}

	protected static string LastShown (string aPrefix)
	{
		// Null when nothing with that prefix has been shown.
		return Phone.mShown.LastOrDefault (l => l.StartsWith (aPrefix));
	}

	// From the splash to the menu, answering the entry dialog on the first visit.
	protected static void ToMenu (bool aIsSoundOn = false)
	{
		Wait (1.5f);
		Assert.Equal ("main_menu", Application.loadedLevelName);
		// The entry dialog shows only on the first visit.
		if (IsShown ("elnonor_dialog_yes"))
			Do (aIsSoundOn ? "click elnonor_dialog_yes" : "click elnonor_dialog_no");
		Wait (0.2f);
	}

	// From the menu to the first level of a mode (ClassicToggle, TimeToggle, ManVsMachineToggle, DoublePlayerToggle).
	protected static void ToGame (string aModeToggle)
	{
		Do ("click PlayButton");
		Wait (0.1f);
		Do ("toggle " + aModeToggle + " on");
		Do ("click Spinner1");
		Wait (0.1f);
		Assert.Equal ("game_play", Application.loadedLevelName);
	}

	// Closes the help if it shows and presses Play on the target dialog.
	protected static void StartLevel ()
	{
		if (IsShown ("HelpBackButton")) {
			Do ("click HelpBackButton");
			Wait (0.6f);
		}
		Do ("click SecondPlayButton");
		Wait (0.6f);
	}

	// Waits until the player may tap and the arrow points into (or away from) the coin's quarter, then taps.
	protected static void TapWhen (bool aOnCoin)
	{
		// Capped at 600 frames so a stuck spinner fails instead of hanging.
		for (int lFrame = 0; lFrame < 600; lFrame++) {
			Vector3 lArrow = GameObject.Find ("arrow_image").transform.position;
			// More than 20 px off both lines through the centre, so the quarter of the arrow is
			// not on a border.
			bool lIsClear = Math.Abs (lArrow.x - Screen.width / 2) > 20 && Math.Abs (lArrow.y - Screen.height / 2) > 20;
			// Only on the first player's turn. With aOnCoin false it taps while the arrow is
			// outside the coin's quarter.
			if (HandleGameLevel.mIsFirstPlayer && HandleGameLevel.mIsSpinnerRotate && HandleGameLevel.mIsUpdateEntry && lIsClear
				&& (Host.QuarterOf (lArrow) == CoinHandler.mCoinRandomNumber) == aOnCoin) {
				Do ("tap");
				return;
			}
			Engine.Frame ();
		}
		Assert.Fail ("the spinner never came round for a tap");
	}
}
