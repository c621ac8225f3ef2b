/*
 * Runs the submit-score dialog. It pre-fills the name and country fields from PlayerPrefs, checks
 * them on submit, saves them back and sends the score to the leaderboard server as a GET request.
 * ShowingMsg parses the reply into a rank message shown in a one-button dialog; that button's
 * handler unsubscribes itself and raises _mSumbitScoreExitEvent. Choosing a country opens the
 * country list and polls it until it closes, then copies the saved country into the field. Static
 * fields hold the dialog root, the last name, country and score, and mIsRefetchData, which makes
 * TopScorerFetcher reload on its next Start.
 */
using UnityEngine;
using System;
using System.Collections;

public class SubmitScoreHandler : MonoBehaviour {

	public delegate void submitScoreExit( );
	
	/// <summary>
	/// PlayerPrefs keys for name and country; an absent value reads back as the text "nothing",
	/// which the code treats as unset.
	/// </summary>
	private const string PLAYER_NAME_PREFEB = "player_name";
	private const string PLAYER_COUNTRY_NAME = "country_name";
	public static GameObject  mSumbitScoreObject;

	/// <summary>
	/// Sent as Gamecode with each submission and also used by TopScorerFetcher for its query.
	/// </summary>
	public  static string mGameCode = "Spinner_Game";
	public event submitScoreExit _mSumbitScoreExitEvent;
	public static event submitScoreExit _CountryListSelected;

	
	private CountryListHandler mCountryListObj;
	private GameObject mSubDialog;
	
	/// <summary>
	/// Ids that the dialog's buttons pass to buttonClicked.
	/// </summary>
	private enum EButtonIds
	{
		ESubmitScore=1,
		ECancelScore=2,
		ECountrySelect=3,
	}

	void Start()
	{
		// Only the first Start finds and hides the dialog; later instances keep the cached object.
		if(mSumbitScoreObject==null)
		{
			mSumbitScoreObject  = GameObject.Find("SubmitScoreDlg");
			mSumbitScoreObject.SetActive(false);
		}
	}

	public static GameObject getInstance()
	{
		return mSumbitScoreObject;
	}
	
	public static string mPlayerName ;
	public static string mCountryName;

	public static int mScore;

	public  void showSubmitScoreDialog ( int aScore )
	{
		mScore = aScore;
		mSumbitScoreObject.SetActive(true);
		mCountryName =  PlayerPrefs.GetString(PLAYER_COUNTRY_NAME,"nothing");
		// A stored value containing "nothing" counts as unset, so the field keeps its current
		// text.
		if(!mCountryName.Contains("nothing"))
		{
			GameObject.Find("ContryNameIf").GetComponent<UnityEngine.UI.InputField>().text = mCountryName;
		}
		mPlayerName = PlayerPrefs.GetString(PLAYER_NAME_PREFEB,"nothing");
		if(!mPlayerName.Contains("nothing"))
		{
			GameObject.Find("PlayerNameFieldIf").GetComponent<UnityEngine.UI.InputField>().text = mPlayerName;
		}


		GameObject.Find("submit_score").GetComponentInChildren<UnityEngine.UI.Text>().text = 
		LanguageLoader.get_translation_by_key("Submit" , "Submit");
		
		GameObject.Find("Placeholder_playerName").GetComponentInChildren<UnityEngine.UI.Text>().text = 
		LanguageLoader.get_translation_by_key("Enter Player Name" , "Enter player name");
		
		GameObject.Find("placeholder_country_name").GetComponentInChildren<UnityEngine.UI.Text>().text = 
		LanguageLoader.get_translation_by_key("Enter Coutry Name", "Enter country name");
		
		GameObject.Find("title_submit_score").GetComponentInChildren<UnityEngine.UI.Text>().text = 
		LanguageLoader.get_translation_by_key("Submit Score", "Submit Score");
		
		GameObject.Find("cancel_score").GetComponentInChildren<UnityEngine.UI.Text>().text = 
		LanguageLoader.get_translation_by_key("Cancel", "Cancel");

	}

	void Update()
	{
	}

