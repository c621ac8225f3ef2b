/*
 * Relays ElnonorStartExitDlgHandler's sound and exit dialog events to this class's own static
 * events as yes or no answers. Awake removes each handler before adding it, so a second Awake does
 * not double the relay. Exit listeners are one-shot: each answer goes to the listeners present at
 * that moment, which are then dropped.
 */
using UnityEngine;

public class EntryExitDialogHandler : MonoBehaviour 
{
	public static bool mIsSoundEnable = false;
	public static GameObject mGameObjectStatic;

	public delegate void ButtonsClickedDelegate(EEntryExitEvent aEvent);
	public static event ButtonsClickedDelegate _OnEntryButtonClickEvent;
	public static event ButtonsClickedDelegate _OnExitButtonClickEvent;

	public enum EEntryExitEvent
	{
		EButtonYes,
		EButtonNo,
		EShowingDlg,
		EAdsClicked
	}

	void Awake () 
	{
		mGameObjectStatic = gameObject;
		ElnonorStartExitDlgHandler.mSoundDialogEvent -= SoundDialogEvent;
		ElnonorStartExitDlgHandler.mSoundDialogEvent += SoundDialogEvent;
		ElnonorStartExitDlgHandler.mExitDialogEvent -= ExitDialogEvent;
		ElnonorStartExitDlgHandler.mExitDialogEvent += ExitDialogEvent;
	}

	public static bool IsDialogVisible()
	{
		return ElnonorStartExitDlgHandler.mEntryExitDialog != null && ElnonorStartExitDlgHandler.mEntryExitDialog.activeSelf;
	}

	public void ShowExitDialog()
	{
		if(_OnExitButtonClickEvent != null)
		{
			_OnExitButtonClickEvent(EEntryExitEvent.EShowingDlg);
		}
		GetComponent<ElnonorStartExitDlgHandler>().showExitAds();
	}

	private static void SoundDialogEvent(ElnonorStartExitDlgHandler.EAudioEvents aEvent)
	{
		// A dialog-exit sound event is not relayed; ESoundOn becomes yes and any other event
		// becomes no.
		if(aEvent == ElnonorStartExitDlgHandler.EAudioEvents.EDialogExit || _OnEntryButtonClickEvent == null)
		{
			return;
		}
		_OnEntryButtonClickEvent(aEvent == ElnonorStartExitDlgHandler.EAudioEvents.ESoundOn ? EEntryExitEvent.EButtonYes : EEntryExitEvent.EButtonNo);
	}

	private static void ExitDialogEvent(bool aStatus)
	{
		ButtonsClickedDelegate lListeners = _OnExitButtonClickEvent;
		// The field is cleared before the call, so a listener that subscribes again while it runs
		// stays registered for the next answer.
		_OnExitButtonClickEvent = null;
		if(lListeners != null)
		{
			lListeners(aStatus ? EEntryExitEvent.EButtonYes : EEntryExitEvent.EButtonNo);
		}
	}
}
