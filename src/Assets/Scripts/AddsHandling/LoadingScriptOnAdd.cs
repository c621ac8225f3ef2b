/*
 * Shows a full-screen background with an animated progress frame, then loads the scene named by
 * InitializeAddHandler._Screen once the static _isLaodingScene flag is raised.
 * GoogleInterstitialAd raises that flag when its interstitial ends or fails to load. FixedUpdate
 * both advances the animation and polls the flag, and OnGUI draws only after this instance has
 * taken the flag.
 */
using UnityEngine;
using System.Collections;

public class LoadingScriptOnAdd : MonoBehaviour {

	[SerializeField]
	private Texture2D _TextureBg;

	private Texture2D[] mProgressTexture = new Texture2D[12];
	private Texture2D[] mTextureProcessing = new Texture2D[3];
	
	private Texture2D blackTexture;	
	private Rect _mRectProcessing;
	private int _IndexProcessing;
	
	private int _ScreenWidth;
	private int _ScreenHeight;
	private Rect _mProgressRect;
	
	public static bool _isLaodingScene = false;
	private bool _isSceneThis =false;
	private int mCounter=0;
	private int mFrameCounter=0;
	private System.Collections.IEnumerator mEnumerator;
	void Start ()
	{		
		_ScreenWidth = Screen.width;
		_ScreenHeight =  Screen.height;
		for (int i=0; i<mProgressTexture.Length; i++) {
			mProgressTexture [i] = Resources.Load ("Loading/Progress/" + (i + 1), typeof(Texture2D)) as Texture2D;
			
		}
		
		float _Width = mProgressTexture [0].width;
		float _Height = mProgressTexture [0].height;
		
		_mProgressRect = new Rect ((_ScreenWidth - ScaleX (_Width)) / 2f, (_ScreenHeight - ScaleY (_Height)) / 2f, ScaleX (_Width), ScaleY (_Height));
		blackTexture = new Texture2D (1, 1);
		blackTexture.SetPixel (0, 0, Color.black);
		blackTexture.Apply ();

	}


	void FixedUpdate ()
	{
		// mFrameCounter counts fixed steps, and every 20th step advances the frame. The frame
		// wraps after 10, so textures 0 to 10 are shown.
		if (++mFrameCounter % 20 == 0)
			mCounter++;
		
		if (mCounter > 10)
			mCounter = 0;

		if (_isLaodingScene) {
			
			// _isSceneThis turns the overlay on and stays set, while the static flag is cleared so
			// the load runs only once.
			_isSceneThis = true;
			_isLaodingScene = false;

			InitializeAddHandler._GoogleBannerTopAd.HideGoogleBanner ();
			InitializeAddHandler._GoogleBannerBottomAd.HideGoogleBanner ();
			LoadGameLevel ();
		}
		
		
		
	}
	
	void OnGUI ()
	{
		
		if (_isSceneThis) {
			
			
			
			
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), _TextureBg);
			GUI.DrawTexture (_mProgressRect, mProgressTexture [mCounter]);
			

		}
		
		
	}
	
	private void LoadGameLevel ()
	{
		// Loads the scene by name, so _Screen must name a scene in the build. An empty name never
		// reaches this point, because GoogleInterstitialAd quits instead.
		Application.LoadLevel (InitializeAddHandler._Screen);
		_IndexProcessing = 2;
		
		InitializeAddHandler._GoogleBannerTopAd.HideGoogleBanner ();
		InitializeAddHandler._GoogleBannerBottomAd.HideGoogleBanner ();
		
	}

	private float ScaleX (float x)
	{
		var v1 = ((Screen.width - 480) / 480f) * 100f;
		var v2 = x * v1 / 100f;			
		return x + v2;
	}
	
	private float ScaleY (float y)
	{
		var v1 = ((Screen.height - 800) / 800f) * 100f;
		var v2 = y * v1 / 100f;			 
		return y + v2;
	}
	
}
