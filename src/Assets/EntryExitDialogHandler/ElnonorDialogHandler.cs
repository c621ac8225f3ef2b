/*
 * Shows native Android alert dialogs with one or two buttons through the Java AlertDialogHandler
 * class and hands the user's choice back to C#. Each call passes the current activity and a fresh
 * proxy implementing IAlertDialogCallback. When Java calls back, the proxy raises _mDialogEvent on
 * the shared singleton, with true for the positive button and false for the negative one.
 */
using UnityEngine;

public class ElnonorDialogHandler {

	public static AndroidJavaClass jc = null;
	public static  ElnonorDialogHandler mInstance ;
	public static ElnonorDialogHandler getInstance()
	{
		// Created lazily on first use; the proxy always raises events on this instance, so
		// subscribers attach here.
		if(mInstance == null)
		{
			mInstance = new ElnonorDialogHandler();
		}
		return mInstance;
	}

	public delegate void dialogHandler(bool aPositiveOrNegative);
	public event dialogHandler _mDialogEvent;


	public void showAlertDialogOneButton(string aButtonTitle,string aTitle,string aMsg)
	{
		jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject lAndroidDialogHandler = new AndroidJavaObject("com.outsource.utility.AlertDialogHandler");
		AndroidJavaObject lContext = jc.GetStatic<AndroidJavaObject>("currentActivity");
		lAndroidDialogHandler.Call("showAlertDialogOneButton",lContext,new ElnonorDialogHandlerCallback(),aButtonTitle,aTitle,aMsg);
	}


	public void showAlertDialogTwoButton(string aPositiveTitle,string aNegativeTitle,string aMsgTitle,string aMsg)
	{
		jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject lAndroidDialogHandler = new AndroidJavaObject("com.outsource.utility.AlertDialogHandler");
		AndroidJavaObject lContext = jc.GetStatic<AndroidJavaObject>("currentActivity");
		lAndroidDialogHandler.Call("showAlertDialogTwoButton",lContext,new ElnonorDialogHandlerCallback(),aPositiveTitle,aNegativeTitle,aMsgTitle,aMsg);
	}

	 class ElnonorDialogHandlerCallback: AndroidJavaProxy
	{
		public ElnonorDialogHandlerCallback():base("com.outsource.utility.IAlertDialogCallback")
		{

		}

		public void positiveButtonClicked () {		
				 // Raised without a null check, so a subscriber must be attached before a button
				 // is pressed.
				 ElnonorDialogHandler.getInstance()._mDialogEvent(true);
		}

		public void negativeButtonClicked () {
				ElnonorDialogHandler.getInstance()._mDialogEvent(false);
		}
	}
}
