/*
 * Polls its own static _isLaodingScene flag and, once it is raised, hides both shared banners and
 * loads the "mainGame" scene. Start loads the progress textures, sizes a centred frame against an
 * 800x480 reference and starts a half-second counter coroutine.
 */
using UnityEngine;
using System.Collections;

public class LoadingScreen : MonoBehaviour {

	[SerializeField]
	private Texture2D _TextureBg;
	
    private Texture2D[] mProgressTexture = new Texture2D[12];

	private Rect _mRectProcessing;
	private Texture2D blackTexture;
	private int _IndexProcessing;
	
	private int _ScreenWidth;
	private int _ScreenHeight;
	private Rect _mProgressRect;

	/// <summary>
	/// This flag is separate from LoadingScriptOnAdd._isLaodingScene. This class only ever sets it
	/// to false, so the scene switch happens only after code outside the class sets it to true.
	/// </summary>
	public static bool _isLaodingScene = false;
	private System.Collections.IEnumerator mEnumerator;

	void Start ()
	{	

		_ScreenWidth = Screen.width;
		_ScreenHeight = Screen.height;
		for (int i=0; i<mProgressTexture.Length; i++) {
            mProgressTexture[i] = Resources.Load("Loading/Progress/" + (i + 1), typeof(Texture2D)) as Texture2D;
			
		}
		
		float _Width = mProgressTexture [0].width;
		float _Height = mProgressTexture [0].height;
		
		
		_mProgressRect = new Rect ((_ScreenWidth - ScaleX (_Width)) / 2f, (_ScreenHeight - ScaleY (_Height)) / 2f, ScaleX (_Width), ScaleY (_Height));
		
		blackTexture = new Texture2D (1, 1);
		blackTexture.SetPixel (0, 0, Color.black);
		blackTexture.Apply ();
		mEnumerator = StartTimerCounter ();
		this.StartCoroutine (mEnumerator);
	}
	
	private int mCounter = 0;
	/// <summary>
	/// Counts from 0 to 10 and back to 0, one step every half second, and logs each value.
	/// </summary>
	private IEnumerator StartTimerCounter ()
	{
		while (true) 
		{
			mCounter++;
			Debug.Log(mCounter+"");
			if(mCounter>10)
				mCounter=0;
			
			yield return new WaitForSeconds (0.5f);
			
		}
	}


	void FixedUpdate ()
	{
		if (_isLaodingScene) {

			InitializeAddHandler._GoogleBannerTopAd.HideGoogleBanner ();
			InitializeAddHandler._GoogleBannerBottomAd.HideGoogleBanner ();
			// The flag is cleared before loading so that each time it is raised, the switch runs
			// only once.
			_isLaodingScene = false;
			LoadGameLevel ();
		}	
	}
	
	void OnGUI ()
	{


	}
	
	private void LoadGameLevel ()
	{
		Application.LoadLevel ("mainGame");
		InitializeAddHandler._GoogleBannerTopAd.HideGoogleBanner ();
		InitializeAddHandler._GoogleBannerBottomAd.HideGoogleBanner ();
		_IndexProcessing = 2;
	}

	private float ScaleX (float x)
	{
		// Scales against an 800-wide reference, so ScaleX(100) on a 1600-wide screen returns 100 +
		// 100 = 200. ScaleY uses a 480 reference in the same way.
		var v1 = ((Screen.width - 800) / 800f) * 100f;
		var v2 = x * v1 / 100f;			
		return x + v2;
	}
	
	private float ScaleY (float y)
	{
		var v1 = ((Screen.height - 480) / 480f) * 100f;
		var v2 = y * v1 / 100f;			 
		return y + v2;
	}
	
}