	public void buttonClicked ( int aButtonId )
	{
		switch(aButtonId)
		{
		case (int) EButtonIds.ESubmitScore:
			{

				// Both fields must be non-empty; when one is blank, a message is shown and nothing
				// is saved or sent.
				if(GameObject.Find("PlayerNameFieldIf").GetComponent<UnityEngine.UI.InputField>().text.Length==0)
				{
					AlertHandlerPlugin.GetInstance().showMsg(LanguageLoader.get_translation_by_key("Enter Player Name" , "Please enter player name"));
					return;
				}

				if(GameObject.Find("ContryNameIf").GetComponent<UnityEngine.UI.InputField>().text.Length==0)
				{
					AlertHandlerPlugin.GetInstance().showMsg(LanguageLoader.get_translation_by_key("Enter Coutry Name" , "Please enter country name"));
					return;
				}
				// Saved before sending, so the values are pre-filled next time even if the request
				// fails.
				PlayerPrefs.SetString(PLAYER_NAME_PREFEB,GameObject.Find("PlayerNameFieldIf").GetComponent<UnityEngine.UI.InputField>().text);
				PlayerPrefs.SetString(PLAYER_COUNTRY_NAME,GameObject.Find("ContryNameIf").GetComponent<UnityEngine.UI.InputField>().text);
				submitScore();
			}
			break;

		case (int)EButtonIds.ECancelScore:
			{
				mSumbitScoreObject.SetActive(false);
				if(_mSumbitScoreExitEvent!=null)
				{
					_mSumbitScoreExitEvent();
				}
			}
			break;

		case (int)EButtonIds.ECountrySelect:
			{
				mCountryListObj = CountryListHandler.GetInstance();
				// Removing before adding keeps a single subscription when the button is pressed
				// repeatedly, because an equal delegate for the same target and method is removed.
				mCountryListObj._mEventCountryList -= new CountryListHandler.selectedCountry(countrySelected);
				mCountryListObj._mEventCountryList += new CountryListHandler.selectedCountry(countrySelected);
				mCountryListObj.showCountryList();

			
	
				// HandleCountryList checks every 0.3 seconds whether the list is still visible.
				StartCoroutine(HandleCountryList());
				
			}
		break;
		}
	}


	private IEnumerator HandleCountryList()
	{
		while(mCountryListObj.IsVisible())
		{
			yield return new WaitForSeconds(0.3f);
		}

		// countrySelected has stored the choice in PlayerPrefs by now, so the field is filled from
		// there.
		if(!PlayerPrefs.GetString(PLAYER_COUNTRY_NAME,"nothing").Contains("nothing"))
		{
			GameObject.Find("ContryNameIf").GetComponent<UnityEngine.UI.InputField>().text = 
			PlayerPrefs.GetString(PLAYER_COUNTRY_NAME,"nothing");
		}
	}

	/*
	 * Calls when country selected.
	 * */
	public void countrySelected ( string aCountryName )
	{
		// Only stores the choice; HandleCountryList puts it into the field once the list closes.
		PlayerPrefs.SetString(PLAYER_COUNTRY_NAME,aCountryName);
		if( !aCountryName.Contains("nothing") && !aCountryName.Contains("nothing"))
		{

		}
	}



	/*
	 * Submit Score event.
	 * */
	public void submitScore( )
	{
		
		// The values are read from the fields again rather than from PlayerPrefs.
		mCountryName = GameObject.Find("ContryNameIf").GetComponent<UnityEngine.UI.InputField>().text;
		mPlayerName = GameObject.Find("PlayerNameFieldIf").GetComponent<UnityEngine.UI.InputField>().text;
        // A score of zero or less is rejected with a message; an empty name, or one equal to
        // "nothing", sends no request and shows no message.
        if (mScore > 0)
        {
            if (!string.IsNullOrEmpty(mPlayerName) && mPlayerName.CompareTo("nothing") != 0)
            {
                // Spaces become underscores before URL escaping, and the leaderboard turns them
                // back into spaces; for example, "Red Fox" is sent as Red_Fox.
                string name = WWW.EscapeURL(mPlayerName.Replace(' ', '_'));
                string country = WWW.EscapeURL(mCountryName.Replace(' ', '_'));
                AlertHandlerPlugin.GetInstance().showProgressBarDialog("Submitting score. Please wait...");
                // Time.fixedTime is added as the junk parameter, so submissions made at different
                // times use different URLs.
                string url = "http://www.scores.example/score/TopTenScore.aspx?mode=1&ecount=10&order=desc&Gamecode=" + mGameCode
                + "&Name=" + name + "&Country=" + country + "&Score=" + mScore + "&junk=" + Time.fixedTime;

                WWW socresubmitter = new WWW(url);
                Debug.Log(url);
                StartCoroutine(WaitForRequest(socresubmitter));
            }
        }else
        {
            AlertHandlerPlugin.GetInstance().showMsg("Invalid Score!!!");
        }
	}

