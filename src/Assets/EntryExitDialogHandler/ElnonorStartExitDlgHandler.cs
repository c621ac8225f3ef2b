/*
 * Drives one shared dialog GameObject in two modes: first a sound prompt, later an exit
 * confirmation, each with localized yes/no labels and a promo image. The static mEntryExitDialog
 * outlives scene reloads, so the first Start finds and shows the dialog and later Starts only hide
 * it. buttonClicked routes button codes to sound events while mIsStartAdsShown is true and to exit
 * events afterwards. loadTexture shows the TextureLoader's image and subscribes TextureLoaded so a
 * later download can replace it.
 */
using UnityEngine.UI;
using UnityEngine;

public class ElnonorStartExitDlgHandler : MonoBehaviour 
{
	/// <summary>
	/// Starts true, so the first dialog is the sound prompt; buttonClicked sets it false after the
	/// first click, switching later clicks to exit handling.
	/// </summary>
	public static bool mIsStartAdsShown = true;
	public TextureLoader mTextureLoader;
	public static GameObject mEntryExitDialog;

	public delegate void exitButtonDelegate(bool aStatus);
	public delegate void soundButtonDelegate(EAudioEvents aEvent);
	
	public static  event soundButtonDelegate mSoundDialogEvent;
	public static  event exitButtonDelegate mExitDialogEvent;

	public enum EAudioEvents
	{
		ESoundOn=0,
		ESoundOff,
		EDialogExit,
	}
	void Start () 
	{
		// GameObject.Find only returns active objects, so the dialog must be active in the scene
		// the first time this runs.
		if(mEntryExitDialog == null)
		{
			mEntryExitDialog = GameObject.Find("ElnonorExitEntryDialog");
			showStartAds();
		}
		else
		{
			// mSoundDialogEvent is raised without a null check, so a subscriber must be attached
			// before this component starts.
			mSoundDialogEvent(EAudioEvents.EDialogExit);
			mEntryExitDialog.SetActive(false);
		}
		
	}

	private void showStartAds()
	{
		// Once the start prompt has been answered, a repeat call hides the dialog instead of
		// asking again.
		if(!mIsStartAdsShown)
		{
			mEntryExitDialog.SetActive(false);
			mSoundDialogEvent(EAudioEvents.EDialogExit);
		}
		else
		{
			mEntryExitDialog.SetActive(true);
			GameObject.Find("elnonor_dialog_yes").GetComponentInChildren<Text>().text=LanguageLoader.get_translation_by_key("yes");
			GameObject.Find("elnonor_dialog_no").GetComponentInChildren<Text>().text=LanguageLoader.get_translation_by_key("no");
			GameObject.Find("EntryExitDlgText").GetComponentInChildren<Text>().text=LanguageLoader.get_translation_by_key("enable_sound");
			loadTexture();
		}

		
	}

	/// <summary>
	/// Returns true only when it actually hid a visible dialog; false if the dialog was never found
	/// or was already hidden.
	/// </summary>
	public bool DeactivateDialogIfActive()
	{
		if(mEntryExitDialog!=null)
		{
			if(mEntryExitDialog.activeSelf)
			{
				mEntryExitDialog.SetActive(false);
				return true;
			}
			else
			{
				return false;
			}
			
		}
		else
		{
			return false;
		}
	}

	private void loadTexture()
	{
		GameObject lGameObject = GameObject.FindGameObjectWithTag("elnonor_ads_image_tag");
		Image lRawImage = lGameObject.GetComponent<Image>();
		GameObject lTextureLoader = GameObject.FindGameObjectWithTag("textureloadertag");
	    mTextureLoader = lTextureLoader.GetComponent<TextureLoader>();

		Texture2D lTexture = mTextureLoader.GetElnonorAdvertisemetTexture();
		// Falls back to the bundled promo3 resource when no downloaded texture exists or it is
		// narrower than 30 pixels.
		if(lTexture == null)
		{
			lTexture=Resources.Load ("ElnonorAdsDialog/promo3",typeof (Texture2D)) as Texture2D;
		}

		if(lTexture.width < 30)
		{
			lTexture = Resources.Load ("ElnonorAdsDialog/promo3",typeof (Texture2D)) as Texture2D;
		}

		lRawImage. sprite = Sprite.Create (lTexture, new Rect (0f, 0f, lTexture.width, lTexture.height),new Vector2(0.5f,0.5f));
		// Removing before adding keeps a single subscription of this handler however many times
		// the dialog is shown.
		mTextureLoader.mTextureLoadEvent -= new TextureLoader.TextureLoaded(TextureLoaded);
		mTextureLoader.mTextureLoadEvent += new TextureLoader.TextureLoaded(TextureLoaded);
	}

