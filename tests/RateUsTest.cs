/*
 * Builds the rate-us canvas with its three text children in the menu scene and records
 * RateUsHandler's events in mEvents. Due sets rate_us_counter to 2 before each show, so the dialog
 * counts as due. The tests check the translated texts, closing by escape, the state after a
 * rating, and what each choice sends to the phone.
 */
using System.Collections.Generic;
using System.Linq;
using Stubs.Android;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RateUsTest : GameTest
{
	private readonly List<RateUsHandler.ERateUsHandler> mEvents = new List<RateUsHandler.ERateUsHandler> ();

	// The menu with the rate-us dialog that no scene holds, listened to as a caller would.
	private RateUsHandler Dialog ()
	{
		ToMenu ();
		Due ();
		GameObject lCanvas = new GameObject ("RateUsCanvas", typeof (RateUsHandler));
		foreach (string lName in new string[] { "FeedbackButton", "RemindMeLetter", "tap_Smiley_to_rate_us" })
			new GameObject (lName, typeof (Text)).transform.SetParent (lCanvas.transform);
		// xUnit creates a new class instance for each test, so mEvents starts empty every time
		// this listener is added.
		RateUsHandler._mRateUsEvent += e => mEvents.Add (e);
		Engine.Frame ();
		return RateUsHandler.GetInstance ();
	}

	// A session in which the dialog is due: every other one.
	private static void Due ()
	{
		PlayerPrefs.SetInt ("rate_us_counter", 2);
	}

	[Fact]
	public void DialogShowsTranslatedTextsAndEscapeClosesIt ()
	{
		RateUsHandler lDialog = Dialog ();
		Assert.False (IsShown ("RateUsCanvas"));
		lDialog.showRateUsDialog ();
		Assert.Equal ("Feedback", TextOf ("FeedbackButton"));
		Assert.Equal ("Later", TextOf ("RemindMeLetter"));
		Assert.Equal ("Tap a smiley to rate us", TextOf ("tap_Smiley_to_rate_us"));
		Assert.Empty (mEvents);
		Do ("escape");
		Assert.False (IsShown ("RateUsCanvas"));
		Assert.Equal (new[] { RateUsHandler.ERateUsHandler.EDialogExit }, mEvents);

		Due ();
		lDialog.showRateUsDialog ();
		// A rating of 5 closes the dialog and raises an exit event.
		lDialog.HandleRateUsDialog (5);
		Due ();
		lDialog.showRateUsDialog ();
		// Once rated, a due show leaves the canvas hidden but still raises EDialogExit, which
		// makes three exits in all.
		Assert.False (IsShown ("RateUsCanvas"));
		Assert.Equal (Enumerable.Repeat (RateUsHandler.ERateUsHandler.EDialogExit, 3), mEvents);
	}

	[Fact]
	public void LowStarsAndFeedbackMailHighStarsOpenTheStoreLaterOnlyCloses ()
	{
		RateUsHandler lDialog = Dialog ();
		string lMail = "E-mail: support@coinspinner.example | Feedback for Coin Spinner";
		string lStore = "Open url: market://details?id=com.example.coinspinner";
		// Choice i+1: 1 to 3 send the feedback mail, 4 and 5 open the store page, 6 sends the
		// feedback mail, and 7 sends nothing and only closes.
		string[] lSent = { lMail, lMail, lMail, lStore, lStore, lMail, null };
		for (int i = 0; i < lSent.Length; i++) {
			// Resetting rate_us_status to 1 each round lets the dialog show again after the
			// previous round's choice.
			PlayerPrefs.SetInt ("rate_us_status", 1);
			Due ();
			lDialog.showRateUsDialog ();
			int lShown = Phone.mShown.Count;
			lDialog.HandleRateUsDialog (i + 1);
			Assert.False (IsShown ("RateUsCanvas"));
			// SingleOrDefault gives null when nothing was sent and throws if more than one entry
			// appeared.
			Assert.Equal (lSent[i], Phone.mShown.Skip (lShown).SingleOrDefault ());
			Assert.Equal (Enumerable.Repeat (RateUsHandler.ERateUsHandler.EDialogExit, i + 1), mEvents);
		}
	}
}
