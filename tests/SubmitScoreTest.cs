/*
 * Plays the first classic level, opens the submit-score dialog and checks the submit flow. The
 * name is required before the country, the server's rank comes back as a phone alert, and the last
 * name and country used are prefilled later. AnswerTheNextRequest sets a local listener as
 * HttpClient's default proxy and answers one request with a page of its own, for the error case.
 */
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Stubs.Android;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SubmitScoreTest : GameTest
{
	[Fact]
	public void SubmitSendsTheScoreShowsTheRankAndPrefillsTheLastNameAndCountry ()
	{
		OpenSubmitDialog ();
		Assert.Equal ("", FieldText ("PlayerNameFieldIf"));
		Do ("click submit_score");
		// The name is checked before the country, so the country message appears only after a name
		// is typed.
		Assert.Equal ("Toast: Enter player name", LastShown ("Toast: "));
		Do ("type PlayerNameFieldIf Ann Lee");
		Do ("click submit_score");
		Assert.Equal ("Toast: Enter country name", LastShown ("Toast: "));
		Do ("click CountryListButton");
		Do ("country New Zealand");
		Wait (0.4f);
		Do ("click submit_score");
		Wait (0.1f);
		Assert.Equal ("Alert: Congratulations! | You got first rank in the world [OK]", Phone.OpenDialog ());
		// The submitted score is on the server, so a new score of 4 ranks second behind it.
		Assert.Equal (2, Host.mServer.RecordScore ("Spinner_Game_Classic", "Bo", "Peru", 4));
		Do ("answer yes");
		// Debug.mErrors stays empty, so the submit raised no logged error.
		Assert.Empty (Debug.mErrors);
		Assert.False (IsShown ("SubmitScoreDlg"));
		Do ("click SubmittButton");
		Wait (0.6f);
		Do ("type PlayerNameFieldIf");
		Do ("type ContryNameIf");
		// Clearing both fields and cancelling must not lose the values kept from the successful
		// submit, which refill the fields below.
		Do ("click cancel_score");
		Do ("click SubmittButton");
		Wait (0.6f);
		Assert.Equal ("Ann Lee", FieldText ("PlayerNameFieldIf"));
		Assert.Equal ("New Zealand", FieldText ("ContryNameIf"));
	}

	[Theory]
	[InlineData (0, "Congratulations! | You got first rank in the world")]
	[InlineData (1, "Congratulations! | You got a position in the top 10 scorers in the world")]
	[InlineData (10, "Try again! | Oops! Failed to get a position in the top 10 players. Try again")]
	[InlineData (-1, "Note | Unable to establish connection! Please try later...")]
	[InlineData (-2, "Note | Unable to establish connection! Please try later...")]
	public void RankComesBackAsThePhonesAlert (int aBetterScores, string aMessage)
	{
		OpenSubmitDialog ();
		for (int i = 0; i < aBetterScores; i++)
			Host.mServer.RecordScore ("Spinner_Game_Classic", "P" + i, "Peru", 9);
		if (aBetterScores == -1)
			Host.mServer.Stop (); // no connection; the next test's Host.Start starts the server again
		if (aBetterScores == -2)
			AnswerTheNextRequest ("Server Error"); // an error page; the next test's Host.Start makes the server the proxy again
		Do ("type PlayerNameFieldIf Ann");
		Do ("type ContryNameIf Chile");
		Do ("click submit_score");
		Wait (0.1f);
		Assert.Equal ("Alert: " + aMessage + " [OK]", Phone.OpenDialog ());
	}

	// A server of the test's own, made the process's proxy, answers the next request with the page given.
	private static void AnswerTheNextRequest (string aPage)
	{
		// Port 0 lets the system pick a free port, which is read back from LocalEndpoint for the
		// proxy address.
		TcpListener lListener = new TcpListener (IPAddress.Loopback, 0);
		lListener.Start ();
		Task.Run (() => {
			using (TcpClient lClient = lListener.AcceptTcpClient ()) {
				NetworkStream lStream = lClient.GetStream ();
				// The request is read once, up to 64 KB, and not parsed; the same answer is sent
				// whatever was asked.
				lStream.Read (new byte[65536], 0, 65536);
				// Content-Length uses the string length, which equals the byte count for ASCII
				// text, and "Connection: close" ends the exchange after this one answer.
				byte[] lAnswer = Encoding.ASCII.GetBytes ("HTTP/1.1 200 OK\r\nContent-Length: " + aPage.Length + "\r\nConnection: close\r\n\r\n" + aPage);
				lStream.Write (lAnswer, 0, lAnswer.Length);
			}
			lListener.Stop ();
		});
		// Assigning HttpClient.DefaultProxy sends requests that use the default proxy to the
		// listener above.
		HttpClient.DefaultProxy = new WebProxy ("http://127.0.0.1:" + ((IPEndPoint)lListener.LocalEndpoint).Port + "/");
	}

	private static string FieldText (string aName)
	{
		return GameObject.Find (aName).GetComponent<InputField> ().text;
	}

	// Plays the first Classic level to its end and opens the submit dialog.
	private static void OpenSubmitDialog ()
	{
		ToMenu ();
		ToGame ("ClassicToggle");
		StartLevel ();
		// Four hits reach the first classic target of 4 coins and end the level; the 2 s wait lets
		// the end dialog with the submit button appear.
		for (int i = 0; i < 4; i++)
			TapWhen (true);
		Wait (2f);
		Do ("click SubmittButton");
		Wait (0.6f);
	}
}
