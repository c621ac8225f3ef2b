/*
 * Fills a ten-row leaderboard dialog from a score server, then fetches a flag image for each row,
 * one row after another. showScoreScreen requests the top-ten text. TextLoaded parses it into the
 * ScoreBoardPlayer1 to 10 panels and asks for the first row's flag URL. LoadedCountryFlagUrl
 * downloads that image, and TextureLoaded sets it, advances mCounterForFlag and requests the next
 * row's URL, stopping after row 10. The static mCounterForFlag is the cursor of that chain and is
 * reset to 1 at each new listing. ButtonHandler switches between the classic and time modes by
 * recoloring the two tab buttons and reloading.
 */
using UnityEngine;
using System;

public class ScoreModuleHandler : MonoBehaviour {

	/// <summary>
	/// Shared dialog root found by the first Start; GetInstance and the visibility checks depend on
	/// it.
	/// </summary>
	public static GameObject mDialogLeaderBoard;
	private const int BUTTON_CLASSIC =1;
	private const int BUTTON_TIME =2;
	/// <summary>
	/// 1-based index of the row whose flag is being loaded; it completes the ScoreBoardPlayerN
	/// panel name.
	/// </summary>
	public static int mCounterForFlag =1;

	public delegate void HandleBackButton( );
	/// <summary>
	/// Raised by Update on Escape; when nothing is subscribed, Escape leaves the dialog open.
	/// </summary>
	public static event  HandleBackButton _BackButtonEvent;

	
	// Use this for initialization
	void Start () {
		if(mDialogLeaderBoard==null)
		{
			mDialogLeaderBoard = GameObject.Find("LeaderBoardDlg");
			mDialogLeaderBoard.SetActive(false);
		}
	}
	

	public void showScoreScreen( string aGameCode) 
	{
		// Restarts the flag chain at the first row for the new listing.
		mCounterForFlag = 1;
		LoadTextFromServer server = new LoadTextFromServer();
		server._mTextLoaderEvent += new LoadTextFromServer.TextureLoaderDelegate (TextLoaded);
		server.StartTextLoading("http://www.scores.example/score/TopTenScore.aspx?mode=1&ecount=10&order=desc&Gamecode="+
				aGameCode , this);

		
	}

    public void TextLoaded(string aText)
    {
        mDialogLeaderBoard.SetActive(true);

        // A server failure is recognized by the word "exception" anywhere in the reply,
        // case-insensitive; the dialog is shown a message and then hidden again.
        if (aText.ToLower().Contains("exception"))
        {

            AlertHandlerPlugin.GetInstance().showMsg("Unable to establish connection. Try again!!!", 3000);
            mDialogLeaderBoard.SetActive(false);
            return;
        }

        // Any error in parsing or in starting the flag request is caught and ignored, which leaves
        // the dialog open as filled so far.
        try
        {
            // Rows are separated by <br/> and fields by '#', so after this one split yields name,
            // country and score triples.
            aText = aText.Replace("<br/>", "#");

            // Replies shorter than 30 characters skip the panel fill, so the panels keep their
            // previous text.
            if (aText.Length >= 30)
            {
                int counter = 0;
                string[] splitTag = aText.Split('#');

                int panelCounter = 1;
                // counter walks the split array three fields per panel, so 30 fields fill panels 1
                // to 10; for example, fields 3, 4 and 5 go to ScoreBoardPlayer2.
                while (counter < 30)
                {
                    try
                    {

                        UnityEngine.UI.Text[] textList = (GameObject.Find("ScoreBoardPlayer" + panelCounter).GetComponentsInChildren<UnityEngine.UI.Text>());
                        string playerName = splitTag[counter++];
                        string countryCode = splitTag[counter++];
                        string playerScore = splitTag[counter++];
                        // Label 0 gets "Name score" and label 1 the country; underscores from the
                        // server become spaces.
                        textList[0].text = RemoveSpaceAndOtherSymbol(FirstCharToUpper(playerName) + " " + playerScore);
                        textList[1].text = RemoveSpaceAndOtherSymbol(FirstCharToUpper(countryCode));
                    }
                    catch (System.Exception)
                    {
                        // On a missing panel or field, counter still advances, so the loop still
                        // ends once it reaches 30.
                        counter++;
                    }

                    panelCounter++;
                }
            }

            // The country text just written into panel mCounterForFlag (row 1 here) is the query
            // for its flag URL; its spaces become underscores.
            string countryName = GameObject.Find("ScoreBoardPlayer" + ScoreModuleHandler.mCounterForFlag).GetComponentsInChildren<UnityEngine.UI.Text>()[1].text;
            LoadTextFromServer server = new LoadTextFromServer();
            server._mTextLoaderEvent2 += new LoadTextFromServer.TextureLoaderDelegate(LoadedCountryFlagUrl);
            server.StartTextLoading("http://www.scores.example/CountryFlag/Getflag.aspx?country=" + countryName.Replace(' ', '_'), this);

        }
        catch (System.Exception) {
        }
    }
	
