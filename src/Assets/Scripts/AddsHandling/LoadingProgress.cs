/*
 * Draws a half-transparent black overlay with a centred, animated progress frame while the static
 * _isProgressRuning flag is set. GoogleInterstitialAd raises that flag while its interstitial
 * loads and clears it once the ad loads or exits. Start loads the frame textures from Resources,
 * sizes the frame rect and starts a timer coroutine. The coroutine and FixedUpdate both move
 * mCounter, the frame index that OnGUI draws.
 */
using UnityEngine;
using System.Collections;

public class LoadingProgress : MonoBehaviour
{
	private Texture2D _BalckBgTexture;

    private Texture2D[] mProgressTexture = new Texture2D[12];
	private Texture2D[] mTextureProcessing = new Texture2D[3];

	private Rect _mProgressRect;
	private Rect _mRectProcessing;

	private int _ScreenWidth;
	private int _ScreenHeight;
	private int _Width;
	private int _Height;

	private int _Index;
	private int _IndexProcessing;

	public static bool _isProgressRuning = false;
	
	void Start ()
	{
		
		
		_ScreenWidth = Screen.width;
		_ScreenHeight = Screen.height;
		
		for (int i=0; i<mProgressTexture.Length; i++) {
			mProgressTexture [i] = Resources.Load ("Loading/Progress/" + (i + 1), typeof(Texture2D)) as Texture2D;
			
		}
		
		for (int i=0; i<mTextureProcessing.Length; i++) {
			mTextureProcessing [i] = Resources.Load ("Loading/" + (i + 1), typeof(Texture2D)) as Texture2D;
			
		}
		
		
		
		
		
		_Width = mProgressTexture [0].width;
		_Height = mProgressTexture [0].height;
		// The frame is scaled to the screen against a 480x800 reference and then centred. For
		// example, on a 960-wide screen ScaleX(100) returns 100 + 100 = 200, so the rect starts at
		// x = (960 - 200) / 2 = 380.
		_mProgressRect = new Rect ((_ScreenWidth - ScaleX (_Width)) / 2f, (_ScreenHeight - ScaleY (_Height)) / 2f, ScaleX (_Width), ScaleY (_Height));


		_Width = mTextureProcessing [0].width+90;
		_Height = mTextureProcessing [0].height+40;
		_mRectProcessing = new Rect ((_ScreenWidth - _Width * _ScreenWidth / 800) / 2, _mProgressRect.y + _mProgressRect.height + 20 * _ScreenHeight / 480,
		                             _Width * _ScreenWidth / 480, _Height * _ScreenHeight / 480);

		_BalckBgTexture = new Texture2D (1, 1);
		_BalckBgTexture.SetPixel (1, 1, Color.black);
		_BalckBgTexture.Apply ();
		StartCoroutine (StartTimer ());

	}
	
	private int mCounter = 0;
	/// <summary>
	/// Every half second this advances mCounter and wraps it to 0 once it passes 10, so only frames
	/// 0 to 10 are drawn.
	/// </summary>
	private IEnumerator StartTimer ()
	{
		while (true) 
		{
			mCounter++;
			if(mCounter>10)
				mCounter=0;

			Debug.Log("______________________________");
			yield return new WaitForSeconds (0.5f);

		}
	}
	
	
	void OnGUI ()
	{
		if (_isProgressRuning) 
		{
			Color lColor = GUI.color;
			GUI.color = new Color (lColor.r, lColor.g, lColor.b, 0.5f);
			GUI.DrawTexture (new Rect (0, 0, _ScreenWidth, _ScreenHeight), _BalckBgTexture);
			GUI.color = lColor;
			GUI.DrawTexture (_mProgressRect, mProgressTexture [mCounter]);
			
		}
	}
	
	void FixedUpdate ()
	{
		// When mCounter is 0, the only value in 0..10 divisible by 20, the next fixed step bumps
		// it to 1.
		if (mCounter % 20 == 0)
			mCounter++;
		
		if (mCounter > 10)
			mCounter = 0;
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
