// The stand-in for the game's Java plugin class com.outsource.utility.CoutnryListHandler (spelt so):
// the country list is shown and stays open until the host picks a country (Phone.PickCountry).
using UnityEngine;
using Stubs.Android;
using android.app;

namespace com.outsource.utility
{
	public class CoutnryListHandler
	{
		public void showCountryListDialog(Activity aActivity, AndroidJavaProxy aProxy)
		{
			Phone.ShowDialog("Country list", aProxy, true);
		}
	}
}
