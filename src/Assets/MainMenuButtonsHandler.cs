/*
 * Controls the main menu. Start schedules the entry-dialog subscription, hides the help canvas,
 * shows the note canvas only until it has been dismissed once, and picks the sound icon from the
 * shared EntryExitDialogHandler.mIsSoundEnable flag. ButtonClicked maps integer ids from UI
 * buttons to menu actions. Update handles Escape only while no entry or exit dialog is visible: it
 * closes help first, then the leaderboard, and otherwise opens the exit dialog. Banner ads are
 * hidden while a dialog or panel covers the menu and are shown again when it closes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MainMenuButtonsHandler : MonoBehaviour 
{
	private static GameObject mHelpCanvas = null;
	private static GameObject mNoteCanvas;
	
	/// <summary>
	/// The ids must match the integers set on the buttons' click events in the scene.
	/// </summary>
	private const int PLAY_BUTTON = 1;
	private const int SOUND_BUTTON = 2;
	private const int SCORE_BUTTON = 3;
	private const int SHARE_BUTTON = 4;
	private const int FACEBOOK_BUTTON = 5;
	private const int RATE_US_BUTTON = 6;
	private const int HELP_BUTTON = 7;
	private const int BACK_BUTTON = 8;
	
	void Start () 
	{
		// RegisterEvents subscribes after 0.1 s, so entry-dialog events raised before then are not
		// received here.
		StartCoroutine(RegisterEvents());
		mHelpCanvas = GameObject.Find("HelpCanvas");
		mHelpCanvas.SetActive(false);
		mNoteCanvas = GameObject.Find("NoteCanvas");
		// NOTE_STATE 0, the default, means the note has not been dismissed, so it shows on first
		// launch.
		mNoteCanvas.SetActive(GetNoteState() == 0);

		if(EntryExitDialogHandler.mIsSoundEnable) 
		{
			ChangeIcon("soundButton", "mainMenu/VOLUME");
		} else 
		{
			ChangeIcon("soundButton", "mainMenu/SOUND_OFF");
		}
	}

	IEnumerator SpinnerRotation() 
	{
		gameObject.transform.Rotate(new Vector3(0, 0 ,5));
		yield return new WaitForSeconds(0.0001f);
	}
	
	public IEnumerator RegisterEvents()
	{
		yield return new WaitForSeconds(0.1f);
		EntryExitDialogHandler._OnEntryButtonClickEvent += new EntryExitDialogHandler.ButtonsClickedDelegate(HandleEntryDialogEvents);
	}

	public void HandleEntryDialogEvents(EntryExitDialogHandler.EEntryExitEvent aEvents)
	{
		GameObject.Find("OneShotAudioPlayer").GetComponent<OneShotAudioPlayer>().PlayOneShot(1);
		switch(aEvents)
		{
		// Sound is turned on before the check below, so the volume icon is always chosen on this
		// path.
		case EntryExitDialogHandler.EEntryExitEvent.EButtonYes:
			RequestElnonorAdsFull.GetInstance().ShowBannerAds(true);
			EntryExitDialogHandler.mIsSoundEnable = true;
			GameObject.Find("AudioSourceBackgroundMusic").GetComponent<BackgroundMusicHandler>().PlayBackgroundMusic(1, true);
			if(EntryExitDialogHandler.mIsSoundEnable) 
			{
				ChangeIcon("soundButton", "mainMenu/VOLUME");
			} else 
			{
				ChangeIcon("soundButton", "mainMenu/SOUND_OFF");
			}
			break;
		// Only the flag changes; the icon set in Start stays as it was.
		case EntryExitDialogHandler.EEntryExitEvent.EButtonNo:
			RequestElnonorAdsFull.GetInstance().ShowBannerAds(true);
			EntryExitDialogHandler.mIsSoundEnable = false;
			Debug.Log("No");
			break;
		case EntryExitDialogHandler.EEntryExitEvent.EShowingDlg:
			RequestElnonorAdsFull.GetInstance().HideBannerAd();
			break;
		case EntryExitDialogHandler.EEntryExitEvent.EAdsClicked:
			GameObject loader = GameObject.FindGameObjectWithTag("textureloadertag");
			loader.GetComponent<TextureLoader>().OpenUrlOnClick();
			break;
		}
	}

	public void HandleExitDialogsEvents(EntryExitDialogHandler.EEntryExitEvent aEvents)
	{
		GameObject.Find("OneShotAudioPlayer").GetComponent<OneShotAudioPlayer>().PlayOneShot(1);
		switch(aEvents)
		{
		case EntryExitDialogHandler.EEntryExitEvent.EButtonYes:
			Application.Quit();
			break;
		case EntryExitDialogHandler.EEntryExitEvent.EButtonNo:
			GameObject.Find("AudioSourceBackgroundMusic").GetComponent<BackgroundMusicHandler>().PlayBackgroundMusic(1, true);
			RequestElnonorAdsFull.GetInstance().ShowBannerAds(true);
			break;
		case EntryExitDialogHandler.EEntryExitEvent.EShowingDlg:
			RequestElnonorAdsFull.GetInstance().HideBannerAd();
			break;
		}
	}

	void Update() 
	{
		if(EntryExitDialogHandler.IsDialogVisible()) 
		{
			return;
		}

		if(Input.GetKeyDown(KeyCode.Escape)) 
		{
			if(mHelpCanvas.activeSelf) 
			{
				RequestElnonorAdsFull.GetInstance().ShowBannerAds();
				mHelpCanvas.SetActive(false);
			} else if(ScoreModuleHandler.mDialogLeaderBoard.activeSelf) 
			{
				ScoreModuleHandler.mDialogLeaderBoard.SetActive(false);
			} else 
			{
				// Runs only when neither help nor the leaderboard was open, so one Escape closes
				// at most one layer.
				StartCoroutine(HandleEscapeKey());
			}
		}
	}

	IEnumerator HandleEscapeKey() 
	{
		// Waits 0.3 s before stopping music and showing the exit dialog.
		yield return new WaitForSeconds(0.3f);	
		GameObject.Find("AudioSourceBackgroundMusic").GetComponent<BackgroundMusicHandler>().StopBackgroundMusic();
		// Subscribes on every pass through here, just before the exit dialog is shown.
		EntryExitDialogHandler._OnExitButtonClickEvent += new EntryExitDialogHandler.ButtonsClickedDelegate(HandleExitDialogsEvents);
		EntryExitDialogHandler.mGameObjectStatic.GetComponent<EntryExitDialogHandler>().ShowExitDialog();
	}

	private void ChangeIcon(string aGameObjectName, string aFileWithPath)
	{
		Texture2D lTexture = Resources.Load(aFileWithPath) as Texture2D;
		GameObject.Find(aGameObjectName).GetComponentInChildren<Image>().sprite = Sprite.Create(lTexture, new Rect(0, 0, lTexture.width, lTexture.height), new Vector2(0.5f, 0.5f));
	}

	public void ButtonClicked(int aButtonId) 
	{
		GameObject.Find("OneShotAudioPlayer").GetComponent<OneShotAudioPlayer>().PlayOneShot(1);
		switch(aButtonId) 
		{
		case PLAY_BUTTON:
			Application.LoadLevel("spinner_selection_scene");
			break;
		case SOUND_BUTTON:
			// Music is stopped only when sound was on, before the flag flips. PlayBackgroundMusic
			// is then called in both states.
			if(EntryExitDialogHandler.mIsSoundEnable) 
			{
				GameObject.Find("AudioSourceBackgroundMusic").GetComponent<BackgroundMusicHandler>().StopBackgroundMusic();
			}
			EntryExitDialogHandler.mIsSoundEnable = !EntryExitDialogHandler.mIsSoundEnable;
			if(EntryExitDialogHandler.mIsSoundEnable) 
			{
				ChangeIcon("soundButton", "mainMenu/VOLUME");
			} else 
			{
				ChangeIcon("soundButton", "mainMenu/SOUND_OFF");
			}
			GameObject.Find("AudioSourceBackgroundMusic").GetComponent<BackgroundMusicHandler>().PlayBackgroundMusic(1, true);
			Debug.Log("You have selected "+aButtonId);
			break;
		case SCORE_BUTTON:
			RequestElnonorAdsFull.GetInstance().HideBannerAd();
			ScoreModuleHandler.mDialogLeaderBoard.SetActive(true);
			
			// Each 1x1 texture becomes a solid-colour button sprite: green for TimeMode and white
			// for ClassicMode. This matches the "Spinner_Game_Time" board loaded next.
			Texture2D tempClassic = new Texture2D(1,1);
			Texture2D tempTimeGreen = new Texture2D(1, 1);
			tempTimeGreen.SetPixel(0,0, Color.green);
			tempTimeGreen.Apply();
			GameObject.Find("TimeMode").GetComponent<Button>().image.sprite = Sprite.Create(tempTimeGreen, new Rect(0, 0, tempTimeGreen.width, tempTimeGreen.height), new Vector2(0.5f, 0.5f));
			
			tempClassic.SetPixel(0,0, Color.white);
			tempClassic.Apply();
			GameObject.Find("ClassicMode").GetComponent<Button>().image.sprite = Sprite.Create(tempClassic  , new Rect(0, 0, tempClassic.width, tempClassic.height), new Vector2(0.5f, 0.5f));
			
			GameObject.Find("LeaderBoardDlg").GetComponent<ScoreModuleHandler>().showScoreScreen("Spinner_Game_Time");
			Debug.Log("You have selected "+aButtonId);
			break;
		case SHARE_BUTTON:
			AlertHandlerPlugin.GetInstance().shareApp(this);
			break;
		case FACEBOOK_BUTTON:
			AlertHandlerPlugin.GetInstance().OpenUrl("https://www.facebook.com/examplegamestudio/");
			Debug.Log("Yoy have selected "+aButtonId);
			break;
		case RATE_US_BUTTON:
			// Opens the store entry using the package name from the plugin.
			AlertHandlerPlugin.GetInstance().OpenUrl(AlertHandlerPlugin.GetInstance().GetPackageName());
			break;
		case HELP_BUTTON:
			RequestElnonorAdsFull.GetInstance().HideBannerAd();
			mHelpCanvas.SetActive(true);
			break;
		case BACK_BUTTON:
			// Back closes help and, the first time, dismisses the note and stores state 1 so Start
			// hides it on later launches.
			if(mHelpCanvas.activeSelf) 
			{
				mHelpCanvas.SetActive(false);
			}

			if(mNoteCanvas != null && mNoteCanvas.activeSelf) 
			{
				mNoteCanvas.SetActive(false);
				SetNoteState(1);
			}
			break;
		}
	}

	/// <summary>
	/// Only 0 and 1 are used: 0 shows the note, 1 means it was dismissed.
	/// </summary>
	void SetNoteState(int aState) 
	{
		PlayerPrefs.SetInt(Url.NOTE_STATE, aState); 
	}
	
	int GetNoteState() 
	{
		return PlayerPrefs.GetInt(Url.NOTE_STATE, 0);		
	}
}
