// The stand-in for the phone itself (host-facing, not a Java class): what it shows, its open dialogs,
// its installed packages and its connection. The host answers the dialogs; the game's proxy is then called.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Stubs.Android
{
	public static class Phone
	{
		private class Dialog
		{
			public string mText;
			public AndroidJavaProxy mProxy;
			public bool mIsCountryList;
		}

		public const string mPackageName = "com.example.coinspinner";
		public const string mGameName = "Coin Spinner";
		public const string mVersion = "1.0";
		public const string mSupportEmail = "support@coinspinner.example";
		public const string mInstallerPackage = "com.android.vending";

		public static readonly List<string> mShown = new List<string>();
		public static event Action<string> mOnShow;
		public static readonly HashSet<string> mInstalledPackages = new HashSet<string>();
		public static bool mIsConnected = true;

		private static readonly List<Dialog> mDialogs = new List<Dialog>();
		private static bool mIsProgressShown;

		// Answers the alert dialog on top: presses its positive (or only) button or its negative one.
		public static bool AnswerDialog(bool aPositive)
		{
			Dialog lDialog = Close(false);
			if (lDialog == null)
				return false;
			if (lDialog.mProxy != null)
				lDialog.mProxy.Invoke(aPositive ? "positiveButtonClicked" : "negativeButtonClicked", new object[0]);
			return true;
		}

		// Picks a country in the country list on top.
		public static bool PickCountry(string aCountry)
		{
			Dialog lDialog = Close(true);
			if (lDialog == null)
				return false;
			lDialog.mProxy.Invoke("selectedCountry", new object[] { aCountry });
			return true;
		}

		// The dialog or country list on top, as it was shown, or null.
		public static string OpenDialog()
		{
			return mDialogs.Count == 0 ? null : mDialogs[mDialogs.Count - 1].mText;
		}

		public static void Reset()
		{
			mShown.Clear();
			mDialogs.Clear();
			mInstalledPackages.Clear();
			mIsConnected = true;
			mIsProgressShown = false;
			com.outsource.alerthandler.UtilityHandler.Reset();
		}

		internal static bool IsInstalled(string aPackageName)
		{
			return aPackageName == mPackageName || mInstalledPackages.Contains(aPackageName);
		}

		internal static void Show(string aLine)
		{
			mShown.Add(aLine);
			if (mOnShow != null)
				mOnShow(aLine);
		}

		internal static void ShowDialog(string aLine, AndroidJavaProxy aProxy, bool aIsCountryList)
		{
			mDialogs.Add(new Dialog { mText = aLine, mProxy = aProxy, mIsCountryList = aIsCountryList });
			Show(aLine);
		}

		internal static void ShowProgress(string aMsg)
		{
			mIsProgressShown = true;
			Show("Progress: " + aMsg);
		}

		internal static void CloseProgress()
		{
			if (!mIsProgressShown)
				return;
			mIsProgressShown = false;
			Show("Progress closed");
		}

		// Removes the dialog on top if it is of the asked kind; it is closed before the game hears of it.
		private static Dialog Close(bool aIsCountryList)
		{
			if (mDialogs.Count == 0 || mDialogs[mDialogs.Count - 1].mIsCountryList != aIsCountryList)
				return null;
			Dialog lDialog = mDialogs[mDialogs.Count - 1];
			mDialogs.RemoveAt(mDialogs.Count - 1);
			return lDialog;
		}
	}
}
