/*
 * Shows a country-picker dialog on the Android side and routes the chosen country back into C#.
 * showCountryList raises the static visible flag and hands the current Unity activity plus a
 * CountrySelectionCallback proxy to a Java object. When the Java side calls selectedCountry on
 * that proxy, the call goes through the lazily created singleton to sendCallback. sendCallback
 * raises _mEventCountryList if anyone subscribed and then clears the flag.
 */
using UnityEngine;

public class CountryListHandler
{
	public static CountryListHandler mInstance;
	public static AndroidJavaClass jc = null;
	/// <summary>
	/// Static, so IsVisible reports the same state from any instance; it is true from the moment
	/// showCountryList is called until a selection arrives.
	/// </summary>
	private static bool mIsDialogVisible;

	public event selectedCountry _mEventCountryList;
	
	public delegate void selectedCountry(string aCountryName);
	

	public bool IsVisible() 
	{
		return mIsDialogVisible;
	}

	private class CountrySelectionCallback : AndroidJavaProxy
	{
		public CountrySelectionCallback() : base("com.outsource.utility.ICountryListCallback")
		{
		}

		public void selectedCountry(string aCountry)
		{
			CountryListHandler.GetInstance ().sendCallback (aCountry);
		}
	}

	public void sendCallback(string aName) 
	{
		if(_mEventCountryList != null) 
		{
			Debug.Log ("Country name is "+aName);
			_mEventCountryList(aName);
		} else 
		{
			Debug.Log ("Country name is abc "+aName);
		}
		// The flag is cleared even when no subscriber received the name.
		mIsDialogVisible = false;
	}
	
	public static CountryListHandler GetInstance()
	{
		if (mInstance == null)
		{
			mInstance = new CountryListHandler ();
		}
		return mInstance;
	}
	
	public void showCountryList() 
	{
		mIsDialogVisible = true;
		jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = new AndroidJavaObject("com.outsource.utility.CoutnryListHandler");
		AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("showCountryListDialog", currentActivity, new CountrySelectionCallback());
	}
}
