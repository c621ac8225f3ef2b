/*
 * Drives a rate-us dialog that it finds by name in the scene. Start hides the dialog,
 * showRateUsDialog shows it only when CanShowRateUsDialog allows, and HandleRateUsDialog turns
 * button ids into an email, a URL open or a plain close. Every close path invokes the static
 * _mRateUsEvent with EDialogExit, so a listener must be attached before the dialog is shown or
 * dismissed. Two PlayerPrefs keys persist between runs: a status flag that becomes 0 after a
 * rating or feedback, and a counter that allows showing only on even values.
 */
using UnityEngine;

public class RateUsHandler : MonoBehaviour {

	/// <summary>
	/// PlayerPrefs key for whether the dialog may still appear; an absent key reads as 1 (allowed),
	/// and 0 is written after a rating or feedback, so CanShowRateUsDialog returns false from then
	/// on.
	/// </summary>
	private const string RATE_US_DIALOG_PREFEB = "rate_us_status";
	/// <summary>
	/// PlayerPrefs key for the show counter; it reads as 1 when absent and is incremented once per
	/// process run.
	/// </summary>
	private const string RATE_US_SHOW_COUNTER_PREFEB = "rate_us_counter";

	/// <summary>
	/// Values 1 to 8 match the int ids that buttons pass to HandleRateUsDialog; 1 to 5 are the
	/// ratings.
	/// </summary>
	public enum ERateUsHandler
	{
		EStar1=1,
		EStar2=2,
		EStar3=3,
		EStar4=4,
		EStar5=5,
		EFeedack=6,
		ERemindMeLater=7,
		EDialogExit=8
	}

	public delegate void handleRateUsDelegates ( ERateUsHandler aEventId  );
	public static  RateUsHandler.handleRateUsDelegates  _mRateUsEvent;

	/// <summary>
	/// Shared by all instances: the first Start to run looks up RateUsCanvas, and later instances
	/// reuse that object.
	/// </summary>
	public static GameObject mRateUsHandler = null;


	// Use this for initialization
	void Start () {
		if( mRateUsHandler==null)
		{
			mRateUsHandler = GameObject.Find("RateUsCanvas");
		}
			// Hidden on every Start, even when the canvas was already cached.
			mRateUsHandler.SetActive(false);
	}
	

	public void showRateUsDialog()
	{
		// When showing is not allowed, listeners still get EDialogExit, so callers continue as if
		// the dialog had closed.
		if(CanShowRateUsDialog()==false)
		{
			_mRateUsEvent (ERateUsHandler.EDialogExit);
			return;
		}
	
		// Activated before the label lookups, because GameObject.Find only returns active objects.
		mRateUsHandler.SetActive (true);

		GameObject.Find ("FeedbackButton").GetComponentInChildren<UnityEngine.UI.Text> ().text =
		LanguageLoader.get_translation_by_key ("feedback");
		GameObject.Find ("RemindMeLetter").GetComponentInChildren<UnityEngine.UI.Text> ().text = 
		LanguageLoader.get_translation_by_key ("Later");
		GameObject.Find ("tap_Smiley_to_rate_us").GetComponentInChildren<UnityEngine.UI.Text> ().text = 
		LanguageLoader.get_translation_by_key ("tap_smiley_to_rate_us");
	}

	public static RateUsHandler GetInstance()
	{
		// Depends on mRateUsHandler having been set by Start.
		return mRateUsHandler.GetComponentInChildren<RateUsHandler> ();
	}


	public void HandleRateUsDialog(int aEventId )
	{

		// Ratings 1 to 3 and Feedback clear the status flag and call sendEmail; ratings 4 and 5
		// clear the flag and pass the package name to OpenUrl; Remind me later only closes,
		// leaving the flag so the dialog can be offered again.
		switch (aEventId) {
		case (int)ERateUsHandler.EStar1:
		case (int)ERateUsHandler.EStar2:
		case (int)ERateUsHandler.EStar3:
			{
				mRateUsHandler.SetActive(false);
				_mRateUsEvent(ERateUsHandler.EDialogExit);
				PlayerPrefs.SetInt(RATE_US_DIALOG_PREFEB,0);
				AlertHandlerPlugin.GetInstance().sendEmail();
			}
			break;
		case (int)ERateUsHandler.EStar4:
		case (int)ERateUsHandler.EStar5:
			{
				mRateUsHandler.SetActive(false);
				_mRateUsEvent(ERateUsHandler.EDialogExit);
				PlayerPrefs.SetInt(RATE_US_DIALOG_PREFEB,0);	
				AlertHandlerPlugin.GetInstance().OpenUrl(AlertHandlerPlugin.GetInstance().GetPackageName());
			}
			break;
		case (int)ERateUsHandler.EFeedack:
			{
				PlayerPrefs.SetInt(RATE_US_DIALOG_PREFEB,0);
				_mRateUsEvent(ERateUsHandler.EDialogExit);
				mRateUsHandler.SetActive(false);
				AlertHandlerPlugin.GetInstance().sendEmail();
			}
			break;
		case (int)ERateUsHandler.ERemindMeLater:
			{
                _mRateUsEvent(ERateUsHandler.EDialogExit);
				mRateUsHandler.SetActive(false);
			}
			break;
		}
	}

	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			mRateUsHandler.SetActive(false);
			_mRateUsEvent(ERateUsHandler.EDialogExit);
		}	
	}


	/// <summary>
	/// Returns true only when this call hid a visible dialog.
	/// </summary>
	public bool DeactivateDialogIfActive()
	{
		if(mRateUsHandler!=null)
		{
			if(mRateUsHandler.activeSelf)
			{
				mRateUsHandler.SetActive(false);
				return true;
			}
			return false;
		}
		return false;
	}

	/// <summary>
	/// Per-process guard, so the counter is incremented once per run however often
	/// CanShowRateUsDialog is called.
	/// </summary>
	public static bool mIsRateUsShown =false;

	public bool CanShowRateUsDialog()
	{
		bool canshow ;

		// The decision reads the counter before incrementing it: on the first run it reads 1 (odd,
		// not shown) and stores 2; on the next run it reads 2 (even, shown) and stores 3.
		if(PlayerPrefs.GetInt(RATE_US_DIALOG_PREFEB,1)==1 && PlayerPrefs.GetInt(RATE_US_SHOW_COUNTER_PREFEB,1)%2==0)
		{
			canshow = true;
		}else
		{
			canshow = false;
		}

		if(mIsRateUsShown==false)
		{
			mIsRateUsShown = true;
			int counter = PlayerPrefs.GetInt(RATE_US_SHOW_COUNTER_PREFEB,1);
			counter ++;
			PlayerPrefs.SetInt(RATE_US_SHOW_COUNTER_PREFEB,counter);
		}

		return canshow;
	}
}
