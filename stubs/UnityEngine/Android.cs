// Stand-in for Unity's Android bridge (AndroidJavaClass, AndroidJavaObject, AndroidJavaProxy, ...).
// A "Java class" is the C# class whose full name is the Java class name, found in the loaded
// assemblies; its members are called by their Java names with reflection.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public delegate void AndroidJavaRunnable ();

	public class AndroidJavaException : Exception
	{
		public AndroidJavaException (string aMessage, Exception aInner = null) : base (aMessage, aInner)
		{
		}
	}

	public class AndroidJavaProxy
	{
		public readonly string javaInterface;

		public AndroidJavaProxy (string aJavaInterface)
		{
			javaInterface = aJavaInterface;
		}

		// Called by the Java side: runs the C# method of that name; an exception inside is logged, as Unity does.
		public virtual AndroidJavaObject Invoke (string aMethodName, object[] aArgs)
		{
			try {
				object lResult = AndroidBridge.Invoke (GetType (), this, aMethodName, aArgs ?? new object[0], false);
				return lResult == null ? null : new AndroidJavaObject (lResult);
			} catch (AndroidJavaException lException) {
				Debug.LogException (lException.InnerException ?? lException);
				return null;
			}
		}
	}

	public class AndroidJavaObject : IDisposable
	{
		internal object mObject;
		internal Type mType;

		public AndroidJavaObject (string aClassName, params object[] aArgs)
		{
			mType = AndroidBridge.FindClass (aClassName);
			try {
				mObject = Activator.CreateInstance (mType, AndroidBridge.Unwrap (aArgs));
			} catch (Exception lException) {
				throw new AndroidJavaException (aClassName + ": " + lException.Message, lException);
			}
		}

		internal AndroidJavaObject (object aObject)
		{
			mObject = aObject;
			mType = aObject.GetType ();
		}

		protected AndroidJavaObject ()
		{
		}

		public void Call (string aMethodName, params object[] aArgs)
		{
			AndroidBridge.Invoke (mType, mObject, aMethodName, aArgs, false);
		}

		public T Call<T> (string aMethodName, params object[] aArgs)
		{
			return AndroidBridge.Convert<T> (AndroidBridge.Invoke (mType, mObject, aMethodName, aArgs, false));
		}

		public void CallStatic (string aMethodName, params object[] aArgs)
		{
			AndroidBridge.Invoke (mType, null, aMethodName, aArgs, true);
		}

		public T CallStatic<T> (string aMethodName, params object[] aArgs)
		{
			return AndroidBridge.Convert<T> (AndroidBridge.Invoke (mType, null, aMethodName, aArgs, true));
		}

		public T Get<T> (string aFieldName)
		{
			return AndroidBridge.Convert<T> (AndroidBridge.GetField (mType, mObject, aFieldName));
		}

		public T GetStatic<T> (string aFieldName)
		{
			return AndroidBridge.Convert<T> (AndroidBridge.GetField (mType, null, aFieldName));
		}

		/// <summary>
		/// Returns a 1-based index into a list that keeps every object passed to it, which
		/// ConvertFromJNIArray reads back. This is unlike Unity, where it is a JNI reference.
		/// </summary>
		public IntPtr GetRawObject ()
		{
			return AndroidJNIHelper.Handle (mObject);
		}

		/// <summary>
		/// Does nothing in this stub, unlike Unity, whose Dispose releases the Java reference.
		/// </summary>
		public void Dispose ()
		{
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string aClassName)
		{
			mType = AndroidBridge.FindClass (aClassName);
		}
	}

	public static class AndroidJNIHelper
	{
		private static readonly List<object> mHandles = new List<object> ();

		internal static IntPtr Handle (object aObject)
		{
			if (aObject == null)
				return IntPtr.Zero;
			lock (mHandles) {
				mHandles.Add (aObject);
				return new IntPtr (mHandles.Count);
			}
		}

		public static ArrayType ConvertFromJNIArray<ArrayType> (IntPtr aArray)
		{
			if (aArray == IntPtr.Zero)
				return default (ArrayType);
			lock (mHandles) {
				return (ArrayType)mHandles[aArray.ToInt32 () - 1];
			}
		}
	}

	internal static class AndroidBridge
	{
		public static Type FindClass (string aClassName)
		{
			string lName = aClassName.Replace ('$', '+').Replace ('/', '.');
			foreach (Assembly lAssembly in AppDomain.CurrentDomain.GetAssemblies ()) {
				Type lType = lAssembly.GetType (lName);
				if (lType != null)
					return lType;
			}
			throw new AndroidJavaException ("java.lang.ClassNotFoundException: " + aClassName);
		}

		public static object[] Unwrap (object[] aArgs)
		{
			object[] lArgs = new object[aArgs.Length];
			for (int i = 0; i < aArgs.Length; i++) {
				AndroidJavaObject lObject = aArgs[i] as AndroidJavaObject;
				lArgs[i] = lObject != null ? lObject.mObject : aArgs[i];
			}
			return lArgs;
		}

		private static bool Fits (ParameterInfo[] aParameters, object[] aArgs)
		{
			if (aParameters.Length != aArgs.Length)
				return false;
			for (int i = 0; i < aArgs.Length; i++) {
				Type lType = aParameters[i].ParameterType;
				if (aArgs[i] == null ? lType.IsValueType : !lType.IsInstanceOfType (aArgs[i]))
					return false;
			}
			return true;
		}

		public static object Invoke (Type aType, object aTarget, string aMethodName, object[] aArgs, bool aStatic)
		{
			object[] lArgs = Unwrap (aArgs);
			BindingFlags lFlags = BindingFlags.Public | BindingFlags.NonPublic | (aStatic ? BindingFlags.Static : BindingFlags.Instance);
			MethodInfo lMethod = aType.GetMethods (lFlags).FirstOrDefault (m => m.Name == aMethodName && Fits (m.GetParameters (), lArgs));
			if (lMethod == null) {
				if (aMethodName == "toString" && aTarget != null)
					return aTarget.ToString ();
				throw new AndroidJavaException ("java.lang.NoSuchMethodError: " + aType.FullName + "." + aMethodName);
			}
			try {
				return lMethod.Invoke (aTarget, lArgs);
			} catch (TargetInvocationException lException) {
				throw new AndroidJavaException (lException.InnerException.GetType ().Name + ": " + lException.InnerException.Message, lException.InnerException);
			}
		}

		public static object GetField (Type aType, object aTarget, string aName)
		{
			BindingFlags lFlags = BindingFlags.Public | (aTarget == null ? BindingFlags.Static : BindingFlags.Instance);
			FieldInfo lField = aType.GetField (aName, lFlags);
			if (lField != null)
				return lField.GetValue (aTarget);
			PropertyInfo lProperty = aType.GetProperty (aName, lFlags);
			if (lProperty != null)
				return lProperty.GetValue (aTarget);
			throw new AndroidJavaException ("java.lang.NoSuchFieldError: " + aType.FullName + "." + aName);
		}

		public static T Convert<T> (object aValue)
		{
			if (typeof (T) == typeof (AndroidJavaObject))
				return aValue == null ? default (T) : (T)(object)new AndroidJavaObject (aValue);
			if (aValue == null)
				return default (T);
			return (T)aValue;
		}
	}
}
