/*
 * Six misses use up classic mode's attempts and end the level, and the end dialog shows the best
 * classic score, Amy's 9, not the lower classic one or the time-mode 50.
 */
using Xunit;

public class TopScoreTest : GameTest
{
	[Fact]
	public void DialogsShowTheBestScoreOfTheMode ()
	{
		Host.mServer.RecordScore ("Spinner_Game_Classic", "Amy", "Chile", 9);
		Host.mServer.RecordScore ("Spinner_Game_Classic", "Zed", "Peru", 3);
		Host.mServer.RecordScore ("Spinner_Game_Time", "Max", "Fiji", 50);
		ToMenu ();
		ToGame ("ClassicToggle");
		StartLevel ();
		for (int i = 0; i < 6; i++)
			TapWhen (false);
		Wait (2f);
		Assert.Equal ("Name: Amy\nCountry Name: Chile\nGlobal Score: 9", TextOf ("SecondScoretext"));
	}
}