	public void LoadedCountryFlagUrl ( string aUrl )
	{
		LoadImageFromServer server = new LoadImageFromServer();
		server._mTextureLoaderEvent += new LoadImageFromServer.ImageLoaderDelegate (TextureLoaded);
		// The image is requested at 64 scaled through AlertHandlerPlugin.ScaleX on both sides.
		server.LoadImage(aUrl , this , new  Vector2 ( AlertHandlerPlugin.ScaleX(64) , AlertHandlerPlugin.ScaleX(64)));

	}
	public void TextureLoaded( Texture2D aTexture )
	{

		try
        {
            // Image index 1 inside the current row's panel receives the flag.
            UnityEngine.UI.Image flagImage = GameObject.Find("ScoreBoardPlayer" + ScoreModuleHandler.mCounterForFlag).GetComponentsInChildren<UnityEngine.UI.Image>()[1];
            // A null texture leaves the old sprite in place, but the chain still moves on to the
            // next row.
            if (aTexture != null)
            {
                flagImage.sprite = Sprite.Create(aTexture, new Rect(0, 0, aTexture.width, aTexture.height), new Vector2(0.5f, 0.5f));
            }
            mCounterForFlag++;
            // The chain stops after row 10; an exception from a missing panel also ends it without
            // a message.
            if (mCounterForFlag <= 10)
            {
                string countryName = GameObject.Find("ScoreBoardPlayer" + ScoreModuleHandler.mCounterForFlag).GetComponentsInChildren<UnityEngine.UI.Text>()[1].text;
                LoadTextFromServer server = new LoadTextFromServer();
                server._mTextLoaderEvent += new LoadTextFromServer.TextureLoaderDelegate(LoadedCountryFlagUrl);
                server.StartTextLoading("http://www.scores.example/CountryFlag/Getflag.aspx?country=" + countryName.Replace(' ', '_'), this);

            }
        }catch(System.Exception)
        {
        }

	}





	string getstrring( string data , int number )
	{
		return data+ number.ToString();

	}

	public static ScoreModuleHandler GetInstance()
	{
		return mDialogLeaderBoard.GetComponentInChildren<ScoreModuleHandler> ();
	}

	// Update is called once per frame
	void Update () 
	{
		// Besides hiding the dialog, Escape calls ShowBannerAds before the dialog is deactivated.
		if(Input.GetKeyDown(KeyCode.Escape) && ScoreModuleHandler._BackButtonEvent!=null)
		{
			ScoreModuleHandler._BackButtonEvent();
            RequestElnonorAdsFull.GetInstance().ShowBannerAds();
			mDialogLeaderBoard.SetActive(false);
		}
	}

	/// <summary>
	/// Returns true only when this call hid a visible leaderboard.
	/// </summary>
	public bool DeactivateDialogIfActive()
	{
		if(mDialogLeaderBoard!=null)
		{
			if(mDialogLeaderBoard.activeSelf)
			{
				mDialogLeaderBoard.SetActive(false);	
				return true;
			}
			return false;
		}
		return false;

	}

	/// <summary>
	/// Turns underscores back into spaces, undoing the space-to-underscore step used when scores
	/// are submitted.
	/// </summary>
	string RemoveSpaceAndOtherSymbol( string str )
	{
		str= str.Replace ('_',' ');

		return str;
	}

	private string FirstCharToUpper( string input)
	{
		// Leading spaces are trimmed first, so an empty or all-space value shows as "Not Found".
		input  = input.TrimStart();		
		if (!String.IsNullOrEmpty(input)) 
		{
			return Char.ToUpper(input[0]) + input.Substring(1);
		}
		
		else
		{
			return "Not Found";
		}
	}

	public void ButtonHandler ( int aButtonId)
	{
		// Each call builds two 1x1 textures used as button sprites, green for the chosen mode and
		// white for the other; ids other than 1 and 2 change nothing on screen.
		Texture2D timeTexture = new Texture2D (1, 1);
		Texture2D classicTexture = new Texture2D (1, 1);

		if (aButtonId == BUTTON_CLASSIC) 
		{

			timeTexture.SetPixel (0,0, Color.white);
			timeTexture.Apply ();
			
			GameObject.Find ("TimeMode").GetComponent<UnityEngine.UI.Button>().image.sprite = Sprite.Create (timeTexture, new Rect (0, 0, timeTexture.width, timeTexture.height), new Vector2 (0.5f, 0.5f));
			
			classicTexture.SetPixel (0, 0, Color.green);
			classicTexture.Apply ();
			
			GameObject.Find ("ClassicMode").GetComponent<UnityEngine.UI.Button>().image.sprite = Sprite.Create (classicTexture, new Rect (0, 0,classicTexture.width, classicTexture.height), new Vector2 (0.5f, 0.5f));
			
			// Each mode has its own game code, so each tab loads its own leaderboard.
			showScoreScreen ("Spinner_Game_Classic");
		}

		if( aButtonId == BUTTON_TIME)
		{
			timeTexture.SetPixel (0,0, Color.green);
			timeTexture.Apply ();
			
			GameObject.Find ("TimeMode").GetComponent<UnityEngine.UI.Button>().image.sprite = Sprite.Create (timeTexture, new Rect (0, 0, timeTexture.width, timeTexture.height), new Vector2 (0.5f, 0.5f));
			
			classicTexture.SetPixel (0, 0, Color.white);
			classicTexture.Apply ();
			
			GameObject.Find ("ClassicMode").GetComponent<UnityEngine.UI.Button>().image.sprite = Sprite.Create (classicTexture, new Rect (0, 0,classicTexture.width, classicTexture.height), new Vector2 (0.5f, 0.5f));		
			showScoreScreen ("Spinner_Game_Time");
		}
	}
	

}
