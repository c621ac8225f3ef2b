/*
 * Fetches the top-ten score listing and keeps only its first row, the world's best name, country
 * and score, in static fields that other scripts can read. Start fetches when no score is cached
 * yet or when SubmitScoreHandler.mIsRefetchData is set, and RefreshScore fetches on demand.
 */
using UnityEngine;

public class TopScorerFetcher : MonoBehaviour
{

    public static string mGlobaltopScorerName = null;
    public static string mGlobaltopCountryName;
    public static string mGlobaltopScore;
    private LoadTextFromServer server;


    // Use this for initialization
    void Start()
    {
        // && binds tighter than ||, so this reads: (no server and no cached score) or refetch
        // requested.
        if (server == null && mGlobaltopScore == null|| SubmitScoreHandler.mIsRefetchData)
        {
            server = new LoadTextFromServer();
            server._mTextLoaderEvent += new LoadTextFromServer.TextureLoaderDelegate(Top10PlayersLoaded);
            server.StartTextLoading("http://www.scores.example/score/TopTenScore.aspx?mode=1&ecount=10&order=desc&Gamecode=" +
                SubmitScoreHandler.mGameCode, this, true);
        }
    }

    public void RefreshScore( )
    {
        // Reuses the server created by Start when one exists.
        if (server == null)
        {
            server = new LoadTextFromServer();
        }
            server._mTextLoaderEvent += new LoadTextFromServer.TextureLoaderDelegate(Top10PlayersLoaded);
            server.StartTextLoading("http://www.scores.example/score/TopTenScore.aspx?mode=1&ecount=10&order=desc&Gamecode=" +
                SubmitScoreHandler.mGameCode, this, true);
    }

    /*
     * Text Load from Server event
     * */
    public void Top10PlayersLoaded(string aText)
    {
        aText += "</br>";

        try
        {
            // The first row is the text before the first '<', and its '#' fields are name, country
            // and score; for example, "Player#India#120<br/>..." gives Player, India and 120.
            string[] lTagSplit = aText.Split('<');
            string[] lTokens;

            lTokens = lTagSplit[0].Split('#');

            // Fewer than three fields, or any exception, sets "Not found" for name and country and
            // "0" for the score.
            if (lTokens.Length >= 3)
            {
                mGlobaltopScorerName = lTokens[0];
                mGlobaltopCountryName = lTokens[1];
                mGlobaltopScore = lTokens[2];
            }
            else
            {
                mGlobaltopScorerName = "Not found";
                mGlobaltopCountryName = "Not found";
                mGlobaltopScore = "0";
            }
        }
        catch (System.Exception)
        {

            mGlobaltopScorerName = "Not found";
            mGlobaltopCountryName = "Not found";
            mGlobaltopScore = "0";
        }
        Debug.Log(mGlobaltopScore);
    }


    // Update is called once per frame
    void Update()
    {

    }
}
