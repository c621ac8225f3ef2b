// Stand-in for Unity's scene objects: Object, GameObject, Component, Transform, Behaviour, MonoBehaviour.
// A destroyed object equals null; Find sees only objects active in the hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool mIsDestroyed;
		private string mName = string.Empty;

		public virtual string name {
			get { return mName; }
			set { mName = value; }
		}

		private static bool IsNull (Object aObject)
		{
			return ReferenceEquals (aObject, null) || aObject.mIsDestroyed;
		}

		public static bool operator == (Object aFirst, Object aSecond)
		{
			if (IsNull (aFirst) || IsNull (aSecond))
				return IsNull (aFirst) && IsNull (aSecond);
			return ReferenceEquals (aFirst, aSecond);
		}

		public static bool operator != (Object aFirst, Object aSecond)
		{
			return !(aFirst == aSecond);
		}

		public static implicit operator bool (Object aObject)
		{
			return !IsNull (aObject);
		}

		public override bool Equals (object aOther)
		{
			return aOther is Object ? this == (Object)aOther : aOther == null && IsNull (this);
		}

		public override int GetHashCode ()
		{
			return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode (this);
		}

		public override string ToString ()
		{
			return name;
		}

		/// <summary>
		/// Destroys at once, so the object and its components equal null straight after the call,
		/// while Unity delays the actual destruction until after the current frame's Update loop.
		/// </summary>
		public static void Destroy (Object aObject)
		{
			if (IsNull (aObject))
				return;
			GameObject lGameObject = aObject as GameObject;
			if (lGameObject != null) {
				lGameObject.DestroyTree ();
			} else {
				Component lComponent = (Component)aObject;
				lComponent.mIsDestroyed = true;
				if (lComponent.gameObject != null)
					lComponent.gameObject.mComponents.Remove (lComponent);
			}
		}

		public static void DontDestroyOnLoad (Object aObject)
		{
			GameObject lGameObject = aObject as GameObject ?? ((Component)aObject).gameObject;
			Transform lRoot = lGameObject.transform;
			while (lRoot.parent != null)
				lRoot = lRoot.parent;
			lRoot.gameObject.mIsKept = true;
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> mAll = new List<GameObject> ();
		internal readonly List<Component> mComponents = new List<Component> ();
		internal bool mIsKept;
		private bool mActiveSelf = true;
		private readonly Transform mTransform;

		public string tag = "Untagged";

		public GameObject () : this ("New Game Object")
		{
		}

		public GameObject (string aName, params Type[] aComponents)
		{
			name = aName;
			mAll.Add (this);
			// Every object here gets a RectTransform, where Unity gives a new GameObject a plain
			// Transform.
			mTransform = (Transform)AddComponent (typeof (RectTransform));
			foreach (Type lType in aComponents)
				AddComponent (lType);
		}

		public GameObject gameObject {
			get { return this; }
		}

		public Transform transform {
			get { return mTransform; }
		}

		public bool activeSelf {
			get { return mActiveSelf; }
		}

		public bool activeInHierarchy {
			get { return mActiveSelf && !mIsDestroyed && (mTransform.parent == null || mTransform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool aValue)
		{
			if (mActiveSelf == aValue)
				return;
			mActiveSelf = aValue;
			if (activeInHierarchy)
				Engine.AwakeTree (this);
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof (T));
		}

		public Component AddComponent (Type aType)
		{
			Component lComponent = (Component)Activator.CreateInstance (aType, true);
			lComponent.mGameObject = this;
			mComponents.Add (lComponent);
			Engine.Added (lComponent);
			return lComponent;
		}

		public T GetComponent<T> ()
		{
			return mComponents.OfType<T> ().FirstOrDefault ();
		}

		public T GetComponentInChildren<T> ()
		{
			return GetComponentsInChildren<T> ().FirstOrDefault ();
		}

		public T[] GetComponentsInChildren<T> ()
		{
			List<T> lFound = new List<T> (mComponents.OfType<T> ());
			foreach (Transform lChild in mTransform.mChildren)
				if (lChild.gameObject.activeSelf)
					lFound.AddRange (lChild.gameObject.GetComponentsInChildren<T> ());
			return lFound.ToArray ();
		}

		public void SendMessage (string aMethodName)
		{
			foreach (MonoBehaviour lBehaviour in mComponents.OfType<MonoBehaviour> ().ToArray ())
				Engine.Call (lBehaviour, aMethodName);
		}

		public static GameObject Find (string aName)
		{
			return mAll.FirstOrDefault (o => o.name == aName && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag (string aTag)
		{
			return mAll.FirstOrDefault (o => o.tag == aTag && o.activeInHierarchy);
		}

		internal void DestroyTree ()
		{
			foreach (Transform lChild in mTransform.mChildren.ToArray ())
				lChild.gameObject.DestroyTree ();
			if (mTransform.parent != null)
				mTransform.parent.mChildren.Remove (mTransform);
			foreach (Component lComponent in mComponents)
				lComponent.mIsDestroyed = true;
			mIsDestroyed = true;
			mAll.Remove (this);
		}
	}

	public class Component : Object
	{
		internal GameObject mGameObject;

		public GameObject gameObject {
			get { return mGameObject; }
		}

		public Transform transform {
			get { return mGameObject.transform; }
		}

		public override string name {
			get { return mGameObject.name; }
			set { mGameObject.name = value; }
		}

		public string tag {
			get { return mGameObject.tag; }
			set { mGameObject.tag = value; }
		}

		public T GetComponent<T> ()
		{
			return mGameObject.GetComponent<T> ();
		}

		public T GetComponentInChildren<T> ()
		{
			return mGameObject.GetComponentInChildren<T> ();
		}

		public T[] GetComponentsInChildren<T> ()
		{
			return mGameObject.GetComponentsInChildren<T> ();
		}

		public void SendMessage (string aMethodName)
		{
			mGameObject.SendMessage (aMethodName);
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> mChildren = new List<Transform> ();
		private Transform mParent;
		private Vector3 mLocalPosition;
		private Vector3 mLocalEulerAngles;

		public Transform parent {
			get { return mParent; }
			set { SetParent (value); }
		}

		/// <summary>
		/// Keeps the local position, so the world position moves with the new parent, while Unity's
		/// SetParent keeps the world position unless told otherwise.
		/// </summary>
		public void SetParent (Transform aParent)
		{
			if (mParent != null)
				mParent.mChildren.Remove (this);
			mParent = aParent;
			if (aParent != null)
				aParent.mChildren.Add (this);
		}

		public Vector3 localPosition {
			get { return mLocalPosition; }
			set { mLocalPosition = value; }
		}

		// Screen pixels, origin bottom left; a child turns with its parent's rotation about z.
		public Vector3 position {
			get {
				if (mParent == null)
					return mLocalPosition;
				double lAngle = mParent.eulerAngles.z * Math.PI / 180;
				float lX = (float)(mLocalPosition.x * Math.Cos (lAngle) - mLocalPosition.y * Math.Sin (lAngle));
				float lY = (float)(mLocalPosition.x * Math.Sin (lAngle) + mLocalPosition.y * Math.Cos (lAngle));
				return mParent.position + new Vector3 (lX, lY, mLocalPosition.z);
			}
			set {
				if (mParent == null) {
					mLocalPosition = value;
					return;
				}
				Vector3 lOffset = value - mParent.position;
				double lAngle = -mParent.eulerAngles.z * Math.PI / 180;
				mLocalPosition = new Vector3 ((float)(lOffset.x * Math.Cos (lAngle) - lOffset.y * Math.Sin (lAngle)),
					(float)(lOffset.x * Math.Sin (lAngle) + lOffset.y * Math.Cos (lAngle)), lOffset.z);
			}
		}

		public Vector3 localEulerAngles {
			get { return mLocalEulerAngles; }
			set { mLocalEulerAngles = Normalize (value); }
		}

		/// <summary>
		/// Adds the parent's Euler angles axis by axis and wraps each into 0 to 360, while Unity
		/// composes the rotations, so the two agree only when all turns are about one axis, such as
		/// z.
		/// </summary>
		public Vector3 eulerAngles {
			get { return mParent == null ? mLocalEulerAngles : Normalize (mParent.eulerAngles + mLocalEulerAngles); }
			set { mLocalEulerAngles = Normalize (mParent == null ? value : value - mParent.eulerAngles); }
		}

		public void Rotate (Vector3 aEulerAngles)
		{
			mLocalEulerAngles = Normalize (mLocalEulerAngles + aEulerAngles);
		}

		public void Rotate (float aX, float aY, float aZ)
		{
			Rotate (new Vector3 (aX, aY, aZ));
		}

		private static float Normalize (float aAngle)
		{
			aAngle %= 360f;
			return aAngle < 0 ? aAngle + 360f : aAngle;
		}

		private static Vector3 Normalize (Vector3 aAngles)
		{
			return new Vector3 (Normalize (aAngles.x), Normalize (aAngles.y), Normalize (aAngles.z));
		}
	}

	public class RectTransform : Transform
	{
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Coroutine
	{
		internal MonoBehaviour mOwner;
		internal IEnumerator mRoutine;
		internal object mWaitFor;
		internal int mFrame;
		internal bool mIsDone;
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float mSeconds;

		public WaitForSeconds (float aSeconds)
		{
			mSeconds = aSeconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine (IEnumerator aRoutine)
		{
			return Engine.StartCoroutine (this, aRoutine);
		}

		public void StopCoroutine (IEnumerator aRoutine)
		{
			Engine.StopCoroutines (c => c.mRoutine == aRoutine);
		}

		public void StopCoroutine (Coroutine aRoutine)
		{
			Engine.StopCoroutines (c => c == aRoutine);
		}

		// Unity stops by name only the coroutines started by name; this stand-in starts none that way.
		public void StopCoroutine (string aMethodName)
		{
		}

		public void StopAllCoroutines ()
		{
			Engine.StopCoroutines (c => c.mOwner == this);
		}

		public static void print (object aMessage)
		{
			Debug.Log (aMessage);
		}
	}
}
