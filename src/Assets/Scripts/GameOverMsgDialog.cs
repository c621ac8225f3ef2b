/*
 * Game-over banner that can show an interstitial before reporting completion. Start caches the
 * "GameOverCanvasMsg" object and its component in statics, then hides it. ShowGameOverMsg reveals
 * it with a title and restarts its animation. AnimationCompleted then either shows a loaded ad and
 * waits for AdClosed, or raises mAnimationCompletedDelegate straight away.
 */
using UnityEngine;

public class GameOverMsgDialog : MonoBehaviour
{

	public delegate void AnimationCompletedDelgate ();

	public static event AnimationCompletedDelgate mAnimationCompletedDelegate;
	private static GameObject mGameObject = null;
	public static GameOverMsgDialog mInstance;

	// Use this for initialization
	void Start ()
	{

		// The lookup runs only while the static mGameObject is unset or destroyed, and
		// GameObject.Find needs the canvas to be active at that moment.
		if (mGameObject == null) {
			mGameObject = GameObject.Find ("GameOverCanvasMsg");
			mInstance = mGameObject.GetComponent<GameOverMsgDialog> ();
			mGameObject.SetActive (false);
		}
	}

	public static GameOverMsgDialog GetInstance ()
	{
		return mInstance;
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	public static bool IsVisible ()
	{
		if (mGameObject != null) {
			return mGameObject.activeSelf;
		}
		return false;
	}

	public void ShowGameOverMsg (string aTitle)
	{

		if (!mGameObject.activeSelf) {
			mGameObject.SetActive (true);

			GameObject.Find ("Animation_Text").GetComponent<UnityEngine.UI.Text> ().text = aTitle;
			mGameObject.GetComponentInChildren<Animator> ().SetTime (0);
		}
	}

	public void AdClosed ()
	{
		// Unsubscribes itself so this handler runs only once for each ad shown.
		RequestElnonorAdsFull._mClosedAd -= AdClosed;
		RequestElnonorAdsFull.mIsShowingAd = false;
		if (mAnimationCompletedDelegate != null) {
			mAnimationCompletedDelegate ();	
		}

	}
	


	public void AnimationCompleted ()
	{
		if(RequestElnonorAdsFull.GetInstance().IsAdLoaded()){
			RequestElnonorAdsFull._mClosedAd+=AdClosed;
			
			RequestElnonorAdsFull.mIsShowingAd = false;
			RequestElnonorAdsFull.GetInstance ().ShowInterstitial ();
		}else{
			
			if (mAnimationCompletedDelegate != null && !RequestElnonorAdsFull.mIsShowingAd) {
				mAnimationCompletedDelegate ();	
			}
		}
	}

	public static void HideDialog ()
	{	
		if (mGameObject.activeSelf) {
			mGameObject.SetActive (false);
		}
	}

}
