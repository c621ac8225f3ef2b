using UnityEngine.UI;
using UnityEngine;

public class LanguageSelectionDlg : MonoBehaviour 
{
	public static GameObject mLanguageSelectionDlg = null;
	void Start () 
	{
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
			if(i==PlayerPrefs.GetInt("LangIndex",1)-1)
				lAllLanguages[i].GetComponentInChildren<Text>().color=Color.blue;
			else
				lAllLanguages[i].GetComponentInChildren<Text>().color=Color.black;
		}	
	}
		public void languageSelected(int aLanguage)
	{
		aLanguage++;
				switch(aLanguage)
				{
				
				case 1: LanguageLoader.mCurrentLanguage = "English";
					break;
				case 2: LanguageLoader.mCurrentLanguage = "French";
					break;
				case 3:LanguageLoader.mCurrentLanguage = "Dutch";
					break;
				case 4:LanguageLoader.mCurrentLanguage = "PORTUGUESE";
					break;
				case 5:LanguageLoader.mCurrentLanguage = "SPANISH";
					break;
				case 6:LanguageLoader.mCurrentLanguage = "POLISH";
					break;
				case 7:LanguageLoader.mCurrentLanguage = "RUSSIAN";
					break;
				case 8:LanguageLoader.mCurrentLanguage = "GERMAN";
					break;
				case 9:LanguageLoader.mCurrentLanguage = "ROMANIAN";
					break;
				case 10:LanguageLoader.mCurrentLanguage = "TURKISH";
					break;
				case 11:LanguageLoader.mCurrentLanguage = "DANISH";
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
