/*
 * Shows a two-button native Android alert through a Java helper class and reports the pressed
 * button through the static _AlertDialogEvent, as YES (1) or NO (2).
 */
using UnityEngine;

public class AlertDialogHandler : MonoBehaviour {
	
	public const int YES =1;
	public const int NO =2;
	
	public delegate void AlertDialogButtonsDelegate(int aButtonId);
	public static event AlertDialogButtonsDelegate  _AlertDialogEvent;
	
	
	public void showAlertDialog(string aPositiveButtonTitle,string aNegativeButtonTitle,string aAlertMsg,string aAlertTitle)
	{	
		// Gets the current activity from UnityPlayer and passes it along with a callback proxy;
		// the Java-side references are released right after the call.
		AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject playerActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject serviceHandlerObject = new AndroidJavaObject("com.outsource.utility.AlertDialogHandler");
        serviceHandlerObject.Call("showAlertDialogTwoButton", playerActivity, new AlertDialogCallback(),aPositiveButtonTitle,aNegativeButtonTitle,aAlertTitle,aAlertMsg);
		serviceHandlerObject.Dispose();
		playerActivity.Dispose();
		playerClass.Dispose();
	}
	
	/// <summary>
	/// Java calls positiveButtonClicked or negativeButtonClicked on this proxy; when nothing is
	/// subscribed, the press is ignored.
	/// </summary>
	class AlertDialogCallback : AndroidJavaProxy
	{
		public AlertDialogCallback():base("com.outsource.utility.IAlertDialogCallback"){}
		
		public void positiveButtonClicked()
		{
			if(AlertDialogHandler._AlertDialogEvent!=null)
			{
				AlertDialogHandler._AlertDialogEvent(YES);
			}
		}
		
		public void negativeButtonClicked()
		{
			if(AlertDialogHandler._AlertDialogEvent!=null)
			{
				AlertDialogHandler._AlertDialogEvent(NO);
			}
		}
	}
	
}
