// Stand-in for Unity's assets and media: TextAsset, Texture2D, Sprite, AudioClip, AudioSource, Animator, GUI, WWW.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public string text { get; private set; }

		public TextAsset (string aText)
		{
			text = aText;
		}
	}

	public enum TextureFormat
	{
		ARGB32 = 5
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D (int aWidth, int aHeight)
		{
			width = aWidth;
			height = aHeight;
		}

		public Texture2D (int aWidth, int aHeight, TextureFormat aFormat, bool aMipmap) : this (aWidth, aHeight)
		{
		}

		/// <summary>
		/// An empty body: this stub keeps no pixels, while Unity stores the colour in the texture
		/// for the next Apply.
		/// </summary>
		public void SetPixel (int aX, int aY, Color aColor)
		{
		}

		public void Apply ()
		{
		}

		// Takes the picture's size from its PNG header; anything else gives Unity's 8 x 8 "missing" picture.
		internal void LoadPng (byte[] aBytes)
		{
			bool lIsPng = aBytes != null && aBytes.Length > 24 && aBytes[0] == 0x89 && aBytes[1] == 'P' && aBytes[2] == 'N' && aBytes[3] == 'G';
			width = lIsPng ? ReadInt (aBytes, 16) : 8;
			height = lIsPng ? ReadInt (aBytes, 20) : 8;
		}

		private static int ReadInt (byte[] aBytes, int aOffset)
		{
			return aBytes[aOffset] << 24 | aBytes[aOffset + 1] << 16 | aBytes[aOffset + 2] << 8 | aBytes[aOffset + 3];
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }

		public static Sprite Create (Texture2D aTexture, Rect aRect, Vector2 aPivot)
		{
			if (aTexture == null)
				throw new ArgumentNullException ("texture");
			return new Sprite { texture = aTexture, rect = aRect, name = aTexture.name };
		}
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }

		public static AudioClip Create (string aName, int aLengthSamples, int aChannels, int aFrequency, bool aStream)
		{
			return new AudioClip { name = aName, length = (float)aLengthSamples / aFrequency };
		}
	}

	// Plays nothing; it knows what it plays and until when.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float pitch = 1f;
		public float volume = 1f;
		private float mPlayingUntil = -1f;

		public bool isPlaying {
			get { return Time.time < mPlayingUntil; }
		}

		public void Play ()
		{
			if (clip != null)
				mPlayingUntil = loop ? float.MaxValue : Time.time + clip.length;
		}

		public void PlayOneShot (AudioClip aClip)
		{
			if (aClip != null)
				mPlayingUntil = Math.Max (mPlayingUntil, Time.time + aClip.length);
		}

		public void Stop ()
		{
			mPlayingUntil = -1f;
		}
	}

	// Plays from SetTime and fires its animation events (a time and a function name, sent with SendMessage).
	public class Animator : Behaviour
	{
		private readonly List<KeyValuePair<float, string>> mEvents = new List<KeyValuePair<float, string>> ();
		private double mTime = -1;

		public void AddEvent (float aTime, string aFunctionName)
		{
			mEvents.Add (new KeyValuePair<float, string> (aTime, aFunctionName));
		}

		public void SetTime (double aTime)
		{
			mTime = aTime;
		}

		internal void Tick ()
		{
			if (mTime < 0 || !enabled || !gameObject.activeInHierarchy)
				return;
			double lFrom = mTime;
			mTime += Time.deltaTime;
			foreach (KeyValuePair<float, string> lEvent in mEvents.ToArray ())
				if (lEvent.Key >= lFrom && lEvent.Key < mTime)
					gameObject.SendMessage (lEvent.Value);
		}
	}

	public static class GUI
	{
		public static Color color = Color.white;

		/// <summary>
		/// Draws nothing in this stub, while Unity draws the texture into the rectangle during
		/// OnGUI.
		/// </summary>
		public static void DrawTexture (Rect aPosition, Texture aImage)
		{
		}
	}

	// A real HTTP GET of its url, made at once; a coroutine that yields it resumes on the next frame.
	public class WWW : IDisposable
	{
		public string url { get; private set; }
		public byte[] bytes { get; private set; }
		public string error { get; private set; }
		public bool isDone { get; private set; }

		public WWW (string aUrl)
		{
			url = aUrl;
			try {
				using (HttpClient lClient = new HttpClient { Timeout = TimeSpan.FromSeconds (10) }) {
					HttpResponseMessage lResponse = lClient.GetAsync (aUrl).GetAwaiter ().GetResult ();
					bytes = lResponse.Content.ReadAsByteArrayAsync ().GetAwaiter ().GetResult ();
					if (!lResponse.IsSuccessStatusCode)
						error = (int)lResponse.StatusCode + " " + lResponse.ReasonPhrase;
				}
			} catch (Exception lException) {
				bytes = new byte[0];
				error = lException.Message;
			}
			isDone = true;
		}

		public string text {
			get { return Encoding.UTF8.GetString (bytes); }
		}

		public void LoadImageIntoTexture (Texture2D aTexture)
		{
			aTexture.LoadPng (bytes);
		}

		public static string EscapeURL (string aText)
		{
			return WebUtility.UrlEncode (aText);
		}

		public void Dispose ()
		{
		}
	}
}
