// The game's scenes, built as Unity would load them: each object that the scripts find by name or tag,
// with its components, children, inspector fields and button wiring. The order of creation is the order of Start.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Scene name to builder method, stored in Engine.mScenes. Host.Start calls this before it loads
/// "splash". A scene name missing from this table is not built: Engine's EndOfFrame logs an error
/// for it.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Host uses these for the resolution and for a bare "tap", which hits the centre (240, 400).
	/// The coin and spinner positions in BuildGamePlay are derived from them too.
	/// </summary>
	public const int SCREEN_WIDTH = 480;
	public const int SCREEN_HEIGHT = 800;
	/// <summary>
	/// The arrow sits 150 units along the spinner's local y axis, as a child of the spinner.
	/// </summary>
	public const float ARROW_LENGTH = 150f;

	/// <summary>
	/// Object name to the last object made with that name in the current scene. A repeated name
	/// replaces the earlier entry: after BuildMainMenu, "PlayerScore" gives the tenth row's text.
	/// </summary>
	private static readonly Dictionary<string, GameObject> mMade = new Dictionary<string, GameObject> ();

	public static void Register ()
	{
		// The keys must match the names the scripts load and the one Host.Start loads first. A key
		// missing here means that scene cannot load.
		Engine.mScenes["splash"] = BuildSplash;
		Engine.mScenes["main_menu"] = BuildMainMenu;
		Engine.mScenes["spinner_selection_scene"] = BuildSpinnerSelection;
		Engine.mScenes["game_play"] = BuildGamePlay;
	}

	public static void BuildSplash ()
	{
		// EndOfFrame destroys the old scene's root objects before it calls a builder. Clearing
		// here keeps Made from returning those objects, and also from returning kept objects made
		// by an earlier build.
		mMade.Clear ();
		GameObject lAds = Make ("ElnonorAdsHandler", null, typeof (RequestElnonorAdsFull));
		// Sets the handler's next scene to the registered name of the main menu.
		lAds.GetComponent<RequestElnonorAdsFull> ()._mNextScreen = "main_menu";
		GameObject lLoader = Make ("textureloadertag", null, typeof (TextureLoader));
		// Make sets no tag, so the tag is set here for lookups by tag.
		lLoader.tag = "textureloadertag";
		Make ("LanguageLoader", null, typeof (LanguageLoader), typeof (PaidFileHandler));
		Make ("AudioSourceBackgroundMusic", null, typeof (AudioSource), typeof (BackgroundMusicHandler))
			.GetComponent<BackgroundMusicHandler> ()._AudioClips = Clips ("menu_music", "game_music");
		Make ("OneShotAudioPlayer", null, typeof (AudioSource), typeof (OneShotAudioPlayer))
			.GetComponent<OneShotAudioPlayer> ()._AudioClips = Clips ("tick", "click");
		Make ("loadingImage", null, typeof (Image));
	}

	public static void BuildMainMenu ()
	{
		mMade.Clear ();
		Transform lCanvas = Make ("MainMenuCanvas", null, typeof (MainMenuButtonsHandler)).transform;
		MainMenuButtonsHandler lMenu = lCanvas.GetComponent<MainMenuButtonsHandler> ();
		string[] lButtons = { "PlayButton", "soundButton", "ScoreButton", "ShareButton", "FacebookButton", "RateUsButton", "HelpButton" };
		for (int i = 0; i < lButtons.Length; i++) {
			int lId = i + 1;
			// lId is copied on each pass so that every lambda captures its own number: PlayButton
			// gives 1 and HelpButton gives 7. Capturing the shared loop variable i would make
			// every button send 7. The label drops "Button", so PlayButton shows "Play".
			MakeButton (lButtons[i], lCanvas, lButtons[i].Replace ("Button", ""), () => lMenu.ButtonClicked (lId));
		}
		MakeButton ("LanguageSelector", lCanvas, null, LanguageSelectionDlg.showCountryListDialog);
		Transform lHelp = Make ("HelpCanvas", lCanvas, typeof (Image)).transform;
		MakeText ("HelpText", lHelp, "Tap the screen to stop the spinner when its arrow points at the coin.");
		// Both back buttons, this one and NoteBackButton, send 8 to the same handler.
		MakeButton ("HelpBackButton", lHelp, "Back", () => lMenu.ButtonClicked (8));
		Transform lNote = Make ("NoteCanvas", lCanvas, typeof (Image)).transform;
		MakeText ("NoteText", lNote, "Note: unlock new spinners by collecting coins.");
		MakeButton ("NoteBackButton", lNote, "Back", () => lMenu.ButtonClicked (8));

		// Both dialog scripts share this object. EntryExitDialogHandler.ShowExitDialog calls
		// GetComponent<ElnonorStartExitDlgHandler> on its own object, and that returns null if
		// they are split.
		Transform lDialog = Make ("ElnonorExitEntryDialog", null, typeof (ElnonorStartExitDlgHandler), typeof (EntryExitDialogHandler), typeof (Image)).transform;
		ElnonorStartExitDlgHandler lDialogHandler = lDialog.GetComponent<ElnonorStartExitDlgHandler> ();
		MakeText ("EntryExitDlgText", lDialog, "");
		// The ad picture is a button with no label and sends 1; yes sends 2 and no sends 3.
		GameObject lPicture = MakeButton ("elnonor_ads_image", lDialog, null, () => lDialogHandler.buttonClicked (1));
		lPicture.tag = "elnonor_ads_image_tag";
		MakeButton ("elnonor_dialog_yes", lDialog, "Yes", () => lDialogHandler.buttonClicked (2));
		MakeButton ("elnonor_dialog_no", lDialog, "No", () => lDialogHandler.buttonClicked (3));

		Transform lBoard = Make ("LeaderBoardDlg", null, typeof (ScoreModuleHandler), typeof (Image)).transform;
		ScoreModuleHandler lScores = lBoard.GetComponent<ScoreModuleHandler> ();
		MakeButton ("ClassicMode", lBoard, "Classic", () => lScores.ButtonHandler (1));
		MakeButton ("TimeMode", lBoard, "Time", () => lScores.ButtonHandler (2));
		// Rows 1 to 10 each get children with the same three names. Only GameObject.Find or Made
		// on the row itself tells them apart.
		for (int i = 1; i <= 10; i++) {
			Transform lRow = Make ("ScoreBoardPlayer" + i, lBoard, typeof (Image)).transform;
			MakeText ("PlayerScore", lRow, "");
			MakeText ("PlayerCountry", lRow, "");
			Make ("CountryFlag", lRow, typeof (Image));
		}

		Transform lLanguages = Make ("LanguageSelectDialog", null, typeof (LanguageSelectionDlg), typeof (Image)).transform;
		LanguageSelectionDlg lLanguageDialog = lLanguages.GetComponent<LanguageSelectionDlg> ();
		Transform lContent = Make ("LanguagePanelContent", lLanguages).transform;
		string[] lNames = { "English", "French", "Dutch", "Portuguese", "Spanish", "Polish", "Russian", "German", "Romanian", "Turkish", "Danish" };
		for (int i = 0; i < lNames.Length; i++) {
			// The index is zero-based and copied on each pass: English is 0, Dutch 2, Danish 10.
			int lIndex = i;
			MakeButton ("Language" + lNames[i], lContent, lNames[i], () => lLanguageDialog.languageSelected (lIndex));
		}
		MakeButton ("LanguageCloseButton", lLanguages, "Close", lLanguageDialog.cancelDialogFromDialog);
	}

	public static void BuildSpinnerSelection ()
	{
		mMade.Clear ();
		Transform lCanvas = Make ("SpinnerSelectionCanvas", null, typeof (ToggleGroup)).transform;
		ToggleGroup lGroup = lCanvas.GetComponent<ToggleGroup> ();
		foreach (string lMode in new string[] { "ClassicToggle", "TimeToggle", "ManVsMachineToggle", "DoublePlayerToggle" }) {
			Toggle lToggle = Make (lMode, lCanvas, typeof (Toggle)).GetComponent<Toggle> ();
			// Classic starts on and the others off, so the shared group begins with exactly one
			// toggle on.
			lToggle.isOn = lMode == "ClassicToggle";
			lToggle.group = lGroup;
			MakeText ("Label", lToggle.transform, lMode.Replace ("Toggle", ""));
		}
		// The handler is added after the four toggles exist. When it is added to an active object,
		// Engine.Added runs its Awake at once, so that Awake can already find them.
		ToggleButtonHandler lHandler = lCanvas.gameObject.AddComponent<ToggleButtonHandler> ();
		string[] lOrdinals = { "Second", "Third", "Forth", "Fifth", "Sixth", "Seventh", "Eighth", "Ninth" };
		for (int i = 1; i <= 9; i++) {
			int lId = i;
			Transform lSpinner = MakeButton ("Spinner" + i, lCanvas, null, () => lHandler.SpinnerButtonClick (lId)).transform;
			// Spinner1 gets no overlay. Spinner i (2 to 9) gets ordinal i − 2 and suffix i − 1:
			// Spinner2 gets SecondSpinnerTransparentImage, PlayText1 and PlayImage1, while
			// Spinner9 gets NinthSpinnerTransparentImage and PlayText8.
			if (i == 1)
				continue;
			Make (lOrdinals[i - 2] + "SpinnerTransparentImage", lSpinner, typeof (Image));
			MakeText ("PlayText" + (i - 1), lSpinner, "Play");
			Make ("PlayImage" + (i - 1), lSpinner, typeof (Image));
		}
	}

	public static void BuildGamePlay ()
	{
		mMade.Clear ();
		Make ("Main Camera", null, typeof (TopScorerFetcher));
		Make ("AudioSourceForEvents", null, typeof (AudioSource), typeof (AudioPlayerHandler))
			.GetComponent<AudioPlayerHandler> ()._AudioClips = Clips ("spin", "coin", "miss", "win", "game_over");

		Transform lCanvas = Make ("GamePlayCanvas", null).transform;
		CoinHandler lCoins = lCanvas.gameObject.AddComponent<CoinHandler> ();
		// The local positions are (120, 600), (360, 600), (120, 200) and (360, 200).
		// Host.QuarterOf counts y from the bottom, so coin1 at y 600 is 200 from the top in the
		// left half, which is quarter 1. With the canvas at the origin, coinN lies in quarter N.
		lCoins.mCoin1 = Make ("coin1", lCanvas, typeof (Image), SCREEN_WIDTH / 4, SCREEN_HEIGHT * 3 / 4);
		lCoins.mCoin2 = Make ("coin2", lCanvas, typeof (Image), SCREEN_WIDTH * 3 / 4, SCREEN_HEIGHT * 3 / 4);
		lCoins.mCoin3 = Make ("coin3", lCanvas, typeof (Image), SCREEN_WIDTH / 4, SCREEN_HEIGHT / 4);
		lCoins.mCoin4 = Make ("coin4", lCanvas, typeof (Image), SCREEN_WIDTH * 3 / 4, SCREEN_HEIGHT / 4);
		MakeText ("first_coin_text", lCanvas, "00/00");
		MakeText ("second_coin_text", lCanvas, "00/00");
		MakeText ("timer_text", lCanvas, "00:00:00");
		MakeText ("change_turn", lCanvas, "");
		MakeText ("second_score_panel", lCanvas, "Player 2");
		MakeText ("third_score_panel", lCanvas, "Attempts");
		Make ("man_Image", lCanvas, typeof (Image));
		Make ("first_Image", lCanvas, typeof (Image), typeof (Animator));
		Make ("second_Image", lCanvas, typeof (Image), typeof (Animator));
		// At (240, 400) the spinner's centre lies on both middle lines, where QuarterOf gives 0.
		GameObject lSpinner = Make ("spinner_Image", lCanvas, typeof (Image), SCREEN_WIDTH / 2, SCREEN_HEIGHT / 2);
		HandleGameLevel lLevel = lSpinner.AddComponent<HandleGameLevel> ();
		Make ("arrow_image", lSpinner.transform, typeof (Image), 0, ARROW_LENGTH);
		Slider lSlider = Make ("SpeedSlider", lCanvas, typeof (Slider)).GetComponent<Slider> ();
		lSlider.minValue = 10;
		lSlider.maxValue = 22;
		// The listener ignores the new value and only calls ChangeSpinnerSpeed.
		lSlider.onValueChanged.AddListener (aValue => lLevel.ChangeSpinnerSpeed ());
		Make ("BackgroundSliderColor", lSlider.transform, typeof (Image));
		Make ("Fill", lSlider.transform, typeof (Image));

		// The button lambdas below capture this variable, not its value, and it is assigned only
		// at the end. A click on one of these buttons before that throws a null reference.
		GamePlay lGamePlay = null;
		Transform lHelp = Make ("HelpCanvas", null, typeof (helpCanvas), typeof (Image)).transform;
		MakeText ("HelpText", lHelp, "Tap the screen to stop the spinner when its arrow points at the coin.");
		MakeButton ("HelpBackButton", lHelp, "Back", () => lGamePlay.ButtonClicked (1));
		Transform lNames = Make ("PlayersNamePopupCanvas", null, typeof (Image)).transform;
		Make ("FirstInputField", lNames, typeof (InputField));
		Make ("SecondInputField", lNames, typeof (InputField));
		MakeButton ("PlayersNameOkButton", lNames, "OK", () => lGamePlay.ButtonClicked (4));

		Transform lTarget = Make ("PlayTargetPopupCanvas", null, typeof (TargetDialogHandler), typeof (Image)).transform;
		TargetDialogHandler lTargetHandler = lTarget.GetComponent<TargetDialogHandler> ();
		MakeText ("ResumeText", lTarget, "");
		MakeText ("ShowTargettext", lTarget, "");
		// Play and Resume both send 4, and Replay sends 3.
		MakeButton ("SecondPlayButton", lTarget, "Play", () => lTargetHandler.ButtonClicked (4));
		MakeButton ("ResumePlayButton", lTarget, "Resume", () => lTargetHandler.ButtonClicked (4));
		MakeButton ("ResumeReplayButton", lTarget, "Replay", () => lTargetHandler.ButtonClicked (3));

		Transform lOption = Make ("PlayOptionPopupCanvas", null, typeof (OptionDialogHandler), typeof (Image)).transform;
		foreach (string lText in new string[] { "GameOverText", "FirstScoretextTitle", "FirstScoretext", "SecondScoretextTitle", "SecondScoretext" })
			MakeText (lText, lOption, "");
		MakeButton ("NextLevelButton", lOption, "Next Level", () => lGamePlay.ButtonClicked (2));
		MakeButton ("ReplayButton", lOption, "Replay", () => lGamePlay.ButtonClicked (3));
		MakeButton ("SubmittButton", lOption, "Submit", () => lGamePlay.ButtonClicked (GamePlay.BUTTON_SUBMITT));
		// Cancel and Back both send 0.
		MakeButton ("CancelButton", lOption, "Cancel", () => lGamePlay.ButtonClicked (0));
		MakeButton ("BackButton", lOption, "Back", () => lGamePlay.ButtonClicked (0));

		GameObject lMessage = Make ("GameOverCanvasMsg", null, typeof (GameOverMsgDialog), typeof (Animator));
		// The event is set at 1.5 seconds, which is 45 of Engine's 1/30 s frames.
		lMessage.GetComponent<Animator> ().AddEvent (1.5f, "AnimationCompleted");
		MakeText ("Animation_Text", lMessage.transform, "");

		Transform lSubmit = Make ("SubmitScoreDlg", null, typeof (SubmitScoreHandler), typeof (Image)).transform;
		SubmitScoreHandler lSubmitHandler = lSubmit.GetComponent<SubmitScoreHandler> ();
		MakeText ("title_submit_score", lSubmit, "");
		Make ("PlayerNameFieldIf", lSubmit, typeof (InputField));
		MakeText ("Placeholder_playerName", lSubmit, "");
		Make ("ContryNameIf", lSubmit, typeof (InputField));
		MakeText ("placeholder_country_name", lSubmit, "");
		MakeButton ("CountryListButton", lSubmit, "Country", () => lSubmitHandler.buttonClicked (3));
		MakeButton ("submit_score", lSubmit, "Submit", () => lSubmitHandler.buttonClicked (1));
		MakeButton ("cancel_score", lSubmit, "Cancel", () => lSubmitHandler.buttonClicked (2));

		// Made last, after every dialog it may look up, and this assignment completes the captures
		// above.
		lGamePlay = Make ("GamePlayManager", null, typeof (GamePlay)).GetComponent<GamePlay> ();
	}

	/// <summary>
	/// Gives null for a name not made in the current scene.
	/// </summary>
	public static GameObject Made (string aName)
	{
		GameObject lObject;
		return mMade.TryGetValue (aName, out lObject) ? lObject : null;
	}

	/// <summary>
	/// Components are added in the given order after parenting. When the object is active, each
	/// one's Awake runs as it is added, so an Awake sees only the components listed before its own.
	/// </summary>
	private static GameObject Make (string aName, Transform aParent, params Type[] aComponents)
	{
		GameObject lObject = new GameObject (aName);
		if (aParent != null)
			lObject.transform.SetParent (aParent);
		foreach (Type lType in aComponents)
			lObject.AddComponent (lType);
		mMade[aName] = lObject;
		return lObject;
	}

	/// <summary>
	/// The position is set after the component's Awake, so that Awake sees the default position.
	/// </summary>
	private static GameObject Make (string aName, Transform aParent, Type aComponent, float aX, float aY)
	{
		GameObject lObject = Make (aName, aParent, aComponent);
		lObject.transform.localPosition = new Vector3 (aX, aY, 0);
		return lObject;
	}

	private static void MakeText (string aName, Transform aParent, string aText)
	{
		Make (aName, aParent, typeof (Text)).GetComponent<Text> ().text = aText;
	}

	/// <summary>
	/// The label child, named "Text", is made outside Make, so Made never returns it. Host.Show
	/// skips texts under a button, and Host.Describe reads them through GetComponentInChildren.
	/// With a null label the button shows only its name.
	/// </summary>
	private static GameObject MakeButton (string aName, Transform aParent, string aLabel, UnityAction aOnClick)
	{
		GameObject lButton = Make (aName, aParent, typeof (Image), typeof (Button));
		lButton.GetComponent<Button> ().onClick.AddListener (aOnClick);
		if (aLabel != null) {
			GameObject lLabel = new GameObject ("Text", typeof (Text));
			lLabel.transform.SetParent (lButton.transform);
			lLabel.GetComponent<Text> ().text = aLabel;
		}
		return lButton;
	}

	private static AudioClip[] Clips (params string[] aNames)
	{
		// Each clip is 44100 samples of one channel at 44100 Hz, which is a one-second mono clip.
		return Array.ConvertAll (aNames, n => AudioClip.Create (n, 44100, 1, 44100, false));
	}
}
