/*
 * Runs the end-of-round dialog. Start finds the dialog object, caches it in a static field and
 * hides it, so GetInstance and both show methods need Start to have run first. Each show method
 * stores the scores in static fields, activates the dialog, fills the local score labels and
 * starts a server text load. TextLoaded later parses that text into the global top-score labels. A
 * dialog button calls HandleGameOverDialogEvent, which hides the dialog, raises the static
 * _mHandleGameEvent and then drops every subscriber, so listeners must subscribe again before the
 * next show.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverHandler : MonoBehaviour 
{
	public enum EGameOverEvents 
	{
		EActionSubmit = 1,
		EActionNextLevel,
		EActionReplay
	}

	public delegate void HandleGameOverDelegate(EGameOverEvents aEvent);
	public static event HandleGameOverDelegate _mHandleGameEvent;

	public static string mLocalPlayerName = string.Empty;
	
	public static GameObject mGameOverDialog;
	public static string mGlobalCountryName;
	public static string mGlobalPlayerName;
	public static string mGlobalTopScore;
	public static int mLocalBestScore;
	public static int mCurrentScore;
	/// <summary>
	/// Compared with the passed best score when deciding whether to write the LocalTopScore
	/// preference.
	/// </summary>
	public static int mLevelNo = 4;

	public delegate void soundButtonDelegate(bool aStatus);
	public static event soundButtonDelegate mSoundDialogEvent;
	
	/// <summary>
	/// Chooses which title TextLoaded writes, because the server reply arrives after the show
	/// method has already set it.
	/// </summary>
	private bool mIsLevelCompleted;
	void Start () 
	{
		mGameOverDialog = GameObject.Find("GameOverDialog");
		mGameOverDialog.SetActive(false);
	}

	public static GameOverHandler GetInstance()
	{
		return mGameOverDialog.GetComponentInChildren<GameOverHandler>();
	}

	public bool IsGameOverDialog() 
	{
		if(mGameOverDialog == null) 
		{
			return false;
		}
		return mGameOverDialog.activeSelf;
	}

	public void showGameOverDialog(int aCurrentLocalScore, int aLocalTopScore, string aPlayerName) 
	{
		mLocalBestScore = aLocalTopScore;
		mCurrentScore = aCurrentLocalScore;
		mLocalPlayerName = aPlayerName;
		// Writes mLevelNo, not the current score. With mLevelNo 4 and a best score of 3,
		// LocalTopScore becomes 4; with a best score of 4 or more, nothing is written.
		if(mLevelNo > mLocalBestScore) 
		{
			PlayerPrefs.SetInt("LocalTopScore", mLevelNo);
		}
		mGameOverDialog.SetActive(true);
		// A new loader is made per show and reports back through _mTextLoaderEvent. The labels
		// below are filled now, and the global ones only when TextLoaded fires.
		LoadTextFromServer loader = new LoadTextFromServer();
		loader._mTextLoaderEvent += TextLoaded;
		loader.StartTextLoading("http://www.spinnerscores.example/score/TopTenScore.aspx?mode=1&ecount=10&order=desc&Gamecode=", this);
		GameObject.Find("local_top_score_name").GetComponent<Text>().text = LanguageLoader.get_translation_by_key("Name") + " : " + aPlayerName;
		GameObject.Find("local_top_score").GetComponent<Text>().text = LanguageLoader.get_translation_by_key("Best_Score") + " : " + aLocalTopScore;
		GameObject.Find("local_current_score").GetComponent<Text>().text = LanguageLoader.get_translation_by_key("CurrentScore") + " : " + aCurrentLocalScore;
		GameObject.Find("game_over_title").GetComponent<Text>().text = LanguageLoader.get_translation_by_key("level_completed");
		mIsLevelCompleted = true;
	}
	
	public void showGameOverDialogWithoutNextLevelButon(int aCurrentLocalScore, int aLocalTopScore, string aPlayerName) 
	{
		// Set first so a TextLoaded reply that arrives later keeps the game-over title.
		mIsLevelCompleted = false;
		mLocalBestScore = aLocalTopScore;
		mCurrentScore = aCurrentLocalScore;
		mLocalPlayerName = aPlayerName;
		if(mLevelNo > mLocalBestScore) 
		{
			PlayerPrefs.SetInt("LocalTopScore", mLevelNo);
		}
		mGameOverDialog.SetActive(true);
		LoadTextFromServer loader = new LoadTextFromServer();
		loader._mTextLoaderEvent += TextLoaded;
		loader.StartTextLoading("http://www.spinnerscores.example/score/TopTenScore.aspx?mode=1&ecount=10&order=desc&Gamecode=", this);
		GameObject.Find("local_top_score_name").GetComponent<Text>().text = LanguageLoader.get_translation_by_key("Name") + " : " + aPlayerName;
		GameObject.Find("local_top_score").GetComponent<Text>().text = LanguageLoader.get_translation_by_key("Best_Score") + " : " + aLocalTopScore;
		GameObject.Find("local_current_score").GetComponent<Text>().text = LanguageLoader.get_translation_by_key("CurrentScore") + " : " + aCurrentLocalScore;
		GameObject.Find("game_over_title").GetComponent<Text>().text = LanguageLoader.get_translation_by_key("game_over"); 
		// Hides the next-level button so only submit and replay remain for a lost round.
		GameObject.Find ("nextLevelGameOverDlg").SetActive (false);
	}

	public void TextLoaded(string aText) 
	{
		// Server rows are separated by "<br/>" and turned into '#' before splitting. For example,
		// "Ann<br/>France<br/>120" becomes name Ann, country France and score 120. If the text has
		// 3 characters or fewer, or fewer than three fields, all global labels keep their old
		// text.
		aText = aText.Replace("<br/>", "#");
		string[] lString = aText.Split('#');
		if(aText.Length > 3 && lString.Length > 2) 
		{
			mGlobalPlayerName = lString[0];
			mGlobalCountryName = lString[1];
			mGlobalTopScore = lString[2];
			GameObject.Find("global_top_score_name").GetComponent<Text>().text = LanguageLoader.get_translation_by_key("Name") + " : " + mGlobalPlayerName;
			GameObject.Find("global_player_country").GetComponent<Text>().text = LanguageLoader.get_translation_by_key("CountryName") + " : "  + mGlobalCountryName;
			GameObject.Find("global_top_score").GetComponent<Text>().text = LanguageLoader.get_translation_by_key("Best_Score") + " : " + mGlobalTopScore;
			if(mIsLevelCompleted) 
			{
				GameObject.Find("game_over_title").GetComponent<Text>().text = LanguageLoader.get_translation_by_key("level_completed");
			} else 
			{
				GameObject.Find("game_over_title").GetComponent<Text>().text = LanguageLoader.get_translation_by_key("game_over");
			}
		}
	}
	
	/// <summary>
	/// The int comes from the UI button and is cast to the enum values 1 to 3; any other number
	/// does nothing. In each case the dialog is hidden before the event is raised, and then the
	/// event is set to null.
	/// </summary>
	public void HandleGameOverDialogEvent (int aEventNumber) 
	{
		switch(aEventNumber) 
		{
		case (int)EGameOverEvents.EActionSubmit:  
			mGameOverDialog.SetActive(false);
			_mHandleGameEvent(EGameOverEvents.EActionSubmit);
			_mHandleGameEvent = null;
			break;
		case (int)EGameOverEvents.EActionNextLevel:  
			mGameOverDialog.SetActive(false);
			_mHandleGameEvent(EGameOverEvents.EActionNextLevel);
			_mHandleGameEvent = null;
			break;
		case (int)EGameOverEvents.EActionReplay:  
			mGameOverDialog.SetActive(false);
			_mHandleGameEvent(EGameOverEvents.EActionReplay);	
			_mHandleGameEvent = null;
			break;
		}
	}

	void Update () 
	{
	}
}
