/*
 * Checks that alerts reach the phone as one line of title, message and buttons, and that answering
 * them reports the button. AlertDialogHandler's static event should get its YES and NO constants,
 * and the ElnonorDialogHandler instance event should get true or false. An answer with no listener
 * should log no error.
 */
using System.Collections.Generic;
using Stubs.Android;
using UnityEngine;
using Xunit;

public class AlertDialogTest : GameTest
{
	[Fact]
	public void AlertsShowOnThePhoneAndReportTheButtonPressed ()
	{
		ToMenu ();
		AlertDialogHandler lAlert = new GameObject ("Alert", typeof (AlertDialogHandler)).GetComponent<AlertDialogHandler> ();
		lAlert.showAlertDialog ("Yes", "No", "Leave now?", "Exit");
		Do ("answer no"); // while nobody listens
		Assert.Empty (Debug.mErrors);
		List<int> lButtons = new List<int> ();
		// The listener is added after the first answer, so the list holds only the two later
		// presses.
		AlertDialogHandler._AlertDialogEvent += b => lButtons.Add (b);
		lAlert.showAlertDialog ("Yes", "No", "Leave now?", "Exit");
		Assert.Equal ("Alert: Exit | Leave now? [Yes] [No]", Phone.OpenDialog ());
		Do ("answer yes");
		lAlert.showAlertDialog ("Yes", "No", "Leave now?", "Exit");
		Do ("answer no");
		Assert.Equal (new[] { AlertDialogHandler.YES, AlertDialogHandler.NO }, lButtons);
		// Each answer closes its dialog, so none is open after the last.
		Assert.Null (Phone.OpenDialog ());

		List<bool> lAnswers = new List<bool> ();
		ElnonorDialogHandler.getInstance ()._mDialogEvent += a => lAnswers.Add (a);
		ElnonorDialogHandler.getInstance ().showAlertDialogOneButton ("OK", "Note", "Saved");
		Assert.Equal ("Alert: Note | Saved [OK]", Phone.OpenDialog ());
		// A one-button dialog answered yes should report true.
		Do ("answer yes");
		ElnonorDialogHandler.getInstance ().showAlertDialogTwoButton ("Sure", "Never", "Rate", "Rate us?");
		Assert.Equal ("Alert: Rate | Rate us? [Sure] [Never]", Phone.OpenDialog ());
		Do ("answer no");
		Assert.Equal (new[] { true, false }, lAnswers);
	}
}
