// Stand-in for Unity's Debug log: messages are kept quiet, errors and exceptions are printed and kept.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Debug
	{
		public static readonly List<string> mErrors = new List<string> ();
		public static bool mIsVerbose;

		public static void Log (object aMessage)
		{
			if (mIsVerbose)
				Console.WriteLine (aMessage);
		}

		public static void LogError (object aMessage)
		{
			mErrors.Add (aMessage + "");
			Console.Error.WriteLine ("Error: " + aMessage);
		}

		public static void LogException (Exception aException)
		{
			LogError (aException.GetType ().Name + ": " + aException.Message + "\n" + aException.StackTrace);
		}
	}
}
