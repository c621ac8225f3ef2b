/*
 * Runs the target popup. The first Start or GetInstance call finds PlayTargetPopupCanvas and its
 * three buttons by name, stores them through static fields, and Start then hides the canvas.
 * ShowDialogTarget reactivates it, leaves only the second Play button visible and writes the title
 * and content text. Clicks come back as an id on _mDialogTargetEvent.
 */
using UnityEngine;

public class TargetDialogHandler : MonoBehaviour {

    public delegate void DialogEvent(int aId);
    public event DialogEvent _mDialogTargetEvent;

    public const int BUTTON_PLAY = 4;


    /// <summary>
    /// Although public, these fields are overwritten by InitializeTargetDialog with GameObject.Find
    /// results.
    /// </summary>
    public GameObject mButtonSecondPlay;
    public GameObject mButtonPlay;
    public GameObject mButtonResumeReplay;
    public static GameObject mDialogTargetLevelInstance = null;
    private int mSetCoinToReplay;

    public static TargetDialogHandler mDialogTargetScriptHandler;

    // Use this for initialization
    void Start () {
        if (mDialogTargetLevelInstance == null)
        {
            InitializeTargetDialog();
        }
        // Hiding follows the lookup because GameObject.Find cannot reach objects inside an
        // inactive canvas.
        mDialogTargetLevelInstance.SetActive(false);
	}

    public static TargetDialogHandler GetInstance()
    {
        if (mDialogTargetLevelInstance == null)
        {
            InitializeTargetDialog();
        }
        return mDialogTargetScriptHandler;
    }

    private static void InitializeTargetDialog()
    {
        mDialogTargetLevelInstance = GameObject.Find("PlayTargetPopupCanvas");
        mDialogTargetScriptHandler = mDialogTargetLevelInstance.GetComponent<TargetDialogHandler>();
        mDialogTargetScriptHandler.mButtonSecondPlay = GameObject.Find("SecondPlayButton");
        mDialogTargetScriptHandler.mButtonPlay = GameObject.Find("ResumePlayButton");
        mDialogTargetScriptHandler.mButtonResumeReplay = GameObject.Find("ResumeReplayButton");
    }

    public void HideDialogTarget()
    {
        if (IsVisible())
        {
            mDialogTargetLevelInstance.SetActive(false);
        }
    }

    public bool IsVisible()
    {
        if (mDialogTargetLevelInstance != null)
        {
            return mDialogTargetLevelInstance.activeSelf;
        }
        return false;
    }

    public void ShowDialogTarget(string aContent, string aTitle)
    {
        if (mDialogTargetLevelInstance == null)
        {
            InitializeTargetDialog();
        }
        // Activated first so the Find calls for the text objects below can reach them.
        mDialogTargetLevelInstance.SetActive(true);
        // Each button is toggled only when its state differs, which leaves Second Play as the
        // single visible choice.
        if (mButtonResumeReplay.activeSelf)
        {
            mButtonResumeReplay.SetActive(false);
        }
        if (mButtonPlay.activeSelf)
        {
            mButtonPlay.SetActive(false);
        }
        if (!mButtonSecondPlay.activeSelf)
        {
            mButtonSecondPlay.SetActive(true);
        }
        GameObject.Find("ResumeText").GetComponent<UnityEngine.UI.Text>().text = aTitle;
        GameObject.Find("ShowTargettext").GetComponent<UnityEngine.UI.Text>().text = aContent;
    }

    public void ButtonClicked(int aId)
    {
        // Raised only when a listener is attached, so a click with none does nothing.
        if( _mDialogTargetEvent != null)
        {
            _mDialogTargetEvent(aId);
        }
    }
    // Update is called once per frame
    void Update () {
	}
}
