/*
 * Runs one round of a spinner game: while play is enabled, each frame rotates the attached
 * transform, and a touch that is accepted stops it and compares the arrow image's screen position
 * with the quadrant of the active coin. Update sends control to one handler per mode (classic,
 * timed, man vs machine, two players). These handlers share static turn and spin flags with the
 * coroutines that award a coin or refresh it and then hand over the turn after half-second delays.
 * A countdown coroutine lowers mTargetTimeInSeconds to -1. IsLevelPass and IsGameOver are polled
 * every frame to end the round, show a message, and, once its animation callback fires, show score
 * dialogs and raise the targets for the next level.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class HandleGameLevel : MonoBehaviour {
	/// <summary>
	/// Degrees added to the z rotation each frame while spinning. It is set from the speed slider,
	/// and divided by mMaxSpeed to give the event sound's pitch.
	/// </summary>
	public static int mSpeed = 10;
	private float mTouchPosX;
	private float mArrowPosX;
	private float mArrowPosY;
	/// <summary>
	/// Divisor for the pitch ratio. A slider speed of 22 gives 22/21, about 1.05.
	/// </summary>
	private float mMaxSpeed = 21f;
	public static int mTargetCoins;
	/// <summary>
	/// Holds the starting time and also serves as the live countdown. TimerStart decrements it, and
	/// it reaches -1 when time runs out, which is the value IsGameOver tests.
	/// </summary>
	public static int mTargetTimeInSeconds = 60;
	/// <summary>
	/// Reset to the starting or remaining time on pause and when level values change; no method
	/// here reads it.
	/// </summary>
	public static int mCurrentTime;
	private int mSeconds = 60;
	public static int mFirstCoinCount;
	public static int mSecondCoinCount;
	/// <summary>
	/// Every hit adds one coin, so the counts step through each value and the == target checks in
	/// IsLevelPass and IsGameOver are met exactly.
	/// </summary>
	private int COIN_INCREMENT_VALUE = 1;
	/// <summary>
	/// Shared handle to the countdown coroutine so that StopTimer can stop it. StartTimer replaces
	/// it with a fresh enumerator.
	/// </summary>
	public static  IEnumerator mTimeEnumerator;
	/// <summary>
	/// Set by the award and refresh coroutines to give the next move to the second player. The mode
	/// handler clears it as soon as it acts, so that move starts once.
	/// </summary>
	public static  bool mIsSecondPlayer;
	/// <summary>
	/// Records whether the last spin belonged to the second player. RefreshCoin uses it after a
	/// miss to give the turn to the other side.
	/// </summary>
	public static  bool mIsSecondPlayerTurn;
	/// <summary>
	/// Random.Range(1,10) on ints gives 1 to 9. Rolls of 1 or 2 (2 of 9) make the machine stop
	/// outside the coin's quadrant; rolls of 3 to 9 make it aim inside.
	/// </summary>
	private int mMachineIntelligentNo = 2;
	private int mRandomNumber;
	private float mScreenW;
	private float mScreenH;
	private float mSleep;
	/// <summary>
	/// True while the first player's touch is awaited. Accepting a touch clears it, which blocks
	/// repeat scoring until a coroutine sets it again.
	/// </summary>
	public static  bool mIsFirstPlayer = true;
	public static  bool mIsSpinnerRotate = true;
	/// <summary>
	/// While false, Update only handles the back key. This class only ever clears it, on pause,
	/// game over and completion.
	/// </summary>
	public static  bool mIsUpdateEntry = false;
	public static  bool mIsPause = true;
	private IEnumerator mStartSecondIEnumerator;
	/// <summary>
	/// Poll counter for ArrowPosition, which caps the machine's search at 12 samples.
	/// </summary>
	private int count = 1;
	/// <summary>
	/// x1 to y2 are the active coin's quadrant in screen pixels, with y measured down from the top
	/// edge. They are filled by GetCoinCordinates.
	/// </summary>
	private float x1;
	private float x2;
	private float y1;
	private float y2;
	public static  bool mIsSecondEnter;
	public static  int mSessionCount;
	public static  int mLifeCount;
	/// <summary>
	/// Set by HandleGameComplete and cleared by HandleGameOver. AnimationComplete uses it so the
	/// level-complete dialogs open once, and only after a completion.
	/// </summary>
	private bool mLevelComp;
	/// <summary>
	/// Debounce flag for the back key. Input.GetKey stays true on every frame the key is held, so
	/// this limits handling to once per 0.5 seconds.
	/// </summary>
	private bool mIsBackHandled;

	private BackgroundMusicHandler mMusicHandler;

	/// <summary>
	/// Caches the music handler and the screen size used by the quadrant tests, and zeroes only the
	/// first player's coins. The timer enumerator is created here but not started; StartTimer
	/// creates and starts a new one.
	/// </summary>
	void Start () {

		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		mMusicHandler = GameObject.Find ("AudioSourceBackgroundMusic").GetComponent<BackgroundMusicHandler>();
		mScreenW 	  = Screen.width;
		mScreenH 	  = Screen.height;
		mFirstCoinCount = 0;
		GameObject.Find ("BackgroundSliderColor").GetComponent<Image> ().color = new Color (0,0,10);
		// Initial machine roll and delay. HandleManVsMachine draws new ones before each machine
		// turn.
		mRandomNumber = Random.Range (1,10);
		mSleep = Random.Range (1f,4f);
		GameObject.Find ("first_Image").GetComponent<Animator> ().enabled = true;
		if (ToggleButtonHandler.mCurrentActiveMode == ToggleButtonHandler.EActiveModes.EManVsMachineMode) {
			GameObject.Find ("change_turn").GetComponent<Text> ().text = "COMPUTER'S TURN";
		}
		GetCoinCordinates ();
		mTimeEnumerator = TimerStart ();
	}
	
	/// <summary>
	/// Runs Escape, then keeps mIsBackHandled set for half a second so a held key does not fire on
	/// every frame.
	/// </summary>
	IEnumerator HandleEscape () {
		Escape ();
		yield return new WaitForSeconds (0.5f);
		mIsBackHandled = false;
	}

	void Escape () {
		mIsBackHandled = true;
		// With no dialog open, back pauses the game. Because && binds tighter than ||, the next
		// branch reads (no score submit and no help and (names or target dialog open)) || option
		// dialog open, so an open option dialog alone always leaves the scene.
		if (!GamePlay.mPlayersNameDialog.activeSelf && !GamePlay.mHelpPopup.activeSelf && !TargetDialogHandler.mDialogTargetLevelInstance.activeSelf && !OptionDialogHandler.mDialogOptionLevelInstance.activeSelf) {
			HandleGamePause ();
		} else if (!SubmitScoreHandler.getInstance().activeSelf && !GamePlay.mHelpPopup.activeSelf && (GamePlay.mPlayersNameDialog.activeSelf || TargetDialogHandler.mDialogTargetLevelInstance.activeSelf) || OptionDialogHandler.mDialogOptionLevelInstance.activeSelf) {

			Application.LoadLevel ("spinner_selection_scene");
		} else if (GamePlay.mHelpPopup.activeSelf) {
			GamePlay.mHelpPopup.SetActive (false);
		}
	}
	
	void Update () {
		// The back key is checked before the play gate and returns at once, so no gameplay step
		// runs on a frame where back is held.
		if (Input.GetKey (KeyCode.Escape)) {
			if (!mIsBackHandled)
				StartCoroutine (HandleEscape ());
			return;
		}
		if (!mIsUpdateEntry) {
			return;
		}
		switch (ToggleButtonHandler.mCurrentActiveMode) {
		case ToggleButtonHandler.EActiveModes.EClassicMode:
			HandleClassic ();
			break;

		case ToggleButtonHandler.EActiveModes.ETimeMode:
			HandleTime ();
			break;

		case ToggleButtonHandler.EActiveModes.EManVsMachineMode:
			HandleManVsMachine ();
			break;

		case ToggleButtonHandler.EActiveModes.EDoublePlayMode:
			HandleDoublePlayer ();
			break;
		}
		// Rotating by Vector3.back turns the spinner in negative z by mSpeed degrees per frame, so
		// the spin rate follows the frame rate. The event sound is re-pitched each frame to
		// mSpeed/mMaxSpeed, for example 14/21 ≈ 0.67, but only while background music plays.
		if (mIsSpinnerRotate) {
			transform.Rotate(Vector3.back * mSpeed);
			if (GameObject.Find ("AudioSourceBackgroundMusic").GetComponent<BackgroundMusicHandler>().IsPlaying ())
				GameObject.Find ("AudioSourceForEvents").GetComponent<AudioPlayerHandler> ().changePitchAndPlay (mSpeed/mMaxSpeed, 0, false);
		}
	}
	
	/// <summary>
	/// Maps the CoinHandler's active coin number to a screen quadrant, with y counted down from the
	/// top to match the flipped arrow y: 1 top-left, 2 top-right, 3 bottom-left, 4 bottom-right.
	/// Any other value leaves the previous bounds in place.
	/// </summary>
	void GetCoinCordinates () {
		int currentActiveCoin = GameObject.Find ("GamePlayCanvas").gameObject.GetComponent<CoinHandler> ().IsCoinActive ();
		if (currentActiveCoin == 1) { 
			x1 = 0;
			x2 = mScreenW/2;
			y1 = 0;
			// Screen.height is an int, so this halves with integer division: a height of 1081
			// gives 540, while the float width keeps its fraction.
			y2 = Screen.height/2;
		} else if (currentActiveCoin == 2) {
			x1 = mScreenW/2;
			x2 = mScreenW;     
			y1 = 0;
			y2 = Screen.height/2;
		} else if (currentActiveCoin == 3) {
			x1 = 0;
			x2 = mScreenW/2;
			y1 = Screen.height/2;
			y2 = Screen.height;
		} else if (currentActiveCoin == 4) {
			x1 = mScreenW/2;
			x2 = mScreenW;
			y1 = Screen.height/2;
			y2 = Screen.height;
		}
	}

	/// <summary>
	/// The human branch runs on every frame while it waits, reloading both turn images and the
	/// label each time. Any touch outside the right strip is accepted without a phase check.
	/// </summary>
	void HandleManVsMachine () {
		if (mIsFirstPlayer) {
			ChangePlayerTurnImage ("first_Image", "second_Image", "playGame/man_machine/man_green", "playGame/man_machine/computer_red", true, false);
			GameObject.Find ("change_turn").GetComponent<Text> ().text = "YOUR TURN";
			if (Input.touchCount > 0) {
				Touch touch = Input.GetTouch(0);
				mTouchPosX = touch.position.x;
				// Integer percent: on a 1000-pixel-wide screen the limit is 920, so touches in the
				// rightmost 8 percent are ignored and the spinner keeps turning.
				if (mTouchPosX > ((92 * Screen.width) / 100)) {
					return;
				}
				mIsFirstPlayer = false;
				mIsSecondPlayerTurn = false;
				GameObject.Find ("AudioSourceForEvents").GetComponent<AudioPlayerHandler> ().StopMusic ();
				mIsSpinnerRotate = false;
				mArrowPosX = GameObject.Find ("arrow_image").transform.position.x;
				// The arrow y is flipped so that 0 is the top edge, matching the quadrant tests in
				// the point methods.
				mArrowPosY = Screen.height - GameObject.Find ("arrow_image").transform.position.y;
				GiveFirstPlayerPoints ();
			}
		} else if (mIsSecondPlayer) {
			mIsSecondPlayer = false;
			mIsSecondPlayerTurn = true;
			ChangePlayerTurnImage ("first_Image", "second_Image", "playGame/man_machine/man_red", "playGame/man_machine/computer_green", false, true);
			GameObject.Find ("change_turn").GetComponent<Text> ().text = "COMPUTER'S TURN";
			GetCoinCordinates ();
			mRandomNumber = Random.Range (1,10);
			mSleep = Random.Range (2f,4f);
			Debug.Log ("Sleep: "+mSleep+" Random: "+mRandomNumber);
			Debug.Log ("This is Machine");
			if (mRandomNumber <= mMachineIntelligentNo) {
				mStartSecondIEnumerator = ArrowPosition (x1, x2, y1, y2, false);
				StartCoroutine (mStartSecondIEnumerator);
			} else if (mRandomNumber > mMachineIntelligentNo && mRandomNumber <= 10) {
				mStartSecondIEnumerator = ArrowPosition (x1, x2, y1, y2, true);
				StartCoroutine (mStartSecondIEnumerator);
			}
		}
		// Checked every frame whatever the turn state. The finishing handlers clear
		// mIsUpdateEntry, so Update stops calling this on later frames.
		if (IsLevelPass ()) {
			StartCoroutine (HandleGameComplete ());
		} else if (IsGameOver ()) {
			HandleGameOver ();
		}
	}
	
	/// <summary>
	/// Simulates the machine's stop. After waiting mSleep seconds, it samples the arrow every 0.1
	/// seconds and stops the spin once the arrow is inside the quadrant (aWinOrLoss true) or
	/// outside it (false), then scores the final position as the second player. The parameters
	/// shadow the quadrant fields.
	/// </summary>
	IEnumerator ArrowPosition (float x1, float x2, float y1, float y2, bool aWinOrLoss) {
		bool result = false;
		count = 1;
		yield return new WaitForSeconds (mSleep);
		while (!result) {
			// While the target dialog is showing, it waits without sampling or counting, so a
			// pause does not use up the sample budget.
			if (TargetDialogHandler.GetInstance ().IsVisible ()) {

				yield return new WaitForSeconds (0.5f);
				continue;
			}
			mArrowPosX = GameObject.Find ("arrow_image").transform.position.x;
			mArrowPosY = Screen.height - GameObject.Find ("arrow_image").transform.position.y;
			count++;
			if (x1 < mArrowPosX && x2 > mArrowPosX && y1 < mArrowPosY && y2 > mArrowPosY && aWinOrLoss == true) {
				mIsSpinnerRotate = false;
				GameObject.Find ("AudioSourceForEvents").GetComponent<AudioPlayerHandler> ().StopMusic ();
				Debug.Log ("Greater");
				result = true;
				
			} else if (!(x1 < mArrowPosX && x2 > mArrowPosX && y1 < mArrowPosY && y2 > mArrowPosY) && aWinOrLoss == false) {
				mIsSpinnerRotate = false;
				GameObject.Find ("AudioSourceForEvents").GetComponent<AudioPlayerHandler> ().StopMusic ();
				Debug.Log ("Lesser");
				result = true;
			}
			yield return new WaitForSeconds (0.1f);
			// count starts at 1 and rises before each test, so the twelfth sample makes it 13 and
			// ends the loop. That is at most about 1.2 seconds of searching after the sleep.
			if (count > 12) {
				result = true;
			}
		}
		mArrowPosX = GameObject.Find ("arrow_image").transform.position.x;
		mArrowPosY = Screen.height - GameObject.Find ("arrow_image").transform.position.y;
		GiveSecondPlayerPoints ();
	}
	
	/// <summary>
	/// Shows whose turn it is, then handles a touch for whichever player flag is set. Both flags
	/// are false while a coroutine is handing over the turn, so touches are ignored then.
	/// </summary>
	void HandleDoublePlayer () {
		if (mIsFirstPlayer) {
			ChangePlayerTurnImage ("first_Image", "second_Image", "playGame/man_machine/man_green", "playGame/man_machine/man_red", true, false);
			GameObject.Find ("change_turn").GetComponent<Text> ().text = GamePlay.mFirstPlayerName + "'S TURN";
			mIsSecondPlayerTurn = false;
		} else if (mIsSecondPlayer) {
			ChangePlayerTurnImage ("first_Image", "second_Image", "playGame/man_machine/man_red", "playGame/man_machine/man_green", false, true);
			GameObject.Find ("change_turn").GetComponent<Text> ().text = GamePlay.mSecondPlayerName + "'S TURN";
			mIsSecondPlayerTurn = true;
		}
		if ((mIsFirstPlayer || mIsSecondPlayer) && Input.touchCount > 0) {
			Touch touch = Input.GetTouch(0);
			mTouchPosX = touch.position.x;
			if (mTouchPosX > ((92 * Screen.width) / 100)) {
				return;
			}
			// Any accepted touch stops the spin and samples the arrow, but points are awarded only
			// on the frame the touch begins, and the turn flag is cleared there.
			GameObject.Find ("AudioSourceForEvents").GetComponent<AudioPlayerHandler> ().StopMusic ();
			mIsSpinnerRotate = false;
			mArrowPosX = GameObject.Find ("arrow_image").transform.position.x;
			mArrowPosY = Screen.height - GameObject.Find ("arrow_image").transform.position.y;
			if (Input.GetTouch (0).phase == TouchPhase.Began) {
				if (mIsFirstPlayer) {
					mIsFirstPlayer = false;
					Debug.Log ("First");
					GiveFirstPlayerPoints ();
				} else if (mIsSecondPlayer) {
					mIsSecondPlayer = false;
					GiveSecondPlayerPoints ();
					Debug.Log ("Second");
				}
			}
		}
		if (IsLevelPass ()) {
			StartCoroutine (HandleGameComplete ());
		} else if (IsGameOver ()) {
			HandleGameOver ();
		}
	}

	/// <summary>
	/// Single-player timed mode: one accepted touch stops the spin and scores it. The countdown
	/// runs separately in TimerStart.
	/// </summary>
	void HandleTime () {
		if (mIsFirstPlayer) {
			if (Input.touchCount > 0) {
				Touch touch = Input.GetTouch(0);
				mTouchPosX = touch.position.x;
				if (mTouchPosX > ((92 * Screen.width) / 100))
					return;
				mArrowPosX = GameObject.Find ("arrow_image").transform.position.x;
				mArrowPosY = Screen.height - GameObject.Find ("arrow_image").transform.position.y;
				mIsFirstPlayer = false;
				mIsSpinnerRotate = false;
				GiveFirstPlayerPoints ();
			}
		} 
		if (IsLevelPass ()) {
			StartCoroutine (HandleGameComplete ());
		} else if (IsGameOver ()) {
			HandleGameOver ();
		}
	}

	/// <summary>
	/// Single-player classic mode, with no timer. Each accepted touch uses a life in
	/// GiveFirstPlayerPoints.
	/// </summary>
	void HandleClassic () {
		if (mIsFirstPlayer) {
			if (Input.touchCount > 0) {
				Touch touch = Input.GetTouch(0);
				mTouchPosX = touch.position.x;
				if (mTouchPosX > ((92 * Screen.width) / 100))
					return;
				mArrowPosX = GameObject.Find ("arrow_image").transform.position.x;
				mArrowPosY = Screen.height - GameObject.Find ("arrow_image").transform.position.y;
				mIsFirstPlayer = false;
				mIsSpinnerRotate = false;
				GiveFirstPlayerPoints ();
			}
		} 
		if (IsLevelPass ()) {
			// HandleGameComplete also clears this flag before its first yield, which runs inside
			// StartCoroutine, so completion starts once in every mode.
			mIsUpdateEntry = false;
			StartCoroutine (HandleGameComplete ());
		} else if (IsGameOver ()) {
			HandleGameOver ();
		}
	}
	
	/// <summary>
	/// Awards a coin to the first player. It updates the "NN/NN" label, waits 0.5 seconds, swaps
	/// the coin, then after another 0.5 seconds hands the turn over by mode and lets the spinner
	/// turn again.
	/// </summary>
	IEnumerator IncrementFirstPlayerCoins () {
		// mSessionCount counts only first-player hits and is passed to the classic and timed score
		// dialogs.
		mSessionCount++;
		mFirstCoinCount += COIN_INCREMENT_VALUE;
		// Pads single digits, so 7 of 10 displays as "07/10".
		string currentCoin = mFirstCoinCount.ToString ().Length == 1 ? "0"+mFirstCoinCount : ""+mFirstCoinCount;
		string targetCoin  = mTargetCoins.ToString().Length == 1 ? "0"+mTargetCoins : ""+mTargetCoins;
		GameObject.Find ("first_coin_text").GetComponent<Text> ().text = currentCoin+"/"+targetCoin;
		HandleOneShotSound (1);
		yield return new WaitForSeconds (0.5f);
		GameObject.Find ("GamePlayCanvas").gameObject.GetComponent<CoinHandler>().HideCoins();
		GameObject.Find ("GamePlayCanvas").gameObject.GetComponent<CoinHandler>().ShowCoin();
		if (ToggleButtonHandler.mCurrentActiveMode == ToggleButtonHandler.EActiveModes.EManVsMachineMode) {
			ChangePlayerTurnImage ("first_Image", "second_Image", "playGame/man_machine/man_red", "playGame/man_machine/computer_green", false, true);
			GameObject.Find ("change_turn").GetComponent<Text> ().text = "COMPUTER'S TURN";
			yield return new WaitForSeconds (0.5f);
			mIsSecondPlayer = true;
		} else if (ToggleButtonHandler.mCurrentActiveMode == ToggleButtonHandler.EActiveModes.EDoublePlayMode) {
			ChangePlayerTurnImage ("first_Image", "second_Image", "playGame/man_machine/man_red", "playGame/man_machine/man_green", false, true);
			GameObject.Find ("change_turn").GetComponent<Text> ().text = GamePlay.mSecondPlayerName + "'S TURN";
			yield return new WaitForSeconds (0.5f);
			mIsSecondPlayer = true;
		} else {
			yield return new WaitForSeconds (0.5f);
			mIsFirstPlayer = true;
		}
		mIsSpinnerRotate = true;
	}
	
	/// <summary>
	/// Awards a coin to the second player or the machine. Its label is updated only in the
	/// two-player modes, and control goes back to the first player after the same half-second
	/// delays.
	/// </summary>
	IEnumerator IncrementSecondPlayerCoins () {
		mSecondCoinCount += COIN_INCREMENT_VALUE;
		string currentCoin = mSecondCoinCount.ToString ().Length == 1 ? "0"+mSecondCoinCount : ""+mSecondCoinCount;
		string targetCoin  = mTargetCoins.ToString().Length == 1 ? "0"+mTargetCoins : ""+mTargetCoins;
		if (ToggleButtonHandler.mCurrentActiveMode == ToggleButtonHandler.EActiveModes.EManVsMachineMode ||
		    ToggleButtonHandler.mCurrentActiveMode == ToggleButtonHandler.EActiveModes.EDoublePlayMode) {
			GameObject.Find ("second_coin_text").GetComponent<Text> ().text = currentCoin+"/"+targetCoin;
		}
		HandleOneShotSound (1);
		yield return new WaitForSeconds (0.5f);
		GameObject.Find ("GamePlayCanvas").gameObject.GetComponent<CoinHandler>().HideCoins();
		GameObject.Find ("GamePlayCanvas").gameObject.GetComponent<CoinHandler>().ShowCoin();
		if (ToggleButtonHandler.mCurrentActiveMode == ToggleButtonHandler.EActiveModes.EManVsMachineMode) {
			ChangePlayerTurnImage ("first_Image", "second_Image", "playGame/man_machine/man_green", "playGame/man_machine/computer_red", true, false);
			GameObject.Find ("change_turn").GetComponent<Text> ().text = "YOUR TURN";
			yield return new WaitForSeconds (0.5f);
			mIsFirstPlayer = true;
		}
		if (ToggleButtonHandler.mCurrentActiveMode == ToggleButtonHandler.EActiveModes.EDoublePlayMode) {
			ChangePlayerTurnImage ("first_Image", "second_Image", "playGame/man_machine/man_green", "playGame/man_machine/man_red", true, false);
			GameObject.Find ("change_turn").GetComponent<Text> ().text = GamePlay.mFirstPlayerName + "'S TURN";
			yield return new WaitForSeconds (0.5f);
			mIsFirstPlayer = true;
		}
		mIsSpinnerRotate = true;
	}
	
	/// <summary>
	/// Handles a miss. It plays the miss sound, swaps the coin, and gives the next turn to the side
	/// that did not just spin, using mIsSecondPlayerTurn. Single-player modes simply wait for the
	/// first player again.
	/// </summary>
	IEnumerator RefreshCoin () {
		HandleOneShotSound (2);
		yield return new WaitForSeconds (0.5f);
		GameObject.Find ("GamePlayCanvas").gameObject.GetComponent<CoinHandler>().HideCoins();
		GameObject.Find ("GamePlayCanvas").gameObject.GetComponent<CoinHandler>().ShowCoin();
		if (ToggleButtonHandler.mCurrentActiveMode == ToggleButtonHandler.EActiveModes.EManVsMachineMode) {
			if (mIsSecondPlayerTurn) {
				ChangePlayerTurnImage ("first_Image", "second_Image", "playGame/man_machine/man_green", "playGame/man_machine/computer_red", true, false);
				yield return new WaitForSeconds (0.5f);
				mIsFirstPlayer = true;
			} else {
				ChangePlayerTurnImage ("first_Image", "second_Image", "playGame/man_machine/man_red", "playGame/man_machine/computer_green", false, true);
				yield return new WaitForSeconds (0.5f);
				mIsSecondPlayer = true;
			}
		} else if (ToggleButtonHandler.mCurrentActiveMode == ToggleButtonHandler.EActiveModes.EDoublePlayMode) {
			if (mIsSecondPlayerTurn) {
				ChangePlayerTurnImage ("first_Image", "second_Image", "playGame/man_machine/man_green", "playGame/man_machine/man_red", true, false);
				GameObject.Find ("change_turn").GetComponent<Text> ().text = GamePlay.mFirstPlayerName + "'S TURN";
				yield return new WaitForSeconds (0.5f);
				mIsFirstPlayer = true;
			} else {
				ChangePlayerTurnImage ("first_Image", "second_Image", "playGame/man_machine/man_red", "playGame/man_machine/man_green", false, true);
				GameObject.Find ("change_turn").GetComponent<Text> ().text = GamePlay.mSecondPlayerName + "'S TURN";
				yield return new WaitForSeconds (0.5f);
				mIsSecondPlayer = true;
			}
		} else {
			yield return new WaitForSeconds (0.5f);
			mIsFirstPlayer = true;
		}
		mIsSpinnerRotate = true;
	}
	
	/// <summary>
	/// In classic and timed modes, every scored spin uses a life, shown as used/allowed, for
	/// example "3/9". IsGameOver compares this count with the mode's life total.
	/// </summary>
	void GiveFirstPlayerPoints () {
		if (ToggleButtonHandler.mCurrentActiveMode == ToggleButtonHandler.EActiveModes.EClassicMode) {
			mLifeCount ++;
			GameObject.Find ("second_coin_text").GetComponent<Text> ().text = mLifeCount+"/"+GamePlay.GetClassicLife ();
		} else if (ToggleButtonHandler.mCurrentActiveMode == ToggleButtonHandler.EActiveModes.ETimeMode) {
			mLifeCount ++;
			GameObject.Find ("second_coin_text").GetComponent<Text> ().text = mLifeCount+"/"+GamePlay.GetTimeLife ();
		}
		// A hit needs the arrow strictly inside the quadrant whose number matches
		// CoinHandler.mCoinRandomNumber. For W=1000 and H=800, a flipped arrow at (300,200) is in
		// quadrant 1, so it scores only when the coin number is 1; a point exactly on a half line
		// counts as a miss.
		if (mArrowPosX > 0 && mArrowPosX < (mScreenW/2) && mArrowPosY > 0 && mArrowPosY < (Screen.height/2) && CoinHandler.mCoinRandomNumber == 1) {
			StartCoroutine (IncrementFirstPlayerCoins ());
		} else if (mArrowPosX > (mScreenW/2) && mArrowPosX < mScreenW && mArrowPosY > 0 && mArrowPosY < (mScreenH/2) && CoinHandler.mCoinRandomNumber == 2) {
			StartCoroutine (IncrementFirstPlayerCoins ());
		} else if (mArrowPosX > 0 && mArrowPosX < (mScreenW/2) && mArrowPosY > (mScreenH/2) && mArrowPosY < (mScreenH) && CoinHandler.mCoinRandomNumber == 3) {
			StartCoroutine (IncrementFirstPlayerCoins ());
		} else if (mArrowPosX > (mScreenW/2) && mArrowPosX < (mScreenW) && mArrowPosY > (mScreenH/2) && mArrowPosY < mScreenH && CoinHandler.mCoinRandomNumber == 4) {
			StartCoroutine (IncrementFirstPlayerCoins ());
		} else {
			StartCoroutine (RefreshCoin ());
		}
		mTouchPosX = 0;
	}
	
	/// <summary>
	/// Same quadrant test as for the first player, without using lives; a miss goes through
	/// RefreshCoin.
	/// </summary>
	private void GiveSecondPlayerPoints (){
		if (mArrowPosX > 0 && mArrowPosX < (mScreenW/2) && mArrowPosY > 0 && mArrowPosY < (mScreenH/2) && CoinHandler.mCoinRandomNumber == 1) {
			StartCoroutine (IncrementSecondPlayerCoins ());
		} else if (mArrowPosX > (mScreenW/2) && mArrowPosX < (mScreenW) && mArrowPosY > 0 && mArrowPosY < (mScreenH/2) && CoinHandler.mCoinRandomNumber == 2) {
			StartCoroutine (IncrementSecondPlayerCoins ());
		} else if (mArrowPosX > 0 && mArrowPosX < (mScreenW/2) && mArrowPosY > (mScreenH/2) && mArrowPosY < (mScreenH) && CoinHandler.mCoinRandomNumber == 3) {
			StartCoroutine (IncrementSecondPlayerCoins ());
		} else if (mArrowPosX > (mScreenW/2) && mArrowPosX < (mScreenW) && mArrowPosY > (mScreenH/2) && mArrowPosY < mScreenH && CoinHandler.mCoinRandomNumber == 4) {
			StartCoroutine (IncrementSecondPlayerCoins ());
		} else {
			StartCoroutine (RefreshCoin ());
		}
	}
	
	/// <summary>
	/// Sets both turn sprites and animates the active player's portrait. The animators toggled are
	/// always those of first_Image and second_Image, whatever names are passed.
	/// </summary>
	private void ChangePlayerTurnImage (string aFirstImage, string aSecondImage, string aFirstResource, string aSecondResource, bool aFirstAnimate, bool aSecondAnimate) {
		changeImage (aFirstImage, aFirstResource);
		changeImage (aSecondImage, aSecondResource);
		GameObject.Find ("first_Image").GetComponent <Animator> ().enabled = aFirstAnimate;
		GameObject.Find ("second_Image").GetComponent <Animator> ().enabled = aSecondAnimate;
	}

	/// <summary>
	/// Freezes play. It clears the gates, resets the spinner angle, hides coins, stops the
	/// countdown in timed modes and opens the target dialog set up for resuming.
	/// mTargetTimeInSeconds keeps the remaining time, so a later StartTimer continues from it.
	/// </summary>
	void HandleGamePause () {
		mIsPause = true;
		mIsUpdateEntry = false;
		mIsSpinnerRotate = false;
		GameObject.Find("spinner_Image").GetComponent<RectTransform>().transform.eulerAngles = new Vector3 (0, 0, 0);
		GameObject.Find ("AudioSourceForEvents").GetComponent<AudioPlayerHandler> ().StopMusic ();
		GameObject.Find ("GamePlayCanvas").gameObject.GetComponent<CoinHandler>().HideCoins ();
		if (ToggleButtonHandler.mCurrentActiveMode != ToggleButtonHandler.EActiveModes.EClassicMode) {
			mCurrentTime = mTargetTimeInSeconds;
			GameObject.Find ("spinner_Image").GetComponent<HandleGameLevel> ().StopTimer ();
		}
		TargetDialogHandler.mDialogTargetScriptHandler.ShowDialogTarget ("Game Paused", "Game Pause");
		if (!TargetDialogHandler.mDialogTargetScriptHandler.mButtonResumeReplay.activeSelf)
			TargetDialogHandler.mDialogTargetScriptHandler.mButtonResumeReplay.SetActive (true);
		if (!TargetDialogHandler.mDialogTargetScriptHandler.mButtonPlay.activeSelf)
			TargetDialogHandler.mDialogTargetScriptHandler.mButtonPlay.SetActive (true);
		if (TargetDialogHandler.mDialogTargetScriptHandler.mButtonSecondPlay.activeSelf)
			TargetDialogHandler.mDialogTargetScriptHandler.mButtonSecondPlay.SetActive (false);
		StopBgSound ();
	}

	/// <summary>
	/// Ends a lost round: it refreshes top scores, stops the timer and spin, and shows a message.
	/// The dialog's animation callback then shows the final dialog.
	/// </summary>
	void HandleGameOver () {

		SubmitScoreHandler.mGameCode = GamePlay.mScoreMode;
		GameObject.Find ("Main Camera").GetComponent<TopScorerFetcher>().RefreshScore ();
		mLevelComp = false;
		Debug.Log ("Game Over Here");
		if (ToggleButtonHandler.mCurrentActiveMode != ToggleButtonHandler.EActiveModes.EClassicMode) {
			GameObject.Find ("spinner_Image").GetComponent<HandleGameLevel> ().StopTimer ();
		}
		mIsSpinnerRotate = false;
		mIsPause = true;
		mIsUpdateEntry = false;
		HandleOneShotSound (4);
		GameObject.Find("spinner_Image").GetComponent<RectTransform>().transform.eulerAngles = new Vector3 (0, 0, 0);
		GameObject.Find ("GamePlayCanvas").gameObject.GetComponent<CoinHandler>().HideCoins ();
		// Machine mode with time left means the computer reached the target first ("YOU LOST").
		// Any non-classic mode at -1 means time ran out. Classic, and timed mode out of lives,
		// fall through to "GAME OVER".
		if (ToggleButtonHandler.mCurrentActiveMode == ToggleButtonHandler.EActiveModes.EManVsMachineMode && mTargetTimeInSeconds != -1) {
			GameOverMsgDialog.GetInstance ().ShowGameOverMsg ("YOU LOST");
		} else if (ToggleButtonHandler.mCurrentActiveMode != ToggleButtonHandler.EActiveModes.EClassicMode && mTargetTimeInSeconds == -1) {
			GameOverMsgDialog.GetInstance ().ShowGameOverMsg ("TIME OVER");
		} else {
			GameOverMsgDialog.GetInstance ().ShowGameOverMsg ("GAME OVER");
		}
		// The handler removes itself when it runs. Removing a newly created delegate works because
		// delegates compare equal by target and method.
		GameOverMsgDialog.mAnimationCompletedDelegate += new GameOverMsgDialog.AnimationCompletedDelgate(AnimationCompletedDelgateForGOver);
	}

	/// <summary>
	/// Shows the mode's game-over score dialog and then zeroes both coin counts. In machine mode,
	/// when the computer reached the target, it shows the dialog again titled "Game Over" instead
	/// of "Time Over".
	/// </summary>
	public void AnimationCompletedDelgateForGOver () {
		GameOverMsgDialog.mAnimationCompletedDelegate -= new GameOverMsgDialog.AnimationCompletedDelgate(AnimationCompletedDelgateForGOver);
		GameOverMsgDialog.HideDialog ();
		StopBgSound ();
		if (ToggleButtonHandler.mCurrentActiveMode == ToggleButtonHandler.EActiveModes.EDoublePlayMode) {
			OptionDialogHandler.mDialogOptionScriptHandler.ShowGameOverDialog (GamePlay.mFirstPlayerName + "'s Best", GamePlay.mSecondPlayerName + "'s Best", "Time Over", GamePlay.GetDoubleCoin (), mFirstCoinCount, 0, mTargetTimeInSeconds, "", "", mSecondCoinCount+"");
		} else if (ToggleButtonHandler.mCurrentActiveMode == ToggleButtonHandler.EActiveModes.EManVsMachineMode) {
					OptionDialogHandler.mDialogOptionScriptHandler.ShowGameOverDialog ("Your Best", "Computer's Best", "Time Over", GamePlay.GetManVsMachineCoin(), mFirstCoinCount, 0, mTargetTimeInSeconds, "", "", mSecondCoinCount+"");
			
		} else if (ToggleButtonHandler.mCurrentActiveMode == ToggleButtonHandler.EActiveModes.ETimeMode) {
			OptionDialogHandler.mDialogOptionScriptHandler.ShowGameOverDialog ("Local Score", "Global Score", "Game Over", GamePlay.GetTimeCoin(), mFirstCoinCount, mSessionCount, 0, TopScorerFetcher.mGlobaltopScorerName, TopScorerFetcher.mGlobaltopCountryName, TopScorerFetcher.mGlobaltopScore);
		} else if (ToggleButtonHandler.mCurrentActiveMode == ToggleButtonHandler.EActiveModes.EClassicMode) {
			OptionDialogHandler.mDialogOptionScriptHandler.ShowGameOverDialog ("Local Score", "Global Score", "Game Over", GamePlay.GetClassicCoin(), mFirstCoinCount, mSessionCount, 0, TopScorerFetcher.mGlobaltopScorerName, TopScorerFetcher.mGlobaltopCountryName, TopScorerFetcher.mGlobaltopScore);
		}
		if (mSecondCoinCount == mTargetCoins && ToggleButtonHandler.mCurrentActiveMode == ToggleButtonHandler.EActiveModes.EManVsMachineMode) {
			OptionDialogHandler.mDialogOptionScriptHandler.ShowGameOverDialog ("Your Best", "Computer's Best", "Game Over", GamePlay.GetManVsMachineCoin(), mFirstCoinCount, 0, mTargetTimeInSeconds, "", "", mSecondCoinCount+"");
		}
		mFirstCoinCount = 0;
		mSecondCoinCount = 0;
		GameObject.Find ("GamePlayCanvas").gameObject.GetComponent<CoinHandler>().HideCoins();
	}
	
	/// <summary>
	/// Event sounds play only while background music is on. This class passes 1 for a hit, 2 for a
	/// miss, 3 for completion and 4 for game over.
	/// </summary>
	void HandleOneShotSound (int aMusicNo) {
		if (GameObject.Find ("AudioSourceBackgroundMusic").GetComponent<BackgroundMusicHandler>().IsPlaying ()) {
			GameObject.Find ("AudioSourceForEvents").GetComponent<AudioPlayerHandler> ().StopMusic ();
			GameObject.Find ("AudioSourceForEvents").GetComponent<AudioPlayerHandler> ().PlayOneShotAudio (aMusicNo);
		}
	}
	
	private void StopBgSound () {
			mMusicHandler.StopBackgroundMusic();
	}

	/// <summary>
	/// Ends a won round. Everything before the yield runs inside the StartCoroutine call, including
	/// clearing mIsUpdateEntry. The win message names the first player whenever the first count is
	/// at the target, even if the second is too.
	/// </summary>
	IEnumerator HandleGameComplete () {
		mLevelComp = true;
		SubmitScoreHandler.mGameCode = GamePlay.mScoreMode;
		GameObject.Find ("Main Camera").GetComponent<TopScorerFetcher>().RefreshScore ();
		if (ToggleButtonHandler.mCurrentActiveMode != ToggleButtonHandler.EActiveModes.EClassicMode) {
			GameObject.Find ("spinner_Image").GetComponent<HandleGameLevel> ().StopTimer ();
		}
		HandleOneShotSound (3);
		mIsPause = true;
		mIsSpinnerRotate = false;
		mIsUpdateEntry = false;
		GameObject.Find ("GamePlayCanvas").gameObject.GetComponent<CoinHandler>().HideCoins ();
		if (mFirstCoinCount == mTargetCoins) {
			if (ToggleButtonHandler.mCurrentActiveMode == ToggleButtonHandler.EActiveModes.EManVsMachineMode) {
				GameOverMsgDialog.GetInstance ().ShowGameOverMsg ("YOU WIN");
				GameOverMsgDialog.mAnimationCompletedDelegate += new GameOverMsgDialog.AnimationCompletedDelgate(AnimationComplete);
			} else if (ToggleButtonHandler.mCurrentActiveMode == ToggleButtonHandler.EActiveModes.EDoublePlayMode) {
				GameOverMsgDialog.GetInstance ().ShowGameOverMsg (GamePlay.mFirstPlayerName + " WIN");
				GameOverMsgDialog.mAnimationCompletedDelegate += new GameOverMsgDialog.AnimationCompletedDelgate(AnimationComplete);
			} else {
				GameOverMsgDialog.GetInstance ().ShowGameOverMsg ("YOU WIN");
				GameOverMsgDialog.mAnimationCompletedDelegate += new GameOverMsgDialog.AnimationCompletedDelgate(AnimationComplete);
			}
		} else if (mSecondCoinCount == mTargetCoins && ToggleButtonHandler.mCurrentActiveMode == ToggleButtonHandler.EActiveModes.EDoublePlayMode) {
			GameOverMsgDialog.GetInstance ().ShowGameOverMsg (GamePlay.mSecondPlayerName + " WIN");
			GameOverMsgDialog.mAnimationCompletedDelegate += new GameOverMsgDialog.AnimationCompletedDelgate(AnimationComplete);
		}
		// After a short yield, the background music is stopped and the coins are hidden again.
		yield return new WaitForSeconds (0.01f);
		StopBgSound ();
		GameObject.Find ("GamePlayCanvas").gameObject.GetComponent<CoinHandler>().HideCoins ();
	}

	/// <summary>
	/// Shows the level-complete dialog for the winner and mode, then raises the saved targets
	/// through UpdateLevelValue. It zeroes both counts and resets the spinner for the next level.
	/// </summary>
	private void showDialogs () {
		if (mFirstCoinCount == mTargetCoins) {
			if (ToggleButtonHandler.mCurrentActiveMode == ToggleButtonHandler.EActiveModes.EManVsMachineMode) {
				OptionDialogHandler.mDialogOptionScriptHandler.ShowLevelCompleteDialog ("Your Best", "Computer's Best", GamePlay.GetManVsMachineCoin(),mFirstCoinCount, 0, mTargetTimeInSeconds, "", "", mSecondCoinCount+"");
			} else if (ToggleButtonHandler.mCurrentActiveMode == ToggleButtonHandler.EActiveModes.EDoublePlayMode) {
				OptionDialogHandler.mDialogOptionScriptHandler.ShowLevelCompleteDialog (GamePlay.mFirstPlayerName + "'s Best", GamePlay.mSecondPlayerName + "'s Best", GamePlay.GetDoubleCoin(), mFirstCoinCount, 0, mTargetTimeInSeconds, "", "", mSecondCoinCount+"");
			} else if (ToggleButtonHandler.mCurrentActiveMode == ToggleButtonHandler.EActiveModes.EClassicMode) {
				OptionDialogHandler.mDialogOptionScriptHandler.ShowLevelCompleteDialog ("Local Score", "Global Score", GamePlay.GetClassicCoin(), mFirstCoinCount, mSessionCount, 0, TopScorerFetcher.mGlobaltopScorerName, TopScorerFetcher.mGlobaltopCountryName, TopScorerFetcher.mGlobaltopScore);
			} else if (ToggleButtonHandler.mCurrentActiveMode == ToggleButtonHandler.EActiveModes.ETimeMode) {
				OptionDialogHandler.mDialogOptionScriptHandler.ShowLevelCompleteDialog ("Local Score", "Global Score", GamePlay.GetTimeCoin(), mFirstCoinCount, mSessionCount, 0, TopScorerFetcher.mGlobaltopScorerName, TopScorerFetcher.mGlobaltopCountryName, TopScorerFetcher.mGlobaltopScore);
			}
		} else if (mSecondCoinCount == mTargetCoins && ToggleButtonHandler.mCurrentActiveMode == ToggleButtonHandler.EActiveModes.EDoublePlayMode) {
			OptionDialogHandler.mDialogOptionScriptHandler.ShowLevelCompleteDialog (GamePlay.mFirstPlayerName + "'s Best", GamePlay.mSecondPlayerName + "'s Best", GamePlay.GetDoubleCoin(), mFirstCoinCount, 0, mTargetTimeInSeconds, "", "", mSecondCoinCount+"");
		} 
		UpdateLevelValue ();
		mFirstCoinCount = 0;
		mSecondCoinCount = 0;
		mIsSpinnerRotate = false;
		GameObject.Find ("GamePlayCanvas").gameObject.GetComponent<CoinHandler>().HideCoins ();
		GameObject.Find("spinner_Image").GetComponent<RectTransform>().transform.eulerAngles = new Vector3 (0, 0, 0);
		
	}

	/// <summary>
	/// Called when the win message finishes. It unsubscribes and hides the message, and the
	/// mLevelComp check makes the dialogs open once.
	/// </summary>
	public void AnimationComplete () {
		GameOverMsgDialog.mAnimationCompletedDelegate -= new GameOverMsgDialog.AnimationCompletedDelgate(AnimationComplete);
		GameOverMsgDialog.HideDialog ();
		if (mLevelComp) {
			mLevelComp = false;
			showDialogs ();
		}
	}
	
	/// <summary>
	/// The win rules. In machine mode, the first player must reach the target while the computer
	/// has not. In two-player mode, either or both players reaching it wins. Timed mode also needs
	/// the timer not expired. The life tests accept every value, so only coins and time decide.
	/// </summary>
	private bool IsLevelPass () {
		if (ToggleButtonHandler.mCurrentActiveMode == ToggleButtonHandler.EActiveModes.EManVsMachineMode) {
			if (mFirstCoinCount == mTargetCoins && mSecondCoinCount != mTargetCoins && mTargetTimeInSeconds >= 0) {
				return true;
			}
			return false;
		} else if (ToggleButtonHandler.mCurrentActiveMode == ToggleButtonHandler.EActiveModes.EDoublePlayMode) {
			if (mFirstCoinCount == mTargetCoins && mSecondCoinCount == mTargetCoins && mTargetTimeInSeconds >= 0) {
				return true;
			} else if (mFirstCoinCount == mTargetCoins && mSecondCoinCount != mTargetCoins && mTargetTimeInSeconds >= 0) {
				return true;
			} else if (mFirstCoinCount != mTargetCoins && mSecondCoinCount == mTargetCoins && mTargetTimeInSeconds >= 0) {
				return true;
			}
			return false;
		} else if (ToggleButtonHandler.mCurrentActiveMode == ToggleButtonHandler.EActiveModes.ETimeMode) {
			if (mFirstCoinCount == mTargetCoins && mTargetTimeInSeconds >= 0) {
				if (mLifeCount == GamePlay.GetClassicLife() || mLifeCount != GamePlay.GetClassicLife()) {
					return true;
				}
			}
			return false;
		}
		if (mFirstCoinCount == mTargetCoins) {
			if (mLifeCount == GamePlay.GetClassicLife() || mLifeCount != GamePlay.GetClassicLife()) {
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Evaluated only after IsLevelPass fails, so reaching the target on the last life still counts
	/// as a win. The losing conditions depend on the mode.
	/// </summary>
	private bool IsGameOver () {
		if (ToggleButtonHandler.mCurrentActiveMode == ToggleButtonHandler.EActiveModes.EManVsMachineMode) {
			if (mFirstCoinCount != mTargetCoins && mSecondCoinCount != mTargetCoins && mTargetTimeInSeconds == -1) {
				return true;
			} else if (mFirstCoinCount != mTargetCoins && mSecondCoinCount == mTargetCoins && mTargetTimeInSeconds >= 0) {
				return true;
			} else if (mFirstCoinCount != mTargetCoins && mSecondCoinCount == mTargetCoins && mTargetTimeInSeconds == -1) {
				return true;
			}
			return false;
		} else if (ToggleButtonHandler.mCurrentActiveMode == ToggleButtonHandler.EActiveModes.EDoublePlayMode) {
			if (mFirstCoinCount != mTargetCoins && mSecondCoinCount != mTargetCoins && mTargetTimeInSeconds == -1) {
				return true;
			}
			return false;
		} else if (ToggleButtonHandler.mCurrentActiveMode == ToggleButtonHandler.EActiveModes.ETimeMode) {
			// && binds tighter than ||, and the last clause accepts every value. So this is true
			// when all lives are used, or when time expired without the target.
			if (mLifeCount == GamePlay.GetTimeLife () || (mFirstCoinCount != mTargetCoins && mTargetTimeInSeconds == -1) && (mLifeCount == GamePlay.GetTimeLife () || mLifeCount != GamePlay.GetTimeLife())) {
				return true;
			}
			return false;
		}
		// Classic mode ends when the life count equals the allowed lives without the target having
		// been reached.
		if (mFirstCoinCount != mTargetCoins && mLifeCount == GamePlay.GetClassicLife ()) {
			return true;
		}
		return false;
	}
	
	public void UpdateLevelValue () {
		if (ToggleButtonHandler.mCurrentActiveMode == ToggleButtonHandler.EActiveModes.EClassicMode) {
			SetClassicValue ();
		} else if (ToggleButtonHandler.mCurrentActiveMode == ToggleButtonHandler.EActiveModes.ETimeMode) {
			SetTimeValue ();
		} else if (ToggleButtonHandler.mCurrentActiveMode == ToggleButtonHandler.EActiveModes.EManVsMachineMode) {
			SetManVsMachineValue ();
		} else if (ToggleButtonHandler.mCurrentActiveMode == ToggleButtonHandler.EActiveModes.EDoublePlayMode) {
			SetDoubleValue ();
		}
	}
	
	/// <summary>
	/// Fixed steps 4→6 coins with 9 lives, 6→8/12 and 8→10/15. Beyond that, coins grow by an
	/// integer 20 percent and lives become 1.5 times the old target: for 10, coins become
	/// 10+200/100=12 and lives 10+5=15.
	/// </summary>
	private void SetClassicValue () {
		int tempTarget = GamePlay.GetClassicCoin ();
		if (tempTarget == 4) {
			GamePlay.SetClassicCoin (6);
			GamePlay.SetClassicLife (9);
		} else if (tempTarget == 6) {
			GamePlay.SetClassicCoin (8);
			GamePlay.SetClassicLife (12);
		} else if (tempTarget == 8) {
			GamePlay.SetClassicCoin (10);
			GamePlay.SetClassicLife (15);
		} else {
			GamePlay.SetClassicCoin (tempTarget + ((tempTarget*20)/100));
			GamePlay.SetClassicLife (tempTarget + (tempTarget/2));
		}
		mTargetCoins = GamePlay.GetClassicCoin ();
	}
	
	/// <summary>
	/// Steps are keyed on the time: 10→20 s with 4 coins and 6 lives, 20→30/6/9, 30→40/8/12.
	/// Otherwise time and coins grow by an integer 25 percent and lives are 1.5 times the old
	/// coins: 40 s and 8 coins become 50 s, 10 coins and 12 lives.
	/// </summary>
	private void SetTimeValue () {
		int tempTargetCoin     = GamePlay.GetTimeCoin ();
		int tempTargetTime     = GamePlay.GetTimeTime ();
		if (tempTargetTime == 10) {
			GamePlay.SetTimeTime (20);
			GamePlay.SetTimeCoin (4);
			GamePlay.SetTimeLife (6);
		} else if (tempTargetTime == 20) {
			GamePlay.SetTimeTime (30);
			GamePlay.SetTimeCoin (6);
			GamePlay.SetTimeLife (9);
		} else if (tempTargetTime == 30) {
			GamePlay.SetTimeTime (40);
			GamePlay.SetTimeCoin (8);
			GamePlay.SetTimeLife (12);
		} else {
			GamePlay.SetTimeTime (tempTargetTime + ((tempTargetTime*25)/100));
			GamePlay.SetTimeCoin (tempTargetCoin + ((tempTargetCoin*25)/100));	
			GamePlay.SetTimeLife (tempTargetCoin + (tempTargetCoin/2));	
		}
		mTargetCoins = GamePlay.GetTimeCoin ();
		mTargetTimeInSeconds = GamePlay.GetTimeTime ();
		mCurrentTime = mTargetTimeInSeconds;
	}
	
	/// <summary>
	/// Time steps 20→30 s with 3 coins, 30→40 with 4, 40→50 with 5. Otherwise both grow by an
	/// integer 25 percent: 50 s and 5 coins become 62 s and 6 coins, and a coin target under 4
	/// would not grow because 25 percent rounds to 0.
	/// </summary>
	private void SetManVsMachineValue () {
		int tempTargetCoin = GamePlay.GetManVsMachineCoin ();
		int tempTargetTime = GamePlay.GetManVsMachineTime ();
		if (tempTargetTime == 20) {
			GamePlay.SetManVsMachineTime (30);
			GamePlay.SetManVsMachineCoin (3);
		} else if (tempTargetTime == 30) {
			GamePlay.SetManVsMachineTime (40);
			GamePlay.SetManVsMachineCoin (4);
		} else if (tempTargetTime == 40) {
			GamePlay.SetManVsMachineTime (50);
			GamePlay.SetManVsMachineCoin (5);
		} else {
			GamePlay.SetManVsMachineTime (tempTargetTime + ((tempTargetTime*25)/100));
			GamePlay.SetManVsMachineCoin (tempTargetCoin + ((tempTargetCoin*25)/100));	
		}
		mTargetCoins = GamePlay.GetManVsMachineCoin ();
		mTargetTimeInSeconds = GamePlay.GetManVsMachineTime ();
		mCurrentTime = mTargetTimeInSeconds;
	}
	
	/// <summary>
	/// Same progression as machine mode, applied to the two-player targets.
	/// </summary>
	private void SetDoubleValue () {
		int tempTargetCoin = GamePlay.GetDoubleCoin ();
		int tempTargetTime = GamePlay.GetDoubleTime ();
		if (tempTargetTime == 20) {
			GamePlay.SetDoubleTime (30);
			GamePlay.SetDoubleCoin (3);
		} else if (tempTargetTime == 30) {
			GamePlay.SetDoubleTime (40);
			GamePlay.SetDoubleCoin (4);
		} else if (tempTargetTime == 40) {
			GamePlay.SetDoubleTime (50);
			GamePlay.SetDoubleCoin (5);
		} else {
			GamePlay.SetDoubleTime (tempTargetTime + ((tempTargetTime*25)/100));
			GamePlay.SetDoubleCoin (tempTargetCoin + ((tempTargetCoin*25)/100));	
		}
		mTargetCoins = GamePlay.GetDoubleCoin ();
		mTargetTimeInSeconds = GamePlay.GetDoubleTime ();
		mCurrentTime = mTargetTimeInSeconds;
	}

	/// <summary>
	/// Loads the texture and builds a new full-size sprite with a centred pivot on every call. If
	/// the resource does not load as a Texture2D, texture is null and reading texture.width throws.
	/// </summary>
	private void changeImage (string aGameObjName, string aResorceName) {
		Texture2D texture = Resources.Load (aResorceName) as Texture2D;
		Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
		GameObject.Find (aGameObjName).GetComponent<Image>().sprite = sprite;
	}
	
	/// <summary>
	/// Counts down once a second, showing the value before decrementing it, so after "00:00:00" the
	/// value becomes -1 and the loop ends. For example, 75 displays as "00:01:15". It waits without
	/// counting while the target dialog is visible.
	/// </summary>
	public IEnumerator TimerStart () {
		while (mTargetTimeInSeconds >= 0) {
			if (TargetDialogHandler.GetInstance ().IsVisible ()) {
				yield return new WaitForSeconds (0.5f);
				continue;
			}
			int minute = mTargetTimeInSeconds/60;
			mSeconds = mTargetTimeInSeconds%60;
			string min = minute.ToString().Length == 1 ? "0"+minute : ""+minute;
			string sec = mSeconds.ToString().Length == 1 ? "0"+mSeconds : ""+mSeconds;
			GameObject.Find ("timer_text").GetComponent<Text> ().text = "00:"+min+":"+sec;
			--mTargetTimeInSeconds;
			yield return new WaitForSeconds (1);
		}
	}

	/// <summary>
	/// Creates a fresh enumerator each time, so the countdown resumes from the current
	/// mTargetTimeInSeconds.
	/// </summary>
	public void StartTimer () {
		mTimeEnumerator = TimerStart ();
		StartCoroutine (mTimeEnumerator);
	}
	
	public void StopTimer () {
		if (mTargetTimeInSeconds >= -1)
			StopCoroutine (mTimeEnumerator);
	}
	
	/// <summary>
	/// Truncates the slider value to an int and restarts the rotation. Speeds in the bands 10–13,
	/// 14–17 and 18–22 are saved and recoloured; other values still change the spin rate but are
	/// neither saved nor recoloured.
	/// </summary>
	public void ChangeSpinnerSpeed () {
		mIsSpinnerRotate = true;
		mSpeed = (int)(GameObject.Find("SpeedSlider").GetComponent<Slider>().value);
		if (mSpeed >= 10 && mSpeed <= 13) {
			GamePlay.SetSpinnerSpeed (mSpeed);
			GameObject.Find ("BackgroundSliderColor").GetComponent<Image> ().color = new Color (0,0,1);
			GameObject.Find ("Fill").GetComponent<Image> ().color = new Color32 (255,200,200,255);
		} else if (mSpeed >= 14 && mSpeed <= 17) {
			GamePlay.SetSpinnerSpeed (mSpeed);
			GameObject.Find ("BackgroundSliderColor").GetComponent<Image> ().color = new Color (0,1,0);
			GameObject.Find ("Fill").GetComponent<Image> ().color = new Color32 (255,100,100,255);
		} else if (mSpeed >= 18 && mSpeed <= 22) {
			GamePlay.SetSpinnerSpeed (mSpeed);
			GameObject.Find ("BackgroundSliderColor").GetComponent<Image> ().color = new Color (1,0,0);
			GameObject.Find ("Fill").GetComponent<Image> ().color = new Color32 (255,0,0,255);
		}
	}
}
