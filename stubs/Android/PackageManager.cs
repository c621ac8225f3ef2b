// The stand-in for the phone's android.content.pm.PackageManager (with its NameNotFoundException),
// PackageInfo and ApplicationInfo: installed packages are the game's own and Phone.mInstalledPackages.
using System;
using Stubs.Android;

namespace android.content.pm
{
	public class PackageManager
	{
		public class NameNotFoundException : Exception
		{
			public NameNotFoundException(string aMessage) : base(aMessage)
			{
			}
		}

		public const int GET_ACTIVITIES = 1;
		public const int GET_META_DATA = 128;

		public PackageInfo getPackageInfo(string aPackageName, int aFlags)
		{
			if (!Phone.IsInstalled(aPackageName))
				throw new NameNotFoundException(aPackageName);
			return new PackageInfo { applicationInfo = new ApplicationInfo { packageName = aPackageName } };
		}

		// A CharSequence in Java: its toString is the label.
		public string getApplicationLabel(ApplicationInfo aInfo)
		{
			return aInfo.packageName == Phone.mPackageName ? Phone.mGameName : aInfo.packageName;
		}
	}

	public class PackageInfo
	{
		public ApplicationInfo applicationInfo;
	}

	public class ApplicationInfo
	{
		public string packageName;
	}
}
