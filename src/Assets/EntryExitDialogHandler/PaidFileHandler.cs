/*
 * Decides at startup how the build behaves by branching on the static IS_FILE_PAID. With 0 it
 * queries a status endpoint with version code and package name and sets mHandlerPaidAppVersion if
 * the reply contains "3". With 1 it queries, once per process, the status for the installer
 * package and saves the result in PlayerPrefs. In other cases it opens a package named with a
 * "full" suffix, if installed, and quits.
 */
using UnityEngine;
public class PaidFileHandler : MonoBehaviour {
	public static string URL_TO_GET_INSTALLER_NAME="http://www.app-portal.example/full_file_ads/get_installer_name.php?p=";
	public static string URL_TO_HIT_ON_SERVER = "http://www.app-portal.example/app_content_v2/promotion/installed_confirmation.php?papp=com.example.rhymes_store&ccode=91&platform=android&capp=";
	public static string PAID_PREFEB = "paid_prefeb";
	public static bool mHandlerPaidAppVersion = false;
	LoadTextFromServer mTextServer;
	public static int IS_FILE_PAID = 0;
	string mInstallerPackage = null;
	void Start ()
	{
		if(IS_FILE_PAID == 0)
		{
			WWW www = new WWW("http://www.game-services.example/adsserver/get_ads_visibility_status.php?v="+ AlertHandlerPlugin.GetInstance().getApplicationVersionCode() + "&p=" + AlertHandlerPlugin.GetInstance().GetPackageName());
			StartCoroutine(WaitForText(www));
		}
		else if(!mHandlerPaidAppVersion && IS_FILE_PAID == 1)
		{
			mHandlerPaidAppVersion = true;
			mTextServer = new LoadTextFromServer();
			mTextServer._mTextLoaderEvent += new LoadTextFromServer.TextureLoaderDelegate(handleTextFromServer);
			mInstallerPackage = AlertHandlerPlugin.GetInstance().getInstallerAppName();
			// A null installer name is sent as "none".
			if(mInstallerPackage==null)
				mInstallerPackage = "none";
			mTextServer.StartTextLoading(URL_TO_GET_INSTALLER_NAME + mInstallerPackage, this);
		}
		else if(ElnonorUtilityAndroid.IsPackageInstalled(AlertHandlerPlugin.GetInstance().GetPackageName() + "full"))
		{
			AlertHandlerPlugin.GetInstance().OpenUrl(AlertHandlerPlugin.GetInstance().GetPackageName() + "full");
			AlertHandlerPlugin.GetInstance().showMsg("Opening full file...");
			Application.Quit();
		}
		
	}
	
	private	System.Collections.IEnumerator WaitForText(WWW www)
	{
		yield return www;
		if(www.error==null && www.text.Contains("3"))
		{
			mHandlerPaidAppVersion = true;
		}
	}

	public static bool IsFilePaid()
	{
		// Falls back to IS_FILE_PAID when nothing is saved, so a build set to 1 counts as paid
		// before any reply arrives.
		if(PlayerPrefs.GetInt(PaidFileHandler.PAID_PREFEB,PaidFileHandler.IS_FILE_PAID) == 0)
			return false;
		else
			return true;
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void handleTextFromServer(string aText)
	{
		// Any reply containing the digit 0 stores 0, e.g. "10" as well as "0"; any other reply,
		// including "exception" from a failed request, stores 1.
		if(aText.Contains("0"))
		{
			PlayerPrefs.SetInt(PaidFileHandler.PAID_PREFEB,0);
		}
		else
		{
			PlayerPrefs.SetInt(PaidFileHandler.PAID_PREFEB,1);
		}

		// BuyNotified makes the confirmation request go out only once per install, sent without
		// callbacks.
		if(PlayerPrefs.GetInt("BuyNotified",0) == 0)
		{
			PlayerPrefs.SetInt("BuyNotified",1);
			mTextServer.StartTextLoadingWithoutEvent(URL_TO_HIT_ON_SERVER + mInstallerPackage + "_installer_name",this);
		}
	}
}
