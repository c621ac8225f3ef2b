// The game's start: plays the game from typed commands (standard input, piped input too).
using System;
using System.IO;
using Stubs.Android;
using UnityEngine;

public static class Program
{
	public static void Main ()
	{
		Phone.mOnShow += aLine => Console.WriteLine ("[phone] " + aLine);
		// Unity keeps PlayerPrefs between starts: here in the file that COINSPINNER_PREFS names, by default under local application data.
		string lPrefs = Environment.GetEnvironmentVariable ("COINSPINNER_PREFS");
		if (string.IsNullOrEmpty (lPrefs))
			lPrefs = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData), "CoinSpinner", "PlayerPrefs.json");
		Host.Start (lPrefs);
		Console.WriteLine ("Coin Spinner (480 x 800). " + Host.HELP);
		Console.WriteLine ("scene: " + Application.loadedLevelName);
		string lScene = Application.loadedLevelName;
		string lLine;
		while (!Engine.mIsQuit && (lLine = Console.ReadLine ()) != null) {
			string lAnswer = Host.Execute (lLine);
			if (lAnswer == null)
				break;
			if (lAnswer.Length > 0)
				Console.WriteLine (lAnswer);
			if (Application.loadedLevelName != lScene)
				Console.WriteLine ("scene: " + (lScene = Application.loadedLevelName));
		}
		if (Engine.mIsQuit)
			Console.WriteLine ("the game quit");
		PlayerPrefs.Save ();
		Host.mServer.Stop ();
	}
}
