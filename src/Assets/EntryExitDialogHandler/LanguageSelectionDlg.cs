/*
 * Manages the language picker: Start caches the dialog in a static field and hides it,
 * showCountryListDialog opens it with the saved language's button highlighted, and
 * languageSelected saves the choice, swaps the selector flag image and reloads translations.
 * Stored indices are one higher than button positions, which keeps the highlight and LangIndex in
 * step.
 */
using UnityEngine.UI;
using UnityEngine;

public class LanguageSelectionDlg : MonoBehaviour 
{
	public static GameObject mLanguageSelectionDlg = null;
	void Start () 
	{
		// Only the first Start looks the dialog up; Find only sees active objects, so it must be
		// active at that moment.
		if(mLanguageSelectionDlg == null)
		{
			mLanguageSelectionDlg = GameObject.Find("LanguageSelectDialog");
			mLanguageSelectionDlg.SetActive(false);
		}
	}

	public static GameObject getInstance()
	{
		return mLanguageSelectionDlg;
	}

	void Update () {

	}

	public static void cancelDialog()
	{
		try
		{
			mLanguageSelectionDlg.SetActive(false);
		}
		catch(System.Exception e)
		{

		}
	}
		
	public void cancelDialogFromDialog()
	{
		try
		{
			mLanguageSelectionDlg.SetActive(false);
		}
		catch(System.Exception e)
		{

		}
	}

	public static void showCountryListDialog()
	{
		mLanguageSelectionDlg.SetActive(true);
		Button[] lAllLanguages = GameObject.Find("LanguagePanelContent").GetComponentsInChildren<Button>();
		for(int i=0;i<lAllLanguages.Length;i++)
		{
			// LangIndex defaults to 1, so with nothing saved the first button turns blue; a stored
			// 3 highlights child 2.
			if(i==PlayerPrefs.GetInt("LangIndex",1)-1)
				lAllLanguages[i].GetComponentInChildren<Text>().color=Color.blue;
			else
				lAllLanguages[i].GetComponentInChildren<Text>().color=Color.black;
		}	
	}
		public void languageSelected(int aLanguage)
	{
		// Shifts the zero-based button index to the stored index, e.g. button 0 becomes 1. An
		// input of 97 becomes 98 and returns without saving, 98 becomes 99 and saves the current
		// language unchanged, and 99 becomes 100 and returns.
		aLanguage++;
				switch(aLanguage)
				{
				
				case LanguageLoader.ENGLISH: LanguageLoader.mCurrentLanguage = "English";
					break;
				case LanguageLoader.FRENCH: LanguageLoader.mCurrentLanguage = "French";
					break;
				case LanguageLoader.DUTCH:LanguageLoader.mCurrentLanguage = "Dutch";
					break;
				case LanguageLoader.PORTUGUESE:LanguageLoader.mCurrentLanguage = "PORTUGUESE";
					break;
				case LanguageLoader.SPANISH:LanguageLoader.mCurrentLanguage = "SPANISH";
					break;
				case LanguageLoader.POLISH:LanguageLoader.mCurrentLanguage = "POLISH";
					break;
				case LanguageLoader.RUSSIAN:LanguageLoader.mCurrentLanguage = "RUSSIAN";
					break;
				case LanguageLoader.GERMAN:LanguageLoader.mCurrentLanguage = "GERMAN";
					break;
				case LanguageLoader.ROMANIAN:LanguageLoader.mCurrentLanguage = "ROMANIAN";
					break;
				case LanguageLoader.TURKISH:LanguageLoader.mCurrentLanguage = "TURKISH";
					break;
				case LanguageLoader.DANISH:LanguageLoader.mCurrentLanguage = "DANISH";
					break;
				case 98:
				return;	
				case 99:
				break;
				case 100:
				return;
				}
		
		
		PlayerPrefs.SetString ("language_selected",LanguageLoader.mCurrentLanguage);
		PlayerPrefs.SetInt ("LangIndex",aLanguage);
		try
		{
			Texture2D lCountry= Resources.Load ("ElnonorAdsDialog/CountrySelectionDialog/" + LanguageLoader.getCountryName()) as Texture2D;
			GameObject.Find("LanguageSelector").GetComponent<Image>().sprite=
				Sprite.Create(lCountry,new Rect(0f,0f,lCountry.width,lCountry.height),new Vector2(0.5f,0.5f));
		}
		catch(System.Exception e)
		{

		}
				LanguageLoader.mIsLangLoaded = false;
				mLanguageSelectionDlg.SetActive(false);
				LanguageLoader.LoadInternationalizationLanguage();
	}
}
