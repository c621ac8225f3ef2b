using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GamePlay : MonoBehaviour
{
	private const int BUTTON_CANCEL = 0;
	private const int BUTTON_BACK_FROM_HELP = 1;
	public const int BUTTON_SUBMITT = 5;
	
	/// <summary>
	/// These statics outlive a scene load. After a reload the GameObject references point at
	/// destroyed objects, which Unity's == treats as null.
	/// </summary>
	public static string mFirstPlayerName,mSecondPlayerName;
	public static GameObject mHelpPopup,mPlayersNameDialog;
	public static string mScoreMode = string.Empty;
	

	private GameObject mChangeTurnPanel,mIsTimer,mSecondScorePanel,mThirdScorePanel, mManImage,mFirstImage;

	void Start() 
	{
		InitializeStart ();	
	}
	
	private void InitializeStart()
	{
		HandleGameLevel.mSessionCount = 0;
		RequestElnonorAdsFull.GetInstance ().RequestInterstitial ();
		RequestElnonorAdsFull.GetInstance ().HideBannerAd ();
		// This block runs again after each scene reload, because the destroyed dialog then
		// compares equal to null. mChangeTurnPanel and mIsTimer are set only here.
		if (mPlayersNameDialog == null)
		{
			// GameObject.Find only finds active objects. Each one is therefore found before it is
			// hidden and kept in a field; finding it by name later would give null.
			mPlayersNameDialog = GameObject.Find("PlayersNamePopupCanvas");
			mPlayersNameDialog.SetActive(false);
			
			mChangeTurnPanel = GameObject.Find("change_turn");
			mChangeTurnPanel.SetActive(false);
			
			mIsTimer = GameObject.Find("timer_text");
			mIsTimer.SetActive(true);
			
			mHelpPopup = GameObject.Find ("HelpCanvas");
			mHelpPopup.SetActive (false);
		}
		mSecondScorePanel = GameObject.Find ("second_score_panel"); 
		mThirdScorePanel = GameObject.Find ("third_score_panel");

		mManImage = GameObject.Find ("man_Image");
		mFirstImage = GameObject.Find ("first_Image");

		mManImage.SetActive (false);
		mFirstImage.SetActive (false);
		
		mSecondScorePanel.SetActive (false);
		mThirdScorePanel.SetActive (false);
		GameObject.Find ("GamePlayCanvas").GetComponent<CoinHandler>().HideCoins();
		
		// Slider.value clamps to the slider's range, so the slider can show a different number
		// than mSpeed holds.
		HandleGameLevel.mSpeed = GetSpinnerSpeed ();
		GameObject.Find("SpeedSlider").GetComponent<Slider>().value = HandleGameLevel.mSpeed;

		// Double mode does not show the target here. It waits for player names, and ShowGameTarget
		// runs once StartGame accepts them.
		if (ToggleButtonHandler.mCurrentActiveMode == ToggleButtonHandler.EActiveModes.EDoublePlayMode) 
		{
			SetTurnStatus ("Double");
			mChangeTurnPanel.SetActive(true);
			mPlayersNameDialog.SetActive(true);
			
			// The help popup shows only while the double target is 2, the value GetDoubleCoin
			// falls back to when nothing is stored. SetTarget does the same for the other modes
			// with their own defaults.
			if (GetDoubleCoin () == 2) 
			{
				mHelpPopup.SetActive (true);
			}

			mSecondScorePanel.SetActive(true);
			mFirstImage.SetActive(true);

			// The name dialog was activated just above, so Find can reach these input fields.
			GameObject.Find("FirstInputField").GetComponent<InputField>().text = GetFirstPlayerName();
			GameObject.Find("SecondInputField").GetComponent<InputField>().text = GetSecondPlayerName();
			changeImage ("second_Image", "playGame/man_machine/man_green");
		} 
		else if (ToggleButtonHandler.mCurrentActiveMode == ToggleButtonHandler.EActiveModes.EManVsMachineMode) 
		{
			SetTurnStatus ("ManVsMachine");
			mChangeTurnPanel.SetActive(true);
			this.ShowGameTarget ();
		} 
		else if (ToggleButtonHandler.mCurrentActiveMode == ToggleButtonHandler.EActiveModes.EClassicMode) 
		{
			SetTurnStatus ("Classic");
			mIsTimer.SetActive(false);
			this.ShowGameTarget ();
		} 
		else 
		{
			SetTurnStatus ("Time");
			this.ShowGameTarget ();
		}
		

		// Values outside 1 to 9 keep the sprite the scene already has.
		if (ToggleButtonHandler.mSpinnerSelect == 1) {
			changeImage ("spinner_Image", "selectSpinner/spinners/spinner1");
		} else if (ToggleButtonHandler.mSpinnerSelect == 2) {
			changeImage ("spinner_Image", "selectSpinner/spinners/SPINNER2");
		} else if (ToggleButtonHandler.mSpinnerSelect == 3) {
			changeImage ("spinner_Image", "selectSpinner/spinners/SPINNER3");
		} else if (ToggleButtonHandler.mSpinnerSelect == 4) {
			changeImage ("spinner_Image", "selectSpinner/spinners/SPINNER4");
		} else if (ToggleButtonHandler.mSpinnerSelect == 5) {
			changeImage ("spinner_Image", "selectSpinner/spinners/spinner5");
		} else if (ToggleButtonHandler.mSpinnerSelect == 6) {
			changeImage ("spinner_Image", "selectSpinner/spinners/spinner6");
		} else if (ToggleButtonHandler.mSpinnerSelect == 7) {
			changeImage ("spinner_Image", "selectSpinner/spinners/spinner7");
		} else if (ToggleButtonHandler.mSpinnerSelect == 8) {
			changeImage ("spinner_Image", "selectSpinner/spinners/spinner8");
		} else if (ToggleButtonHandler.mSpinnerSelect == 9) {
			changeImage ("spinner_Image", "selectSpinner/spinners/spinner9");
		}

	}

	/// <summary>
	/// The resource must exist and load as a Texture2D; otherwise the cast gives null and reading
	/// its width throws. The sprite covers the whole texture and has a centred pivot.
	/// </summary>
	private void changeImage(string aGameObjName, string aResorceName)
	{
		Texture2D myTexture2D = Resources.Load (aResorceName) as Texture2D;
		Sprite mySprite = Sprite.Create (myTexture2D, new Rect (0, 0, myTexture2D.width, myTexture2D.height), new Vector2 (.5f, .5f));
		GameObject.Find (aGameObjName).GetComponent<Image> ().sprite = mySprite;
	}

	/// <summary>
	/// Set game target.
	/// </summary>
	private void SetTarget(bool aEnable)
	{
		if (ToggleButtonHandler.mCurrentActiveMode == ToggleButtonHandler.EActiveModes.EClassicMode)
		{
			HandleGameLevel.mTargetCoins = GetClassicCoin();
			if (aEnable) 
			{
				TargetDialogHandler.GetInstance ().ShowDialogTarget ("Collect " + HandleGameLevel.mTargetCoins + " Coins in " + GetClassicLife () + " attempts", "Target");
				if (GetClassicCoin () == 4) 
				{
					mHelpPopup.SetActive (true);
				}

			}
			mThirdScorePanel.SetActive (true);
			mManImage.SetActive (true);
			mScoreMode = "Spinner_Game_Classic";
		}
		else if(ToggleButtonHandler.mCurrentActiveMode == ToggleButtonHandler.EActiveModes.ETimeMode)
		{
			HandleGameLevel.mTargetTimeInSeconds = GetTimeTime();
			HandleGameLevel.mTargetCoins = GetTimeCoin();
			if (aEnable) 
			{
				TargetDialogHandler.GetInstance ().ShowDialogTarget ("Collect " + HandleGameLevel.mTargetCoins + " Coins within " + 
				                                                     HandleGameLevel.mTargetTimeInSeconds + " seconds and " + GetTimeLife () + " attempts", "Target");
				if (GetTimeCoin () == 2) 
				{
					mHelpPopup.SetActive (true);
				}

			}
			// mCurrentTime starts at the target time. StartGame copies it back into
			// mTargetTimeInSeconds before starting the timer.
			HandleGameLevel.mCurrentTime = HandleGameLevel.mTargetTimeInSeconds;

			mThirdScorePanel.SetActive (true);
			mManImage.SetActive (true);
			mScoreMode = "Spinner_Game_Time";
		}
		else if(ToggleButtonHandler.mCurrentActiveMode == ToggleButtonHandler.EActiveModes.EManVsMachineMode)
		{
			HandleGameLevel.mTargetTimeInSeconds = GetManVsMachineTime();
			HandleGameLevel.mTargetCoins = GetManVsMachineCoin();
			if (aEnable) 
			{
				TargetDialogHandler.GetInstance ().ShowDialogTarget ("Collect " + HandleGameLevel.mTargetCoins + " Coins within " + HandleGameLevel.mTargetTimeInSeconds + " seconds", "Target");
				if (GetManVsMachineCoin () == 2) 
				{
					mHelpPopup.SetActive (true);				
				}
			}
			HandleGameLevel.mCurrentTime = HandleGameLevel.mTargetTimeInSeconds;

			mSecondScorePanel.SetActive (true);
			mFirstImage.SetActive (true);
		}
		else if(ToggleButtonHandler.mCurrentActiveMode == ToggleButtonHandler.EActiveModes.EDoublePlayMode)
		{
			HandleGameLevel.mTargetTimeInSeconds = GetDoubleTime();
			HandleGameLevel.mTargetCoins = GetDoubleCoin();
			if (aEnable) 
			{
				TargetDialogHandler.GetInstance ().ShowDialogTarget ("Collect " + HandleGameLevel.mTargetCoins + " Coins within " + 
				                                                     HandleGameLevel.mTargetTimeInSeconds + " seconds", "Target");
			}
			HandleGameLevel.mCurrentTime = HandleGameLevel.mTargetTimeInSeconds;
		}
	}

	/// <summary>
	/// SetTarget must run before ResetCoinText, which prints mTargetCoins.
	/// </summary>
	private void ShowGameTarget()
	{
		GameObject.Find ("GamePlayCanvas").GetComponent<CoinHandler> ().HideCoins ();
		
		HandleGameLevel.mIsUpdateEntry = false;
		
		this.SetTarget (true);
		
		HandleGameLevel.mFirstCoinCount = 0;
		HandleGameLevel.mSecondCoinCount = 0;
		HandleGameLevel.mLifeCount = 0;

		TargetDialogHandler.GetInstance ()._mDialogTargetEvent += new TargetDialogHandler.DialogEvent(ButtonClicked);
		
		this.ResetCoinText ();
		HandleGameLevel.mIsSpinnerRotate = false;
		
	}
	
	/// <summary>
	/// Acts on a dialog button half a second after the click.
	/// </summary>
	private IEnumerator StartGame(int aButtonId)
	{
		yield return new WaitForSeconds (0.5f);
		
		RequestElnonorAdsFull.GetInstance ().RequestInterstitial ();

		// The OptionDialogHandler and TargetDialogHandler ids share this switch with 0, 1 and 5,
		// so all of them must differ; a duplicate case value does not compile.
		switch(aButtonId)
		{ 
			case OptionDialogHandler.BUTTON_NEXT_LEVEL:
			{
				this.UpdateTotalCoins();
				OptionDialogHandler.mDialogOptionScriptHandler.HideOptionDialog();
				
				this.SetTarget(true);
				
				HandleGameLevel.mLifeCount = 0;
				this.ResetCoinText();
				
				GameObject.Find ("GamePlayCanvas").GetComponent<CoinHandler> ().HideCoins ();
				
				break;
			}
			case OptionDialogHandler.BUTTON_REPLAY:
			{
				GameObject.Find("AudioSourceBackgroundMusic").GetComponent<BackgroundMusicHandler>().PlayBackgroundMusic(1,true);
				
				HandleGameLevel.mFirstCoinCount = 0;
				HandleGameLevel.mSecondCoinCount = 0;
				HandleGameLevel.mLifeCount = 0;
				
				// false skips the target dialog, but the targets and times are still reset.
				// Classic mode has no timer, so the timer is not started there.
				this.SetTarget(false);
				
				if(ToggleButtonHandler.mCurrentActiveMode != ToggleButtonHandler.EActiveModes.EClassicMode)
				{
					GameObject.Find("spinner_Image").GetComponent<HandleGameLevel>().StartTimer();
				}
				
				TargetDialogHandler.mDialogTargetScriptHandler.HideDialogTarget();
				OptionDialogHandler.mDialogOptionScriptHandler.HideOptionDialog();
				
				this.ResetCoinText();
				
				GameObject.Find ("GamePlayCanvas").GetComponent<CoinHandler> ().HideCoins ();	
				GameObject.Find ("GamePlayCanvas").GetComponent<CoinHandler> ().ShowCoin ();	
				
				this.PlayTurn();
				
				
				break;
			}
				
			case TargetDialogHandler.BUTTON_PLAY:
			{
				GameObject.Find("AudioSourceBackgroundMusic").GetComponent<BackgroundMusicHandler>().PlayBackgroundMusic(1,true);
				
				TargetDialogHandler.mDialogTargetScriptHandler.HideDialogTarget();
				
				// Multi-player game play mode
				if(ToggleButtonHandler.mCurrentActiveMode == ToggleButtonHandler.EActiveModes.EDoublePlayMode)
				{
					// Starts the timer, then stops it again while the name dialog is open, so no
					// time runs while names are typed.
					HandleGameLevel.mTargetTimeInSeconds = HandleGameLevel.mCurrentTime;
					GameObject.Find("spinner_Image").GetComponent<HandleGameLevel>().StartTimer();
					
					// Player name dialog
					if(mPlayersNameDialog.activeSelf)
					{
						GameObject.Find("spinner_Image").GetComponent<HandleGameLevel>().StopTimer();
						
						// Get game play first and second player name from dialog
						mFirstPlayerName = GameObject.Find("FirstInputField").GetComponent<InputField>().text;
						mSecondPlayerName = GameObject.Find("SecondInputField").GetComponent<InputField>().text;
						
						// Check for empty player name
						if(mFirstPlayerName.Equals(string.Empty) || mSecondPlayerName.Equals(string.Empty))
						{
							AlertHandlerPlugin.GetInstance().showMsg("Please enter players name");
						}
						else if (mFirstPlayerName.Length < 2 || mSecondPlayerName.Length < 2)
						{
							AlertHandlerPlugin.GetInstance().showMsg("Player name is too small");
						}
						else if(mFirstPlayerName.Equals(mSecondPlayerName))
						{
							AlertHandlerPlugin.GetInstance().showMsg("Players name can't be same");
						}
						else
						{
							// Save players name for future use
							SetFirstPlayersName(mFirstPlayerName);
							SetSecondPlayersName(mSecondPlayerName);
							
							// Close dialog
							mPlayersNameDialog.SetActive(false);
							
							// Shows the target dialog. Its Play button comes back here with the
							// name dialog closed and starts the turn.
							this.ShowGameTarget();
						}
					}
					else
					{
						this.PlayTurn();
					}
				}
				// Check for timed modes
				else if(ToggleButtonHandler.mCurrentActiveMode != ToggleButtonHandler.EActiveModes.EClassicMode)
				{
					// Start game spinner play
					HandleGameLevel.mTargetTimeInSeconds = HandleGameLevel.mCurrentTime;
					GameObject.Find("spinner_Image").GetComponent<HandleGameLevel>().StartTimer();
					this.PlayTurn();
				}
				// Check for classic mode
				else
				{
					// Start game spinner play
					this.PlayTurn();
				}
				
				// This runs in every mode, including when a name was rejected.
				GameObject.Find ("GamePlayCanvas").GetComponent<CoinHandler> ().ShowCoin ();
				
				break;
			}
				
			case BUTTON_SUBMITT:
			{
				
				SubmitScoreHandler.mGameCode = mScoreMode;
				AlertHandlerPlugin.GetInstance().showMsg("Mode: "+SubmitScoreHandler.mGameCode);
				// mSessionCount is zeroed each time InitializeStart runs.
				SubmitScoreHandler.getInstance ().GetComponent<SubmitScoreHandler> ().showSubmitScoreDialog (HandleGameLevel.mSessionCount);
				
				break;
			}
				
			case BUTTON_BACK_FROM_HELP:
			{
				mHelpPopup.SetActive(false);	
				break;
			}

			case BUTTON_CANCEL:
			{
				// Reloading the scene destroys its objects. InitializeStart then looks them up
				// again through the null check on mPlayersNameDialog.
				Application.LoadLevel("spinner_selection_scene");
				
				break;
			}
		}
	}
	
	// Called when dialog is clicked
	public void ButtonClicked(int aButtonId)
	{
		StartCoroutine (StartGame (aButtonId));
	}
	
	/// <summary>
	/// Player turn.
	/// </summary>
	private void PlayTurn()
	{
		// Every turn starts with the spinner at zero rotation.
		GameObject.Find("spinner_Image").GetComponent<RectTransform>().transform.eulerAngles = new Vector3(0,0,0);

		HandleGameLevel.mIsUpdateEntry = true;
		HandleGameLevel.mIsSpinnerRotate = true;
		HandleGameLevel.mIsPause = false;
		
		// Multi-player game play mode
		if(ToggleButtonHandler.mCurrentActiveMode == ToggleButtonHandler.EActiveModes.EManVsMachineMode || ToggleButtonHandler.mCurrentActiveMode == ToggleButtonHandler.EActiveModes.EDoublePlayMode)
		{
			// When mIsSecondPlayerTurn is true, the turn goes to the first player; when it is
			// false, the turn goes to the second.
			if(HandleGameLevel.mIsSecondPlayerTurn)
			{
				HandleGameLevel.mIsFirstPlayer = true;
				HandleGameLevel.mIsSecondPlayer = false;
			}
			else
			{
				HandleGameLevel.mIsSecondPlayer = true;
				HandleGameLevel.mIsFirstPlayer = false;
			}
		}
		else
		{
			// Single-player modes set only mIsFirstPlayer; mIsSecondPlayer keeps its value.
			HandleGameLevel.mIsFirstPlayer = true;
		}
	}
	
	/// <summary>
	/// Resets the coin text.
	/// </summary>
	public void ResetCoinText()
	{
		// Pads to two digits: 3 coins of a 4-coin target gives "03/04", and 12 stays "12". A
		// negative single digit such as "-1" already has length 2 and gets no pad.
		string firstCoinText = (HandleGameLevel.mFirstCoinCount.ToString().Length == 1)?("0"+HandleGameLevel.mFirstCoinCount):(string.Empty+HandleGameLevel.mFirstCoinCount);
		string secondCoinText = (HandleGameLevel.mSecondCoinCount.ToString().Length == 1)?("0"+HandleGameLevel.mSecondCoinCount):(string.Empty+HandleGameLevel.mSecondCoinCount);
		string targetCoinText = (HandleGameLevel.mTargetCoins.ToString().Length == 1)?("0"+HandleGameLevel.mTargetCoins):(string.Empty+HandleGameLevel.mTargetCoins);
		
		GameObject.Find("first_coin_text").GetComponent<Text>().text = firstCoinText +"/"+targetCoinText;
		
		// Mutli player game play mode	
		if(ToggleButtonHandler.mCurrentActiveMode == ToggleButtonHandler.EActiveModes.EManVsMachineMode || ToggleButtonHandler.mCurrentActiveMode == ToggleButtonHandler.EActiveModes.EDoublePlayMode)
		{
			GameObject.Find("second_coin_text").GetComponent<Text>().text = secondCoinText +"/"+targetCoinText;
		}
		else
		{
			// Classic and time modes show attempts used out of the allowed total, unpadded. For
			// example, "2/6" with the classic default.
			GameObject.Find("second_coin_text").GetComponent<Text>().text = ""+HandleGameLevel.mLifeCount + "/" + (ToggleButtonHandler.mCurrentActiveMode == ToggleButtonHandler.EActiveModes.ETimeMode ? GetTimeLife() : GetClassicLife());
		}
		
	}
	
	/// <summary>
	/// Updates the total coins for store. Get high coins for current active mode coins and update current high coins for store.
	/// </summary>
	private void UpdateTotalCoins()
	{
		// Sets the total to the largest of the four targets, not their sum; ties go to the earlier
		// mode. With 4, 6, 6 and 2, the time target of 6 wins.
		int lMaxClassicCoins = GetClassicCoin ();
		int lMaxTimeCoins = GetTimeCoin ();
		int lMaxMvmCoins = GetManVsMachineCoin ();
		int lMaxDoubleCoins = GetDoubleCoin ();
		
		if (lMaxClassicCoins >= lMaxTimeCoins && lMaxClassicCoins >= lMaxMvmCoins && lMaxClassicCoins >= lMaxDoubleCoins)
		{
			ToggleButtonHandler.SetTotalCoins(lMaxClassicCoins);
		}
		else if(lMaxTimeCoins >= lMaxClassicCoins && lMaxTimeCoins >= lMaxMvmCoins && lMaxTimeCoins >= lMaxDoubleCoins)
		{
			ToggleButtonHandler.SetTotalCoins(lMaxTimeCoins);
		}
		else if(lMaxMvmCoins >= lMaxClassicCoins && lMaxMvmCoins >= lMaxTimeCoins && lMaxMvmCoins >= lMaxDoubleCoins)
		{
			ToggleButtonHandler.SetTotalCoins(lMaxMvmCoins);
		}
		else
		{
			ToggleButtonHandler.SetTotalCoins(lMaxDoubleCoins);
		}
	}
	
	void Update()
	{
		
	}

	/// <summary>
	/// Spinner 's speed.
	/// Set spinner's speed.
	/// </summary>
	/// <param name="aSpeed">A speed.</param>
	public static void SetSpinnerSpeed(int aSpeed)
	{
		// PlayerPrefs reach disk on quit or on PlayerPrefs.Save, which nothing here calls. Values
		// still read back within the session.
		PlayerPrefs.SetInt (Url.SPINNER_SPEED_PREFEB, aSpeed);
	}
	
	/// <summary>
	/// Gets the spinner speed.
	/// Get speed of Spinner
	/// </summary>
	public static int GetSpinnerSpeed()
	{
		// Each getter below falls back to its second argument when the key is absent. The
		// help-popup checks compare against these same defaults.
		return PlayerPrefs.GetInt (Url.SPINNER_SPEED_PREFEB, 10);
	}

	/// <summary>
	/// Sets the turn status.
	/// Set status what user need to do.
	/// </summary>
	/// <param name="aStatus">A status.</param>
	public static void SetTurnStatus(string aStatus)
	{
		PlayerPrefs.SetString (Url.TURN_PREFEB, aStatus);
	}
	
	/// <summary>
	/// Gets the turn status.
	/// Get status what user need to do.
	/// </summary>
	public static string GetTurnStatus()
	{
		return PlayerPrefs.GetString (Url.TURN_PREFEB, "Classic");
	}

	/// <summary>
	/// Sets the classic life.
	/// For classic mode attempts total.
	/// </summary>
	/// <param name="aCoins">A life count.</param>
	public static void SetClassicLife(int aCoins)
	{
		PlayerPrefs.SetInt (Url.TARGET_CLASSIC_LIFE_PREFEB, aCoins);
	}

	/// <summary>
	/// Gets the classic life.
	/// For classic mode attempts total.
	/// </summary>
	public static int GetClassicLife()
	{
		return PlayerPrefs.GetInt (Url.TARGET_CLASSIC_LIFE_PREFEB, 6);
	}
	
	/// <summary>
	/// Sets the first player name.
	/// Set first name of players for play.
	/// </summary>
	/// <param name="aName">A name.</param>
	public static void SetFirstPlayersName(string aName)
	{
		PlayerPrefs.SetString (Url.FIRST_PLAYER_NAME_PREFEB, aName);
	}

	/// <summary>
	/// Sets the second player name.
	/// Set second name of players for play.
	/// </summary>
	/// <param name="aName">A name.</param>
	public static void SetSecondPlayersName(string aName)
	{
		PlayerPrefs.SetString (Url.SECOND_PLAYER_NAME_PREFEB, aName);
	}

	/// <summary>
	/// Gets the first player name.
	/// Get first name of players for play.
	/// </summary>
	public static string GetFirstPlayerName()
	{
		// Empty until names are first accepted, so the name dialog opens blank and must be filled
		// in.
		return PlayerPrefs.GetString (Url.FIRST_PLAYER_NAME_PREFEB, string.Empty);
	}

	/// <summary>
	/// Gets the second player name.
	/// Get second name of players for play.
	/// </summary>
	public static string GetSecondPlayerName()
	{
		return PlayerPrefs.GetString (Url.SECOND_PLAYER_NAME_PREFEB, string.Empty);
	}
	
	/// <summary>
	/// Sets the classic coin.
	/// For classic mdoe target coins.
	/// </summary>
	/// <param name="aCoins">A coins.</param>
	public static void SetClassicCoin(int aCoins)
	{
		PlayerPrefs.SetInt (Url.TARGET_CLASIC_COIN_PREFEB, aCoins);
	}
	
	/// <summary>
	/// Gets the classic coin.
	/// For classic mode target coins.
	/// </summary>
	public static int GetClassicCoin()
	{
		return PlayerPrefs.GetInt (Url.TARGET_CLASIC_COIN_PREFEB, 4);
	}
	
	/// <summary>
	/// Sets the time coin.
	/// For time mode target coins.
	/// </summary>
	/// <param name="aCoins">A coins.</param>
	public static void SetTimeCoin(int aCoins)
	{
		PlayerPrefs.SetInt (Url.TARGET_TIME_COIN_PREFEB, aCoins);
	}
	
	/// <summary>
	/// Gets the time coin.
	/// For time mode target coins.
	/// </summary>
	public static int GetTimeCoin()
	{
		return PlayerPrefs.GetInt (Url.TARGET_TIME_COIN_PREFEB, 2);
	}
	
	/// <summary>
	/// Sets the time life.
	/// For time mode target.
	/// </summary>
	/// <param name="aTimeTarget">A time target.</param>
	public static void SetTimeLife(int aTimeTarget)
	{
		PlayerPrefs.SetInt (Url.TARGET_TIME_LIFE_PREFEB, aTimeTarget);
	}
	
	/// <summary>
	/// Gets the time life.
	/// For time mode life total.
	/// </summary>
	public static int GetTimeLife()
	{
		return PlayerPrefs.GetInt (Url.TARGET_TIME_LIFE_PREFEB, 4);
	}
	
	/// <summary>
	/// Sets the time time.
	/// For time mode time count.
	/// </summary>
	/// <param name="aTimeTarget">A time target.</param>
	public static void SetTimeTime(int aTimeTarget)
	{
		PlayerPrefs.SetInt (Url.TARGET_TIME_TIME_PREFEB, aTimeTarget);
	}
	
	/// <summary>
	/// Gets the time time.
	/// For time mode game play settings.
	/// </summary>
	public static int GetTimeTime()
	{
		return PlayerPrefs.GetInt (Url.TARGET_TIME_TIME_PREFEB, 10);
	}
	
	/// <summary>
	/// Sets the man vs machine coin.
	/// For man vs machine mode coin total.
	/// </summary>
	/// <param name="aCoins">A coins.</param>
	public static void SetManVsMachineCoin(int aCoins)
	{
		PlayerPrefs.SetInt (Url.TARGET_MANVSMACHINE_COIN_PREFEB, aCoins);
	}
	
	/// <summary>
	/// Sets the man vs machine time.
	/// For man vs machine mode time count.
	/// </summary>
	/// <param name="aTimeTarget">A time target.</param>
	public static void SetManVsMachineTime(int aTimeTarget)
	{
		PlayerPrefs.SetInt (Url.TARGET_MANVSMACHINE_TIME_PREFEB, aTimeTarget);
	}
	
	/// <summary>
	/// Gets the man vs machine time.
	/// For man vs machine play mode.
	/// </summary>
	public static int GetManVsMachineTime()
	{
		return PlayerPrefs.GetInt (Url.TARGET_MANVSMACHINE_TIME_PREFEB, 20);
	}
	
	/// <summary>
	/// Gets the man vs machine coin.
	/// For man vs machine mode coin total.
	/// </summary>
	public static int GetManVsMachineCoin()
	{
		return PlayerPrefs.GetInt (Url.TARGET_MANVSMACHINE_COIN_PREFEB, 2);
	}
	
	/// <summary>
	/// Sets the double coin.
	/// For double mode coin total.
	/// </summary>
	/// <param name="aCoins">A coins.</param>
	public static void SetDoubleCoin(int aCoins)
	{
		PlayerPrefs.SetInt (Url.TARGET_DOUBLE_COIN_PREFEB, aCoins);
	}
	
	/// <summary>
	/// Sets the double time.
	/// For double mode time count.
	/// </summary>
	/// <param name="aTimeTarget">A time target.</param>
	public static void SetDoubleTime(int aTimeTarget)
	{
		PlayerPrefs.SetInt (Url.TARGET_DOUBLE_TIME_PREFEB, aTimeTarget);
	}
	
	/// <summary>
	/// Gets the double time.
	/// For double play mode.
	/// </summary>
	public static int GetDoubleTime()
	{
		return PlayerPrefs.GetInt (Url.TARGET_DOUBLE_TIME_PREFEB, 20);
	}
	
	/// <summary>
	/// Gets the double coin.
	/// For double mode coin total.
	/// </summary>
	public static int GetDoubleCoin()
	{
		return PlayerPrefs.GetInt (Url.TARGET_DOUBLE_COIN_PREFEB, 2);
	}
}
