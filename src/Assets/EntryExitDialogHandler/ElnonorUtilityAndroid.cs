/*
 * Wraps Android calls made through Unity's Java bridge: it reads the current activity's package
 * name and app label, checks whether another package is installed, and sends a plain-text share
 * intent with the game name and a store link. GetUnityActivity caches the activity in a static
 * field that the package helpers reuse, while GetGameName and the share coroutine look it up
 * again. Java errors caught inside these methods become fallback values: "Not Set", an empty
 * string or false.
 */
using UnityEngine;
using System;
using System.Collections;

public class ElnonorUtilityAndroid {

	/// <summary>
	/// Set while a share coroutine is pending, so ShareApUrl ignores repeated requests until the
	/// intent has been sent.
	/// </summary>
	static bool mIsProcessing = false;
		
		
		// Unity activity helper
		#region Unity Activity
		private static AndroidJavaObject m_unityActivity = null;
		private static AndroidJavaObject GetUnityActivity()
		{
			// A failed lookup leaves the cache null, so the next call tries again instead of
			// keeping the failure.
			if (m_unityActivity == null)
			{
				try
				{
					AndroidJavaClass lUnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
					m_unityActivity = lUnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
				}
				catch (AndroidJavaException aException)
				{
					Debug.Log("AndroidJavaException : " + aException.Message);
					m_unityActivity = null;
				}
			}
            
			return m_unityActivity;
		}
		#endregion
		
		/// <summary>
		/// Determines whether the specified package is installed.
		/// </summary>
		/// <returns><c>true</c> if the specified package is installed; otherwise, <c>false</c>.</returns>
		/// <param name="aPackageName">Package name. </param>
		public static bool IsPackageInstalled(string aPackageName)
		{
				AndroidJavaObject lActivity = GetUnityActivity();
				if (lActivity != null)
				{
						AndroidJavaClass mClass = new AndroidJavaClass("android.content.pm.PackageManager");
						int GET_META_DATA = mClass.GetStatic<int>("GET_META_DATA");
						AndroidJavaObject packageManager = lActivity.Call<AndroidJavaObject>("getPackageManager");
						AndroidJavaClass mClass1 = new AndroidJavaClass("android.content.pm.PackageManager");
						int GET_ACTIVITIES = mClass1.GetStatic<int>("GET_ACTIVITIES");
						// getPackageInfo throws when the package is unknown, so reaching the
						// return means it is installed; the returned info itself is not used.
						try
						{
								AndroidJavaObject packageInfo = packageManager.Call<AndroidJavaObject>("getPackageInfo",aPackageName,GET_ACTIVITIES);
								return true;
						}
						catch (Exception e)
						{
								return false;
						}
				}
				else
						return false;
		}
		/// <summary>
		/// Gets the name of the package.
		/// </summary>
		/// <returns>The package name.</returns>
		public static string GetPackageName()
		{
			// Returned unchanged when no activity is available or the Java call fails.
			string lPackageName = "Not Set";
			
			AndroidJavaObject  lActivity = GetUnityActivity();
			if (lActivity != null)
			{
				try
				{
					lPackageName = lActivity.Call<string>("getPackageName");
				}
				catch (AndroidJavaException aException)
				{
					Debug.Log("AndroidJavaException : " + aException.Message);
				}
			}
			return lPackageName;
		}
		/// <summary>
		/// Gets the name of the game.
		/// </summary>
		/// <returns>The name of the game.</returns>
		public static string GetGameName()
		{
			// "Not found" results only when the activity is null; a Java error during the label
			// lookup gives an empty string instead.
			string lGameName = "Not found";
			AndroidJavaClass UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject context = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
			if (context != null) {
				try { 
					//get package manage and all info which belongs to it
					string packageName = GetPackageName();
					AndroidJavaObject pacManager = context.Call <AndroidJavaObject> ("getPackageManager");
					AndroidJavaObject packageInfo = pacManager.Call <AndroidJavaObject> ("getPackageInfo", packageName,0);
					AndroidJavaObject appInfo = packageInfo.Get<AndroidJavaObject>("applicationInfo"); 
					AndroidJavaObject appLabel = pacManager.Call<AndroidJavaObject> ("getApplicationLabel", appInfo);
					lGameName = appLabel.Call<string>("toString");
				} catch (AndroidJavaException exception) {
					Debug.Log ("AndroidJavaException : " + exception.Message);
					lGameName=string.Empty;
				}
			}
			return lGameName;
		}
		/// <summary>
		/// Shares the ap URL.
		/// </summary>
		public static void ShareApUrl(MonoBehaviour  aMonoBehavior)
		{
			// StartCoroutine runs the handler synchronously up to its first yield, so
			// mIsProcessing is already set when this returns.
			if(!mIsProcessing)
				aMonoBehavior.StartCoroutine(ShareAppUrlHandler());
		}
		/// <summary>
		/// Handles shared aplication after 1 frame delay.
		/// </summary>
		/// <returns>The application URL.</returns>
		public static IEnumerator ShareAppUrlHandler()
		{
		string subject = "Game for You";
		// Combines the app label and package name into the message; if either lookup fell back,
		// the fallback text appears in it.
		string body = "Hi! sharing you awesome game " + GetGameName() + ". https://play.google.com/store/apps/details?id="+GetPackageName();
			mIsProcessing = true;
			yield return new WaitForEndOfFrame();
		// In the editor no intent is built, but the flag is still cleared below.
		if(!UnityEngine.Application.isEditor )
		{
		 	AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent");
		 	AndroidJavaObject intentObject = new AndroidJavaObject ("android.content.Intent");
			intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
			intentObject.Call<AndroidJavaObject>("setType", "text/plain");
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TITLE"), "Share Via" );	
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);
			AndroidJavaClass unity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
			// Sends an ACTION_SEND intent of type text/plain, carrying title, subject and text
			// extras, from the current activity.
			currentActivity.Call("startActivity", intentObject);
		}
			mIsProcessing = false;
			yield break;
		}
}
