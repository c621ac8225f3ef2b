/*
 * Checks language choice from the menu. Picking a language should close the list, change
 * translations by key and set the selector's flag texture. The list should show the current
 * language's label in blue and the others in black.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LanguageTest : GameTest
{
	private static Color LabelColour (string aButton)
	{
		return GameObject.Find (aButton).GetComponentInChildren<Text> ().color;
	}

	[Fact]
	public void PickedLanguageTranslatesTextsSwitchesTheFlagAndShowsBlueInTheList ()
	{
		ToMenu ();
		Assert.Equal ("Yes", LanguageLoader.get_translation_by_key ("yes"));
		Do ("click LanguageSelector");
		Assert.Equal (Color.blue, LabelColour ("LanguageEnglish"));
		Assert.Equal (Color.black, LabelColour ("LanguageFrench"));
		Do ("click LanguageFrench");
		Assert.False (IsShown ("LanguageSelectDialog"));
		Assert.Equal ("Oui", LanguageLoader.get_translation_by_key ("yes"));
		Assert.Equal ("Jeu en pause", LanguageLoader.get_translation_by_key ("game_pause"));
		// A texture's name is its file name without extension, as Resources.Load sets it.
		Assert.Equal ("French", GameObject.Find ("LanguageSelector").GetComponent<Image> ().sprite.texture.name);
		Do ("click LanguageSelector");
		Assert.Equal (Color.blue, LabelColour ("LanguageFrench"));
		Assert.Equal (Color.black, LabelColour ("LanguageEnglish"));
		Do ("click LanguageEnglish");
		Assert.Equal ("Yes", LanguageLoader.get_translation_by_key ("yes"));
		Assert.Equal ("English", GameObject.Find ("LanguageSelector").GetComponent<Image> ().sprite.texture.name);
	}
}
