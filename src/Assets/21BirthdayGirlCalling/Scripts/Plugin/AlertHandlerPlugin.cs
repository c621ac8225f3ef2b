/*
 * Wraps Android helpers reached through the Java UtilityHandler class: messages, progress and
 * alert dialogs, URL opening, connectivity, sharing, package queries and string-array fetches.
 * GetInstance creates the shared object, stores the current Unity activity in the static jo and
 * registers it with Java. Most wrapper methods pass that jo along, so GetInstance must run before
 * them. Array-returning methods convert Java string arrays or lists into an ArrayList and return
 * an empty list when Java gives nothing. Separate static state tracks whether a dialog is showing
 * and exposes _mRateUsDialogEvent for status changes.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using UnityEngine.UI;
using System;
using System.Collections.Generic;


public class AlertHandlerPlugin : MonoBehaviour
{
    public delegate void DialogOpenedDelegate(bool aStatus);
    public static event DialogOpenedDelegate _mRateUsDialogEvent;

    /// <summary>
    /// Holds the current Unity activity, filled by GetInstance and passed to most Java calls here.
    /// </summary>
    private static AndroidJavaObject jo;
    public  static AndroidJavaClass jc = null;

    /// <summary>
    /// Carries the URL from OpenUrl to the UI-thread runnable, because the runnable takes no
    /// arguments.
    /// </summary>
    private string mClickUrl;
    public static  AlertHandlerPlugin mSingltonInstance = null;


    /// <summary>
    /// A plain flag that changes only through SetDialogStatus.
    /// </summary>
    private static bool mIsAppShowingDialog;
    public static void SetDialogStatus(bool aStatus)
    {
        mIsAppShowingDialog = aStatus;
    }
    public static bool IsAppShowingDialog()
    {
        return mIsAppShowingDialog;
    }
    public void generateEvent(bool aStatus)
    {
        // Forwards the status to the handlers attached to the static rate-us event.
        _mRateUsDialogEvent(aStatus);
    }

    /// <summary>
    /// Walks the Java list by index with size and get, turns each item into text with toString and
    /// disposes it right away. An empty Java list gives an empty ArrayList.
    /// </summary>
    public ArrayList GetArrayList()
    {
        using (AndroidJavaObject x = new AndroidJavaObject("com.outsource.alerthandler.UtilityHandler"))
        using (AndroidJavaObject list = x.Call<AndroidJavaObject>("GetArrayList"))
        {
            ArrayList arrayList = new ArrayList();
            for (int i = 0; i < list.Call<int>("size"); i++)
            {
                using (AndroidJavaObject item = list.Call<AndroidJavaObject>("get", i))
                {
                    arrayList.Add(item.Call<string>("toString"));
                }
            }
            return arrayList;
        }
    }

    public string getApplicationVersionCode()
    {
        // Uses its own local jc and jo, so it does not depend on GetInstance, and all three Java
        // references are disposed when the string is returned.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))

        using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))

            using (AndroidJavaObject x = new AndroidJavaObject("com.outsource.alerthandler.UtilityHandler"))
            {
                return x.CallStatic<string>("getApplicationVersion", jo);
            }
    }

    public void showInterface()
    {
        using (AndroidJavaObject x = new AndroidJavaObject("com.outsource.alerthandler.UtilityHandler"))
        {
            // DataCallback's handlers are empty, so nothing from this call reaches C# code.
            x.CallStatic("testInterface", jo, new DataCallback());
        }
    }
    public void showInterface1()
    {
        using (AndroidJavaObject x = new AndroidJavaObject("com.outsource.alerthandler.UtilityHandler"))
        {
            x.Call("testInterface1", jo, new arraycallback1());
        }
    }

    public void sendEmail()
    {
        using (AndroidJavaObject x = new AndroidJavaObject("com.outsource.alerthandler.UtilityHandler"))
        {
            x.CallStatic("sendEmail", jo);
        }
    }
    public static AlertHandlerPlugin GetInstance()
    {
        if (ReferenceEquals(mSingltonInstance, null))
        {
            // The shared object is created directly rather than added to a GameObject, which is
            // why shareApp runs its coroutine on a behaviour passed in.
            mSingltonInstance = new AlertHandlerPlugin();
            jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            using (AndroidJavaObject x = new AndroidJavaObject("com.outsource.alerthandler.UtilityHandler"))
            {
                x.CallStatic("SetInstance", jo);
            }
        }
        return mSingltonInstance;
    }

    /// <summary>
    /// Converts the string array from the Java GetData1 call, and a null result gives an empty
    /// list. The local jc and jo shadow the static fields.
    /// </summary>
    public ArrayList GetArray()
    {
        ArrayList arrayList = new ArrayList();
        AndroidJavaClass jc = new AndroidJavaClass("com.outsource.alerthandler.UtilityHandler");
        AndroidJavaObject jo = new AndroidJavaObject("com.outsource.alerthandler.UtilityHandler");
        AndroidJavaObject javaClass = jo.Call<AndroidJavaObject>("GetData1");
        if (javaClass.GetRawObject() != IntPtr.Zero)
        {
            string[] jniArray = AndroidJNIHelper.ConvertFromJNIArray<string[]>(javaClass.GetRawObject());
            foreach (string value in jniArray)
            {
                arrayList.Add(value);
            }

        }
        else
        {
        }
        javaClass.Dispose();
        jc.Dispose();
        jo.Dispose();

        return arrayList;
    }

    /// <summary>
    /// aUrl : play url or any market url
    /// </summary>
    /// <param name="aUrl"></param>
    public void OpenUrl(string aUrl)
    {
        // Every occurrence of mmitand is turned into an ampersand before the URL is opened.
        aUrl = aUrl.Replace("mmitand", "&");
        mClickUrl = aUrl;
        // The Java OpenUrl call runs on the Android UI thread, and the runnable reads mClickUrl at
        // the moment it runs.
        jo.Call("runOnUiThread", new AndroidJavaRunnable(runOnUiThread));
    }
    void runOnUiThread()
    {
        using (AndroidJavaObject x = new AndroidJavaObject("com.outsource.alerthandler.UtilityHandler"))
        {
            x.Call("OpenUrl", jo, mClickUrl);
        }
    }

    public void showMsg(string aMsg)
    {
        using (AndroidJavaObject x = new AndroidJavaObject("com.outsource.alerthandler.UtilityHandler"))
        {
            x.Call("ShowMsg", jo, aMsg);
        }
    }
    public void showMsg(string aMsg, int aTimeInSec)
    {
        using (AndroidJavaObject x = new AndroidJavaObject("com.outsource.alerthandler.UtilityHandler"))
        {
            // Same call as the one-argument overload, with the duration added as an extra
            // argument.
            x.Call("ShowMsg", jo, aMsg, aTimeInSec);
        }
    }
    public void showMsgInLoop(string aMsg)
    {
        using (AndroidJavaObject x = new AndroidJavaObject("com.outsource.alerthandler.UtilityHandler"))
        {
            x.Call("ShowMsgInLoop", jo, aMsg);
        }
    }


    public bool IsConnected()
    {
        using (AndroidJavaObject x = new AndroidJavaObject("com.outsource.alerthandler.UtilityHandler"))
        {
            return x.Call<bool>("IsConnected", jo);
        }

    }

    public static float ScaleX(float x)
    {
      // Maps a value on a 480-wide reference layout to screen pixels. On a 1080-pixel screen, x =
      // 240 gives 240 * 100 / 480 = 50, then 1080 * 50 / 100 = 540.
      return Screen.width * ( x * 100 /480) / 100;
    }
    public static float ScaleY(float y)
    {
        // Same scaling against an 800-high reference: y = 400 on a 1920-pixel screen gives 50,
        // then 960.
        return Screen.height * (y * 100 / 800) / 100;
    }



    public ArrayList GetShuffledArray(int aTotalElements)
    {
        ArrayList arrayList = new ArrayList();
        AndroidJavaClass jc = new AndroidJavaClass("com.outsource.alerthandler.UtilityHandler");
        AndroidJavaObject jo = new AndroidJavaObject("com.outsource.alerthandler.UtilityHandler");
        // The Java side receives the element count and returns a string array, which is converted
        // the same way as in GetArray.
        AndroidJavaObject javaClass = jo.Call<AndroidJavaObject>("GetshuffledArray", aTotalElements);
        if (javaClass.GetRawObject() != IntPtr.Zero)
        {
            string[] jniArray = AndroidJNIHelper.ConvertFromJNIArray<string[]>(javaClass.GetRawObject());
            foreach (string value in jniArray)
            {
                arrayList.Add(value);
            }

        }
        else
        {
        }
        javaClass.Dispose();
        jc.Dispose();
        jo.Dispose();

        return arrayList;
    }
    public bool IsPackageInstalled(string aPackageName)
    {
        jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        if (currentActivity != null)
        {
            // Class 'PackageManager' in package 'android.content.pm'
            AndroidJavaObject pkgMgr = currentActivity.Call<AndroidJavaObject>("getPackageManager");
            // Class 'PackageManager' in package 'android.content.pm'
            AndroidJavaClass pkgMgrCls = new AndroidJavaClass("android.content.pm.PackageManager");
            int GET_META_DATA = pkgMgrCls.GetStatic<int>("GET_META_DATA");
            int GET_ACTIVITIES = pkgMgrCls.GetStatic<int>("GET_ACTIVITIES");

            try
            {
                // getPackageInfo throws when the package is not installed, so reaching the next
                // line means it exists; the catch returns false.
                AndroidJavaObject pkgInfo = pkgMgr.Call<AndroidJavaObject>("getPackageInfo", aPackageName, GET_ACTIVITIES);
                return true;
            }
            catch
            {
                return false;
            }
        }
        return false;
    }
    public void shareApp(MonoBehaviour aBehavior)
    {
        // The coroutine is hosted by the given behaviour.
        aBehavior.StartCoroutine(ShareAppUrlHandler());
    }
    public IEnumerator ShareAppUrlHandler()
    {
        string subject = "Game for You";
        string body = "Hi! sharing you awesome game " + ElnonorUtilityAndroid.GetGameName() + ". https://play.google.com/store/apps/details?id=" + ElnonorUtilityAndroid.GetPackageName();
        yield return new WaitForSeconds(0.5f);
        // In the editor there is no Android activity, so the coroutine ends after the wait.
        if (!Application.isEditor)
        {
            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
            // Builds a plain-text ACTION_SEND intent with title, subject and body extras, then
            // starts it from the current activity.
            intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
            intentObject.Call<AndroidJavaObject>("setType", "text/plain");
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TITLE"), "Share Via");
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);
            AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
            currentActivity.Call("startActivity", intentObject);
        }
  }
    public string GetPackageName()
    {
        // Stays Not Set when there is no activity or the Java call throws.
        string packageName = "Not Set";
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        if (currentActivity != null)
        {
            try
            {
                packageName = currentActivity.Call<string>("getPackageName");
            }
            catch (AndroidJavaException e)
            {
                Debug.Log("AndroidJavaException : " + e.Message);
            }
        }
        return packageName;
    }
    public void showProgressBarDialog(string aMsg)
    {
        using (AndroidJavaObject x = new AndroidJavaObject("com.outsource.alerthandler.UtilityHandler"))
        {
            x.Call("showProgressBarDialog", jo, aMsg);
        }
    }
    public void cancelProgressBar()
    {
        using (AndroidJavaObject x = new AndroidJavaObject("com.outsource.alerthandler.UtilityHandler"))
        {
            x.Call("cancelProgressBar", jo);
        }
    }
    public void showAlertDialog(string aButtonTitle, string aTitle, string aMsg)
    {
        using (AndroidJavaObject x = new AndroidJavaObject("com.outsource.alerthandler.UtilityHandler"))
        {
            x.Call("showAlertDialog", jo, aButtonTitle, aTitle, aMsg);
        }
    }

    public string getInstallerAppName()
    {
        using (AndroidJavaObject x = new AndroidJavaObject("com.outsource.alerthandler.UtilityHandler"))
        {
            // Passes the activity and this app's package name to the static Java lookup and
            // returns its string.
            return x.CallStatic<string>("GetAppNameWhoDownloadedMyImage", jo, GetInstance().GetPackageName());
        }
    }

    public void ChangeIcon(string aGameObjectName, string aFileWithPath)
    {
        // The path must name a texture under a Resources folder. The sprite covers the whole
        // texture, has its pivot at the centre and is set on the first Image found in the named
        // object's children.
        Texture2D icon = Resources.Load(aFileWithPath) as Texture2D;
        GameObject.Find(aGameObjectName).GetComponentInChildren<Image>().sprite = Sprite.Create(icon, new Rect(0, 0, icon.width, icon.height), new Vector2(0.5f, 0.5f));
    }

    /// <summary>
    /// Implements a Java callback interface with empty handler bodies, so calls from Java are
    /// accepted and ignored.
    /// </summary>
    private class DataCallback : AndroidJavaProxy
    {
        public DataCallback() : base("com.outsource.alerthandler.IHttpTextReaderCallback") { }
        public void dataReceived(string aData)
        {
        }
        public void failedToReceiveData()
        {
       }
        
    }

    private class arraycallback : AndroidJavaProxy
    {
        public arraycallback() : base("com.outsource.alerthandler$callback") { }
        public void result(string[] arg0)
        {

        }

    }

    /// <summary>
    /// Offers result for both a string and a Java object argument, and both bodies are empty.
    /// </summary>
    private class arraycallback1 : AndroidJavaProxy
    {
        public arraycallback1() : base("com.outsource.alerthandler.callback3") { }
        public void result(string str)
        {

        }
        public void result(AndroidJavaObject str)
        {

        }

    }
}
