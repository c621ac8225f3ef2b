/*
 * Runs the pause dialog: it shows an advertisement image and turns button presses into a static
 * event. Start caches the dialog and a texture-loader object once and hides the dialog.
 * showGamePauseDialog activates the dialog, sets the translated title and calls loadTexture.
 * loadTexture shows the loader's current texture, or a bundled fallback, and subscribes
 * TextureLoaded so that a texture arriving later replaces it. HandleGamePauseEvents maps button
 * ids to actions and, except for the ad click, raises then clears _mHandleGameEvent.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePauseHandler : MonoBehaviour 
{
	public delegate void HandleGamePauseDelegate(EGamePauseEvents aEvent);
	public static event HandleGamePauseDelegate _mHandleGameEvent;

	public static GameObject mGamePauseOject;
	public static GameObject mTextureLoader = null;
	public enum EGamePauseEvents 
	{
		EAdsClicked = 1,
		EBackKeyClicked,
		EResume,
		EPlayAgain
	}

	void Start () 
	{
		// The lookups happen only while the static field is empty, so later instances reuse the
		// objects found first.
		if(mGamePauseOject == null) 
		{
			mGamePauseOject = GameObject.Find("GamePauseDialog");
			mTextureLoader = GameObject.Find("textureloadertag");
		}
		mGamePauseOject.SetActive(false);
	}

	public void TextureLoaded(Texture2D aTexture) 
	{
		GameObject lAds = GameObject.Find("advertisement");
		Image image = lAds.GetComponent<Image>();
		// The pivot (0.5, 0.5) centres the sprite, and the rect covers the whole texture.
		image.sprite = Sprite.Create(aTexture, new Rect(0, 0, aTexture.width, aTexture.height), new Vector2(0.5f, 0.5f));
	}

	public void showGamePauseDialog() 
	{
		mGamePauseOject.SetActive (true);
		GameObject.Find ("game_pause_title").GetComponent<Text> ().text = LanguageLoader.get_translation_by_key("game_pause");
		loadTexture ();
	}

	void loadTexture() 
	{
		GameObject lAds = GameObject.Find("advertisement");
		Image image = lAds.GetComponent<Image>();
		GameObject lTextureLoaderObject = GameObject.FindGameObjectWithTag("textureloadertag");
		TextureLoader loader = lTextureLoaderObject.GetComponent<TextureLoader>();
		Texture2D lTempTexture = loader.GetElnonorAdvertisemetTexture();
		// Falls back to a texture in Resources when the loader has nothing yet.
		if(lTempTexture == null) 
		{
			lTempTexture = Resources.Load("ElnonorAdsDialog/promo3", typeof(Texture2D)) as Texture2D;
		}
		image.sprite = Sprite.Create(lTempTexture, new Rect(0, 0, lTempTexture.width, lTempTexture.height), new Vector2(0.5f, 0.5f));
		// Each call adds another subscription, so a texture that arrives later replaces the
		// placeholder.
		loader.mTextureLoadEvent += TextureLoaded;
	}

	public static GamePauseHandler GetInstance()
	{
		return mGamePauseOject.GetComponentInChildren<GamePauseHandler>();
	}

	void Update () 
	{
	}

	public void HandleGamePauseEvents (int aEventKey) 
	{
		switch(aEventKey) 
		{
		// Only opens the ad link; the event is neither raised nor cleared, so the dialog stays up
		// with its listeners.
		case (int)EGamePauseEvents.EAdsClicked:
			GameObject.FindGameObjectWithTag("textureloadertag").GetComponent<TextureLoader>().OpenUrlOnClick();
			break;
		// Unlike resume and play-again, the back key leaves the dialog active and lets the
		// subscriber decide what to do.
		case (int)EGamePauseEvents.EBackKeyClicked:
			GameObject.FindGameObjectWithTag("textureloadertag").GetComponent<TextureLoader>().reloadTexture();
			_mHandleGameEvent(EGamePauseEvents.EBackKeyClicked);
			_mHandleGameEvent = null;
			break;
		case (int)EGamePauseEvents.EResume:
			GameObject.FindGameObjectWithTag("textureloadertag").GetComponent<TextureLoader>().reloadTexture();
			mGamePauseOject.SetActive(false);
			_mHandleGameEvent(EGamePauseEvents.EResume);
			_mHandleGameEvent = null;
			break;
		case (int)EGamePauseEvents.EPlayAgain:
			GameObject.FindGameObjectWithTag("textureloadertag").GetComponent<TextureLoader>().reloadTexture();
			mGamePauseOject.SetActive(false);
			_mHandleGameEvent(EGamePauseEvents.EPlayAgain);	
			_mHandleGameEvent = null;
			break;
		}
	}
}