	public void showExitAds()
	{
		mEntryExitDialog.SetActive(true);
		GameObject.Find("elnonor_dialog_yes").GetComponentInChildren<Text>().text=LanguageLoader.get_translation_by_key("yes");
		GameObject.Find("elnonor_dialog_no").GetComponentInChildren<Text>().text=LanguageLoader.get_translation_by_key("no");
		GameObject.Find("EntryExitDlgText").GetComponentInChildren<Text>().text=LanguageLoader.get_translation_by_key("exit_game");
		loadTexture();
	}


	public void TextureLoaded(Texture2D aTexture)
	{
		// Only textures wider than 30 pixels replace the sprite; narrower downloads leave the
		// current image in place.
		if(aTexture.width>30)
		{
			GameObject lGameObject = GameObject.FindGameObjectWithTag("elnonor_ads_image_tag");
			Image lRawImage = lGameObject.GetComponent<Image>();
			Sprite lSprite = Sprite.Create (aTexture, new Rect (0f, 0f, aTexture.width, aTexture.height),new Vector2(0.5f,0.5f));
			lRawImage. sprite =lSprite;
		}
	}

	// Update is called once per frame
	void Update () 
	{
	
	}
	/// <summary>
	/// Code 1 hides the dialog and calls OpenUrlOnClick; codes 2 and 3 hide it, report sound on/off
	/// or exit true/false depending on mIsStartAdsShown, and reload the texture. In the first mode
	/// any other code changes nothing but still clears mIsStartAdsShown.
	/// </summary>
	public void buttonClicked(int aButtonEvent)
	{
		if(mIsStartAdsShown)
		{
			switch(aButtonEvent)
			{
			case 1:
				mEntryExitDialog.SetActive(false);
				GameObject lTextureLoader = GameObject.FindGameObjectWithTag("textureloadertag");
				lTextureLoader.GetComponent<TextureLoader>().OpenUrlOnClick();
				break;
			case 2:
				mEntryExitDialog.SetActive(false);
				mSoundDialogEvent(EAudioEvents.ESoundOn);
				GameObject lTextureLoader2 = GameObject.FindGameObjectWithTag("textureloadertag");
				lTextureLoader2.GetComponent<TextureLoader>().reloadTexture();
				break; 
			case 3:
				mEntryExitDialog.SetActive(false);
				mSoundDialogEvent(EAudioEvents.ESoundOff);
				GameObject lTextureLoader3 = GameObject.FindGameObjectWithTag("textureloadertag");
				lTextureLoader3.GetComponent<TextureLoader>().reloadTexture();
				break; 

			}
			mIsStartAdsShown = false;
		}
		else
		{
			switch(aButtonEvent)
			{
			case 1:
				mEntryExitDialog.SetActive(false);
				GameObject lTextureLoader = GameObject.FindGameObjectWithTag("textureloadertag");
				lTextureLoader.GetComponent<TextureLoader>().OpenUrlOnClick();
				break;
			case 2:
				mEntryExitDialog.SetActive(false);
				// mExitDialogEvent is also raised directly, so it needs a subscriber too.
				mExitDialogEvent(true);
				GameObject lTextureLoader2 = GameObject.FindGameObjectWithTag("textureloadertag");
				lTextureLoader2.GetComponent<TextureLoader>().reloadTexture();
				break;
			case 3:
				mEntryExitDialog.SetActive(false);
				mExitDialogEvent(false);
				GameObject lTextureLoader3 = GameObject.FindGameObjectWithTag("textureloadertag");
				lTextureLoader3.GetComponent<TextureLoader>().reloadTexture();
				break;
				
				
			}
		}

	}
}
