/*
 * Moving the speed slider sets HandleGameLevel.mSpeed and the slider colours, and saves the value
 * read back by GamePlay.GetSpinnerSpeed. At 15 the background is green and the fill a light red;
 * at 20 the background is red.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SpeedSliderTest : GameTest
{
	[Fact]
	public void SliderSetsTheSpeedItsColoursAndRemembersIt ()
	{
		ToMenu ();
		ToGame ("ClassicToggle");
		Do ("slider 15");
		Assert.Equal (15, HandleGameLevel.mSpeed);
		Assert.Equal (new Color (0, 1, 0), GameObject.Find ("BackgroundSliderColor").GetComponent<Image> ().color);
		Assert.Equal ((Color)new Color32 (255, 100, 100, 255), GameObject.Find ("Fill").GetComponent<Image> ().color);
		Do ("slider 20");
		Assert.Equal (new Color (1, 0, 0), GameObject.Find ("BackgroundSliderColor").GetComponent<Image> ().color);
		Assert.Equal (20, GamePlay.GetSpinnerSpeed ());
	}
}
