/*
 * Checks the three audio sources: background music and one-shot clicks play only while sound is
 * on. The spinner's event sound follows the speed slider, with pitch equal to the slider value
 * over 21, so 14 gives 14/21.
 */
using UnityEngine;
using Xunit;

public class SoundTest : GameTest
{
	private static AudioSource Source (string aName)
	{
		return GameObject.Find (aName).GetComponent<AudioSource> ();
	}

	[Fact]
	public void MusicClicksAndSpinnerPitchPlayOnlyWithSoundOn ()
	{
		ToMenu ();
		Assert.False (Source ("AudioSourceBackgroundMusic").isPlaying);
		Assert.False (Source ("OneShotAudioPlayer").isPlaying);
		Do ("click soundButton");
		Assert.True (Source ("AudioSourceBackgroundMusic").isPlaying);
		Assert.Equal ("game_music", Source ("AudioSourceBackgroundMusic").clip.name);
		Do ("click HelpButton");
		Assert.True (Source ("OneShotAudioPlayer").isPlaying);
		Assert.Equal ("click", Source ("OneShotAudioPlayer").clip.name);
		Do ("click soundButton");
		Assert.False (Source ("AudioSourceBackgroundMusic").isPlaying);
		// The wait lets the earlier click sound finish, so the next check sees a source that
		// really stayed silent.
		Wait (1.1f);
		Do ("click HelpButton");
		Assert.False (Source ("OneShotAudioPlayer").isPlaying);
		Do ("click soundButton");
		ToGame ("ClassicToggle");
		StartLevel ();
		Do ("slider 14");
		Wait (0.2f);
		Assert.True (Source ("AudioSourceForEvents").isPlaying);
		Assert.Equal ("spin", Source ("AudioSourceForEvents").clip.name);
		Assert.Equal (14 / 21f, Source ("AudioSourceForEvents").pitch);
	}
}
