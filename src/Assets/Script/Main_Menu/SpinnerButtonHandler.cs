/*
 * Runs the spinner menu: it keeps four mode toggles in step with the mode string held by GamePlay,
 * and unlocks spinner buttons 2 to 9 against a coin total stored in PlayerPrefs. Start restores
 * the saved mode into its toggle, shows banner ads, caches the lock overlays and the play-text and
 * coin-image objects, and starts the music. Update runs every frame after that and needs those
 * cached objects. It writes the chosen toggle back to GamePlay and to the static
 * mCurrentActiveMode, and it hides each overlay whose coin threshold is met. SpinnerButtonClick
 * loads game_play and records the chosen spinner in the static mSpinnerSelect, or shows an alert
 * if the player has too few coins.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

	public class ToggleButtonHandler : MonoBehaviour {


	//For Spinner Selection..............
	
	
	private const int BUTTON_FIRST_SPINNER = 1;
	/// <summary>
	/// Ids the UI passes to SpinnerButtonClick; id 1 needs no coins, and ids 2 to 9 need from 300
	/// up to 2500 coins.
	/// </summary>
	private const int BUTTON_SECOND_SPINNER = 2;
	private const int BUTTON_THIRD_SPINNER = 3;
	private const int BUTTON_FORTH_SPINNER = 4;
	private const int BUTTON_FIFTH_SPINNER = 5;
	private const int BUTTON_SIXTH_SPINNER = 6;
	private const int BUTTON_SEVENTH_SPINNER = 7;
	private const int BUTTON_EIGHTH_SPINNER = 8;
	private const int BUTTON_NINTH_SPINNER = 9;

	
	/// <summary>
	/// These mirror the toggles' isOn values and are overwritten from the scene every frame in
	/// Update, so inspector edits do not last.
	/// </summary>
	public bool mTimeToggleButton = false;
	public bool mManVsMachineToggleButton = false;
	public bool mDoublePlayerToggleButton = false;
	public bool mClassicToggleButton = true;
	
	
	/// <summary>
	/// Lock overlays for spinners 2 to 9; an active overlay means that spinner is still locked, and
	/// spinner 1 has none.
	/// </summary>
	GameObject mSecondSpinner;
	GameObject mThirdSpinner;
	GameObject mForthSpinner;
	GameObject mFifthSpinner;
	GameObject mSixthSpinner;
	GameObject mSeventhSpinner;
	GameObject mEighthSpinner;
	GameObject mNinthSpinner;
	
	
	/// <summary>
	/// Index i holds PlayText(i+1) and PlayImage(i+1) and pairs with spinner i+2; for example,
	/// index 0 goes with mSecondSpinner at 300 coins.
	/// </summary>
	GameObject[] mPlayText;
	GameObject[] mCoinImage;

	
	/// <summary>
	/// Static, so it keeps its value across scene loads; it is set only in Update.
	/// </summary>
	public static EActiveModes mCurrentActiveMode;
	
	
	public enum EActiveModes
	{
		EClassicMode,
		ETimeMode,
		EManVsMachineMode,
		EDoublePlayMode
	}
	
	
	
	
	//For Spinner Selection..............


	// Use this for initialization
	
	
	public static int mSpinnerSelect=0;
	
	
	
	
	
	
	/// <summary>
	/// If the saved mode string matches none of the four branches, no toggle is touched and the
	/// field defaults remain, with Classic true.
	/// </summary>
	void Start ()
	{
		
		
		
		//Toggle Button
		if(GamePlay.GetTurnStatus().Equals("Classic")){
			bool lValue = true;
			// Setting isOn here is what Update reads back on the first frame, so the saved mode
			// survives into the new frame loop.
			GameObject.Find("ClassicToggle").GetComponent<Toggle>().isOn = lValue;
			mClassicToggleButton = lValue;
		}else if(GamePlay.GetTurnStatus().Equals("Time")) 
		{
			bool lValue = true;
			GameObject.Find("TimeToggle").GetComponent<Toggle>().isOn = lValue;
			mTimeToggleButton = lValue;
		}else if(GamePlay.GetTurnStatus().Equals("ManVsMachine")) 
		{
			bool lValue = true;
			GameObject.Find("ManVsMachineToggle").GetComponent<Toggle>().isOn = lValue;
			mManVsMachineToggleButton = lValue;
		}else if(GamePlay.GetTurnStatus().Equals("Double")) 
		{
			bool lValue = true;
			GameObject.Find("DoublePlayerToggle").GetComponent<Toggle>().isOn = lValue;
			mDoublePlayerToggleButton = lValue;
		}
		
		RequestElnonorAdsFull.GetInstance().ShowBannerAds(true);
		
		//Initialization..................................................
		
		
		if(mSecondSpinner == null)//Here can be use any gameobject just to ensure it has been executed once.....
		{
			// GameObject.Find returns only active objects, so every overlay must be active when
			// Start runs, or its field stays null and Update throws.
			mSecondSpinner = GameObject.Find("SecondSpinnerTransparentImage");
			mThirdSpinner = GameObject.Find("ThirdSpinnerTransparentImage");
			mForthSpinner = GameObject.Find("ForthSpinnerTransparentImage");
			mFifthSpinner = GameObject.Find("FifthSpinnerTransparentImage");
			mSixthSpinner = GameObject.Find("SixthSpinnerTransparentImage");
			mSeventhSpinner = GameObject.Find("SeventhSpinnerTransparentImage");
			mEighthSpinner = GameObject.Find("EighthSpinnerTransparentImage");
			mNinthSpinner = GameObject.Find("NinthSpinnerTransparentImage");
		}
		
		
		if(mPlayText == null)
		{
			// Eight slots for spinners 2 to 9; each starts by showing its coin image, and Update
			// swaps in the play text once that spinner unlocks.
			mPlayText  = new GameObject[8];
			mCoinImage = new GameObject[8];
			
			for (int lSpinnerNo = 0; lSpinnerNo < 8 ; lSpinnerNo++ ) 
			{
		        mPlayText[lSpinnerNo] = GameObject.Find("PlayText"+(lSpinnerNo+1));
		        mCoinImage[lSpinnerNo] = GameObject.Find("PlayImage"+(lSpinnerNo+1));
				mPlayText[lSpinnerNo].SetActive (false);
				mCoinImage[lSpinnerNo].SetActive (true);
		    }
		}
		
		
		
		
		GameObject.Find ("AudioSourceBackgroundMusic").GetComponent<BackgroundMusicHandler> ().PlayBackgroundMusic (1, true);
	}
	
	/// <summary>
	/// Loads a Texture2D from Resources and wraps the whole texture in a sprite with a centred
	/// pivot, then assigns it to the first Image on the named object or its children.
	/// </summary>
	void ChangeIcon(string aGameObjectName, string aFileWithPath)
	{
		Texture2D lSpriteImage  = Resources.Load (aFileWithPath) as Texture2D;
		
		GameObject.Find (aGameObjectName).GetComponentInChildren<Image> ().sprite = Sprite.Create (lSpriteImage, new Rect (0,0, lSpriteImage.width, lSpriteImage.height),new Vector2(0.5f, 0.5f));
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		// Escape reloads main_menu, and the return skips the toggle and unlock work for this
		// frame.
		if(Input.GetKey(KeyCode.Escape)) 
		{
			Application.LoadLevel("main_menu");
			return;
		}
		
		// The toggles are looked up by name on every frame, so these four names must stay active
		// in the scene.
		mClassicToggleButton = GameObject.Find ("ClassicToggle").GetComponent<Toggle>().isOn;
		mTimeToggleButton = GameObject.Find("TimeToggle").GetComponent<Toggle>().isOn;
		mManVsMachineToggleButton = GameObject.Find("ManVsMachineToggle").GetComponent<Toggle>().isOn;
		mDoublePlayerToggleButton = GameObject.Find("DoublePlayerToggle").GetComponent<Toggle>().isOn;
		
		// Order sets priority: if several toggles are on, Classic wins, then Time, ManVsMachine,
		// Double; if none is on, the previous mode is kept.
		if(mClassicToggleButton)
		{
			GamePlay.SetTurnStatus("Classic");
			mCurrentActiveMode = EActiveModes.EClassicMode;
		}
		else if(mTimeToggleButton)
		{
			GamePlay.SetTurnStatus("Time");
			mCurrentActiveMode = EActiveModes.ETimeMode;
		}
		else if(mManVsMachineToggleButton)
		{
			GamePlay.SetTurnStatus("ManVsMachine");
			mCurrentActiveMode = EActiveModes.EManVsMachineMode;
		}
		else if(mDoublePlayerToggleButton)
		{
			GamePlay.SetTurnStatus("Double");
			mCurrentActiveMode = EActiveModes.EDoublePlayMode;
		}
		
		
		
		
		// The activeSelf guard makes each unlock happen once; nothing here re-locks a spinner.
		// With 650 coins, the second and third spinners unlock and the fourth (900) stays locked.
		if(GetTotalCoins() >= 300 && mSecondSpinner.activeSelf == true)
		{
			mSecondSpinner.SetActive(false);
			mCoinImage[0].SetActive(false);
			mPlayText[0].SetActive(true);
		}
		
		if(GetTotalCoins() >= 600 && mThirdSpinner.activeSelf == true)
		{
			mThirdSpinner.SetActive(false);
			mCoinImage[1].SetActive(false);
			mPlayText[1].SetActive(true);
		}
		
		if(GetTotalCoins() >= 900 && mForthSpinner.activeSelf == true)
		{
			mForthSpinner.SetActive(false);
			mCoinImage[2].SetActive(false);
			mPlayText[2].SetActive(true);
		}
		
		if(GetTotalCoins() >= 1200 && mFifthSpinner.activeSelf == true)
		{
			mFifthSpinner.SetActive(false);
			mCoinImage[3].SetActive(false);
			mPlayText[3].SetActive(true);
		}
		
		if(GetTotalCoins() >= 1500 && mSixthSpinner.activeSelf == true)
		{
			mSixthSpinner.SetActive(false);
			mCoinImage[4].SetActive(false);
			mPlayText[4].SetActive(true);
		}
		
		if(GetTotalCoins() >= 1800 && mSeventhSpinner.activeSelf == true)
		{
			mSeventhSpinner.SetActive(false);
			mCoinImage[5].SetActive(false);
			mPlayText[5].SetActive(true);
		}
		
		if(GetTotalCoins() >= 2100 && mEighthSpinner.activeSelf == true)
		{
			mEighthSpinner.SetActive(false);
			mCoinImage[6].SetActive(false);
			mPlayText[6].SetActive(true);
		}
		
		// The ninth threshold steps by 400 rather than 300.
		if(GetTotalCoins() >= 2500 && mNinthSpinner.activeSelf == true)
		{
			mNinthSpinner.SetActive(false);
			mCoinImage[7].SetActive(false);
			mPlayText[7].SetActive(true);
		}
		
	}
	
	
	
	/// <summary>
	/// The coin threshold is checked again here, separate from the overlays, so the alert shows
	/// whenever the total is too low; an id outside 1 to 9 does nothing.
	/// </summary>
	public void SpinnerButtonClick(int aButtonId)
	{
		switch (aButtonId) {
		// Spinner 1 always loads, with no coin check.
		case	BUTTON_FIRST_SPINNER:
			Application.LoadLevel("game_play");
			mSpinnerSelect = 1;
			break;
		case	BUTTON_SECOND_SPINNER:
			if(GetTotalCoins() >= 300)
			{Application.LoadLevel("game_play");mSpinnerSelect = 2;}
			else
			{AlertHandlerPlugin.GetInstance().showAlertDialog("Ok","Insufficient Coins","You do not have sufficient coins to unlock this level.");}
			break;
		case	BUTTON_THIRD_SPINNER:
			if(GetTotalCoins() >= 600)
			{Application.LoadLevel("game_play");mSpinnerSelect = 3;}
			else
			{AlertHandlerPlugin.GetInstance().showAlertDialog("Ok","Insufficient Coins","You do not have sufficient coins to unlock this level.");}
			break;
		case	BUTTON_FORTH_SPINNER:
			if(GetTotalCoins() >= 900)
			{Application.LoadLevel("game_play");mSpinnerSelect = 4;}
			else
			{AlertHandlerPlugin.GetInstance().showAlertDialog("Ok","Insufficient Coins","You do not have sufficient coins to unlock this level.");}
			break;
		case	BUTTON_FIFTH_SPINNER:
			if(GetTotalCoins() >= 1200)
			{Application.LoadLevel("game_play");mSpinnerSelect = 5;}
			else
			{AlertHandlerPlugin.GetInstance().showAlertDialog("Ok","Insufficient Coins","You do not have sufficient coins to unlock this level.");}
			break;
		case	BUTTON_SIXTH_SPINNER:
			if(GetTotalCoins() >= 1500)
			{Application.LoadLevel("game_play");mSpinnerSelect = 6;}
			else
			{AlertHandlerPlugin.GetInstance().showAlertDialog("Ok","Insufficient Coins","You do not have sufficient coins to unlock this level.");}
			break;
		case	BUTTON_SEVENTH_SPINNER:
			if(GetTotalCoins() >= 1800)
			{Application.LoadLevel("game_play");mSpinnerSelect = 7;}
			else
			{AlertHandlerPlugin.GetInstance().showAlertDialog("Ok","Insufficient Coins","You do not have sufficient coins to unlock this level.");}
			break;
		case	BUTTON_EIGHTH_SPINNER:
			if(GetTotalCoins() >= 2100)
			{Application.LoadLevel("game_play");mSpinnerSelect = 8;}
			else
			{AlertHandlerPlugin.GetInstance().showAlertDialog("Ok","Insufficient Coins","You do not have sufficient coins to unlock this level.");}
			break;
		case	BUTTON_NINTH_SPINNER:
			if(GetTotalCoins() >= 2500)
			{Application.LoadLevel("game_play");mSpinnerSelect = 9;}
			else
			{AlertHandlerPlugin.GetInstance().showAlertDialog("Ok","Insufficient Coins","You do not have sufficient coins to unlock this level.");}
			break;
		}
	}
	
	/// <summary>
	/// Overwrites the stored total as given, with no clamping or adding.
	/// </summary>
	public static void SetTotalCoins(int aCoins)
	{
		PlayerPrefs.SetInt(Url.TOTAL_COINS, aCoins);
	}
	
	public static int GetTotalCoins()
	{
		// Returns 0 when the key is missing, so a new player starts with only spinner 1 unlocked.
		return PlayerPrefs.GetInt(Url.TOTAL_COINS, 0);
	}
}