	IEnumerator WaitForRequest( WWW www ) 
	{


		// Waits for the request to finish; on an error, ShowingMsg gets null and keeps the
		// connection-failure text.
		yield return www;
		
		if (www.error == null) 
		{
			ShowingMsg(www.text);
			Debug.Log ("WWW Ok!: " + www.text);
		}else 
		{
			Debug.Log("WWW Error: " + www.error);
			ShowingMsg(null);
		}

		Debug.Log(www.isDone);
		
		www.Dispose();
		
	}

	public void handleDialogButtons ( bool aPostiveOrNegative )
	{
		// Unsubscribes itself, so the next ShowingMsg again leaves exactly one handler attached.
		ElnonorDialogHandler.getInstance()._mDialogEvent -= new ElnonorDialogHandler.dialogHandler(handleDialogButtons);
		if(_mSumbitScoreExitEvent!=null)
		{
			_mSumbitScoreExitEvent();
		}
	}


	 public static bool mIsRefetchData;
	private string _AlertMessege;
	void ShowingMsg ( string str)
	{
		

		// Hides the dialog, subscribes handleDialogButtons and cancels the progress bar before
		// building the message.
		mSumbitScoreObject.SetActive(false);

		ElnonorDialogHandler.getInstance()._mDialogEvent += new ElnonorDialogHandler.dialogHandler(handleDialogButtons);
		AlertHandlerPlugin.GetInstance ().cancelProgressBar ();
		
		string dialogHeaderMsg = LanguageLoader.get_translation_by_key("note" , "Note");
        _AlertMessege = LanguageLoader.get_translation_by_key("connection_failure" , "Unable to establish connection! Please try later...");

		// The last 5 characters of the reply are dropped, then fields are split on '#' into name,
		// country, score and rank; a null reply or one shorter than 5 characters gives no tokens.
		string[] toks = str == null || str.Length < 5 ? new string[0] : str.Remove(str.Length-5).Split('#');
		int pos;
		// Without at least four fields and an integer rank, the header stays "Note" and the
		// connection-failure message stays.
		if(toks.Length >= 4 && int.TryParse(toks[3], out pos))
		{
			string playerName = toks[0];
			string playerCountry = toks[1];
			string playerScore = toks[2];

            // Names over 7 characters and countries over 15 characters are cut and get "..", so
            // "Alexander" becomes "Alexand..".
            if (playerName.Length > 7)
            {
                playerName = playerName.Substring(0, 7) + "..";
            }
            if (playerCountry.Length > 15)
            {
                playerCountry = playerCountry.Substring(0, 15) + "..";
            }

			// Rank 1 gets the first-place message, 0 the not-in-top-ten message, and any other
			// value the top-ten message.
			if(pos==1)
			{
				dialogHeaderMsg = LanguageLoader.get_translation_by_key("congratulations" , "Congratulations !");
				_AlertMessege = LanguageLoader.get_translation_by_key("top_1_Rank" ,"You got first rank in the world");
			}else if(pos==0)
			{
				dialogHeaderMsg = LanguageLoader.get_translation_by_key("try_again" , "Try Again!");
				_AlertMessege = LanguageLoader.get_translation_by_key("failed_to_get_rank" , "Ooops!!! Failed to get position in the top 10 players. Try again");
            }
			else
			{
				dialogHeaderMsg = LanguageLoader.get_translation_by_key("congratulations" , "Congratulations !");
				_AlertMessege = LanguageLoader.get_translation_by_key("the_top_10_score" , "You got position in top 10 scorers in the world");
			}
		}

		// Set after every reply, success or failure, so TopScorerFetcher fetches again on its next
		// Start.
		mIsRefetchData = true;
		ElnonorDialogHandler.getInstance().showAlertDialogOneButton(LanguageLoader.get_translation_by_key("Ok" , "ok"), dialogHeaderMsg, _AlertMessege);
	}


	/// <summary>
	/// Both '#' and '_' become spaces.
	/// </summary>
	string RemoveSpaceAndOtherSymbol( string str )
	{
		str= str.Replace ('#',' ');
		str= str.Replace ('_',' ');
		
		return str;
	}
	
	private string FirstCharToUpper( string input)
	{
		// Capitalizes the first character; null or empty input gives "Not Found".
		if (!String.IsNullOrEmpty(input)) 
		{
			return input.Substring(0,1).ToString().ToUpper() + input.Substring(1,input.Length-1);
		}
		
		else
		{
			return "Not Found";
		}
	}

	public bool IsShowingDialog()
	{
		// Reads the shared dialog object, so Start must have run first.
		if(mSumbitScoreObject.activeSelf)
		{
			return true;
		}
		return false;
	}

}
