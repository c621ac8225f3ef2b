// The stand-in for the phone's android.content.Intent: an action, a type and string extras.
using System.Collections.Generic;

namespace android.content
{
	public class Intent
	{
		public const string ACTION_SEND = "android.intent.action.SEND";
		public const string EXTRA_TITLE = "android.intent.extra.TITLE";
		public const string EXTRA_SUBJECT = "android.intent.extra.SUBJECT";
		public const string EXTRA_TEXT = "android.intent.extra.TEXT";

		internal string mAction;
		internal string mType;
		private readonly Dictionary<string, string> mExtras = new Dictionary<string, string>();

		public Intent setAction(string aAction)
		{
			mAction = aAction;
			return this;
		}

		public Intent setType(string aType)
		{
			mType = aType;
			return this;
		}

		/// <summary>
		/// Only string extras are kept here, in one map, unlike android's Intent, whose putExtra
		/// has overloads for many value types.
		/// </summary>
		public Intent putExtra(string aName, string aValue)
		{
			mExtras[aName] = aValue;
			return this;
		}

		internal string GetExtra(string aName)
		{
			string lValue;
			return mExtras.TryGetValue(aName, out lValue) ? lValue : null;
		}
	}
}
