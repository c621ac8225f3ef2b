// Stand-in for Unity's player loop, driven by the host: it runs frames of a fixed step, calls the
// scripts' messages, resumes coroutines, loads the scenes that the host builds and gives input for one frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Each Frame advances Time by this fixed step and runs FixedUpdate exactly once. This is
		/// unlike Unity, whose fixed timestep is separate from the frame time and may run
		/// FixedUpdate zero or several times in a frame.
		/// </summary>
		public const float FRAME_TIME = 1f / 30f;

		// Scene name -> the host's code that builds its objects.
		public static readonly Dictionary<string, Action> mScenes = new Dictionary<string, Action> ();
		public static bool mIsQuit;
		public static string mLoadedLevel;

		private static readonly List<Behaviour> mBehaviours = new List<Behaviour> ();
		private static readonly HashSet<Behaviour> mAwoken = new HashSet<Behaviour> ();
		private static readonly HashSet<Behaviour> mStarted = new HashSet<Behaviour> ();
		private static readonly List<Coroutine> mCoroutines = new List<Coroutine> ();
		private static readonly Dictionary<Type, Dictionary<string, MethodInfo>> mMethods = new Dictionary<Type, Dictionary<string, MethodInfo>> ();
		internal static string mPendingLevel;
		private static int mFrame;

		public static IEnumerable<GameObject> Objects ()
		{
			return GameObject.mAll.ToArray ();
		}

		public static void Tap (float aX, float aY)
		{
			Input.mTouches.Add (new Touch { position = new Vector2 (aX, aY), phase = TouchPhase.Began });
		}

		public static void PressKey (KeyCode aKey)
		{
			Input.mKeys.Add (aKey);
		}

		public static void LoadScene (string aName)
		{
			Application.LoadLevel (aName);
			EndOfFrame ();
		}

		public static void Frame ()
		{
			StartPending ();
			ForEachBehaviour ("FixedUpdate");
			ForEachBehaviour ("Update");
			ResumeCoroutines (false);
			foreach (Animator lAnimator in Live ().OfType<Animator> ())
				lAnimator.Tick ();
			ForEachBehaviour ("OnGUI");
			ResumeCoroutines (true);
			EndOfFrame ();
			Input.mTouches.Clear ();
			Input.mKeys.Clear ();
			mFrame++;
			Time.mTime += FRAME_TIME;
		}

		public static void RunSeconds (float aSeconds)
		{
			float lEnd = Time.mTime + aSeconds - FRAME_TIME / 2;
			while (Time.mTime < lEnd && !mIsQuit)
				Frame ();
		}

		public static void Reset ()
		{
			foreach (GameObject lObject in GameObject.mAll.ToArray ())
				lObject.DestroyTree ();
			mBehaviours.Clear ();
			mAwoken.Clear ();
			mStarted.Clear ();
			mCoroutines.Clear ();
			PlayerPrefs.DeleteAll ();
			Input.mTouches.Clear ();
			Input.mKeys.Clear ();
			Debug.mErrors.Clear ();
			Time.mTime = 0;
			mFrame = 0;
			mPendingLevel = null;
			mLoadedLevel = null;
			mIsQuit = false;
		}

		private static void EndOfFrame ()
		{
			string lLevel = mPendingLevel;
			mPendingLevel = null;
			if (lLevel == null)
				return;
			Action lBuild;
			if (!mScenes.TryGetValue (lLevel, out lBuild)) {
				Debug.LogError ("Level '" + lLevel + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject lObject in GameObject.mAll.ToArray ())
				if (lObject.transform.parent == null && !lObject.mIsKept)
					lObject.DestroyTree ();
			mLoadedLevel = lLevel;
			lBuild ();
		}

		private static Behaviour[] Live ()
		{
			mBehaviours.RemoveAll (b => b.mIsDestroyed);
			return mBehaviours.ToArray ();
		}

		private static bool IsRunning (Behaviour aBehaviour)
		{
			return !aBehaviour.mIsDestroyed && aBehaviour.enabled && aBehaviour.gameObject.activeInHierarchy;
		}

		internal static void Added (Component aComponent)
		{
			Behaviour lBehaviour = aComponent as Behaviour;
			if (lBehaviour == null)
				return;
			mBehaviours.Add (lBehaviour);
			if (aComponent.gameObject.activeInHierarchy)
				Awake (lBehaviour);
		}

		internal static void AwakeTree (GameObject aObject)
		{
			foreach (Behaviour lBehaviour in aObject.GetComponentsInChildren<Behaviour> ())
				Awake (lBehaviour);
		}

		private static void Awake (Behaviour aBehaviour)
		{
			if (mAwoken.Add (aBehaviour))
				Call (aBehaviour, "Awake");
		}

		private static void StartPending ()
		{
			bool lIsStarting = true;
			while (lIsStarting) {
				lIsStarting = false;
				foreach (Behaviour lBehaviour in Live ()) {
					if (IsRunning (lBehaviour) && !mStarted.Contains (lBehaviour)) {
						mStarted.Add (lBehaviour);
						Call (lBehaviour, "Start");
						lIsStarting = true;
					}
				}
			}
		}

		private static void ForEachBehaviour (string aMessage)
		{
			foreach (Behaviour lBehaviour in Live ())
				if (IsRunning (lBehaviour) && mStarted.Contains (lBehaviour))
					Call (lBehaviour, aMessage);
		}

		// Calls a script's message by name, as Unity does: any visibility, no arguments; an exception is logged.
		internal static void Call (Behaviour aBehaviour, string aMethodName)
		{
			Dictionary<string, MethodInfo> lMethods;
			Type lType = aBehaviour.GetType ();
			if (!mMethods.TryGetValue (lType, out lMethods))
				mMethods[lType] = lMethods = new Dictionary<string, MethodInfo> ();
			MethodInfo lMethod;
			if (!lMethods.TryGetValue (aMethodName, out lMethod)) {
				for (Type lClass = lType; lMethod == null && lClass != null; lClass = lClass.BaseType)
					lMethod = lClass.GetMethod (aMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				lMethods[aMethodName] = lMethod;
			}
			if (lMethod == null)
				return;
			try {
				lMethod.Invoke (aBehaviour, null);
			} catch (TargetInvocationException lException) {
				Debug.LogException (lException.InnerException);
			}
		}

		/// <summary>
		/// The owner is not checked for being active, unlike Unity, which refuses to start a
		/// coroutine on an inactive object and logs an error. Here the first step runs anyway, and
		/// the next resume drops the coroutine.
		/// </summary>
		internal static Coroutine StartCoroutine (MonoBehaviour aOwner, IEnumerator aRoutine)
		{
			Coroutine lCoroutine = new Coroutine { mOwner = aOwner, mRoutine = aRoutine };
			mCoroutines.Add (lCoroutine);
			Step (lCoroutine);
			return lCoroutine;
		}

		internal static void StopCoroutines (Predicate<Coroutine> aMatch)
		{
			foreach (Coroutine lCoroutine in mCoroutines.Where (c => aMatch (c)))
				lCoroutine.mIsDone = true;
			mCoroutines.RemoveAll (aMatch);
		}

		private static void Step (Coroutine aCoroutine)
		{
			try {
				if (aCoroutine.mRoutine.MoveNext ()) {
					aCoroutine.mWaitFor = aCoroutine.mRoutine.Current;
					aCoroutine.mFrame = mFrame;
					WaitForSeconds lWait = aCoroutine.mWaitFor as WaitForSeconds;
					if (lWait != null)
						aCoroutine.mWaitFor = Time.mTime + lWait.mSeconds;
					return;
				}
			} catch (Exception lException) {
				Debug.LogException (lException);
			}
			aCoroutine.mIsDone = true;
			mCoroutines.Remove (aCoroutine);
		}

		private static void ResumeCoroutines (bool aIsEndOfFrame)
		{
			foreach (Coroutine lCoroutine in mCoroutines.ToArray ()) {
				if (lCoroutine.mIsDone)
					continue;
				if (lCoroutine.mOwner.mIsDestroyed || !lCoroutine.mOwner.gameObject.activeInHierarchy) {
					lCoroutine.mIsDone = true;
					mCoroutines.Remove (lCoroutine);
					continue;
				}
				object lWait = lCoroutine.mWaitFor;
				bool lIsReady;
				if (lWait is WaitForEndOfFrame)
					lIsReady = aIsEndOfFrame;
				else if (aIsEndOfFrame || lCoroutine.mFrame == mFrame)
					lIsReady = false;
				else if (lWait is float)
					lIsReady = Time.mTime + FRAME_TIME / 2 >= (float)lWait;
				else if (lWait is Coroutine)
					lIsReady = ((Coroutine)lWait).mIsDone;
				else
					lIsReady = true;
				if (lIsReady)
					Step (lCoroutine);
			}
		}
	}
}
