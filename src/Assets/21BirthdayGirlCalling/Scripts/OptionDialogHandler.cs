/*
 * Runs the end-of-level popup. The first Start or GetInstance call finds the PlayOptionPopupCanvas
 * object by name, keeps it and its handler in static fields and grabs four buttons, and Start then
 * hides the canvas. The show methods later reactivate the canvas, choose which buttons appear and
 * write title and score text into named Text objects. Button presses come back through
 * ButtonClicked as an integer id raised on _mDialogOptionEvent. GameObject.Find skips inactive
 * objects, so the lookup has to happen while the canvas is still active.
 */
using UnityEngine;

public class OptionDialogHandler : MonoBehaviour {

    /// <summary>
    /// Listeners receive the id passed to ButtonClicked, such as one of the BUTTON_ constants
    /// below.
    /// </summary>
    public delegate void DialogEvent(int aId);
    public event DialogEvent _mDialogOptionEvent;
    
    public const int BUTTON_SUBMITT = 1;
    public const int BUTTON_NEXT_LEVEL = 2;
    public const int BUTTON_REPLAY = 3;


    private GameObject mButtonNextLevel;
    private GameObject mSubmittButton;
    private GameObject mBackButton;
    private GameObject mCancelButton;
    public static GameObject mResumeButton;
    public static bool mIsStopGame = false;
    public static GameObject mDialogOptionLevelInstance;
    private int mSetCoinToReplay;

    public static OptionDialogHandler mDialogOptionScriptHandler;

    // Use this for initialization
    void Start () {
        // Unity's null check also treats a destroyed object as null, so after a scene reload the
        // lookup runs again instead of reusing stale references.
        if (mDialogOptionLevelInstance == null)
        {
            InitializeOptioinDialog();
        }
        // Hiding comes after the lookup because GameObject.Find cannot reach objects inside an
        // inactive canvas.
        mDialogOptionLevelInstance.SetActive(false);
	}

    public static OptionDialogHandler GetInstance()
    {
        if (mDialogOptionLevelInstance == null)
        {
            InitializeOptioinDialog();
        }
        return mDialogOptionScriptHandler;
    }

    private static void InitializeOptioinDialog()
    {
        mDialogOptionLevelInstance = GameObject.Find("PlayOptionPopupCanvas");
        // The handler used afterwards is the component on the found canvas, and its button fields
        // are filled here through that reference.
        mDialogOptionScriptHandler = mDialogOptionLevelInstance.GetComponent<OptionDialogHandler>();
        mDialogOptionScriptHandler.mButtonNextLevel = GameObject.Find("NextLevelButton");
        mDialogOptionScriptHandler.mSubmittButton = GameObject.Find("SubmittButton");
        mDialogOptionScriptHandler.mBackButton = GameObject.Find("BackButton");
        mDialogOptionScriptHandler.mCancelButton = GameObject.Find("CancelButton");
    }

    public void HideOptionDialog()
    {
        if (IsVisible())
        {
            mDialogOptionLevelInstance.SetActive(false);
        }
    }

    public bool IsVisible()
    {
        if (mDialogOptionLevelInstance != null)
        {
            return mDialogOptionLevelInstance.activeSelf;
        }
        return false;
    }

    public void ShowGameOverDialog(string aFirstTitle, string aSecondTitle, string aTitle, int aBestScore, int aCurrentScore, int aSessionScore, int aTime,
        string aGlobalName, string aCountryName, string aGlobalScore)
    {
        // Game over passes false, so the Next Level button is hidden, and it uses the caller's
        // title.
        DialogHandler(false,aTitle,aFirstTitle, aSecondTitle, aBestScore, aCurrentScore, aSessionScore, aTime, aGlobalName, aCountryName, aGlobalScore);
    }

    public void ShowLevelCompleteDialog(string aFirstTitle, string aSecondTitle, int aBestScore, int aCurrentScore, int aSessionScore, int aTime, string aGlobalName,
        string aCountryName, string aGlobalScore)
    {

        // Passing true shows the Next Level button, and the title text is fixed.
        DialogHandler(true, "Level Complete", aFirstTitle,aSecondTitle, aBestScore, aCurrentScore, aSessionScore, aTime, aGlobalName, aCountryName, aGlobalScore);
    }

    private void DialogHandler(bool aButton, string aTitle, string aFirstTitle, string aSecondTitle, int aBestScore, int aCurrentScore, int aSessionScore, int aTime, string aGlobalName,
        string aCountryName, string aGlobalScore)
    { 
        int temTime = aTime;
        // One second is added before formatting, so an input of 74 becomes 75 and splits into 1
        // minute and 15 seconds.
        aTime = aTime + 1;
        // The canvas is activated before the text lookups below, since GameObject.Find only
        // returns active objects.
        mDialogOptionLevelInstance.SetActive(true);
        mButtonNextLevel.SetActive(aButton);
        int remainder = aTime % 60, quotient = aTime / 60;
        // Single-digit values get a leading zero, so 1 becomes 01 and 15 stays 15, which gives
        // Time: 00:01:15 in the example.
        string szQuotient = quotient.ToString().Length == 1 ? '0' + quotient.ToString() : string.Empty + quotient.ToString();
        string szRemainder = remainder.ToString().Length == 1 ? '0' + remainder.ToString() : string.Empty + remainder.ToString();
        GameObject.Find("GameOverText").GetComponent<UnityEngine.UI.Text>().text = aTitle;

        GameObject.Find("FirstScoretextTitle").GetComponent<UnityEngine.UI.Text>().text = aFirstTitle;
        GameObject.Find("SecondScoretextTitle").GetComponent<UnityEngine.UI.Text>().text = aSecondTitle;

        // The original time picks the layout. Zero shows Cancel and Submit with coin and
        // global-score lines, and any other value shows Back with coin and time lines.
        if (temTime == 0)
        {
            mCancelButton.SetActive(true);
            mBackButton.SetActive(false);
            mSubmittButton.SetActive(true);
            GameObject.Find("FirstScoretext").GetComponent<UnityEngine.UI.Text>().text = "Current Coins: " + aCurrentScore + "\nSession Score: " + aSessionScore + "\nTotal Coins: " + aBestScore;
            GameObject.Find("SecondScoretext").GetComponent<UnityEngine.UI.Text>().text = "Name: " + aGlobalName + "\nCountry Name: " + aCountryName + "\nGlobal Score: " + aGlobalScore;


        }
        else
        {
            mCancelButton.SetActive(false);
            mBackButton.SetActive(true);
            mSubmittButton.SetActive(false);
            GameObject.Find("FirstScoretext").GetComponent<UnityEngine.UI.Text>().text = "Total Coins: " + aBestScore + "\nCurrent Coins: " + aCurrentScore + "\nTime: 00:" + szQuotient + ":" + szRemainder;

            GameObject.Find("SecondScoretext").GetComponent<UnityEngine.UI.Text>().text = "Total Coins: " + aBestScore + "\nCurrent Coins: " + aGlobalScore + "\nTime: 00:" + szQuotient + ":" + szRemainder;
        }
    }
    public void SetVisiblity( bool aStatus)
    {
        // Assumes the canvas was already found by Start or GetInstance.
        mDialogOptionLevelInstance.SetActive(aStatus);
    }
    public void ButtonClicked(int aId)
    {
        // Raising only when someone has subscribed keeps a click with no listener from throwing.
        if (_mDialogOptionEvent != null)
        {
            _mDialogOptionEvent(aId);
        }
    }
    // Update is called once per frame
    void Update () {
	}
}
