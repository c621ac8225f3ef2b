// Stand-in for Unity's player services: Application, Time, Screen, Input, Random, PlayerPrefs, Resources.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
	public static class Application
	{
		public static bool isEditor {
			get { return false; }
		}

		public static string loadedLevelName {
			get { return Engine.mLoadedLevel; }
		}

		// The host builds the named scene at the end of the frame; objects kept by DontDestroyOnLoad stay.
		public static void LoadLevel (string aName)
		{
			Engine.mPendingLevel = aName;
		}

		public static void Quit ()
		{
			Engine.mIsQuit = true;
		}
	}

	public static class Time
	{
		internal static float mTime;

		public static float time { get { return mTime; } }
		public static float fixedTime { get { return mTime; } }
		public static float deltaTime { get { return Engine.FRAME_TIME; } }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Screen
	{
		public static int width { get; private set; } = 480;
		public static int height { get; private set; } = 800;
		public static int sleepTimeout = SleepTimeout.SystemSetting;

		public static void SetResolution (int aWidth, int aHeight, bool aFullscreen)
		{
			width = aWidth;
			height = aHeight;
		}
	}

	public enum KeyCode
	{
		None = 0,
		Escape = 27
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	// What the host gives for one frame: touches and keys.
	public static class Input
	{
		internal static readonly List<Touch> mTouches = new List<Touch> ();
		internal static readonly HashSet<KeyCode> mKeys = new HashSet<KeyCode> ();

		public static int touchCount { get { return mTouches.Count; } }

		public static Touch GetTouch (int aIndex)
		{
			return mTouches[aIndex];
		}

		public static bool GetKey (KeyCode aKey)
		{
			return mKeys.Contains (aKey);
		}

		public static bool GetKeyDown (KeyCode aKey)
		{
			return mKeys.Contains (aKey);
		}
	}

	public static class Random
	{
		private static System.Random mRandom = new System.Random ();

		public static void InitState (int aSeed)
		{
			mRandom = new System.Random (aSeed);
		}

		public static int Range (int aMin, int aMax)
		{
			return aMax <= aMin ? aMin : mRandom.Next (aMin, aMax);
		}

		public static float Range (float aMin, float aMax)
		{
			return aMin + (float)mRandom.NextDouble () * (aMax - aMin);
		}
	}

	// Kept in memory for the run; Unity keeps them between starts, here in the file that the host opens (none: kept for the run only).
	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, object> mValues = new Dictionary<string, object> ();
		private static string mFile;

		public static void SetInt (string aKey, int aValue) { mValues[aKey] = aValue; }
		public static void SetString (string aKey, string aValue) { mValues[aKey] = aValue; }
		public static int GetInt (string aKey, int aDefault = 0) { return Get (aKey, aDefault); }
		public static string GetString (string aKey, string aDefault = "") { return Get (aKey, aDefault); }
		public static void DeleteAll () { mValues.Clear (); }

		// Writes every key with its type (a JSON number or string) to the host's file.
		public static void Save ()
		{
			if (mFile == null)
				return;
			Directory.CreateDirectory (Path.GetDirectoryName (Path.GetFullPath (mFile)));
			File.WriteAllText (mFile, JsonSerializer.Serialize (mValues));
		}

		// The host's start: the prefs that the file holds, or none when it has no file; Save writes them back there.
		public static void Open (string aFile)
		{
			mValues.Clear ();
			mFile = aFile;
			if (aFile == null || !File.Exists (aFile))
				return;
			foreach (KeyValuePair<string, JsonElement> lValue in JsonSerializer.Deserialize<Dictionary<string, JsonElement>> (File.ReadAllText (aFile)))
				mValues[lValue.Key] = lValue.Value.ValueKind == JsonValueKind.Number ? (object)lValue.Value.GetInt32 () : lValue.Value.GetString ();
		}

		private static T Get<T> (string aKey, T aDefault)
		{
			object lValue;
			return mValues.TryGetValue (aKey, out lValue) && lValue is T ? (T)lValue : aDefault;
		}
	}

	// Reads the files under src/Assets/Resources, copied beside the build: the path without extension, matched ignoring case.
	public static class Resources
	{
		private static Dictionary<string, string> mFiles;

		public static Object Load (string aPath)
		{
			if (mFiles == null) {
				string lRoot = Path.Combine (AppContext.BaseDirectory, "Resources");
				mFiles = new Dictionary<string, string> (StringComparer.OrdinalIgnoreCase);
				if (Directory.Exists (lRoot))
					foreach (string lFile in Directory.GetFiles (lRoot, "*", SearchOption.AllDirectories))
						mFiles[Path.ChangeExtension (Path.GetRelativePath (lRoot, lFile), null).Replace ('\\', '/')] = lFile;
			}
			string lFound;
			if (!mFiles.TryGetValue (aPath, out lFound))
				return null;
			byte[] lBytes = File.ReadAllBytes (lFound);
			string lName = Path.GetFileNameWithoutExtension (lFound);
			if (lFound.EndsWith (".png", StringComparison.OrdinalIgnoreCase)) {
				Texture2D lTexture = new Texture2D (2, 2);
				lTexture.LoadPng (lBytes);
				lTexture.name = lName;
				return lTexture;
			}
			return new TextAsset (Encoding.UTF8.GetString (lBytes)) { name = lName };
		}

		public static Object Load (string aPath, Type aType)
		{
			Object lAsset = Load (aPath);
			return aType.IsInstanceOfType (lAsset) ? lAsset : null;
		}
	}
}
