/*
 * Drives the leaderboard dialog from the menu against scores recorded on the test host's server,
 * then reads its rows back from the scene. Row and Flag find a "ScoreBoardPlayer" object by its
 * 1-based row number. In a row, the first Text holds name and score, the second Text holds the
 * country, and the flag is taken from the row's second Image. The first test checks time mode,
 * then classic mode after a switch, then a lost connection; the second checks short lists and name
 * formatting.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LeaderboardTest : GameTest
{
	private static Text[] Row (int aRow)
	{
		return GameObject.Find ("ScoreBoardPlayer" + aRow).GetComponentsInChildren<Text> ();
	}

	private static Sprite Flag (int aRow)
	{
		// Index 1 is used because the flag is the second Image found under the row object.
		return GameObject.Find ("ScoreBoardPlayer" + aRow).GetComponentsInChildren<Image> ()[1].sprite;
	}

	[Fact]
	public void ScoreButtonShowsTimeTopTenClassicSwitchesAndNoConnectionCloses ()
	{
		Host.mServer.RecordScore ("Spinner_Game_Time", "timothy", "india", 50);
		Host.mServer.RecordScore ("Spinner_Game_Time", "tanya", "peru", 40);
		Host.mServer.RecordScore ("Spinner_Game_Classic", "clarissa", "chile", 9);
		Host.mServer.RecordScore ("Spinner_Game_Classic", "colette", "spain", 8);
		ToMenu ();
		Do ("click ScoreButton");
		Wait (0.1f);
		Assert.Equal ("Timothy 50", Row (1)[0].text);
		Assert.Equal ("Peru", Row (2)[1].text);
		Assert.NotNull (Flag (1));
		// Row 10's flag is still null after 0.1 s but holds a 64-pixel-wide texture after another
		// 1.5 s, so flags arrive later than the row texts.
		Assert.Null (Flag (10));
		Wait (1.5f);
		Assert.Equal (64, Flag (10).texture.width);
		Do ("click ClassicMode");
		Wait (0.1f);
		Assert.Equal ("Clarissa 9", Row (1)[0].text);
		Assert.Equal ("Spain", Row (2)[1].text);
		// With the server stopped, switching modes must show the 3000 ms connection toast and
		// close the dialog rather than keep stale rows.
		Host.mServer.Stop ();
		Do ("click TimeMode");
		Wait (0.1f);
		Assert.Equal ("Toast (3000 ms): Unable to establish connection. Try again!!!", LastShown ("Toast"));
		Assert.False (IsShown ("LeaderBoardDlg"));
	}

	[Fact]
	public void ShortListFillsItsRowsCapitalisedWithSpacesForUnderscores ()
	{
		Host.mServer.RecordScore ("Spinner_Game_Time", "ann_marie", "united_states", 70);
		Host.mServer.RecordScore ("Spinner_Game_Time", "bob", "new_zealand", 60);
		Host.mServer.RecordScore ("Spinner_Game_Time", "cy", "peru", 5);
		ToMenu ();
		Do ("click ScoreButton");
		Wait (0.1f);
		Assert.Equal ("Ann marie 70", Row (1)[0].text);
		Assert.Equal ("United states", Row (1)[1].text);
		Assert.Equal ("Bob 60", Row (2)[0].text);
		Assert.Equal ("New zealand", Row (2)[1].text);
		Assert.Equal ("Cy 5", Row (3)[0].text);
		Assert.Equal ("Peru", Row (3)[1].text);
		// Rows beyond the three recorded scores are left with empty texts, in both the name and
		// the country slot.
		Assert.Equal ("", Row (4)[0].text);
		Assert.Equal ("", Row (10)[1].text);
	}
}
