/*
 * Bridges XML loading to Java code on Android. A cached parser instance registers the current
 * activity with the Java UtilityHandler class, and startParsing or startParsingFromData hands it a
 * URL or raw text together with a callback proxy. When Java reports completion, the callback reads
 * back the tag and value string arrays and raises mParsingEvent with them; on failure it raises
 * mParsingFailed. There are two cached instances, one per entry point, and both share the static
 * jc and jo fields, so GetInstance or GetInstanceForXmlLocalization must run before either start
 * method uses jc.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class XmlParser : MonoBehaviour
{
    public delegate void XmlParsingComlete(ArrayList aTagARray, ArrayList aElementArray);
    public delegate void XmlParsingFailed();

    public event XmlParsingComlete mParsingEvent;
    public event XmlParsingFailed mParsingFailed;
    public static XmlParser mInstance = null;
    public static XmlParser mInstanceForLangTranslator;
    public static AndroidJavaClass jc;
    private static AndroidJavaObject jo;

    /// <summary>
    /// Asks a fresh UtilityHandler object for its tag array and copies each string into an
    /// ArrayList. A null Java result leaves the list empty, and the Java references are disposed
    /// before returning.
    /// </summary>
    private ArrayList GetTagArray()
    {
        ArrayList arrayList = new ArrayList();
        AndroidJavaClass jc = new AndroidJavaClass("com.outsource.alerthandler.UtilityHandler");
        AndroidJavaObject jo = new AndroidJavaObject("com.outsource.alerthandler.UtilityHandler");
        AndroidJavaObject javaClass = jo.Call<AndroidJavaObject>("getTagArray");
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
    /// Same as GetTagArray but reads the value array, so the two lists come from matching Java
    /// calls.
    /// </summary>
    private ArrayList GetValueArray()
    {
        ArrayList arrayList = new ArrayList();
        AndroidJavaClass jc = new AndroidJavaClass("com.outsource.alerthandler.UtilityHandler");
        AndroidJavaObject jo = new AndroidJavaObject("com.outsource.alerthandler.UtilityHandler");
        AndroidJavaObject javaClass = jo.Call<AndroidJavaObject>("getValueArray");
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
    /// On first use, stores the current Unity activity in jo and passes it to the static
    /// SetInstance on the Java side; later calls return the cached object.
    /// </summary>
    public static XmlParser GetInstance()
    {
        if (object.Equals(mInstance, null))
        {
            mInstance = new XmlParser();
            jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            using (AndroidJavaObject x = new AndroidJavaObject("com.outsource.alerthandler.UtilityHandler"))
            {
                x.CallStatic("SetInstance", jo);
            }
        }
        return mInstance;
    }
    public static XmlParser GetInstanceForXmlLocalization()
    {
        if (object.Equals(mInstanceForLangTranslator, null))
        {
            mInstanceForLangTranslator = new XmlParser();
            jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            using (AndroidJavaObject x = new AndroidJavaObject("com.outsource.alerthandler.UtilityHandler"))
            {
                x.CallStatic("SetInstance", jo);
            }
        }
        return mInstanceForLangTranslator;
    }

    public void startParsing(string aUrl)
    {
        using (AndroidJavaObject x = new AndroidJavaObject("com.outsource.alerthandler.UtilityHandler"))
        {
            // The activity is read again on every call instead of relying on the value cached
            // earlier.
            jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            // The proxy object is what the Java side calls back into once the fetch finishes or
            // fails.
            x.Call("FetchXmlAndParse", aUrl, jo, new XmlParsingCallback(),false);
        }

    }
    public void startParsingFromData(string aData)
    {
        using (AndroidJavaObject x = new AndroidJavaObject("com.outsource.alerthandler.UtilityHandler"))
        {
            jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            x.Call("FetchXmlAndParseFromString", aData, jo, new XmlLocalizationParsingCallback(),false);
        }

    }


     /// <summary>
     /// Implements the Java IXmlParsingCompleted interface, and Java calls completed or
     /// failedToLoad by these method names.
     /// </summary>
     private class XmlParsingCallback : AndroidJavaProxy
    {
        public XmlParsingCallback() : base("com.outsource.alerthandler.IXmlParsingCompleted") { }
        public void completed()
        {
            XmlParser.GetInstance().mParsingEvent(XmlParser.GetInstance().GetTagArray(), XmlParser.GetInstance().GetValueArray());
        }
        public void failedToLoad()
        {
            XmlParser.GetInstance().mParsingFailed();
        }
    }

     private class XmlLocalizationParsingCallback : AndroidJavaProxy
     {
         public XmlLocalizationParsingCallback() : base("com.outsource.alerthandler.IXmlParsingCompleted") { }
         public void completed()
         {
             // The arrays are read through the GetInstance object, and the result is raised on the
             // localization instance's event.
             XmlParser.GetInstanceForXmlLocalization().mParsingEvent(XmlParser.GetInstance().GetTagArray(), XmlParser.GetInstance().GetValueArray());
         }
         public void failedToLoad()
         {
             XmlParser.GetInstanceForXmlLocalization().mParsingFailed();
         }
     }

}
