// The stand-in for the phone's android.app.Activity (the game's activity): package manager and name,
// runOnUiThread, startActivity (an intent is shown, e.g. a share).
using Stubs.Android;
using UnityEngine;
using android.content;
using android.content.pm;

namespace android.app
{
	public class Activity
	{
		private static readonly PackageManager mPackageManager = new PackageManager();

		public PackageManager getPackageManager()
		{
			return mPackageManager;
		}

		public string getPackageName()
		{
			return Phone.mPackageName;
		}

		public void runOnUiThread(AndroidJavaRunnable aRunnable)
		{
			aRunnable();
		}

		public void startActivity(Intent aIntent)
		{
			if (aIntent.mAction == Intent.ACTION_SEND)
				Phone.Show("Share: " + aIntent.GetExtra(Intent.EXTRA_SUBJECT) + " | " + aIntent.GetExtra(Intent.EXTRA_TEXT));
			else
				Phone.Show("Intent: " + aIntent.mAction);
		}
	}
}
