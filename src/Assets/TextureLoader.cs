/*
 * Loads one promotional image on an object that survives scene changes. On the first Start, unless
 * the build is paid, it asks XmlParser for a list, keeps the values that are not installed
 * packages, and downloads the PNG named by the entry at the saved index. mIndexOfAds picks the
 * entry; reloadTexture advances it, wraps it and saves it under the "counter" key, so later runs
 * start from the next entry. OpenUrlOnClick opens the current entry, or a fixed package when the
 * build is paid, when no image is loaded, or when the lookup fails. Static flags limit parsing and
 * setup to once per process.
 */
using UnityEngine;
using System.Collections;

public class TextureLoader : MonoBehaviour
{

    /*
     * Texture loader Delegate.
     * */
    public delegate void TextureLoaded(Texture2D aTexture);
    /*
     * Texture loader Event.
     * */
    public event TextureLoaded mTextureLoadEvent;
    private const string ADS_IMAGE_BASE_URL = "http://www.promo.example/app_content_v4/promotion/appsdialog/LargeAdsPromo/";

    private string[] mPromoAdsName = new string[10];
    public Texture2D mLoadedTexture;
    /// <summary>
    /// Package names from the parsed list that are not installed; each one also serves as the image
    /// file name.
    /// </summary>
    private System.Collections.ArrayList mClickUrl;
    private int mIndexOfAds;

    /// <summary>
    /// Static, so another instance created after a scene load does not start parsing again.
    /// </summary>
    public static bool mIsExecuteStart = false;
    public static bool mIsExecuteComplete = false;

    // Use this for initialization
    void Start()
    {
        DontDestroyOnLoad(gameObject);
        if (!mIsExecuteStart&& !PaidFileHandler.IsFilePaid())
        {
            mLoadedTexture = null;
            XmlParser.GetInstance().mParsingEvent += new XmlParser.XmlParsingComlete(XmlParsingComplete);
            XmlParser.GetInstance().mParsingFailed += new XmlParser.XmlParsingFailed(XmlParsingFailed);
            XmlParser.GetInstance().startParsing("http://www.promo.example/app_content_v4/promotion/appsdialog/LargeAdsPromo/getPromoDetails.xml");
            mIsExecuteStart = true;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void XmlParsingComplete(System.Collections.ArrayList aTagArray, System.Collections.ArrayList aValueArray)
    {
        try
        {
            if (!mIsExecuteComplete)
            {
                mClickUrl = new System.Collections.ArrayList();
                mClickUrl.Clear();
                // The loop starts at index 1, so the first parsed value is never offered.
                for (int i = 1; i < aValueArray.Count; i++)
                {
                    if (!AlertHandlerPlugin.GetInstance().IsPackageInstalled((string)aValueArray[i]))
                    {
                        mClickUrl.Add(aValueArray[i]);
                    }
                }
                int counter = PlayerPrefs.GetInt("counter", 0);
                // A saved index at or past the end of the list goes back to 0; for example, a
                // saved 5 with 3 entries starts at entry 0.
                if (counter >= mClickUrl.Count)
                {
                    counter = 0;
                    mIndexOfAds = 0;
                }
                else
                {
                    mIndexOfAds = counter;
                }
                loadTexture();
                mIsExecuteComplete = true;
            }
        }catch(System.Exception)
        {
        }

    }

    public void XmlParsingFailed()
    {
    }
	/*
	 * Returns the Loaded 
	 * */
	public Texture2D GetElnonorAdvertisemetTexture()
	{
		return mLoadedTexture;
	}

	/*
	 * Open Urls on OpenOnClick()
	 * */
	public void OpenUrlOnClick( )
	{
        if (PaidFileHandler.IsFilePaid())
        {
            AlertHandlerPlugin.GetInstance().OpenUrl("com.meltevo.elrivel");
            return;
        }
        string url = string.Empty;
        try
		{
			url = (string)mClickUrl[mIndexOfAds];
			if(mLoadedTexture==null)
				url = "com.meltevo.elrivel";
		}catch (System.Exception )
		{
			url = "com.meltevo.elrivel";
		}
		AlertHandlerPlugin.GetInstance()
						.OpenUrl(url);
	}
	/*
	 * Send a Request for loading Texture from ElnonorServer
	 * */
	public void loadTexture()
	{
        try
        {
            // Nothing is downloaded when every listed package is installed.
            if (mClickUrl.Count > 0)
            {
                WWW www = new WWW(ADS_IMAGE_BASE_URL + mClickUrl[mIndexOfAds] + ".png");
                StartCoroutine(DownloadStaticTexture(www));
            }
        }
        catch ( System.Exception)
        {
        }
	}

	/*
	 * Reloading the Texture 
	 * */
	public void reloadTexture()
	{
        if (PaidFileHandler.IsFilePaid())
        {
            return;
        }
        try
		{
		// Clears all subscribers, so callers must subscribe again after each reload to hear about
		// the new image.
		mTextureLoadEvent = null;
		mIndexOfAds ++;
		mLoadedTexture = null;
		// The index wraps to 0 after the last entry, so with 3 entries it goes 0, 1, 2, 0; each
		// new value is saved.
		if(mIndexOfAds >= mClickUrl.Count){
			mIndexOfAds = 0;
		}
		PlayerPrefs.SetInt("counter",mIndexOfAds );
		loadTexture();
		}catch(System.Exception )
		{
		}
	}
	
	IEnumerator DownloadStaticTexture(WWW www)
	{
		mLoadedTexture = null;
		yield return www;
		
		
		try{
			
			if(www.error == null)
			{
				Texture2D BannerTexture = new Texture2D(400, 344, TextureFormat.ARGB32, false);
				// LoadImageIntoTexture resizes the texture to the downloaded image, replacing the
				// initial 400x344 size.
				www.LoadImageIntoTexture(BannerTexture);
				mLoadedTexture = BannerTexture;
			}
			
		}catch{
			
			mLoadedTexture = null;
			
		}
		www.Dispose();
		// Listeners are told only about a loaded texture wider than 30 pixels.
		if(mTextureLoadEvent!=null && mLoadedTexture!=null && mLoadedTexture.width >30)
		{
			mTextureLoadEvent(mLoadedTexture);
		}
		StopCoroutine("DownloadStaticTexture");
	}

}
