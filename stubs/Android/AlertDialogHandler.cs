// The stand-in for the game's Java plugin class com.outsource.utility.AlertDialogHandler: an alert dialog
// is shown and stays open until the host answers it (Phone.AnswerDialog), which calls the game's proxy.
using UnityEngine;
using Stubs.Android;
using android.app;

namespace com.outsource.utility
{
	public class AlertDialogHandler
	{
		public void showAlertDialogOneButton(Activity aActivity, AndroidJavaProxy aProxy, string aButton, string aTitle, string aMsg)
		{
			Phone.ShowDialog("Alert: " + aTitle + " | " + aMsg + " [" + aButton + "]", aProxy, false);
		}

		public void showAlertDialogTwoButton(Activity aActivity, AndroidJavaProxy aProxy, string aPositive, string aNegative, string aTitle, string aMsg)
		{
			Phone.ShowDialog("Alert: " + aTitle + " | " + aMsg + " [" + aPositive + "] [" + aNegative + "]", aProxy, false);
		}
	}
}
