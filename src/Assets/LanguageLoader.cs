/*
 * Loads localized UI strings into PlayerPrefs. Start keeps the object alive across scene loads and
 * calls LoadInternationalizationLanguage. That method builds the fixed tag list, loads the
 * TextAsset xml/lang_<selection> from Resources and passes its text to XmlParser.
 * XmlParsingComplete pairs each parsed value with the tag at the same index and stores it under
 * that tag. The lookup methods read PlayerPrefs back, with "0000" as the marker for a missing key.
 */
using UnityEngine;
using System.Collections;

public class LanguageLoader : MonoBehaviour 
{
	/// <summary>
	/// These constants serve both as tag names and as PlayerPrefs keys, so other scripts'
	/// get_translation_by_key calls must use the same strings.
	/// </summary>
	public const string levels = "levels";
	public const string unlock_all_buttons = "unlock_all_buttons";
	public const string unlock_all_fowers = "unlock_all_flowers";
	public const string selection = "selection";
	/// <summary>
	/// Has the same value as levels; LoadTagArray adds "levels" twice, at indices 1 and 5.
	/// </summary>
	public const string levels_duplicate = "levels";
	public const string level = "level";
	public const string help = "help";
	public const string level_completed = "level_completed";
	public const string game_over = "game_over";
	public const string local_score_board = "LocalScoreBoard";
	public const string name = "Name";
	public const string best_score = "Best_Score";
	public const string current_score = "CurrentScore";
	public const string global_top_Score = "GlobalTopScore";
	public const string country_name = "CountryName";
	public const string game_pause = "game_pause";
	public const string enable_sound = "enable_sound";
	public const string yes = "yes";
	public const string no = "no";
	public const string tap_smiley_to_Rate_us = "tap_smiley_to_rate_us";
	public const string feedback = "feedback";
	public const string later = "Later";
	public const string exit_game = "exit_game";
	public const string submit = "Submit";
	public const string cancel = "Cancel";
	public const string submit_Score = "Submit Score";
	public const string enter_player_name = "Enter Player Name";
	public const string enter_countryname = "Enter Coutry Name";
	public const string hello = "hello";
	public const string from = "from";
	public const string highest_Score = "highest_score";
	public const string now_its_your_turn = "now_its_your_turn";
	public const string ok = "Ok";
	public const string congratulations = "congratulations";
	public const string you_made_your_country_proud = "you_made_country_proud";
	public const string you_have_highest = "you_have_highest";
	public const string score_in_the_world = "score_in_the_world";
	public const string you_made_your = "you_made_your";
	public const string proud_since = "proud_since";
	public const string you_have_highest_score = "you_have_highest_score";
	public const string score_in_the_world_text = "score_in_the_world_text";
	public const string try_again = "try_again";
	public const string has_highest = "has_highest";
	public const string now_its_turn = "now_its_turn";
	public const string Congratulati = "Congratulations";
	public const string you_are_among = "you_are_among";
	public const string the_top_10_score = "the_top_10_score";
	public const string top_1_Rank = "top_1_Rank";
	public const string top_10_Rank = "top_10_rank";
	public const string failed_to_get_rank = "failed_to_get_rank";
	public const string Connection_failure = "connection_failure";
	public const string unable_to_connect = "unable_to_connect";
	public const string note = "note";
	public const string help_text = "help_text";
	public const string button_unlock_or_buy = "button_unlock_or_buy";
	public const string flower_unlcok_or_buy = "flower_unlcok_or_buy";
	public const string buy_game = "buy";

	public const int ENGLISH = 1;
	public const int FRENCH = 2;
	public const int DUTCH = 3;
	public const int PORTUGUESE = 4;
	public const int SPANISH = 5;
	public const int POLISH = 6;
	public const int RUSSIAN = 7;
	public const int GERMAN = 8;
	public const int ROMANIAN = 9;
	public const int TURKISH = 10;
	public const int DANISH = 11;

	public const string ENGLISH_text = "English";
	public const string FRENCH_text = "French";
	public const string DUTCH_text = "Dutch";
	public const string PORTUGUESE_text = "PORTUGUESE";
	public const string SPANISH_text = "SPANISH";
	public const string POLISH_text = "POLISH";
	public const string RUSSIAN_text = "RUSSIAN";
	public const string GERMAN_text = "GERMAN";
	public const string ROMANIAN_text = "ROMANIAN";
	public const string TURKISH_text = "TURKISH";
	public const string DANNISH_text = "DANISH";

	/// <summary>
	/// Holds the resource name without the folder, for example "lang_english" for the default
	/// selection.
	/// </summary>
	public static string mCurrentLanguage;
	private static string mData = null;

	private static ArrayList mTagArrayList;
	public static bool mIsLangLoaded;

	private void Start()
	{
		DontDestroyOnLoad (gameObject);
		LoadInternationalizationLanguage ();
	}

	/// <summary>
	/// Returns the stored language selection, "english" by default, rather than a country.
	/// </summary>
	public static string getCountryName()
	{
		return PlayerPrefs.GetString("language_selected","english");
	}
	
	public static void LoadInternationalizationLanguage()
	{
		LoadTagArray();
		// Set as soon as loading starts, before the parser reports any values.
		mIsLangLoaded = true;
		TextAsset temp = Resources.Load ("xml/lang_" + PlayerPrefs.GetString ("language_selected", "english")) as TextAsset;
		mCurrentLanguage = "lang_" + PlayerPrefs.GetString("language_selected", "english");
		// If no resource matches the selection, temp is null and this line throws.
		mData = temp.text;
		XmlParser.GetInstanceForXmlLocalization().mParsingEvent += XmlParsingComplete;
		XmlParser.GetInstanceForXmlLocalization().startParsingFromData(mData);
	}

	public static void LoadTagArray()
	{
		// Built only once per run; later language changes reuse the same list.
		if(mTagArrayList != null)
		{
			return;
		}
		mTagArrayList = new ArrayList();
		// Index 0 is "xml", so the parser's first value is stored under that key. Order matters:
		// value i is saved under entry i, and the list has 58 entries.
		mTagArrayList.Add("xml");
		mTagArrayList.Add(levels);
		mTagArrayList.Add(unlock_all_buttons);
		mTagArrayList.Add(unlock_all_fowers);
		mTagArrayList.Add(selection);
		mTagArrayList.Add(levels);
		mTagArrayList.Add(level);
		mTagArrayList.Add(help);
		mTagArrayList.Add(level_completed);
		mTagArrayList.Add(game_over);
		mTagArrayList.Add(local_score_board);
		mTagArrayList.Add(name);
		mTagArrayList.Add(best_score);
		mTagArrayList.Add(current_score);
		mTagArrayList.Add(global_top_Score);
		mTagArrayList.Add(country_name);
		mTagArrayList.Add(game_pause);
		mTagArrayList.Add(enable_sound);
		mTagArrayList.Add(yes);
		mTagArrayList.Add(no);
		mTagArrayList.Add(tap_smiley_to_Rate_us);
		mTagArrayList.Add(feedback);
		mTagArrayList.Add(later);
		mTagArrayList.Add(exit_game);
		mTagArrayList.Add(submit);
		mTagArrayList.Add(cancel);
		mTagArrayList.Add(submit_Score);
		mTagArrayList.Add(enter_player_name);
		mTagArrayList.Add(enter_countryname);
		mTagArrayList.Add(hello);
		mTagArrayList.Add(from);
		mTagArrayList.Add(highest_Score);
		mTagArrayList.Add(now_its_your_turn);
		mTagArrayList.Add(ok);
		mTagArrayList.Add(congratulations);
		mTagArrayList.Add(you_made_your_country_proud);
		mTagArrayList.Add(you_have_highest);
		mTagArrayList.Add(score_in_the_world);
		mTagArrayList.Add(you_made_your);
		mTagArrayList.Add(proud_since);
		mTagArrayList.Add(you_have_highest_score);
		mTagArrayList.Add(score_in_the_world_text);
		mTagArrayList.Add(try_again);
		mTagArrayList.Add(has_highest);
		mTagArrayList.Add(now_its_turn);
		mTagArrayList.Add(Congratulati);
		mTagArrayList.Add(you_are_among);
		mTagArrayList.Add(the_top_10_score);
		mTagArrayList.Add(top_1_Rank);
		mTagArrayList.Add(top_10_Rank);
		mTagArrayList.Add(failed_to_get_rank);
		mTagArrayList.Add(Connection_failure);
		mTagArrayList.Add(unable_to_connect);
		mTagArrayList.Add(note);
		mTagArrayList.Add(help_text);
		mTagArrayList.Add(button_unlock_or_buy);
		mTagArrayList.Add(flower_unlcok_or_buy);
		mTagArrayList.Add(buy_game);
	}
	
	public static void XmlParsingComplete(ArrayList aTagArray, ArrayList aValueArray)
	{
		// Keys come from mTagArrayList by position, not from aTagArray. For example, the value at
		// index 2 is stored under "unlock_all_buttons". aTagArray.Count must not exceed 58, or the
		// indexer throws.
		for(int i = 0; i < aTagArray.Count; i++)
		{
			PlayerPrefs.SetString(mTagArrayList[i].ToString(), aValueArray[i].ToString());
		}

	}

	public string get_translation(string aKey)
	{
		// Returns "0000" when the key was never stored.
		string temp = PlayerPrefs.GetString (aKey, "0000");
		return temp;
	}

	public static string get_translation_by_key(string aKey, string aDefault)
	{
		string temp = string.Empty;
		// Any stored value that contains "0000" counts as missing. A translation such as "x0000y"
		// therefore yields aDefault.
		if(PlayerPrefs.GetString (aKey, "0000").Contains("0000"))
		{
			temp = aDefault;
		}
		else
		{
			temp = PlayerPrefs.GetString (aKey, "0000");
		}
		return temp;
	}

	/// <summary>
	/// Has no fallback, so a missing key returns the literal "0000" to the label.
	/// </summary>
	public static string get_translation_by_key(string aKey)
	{
		string temp = PlayerPrefs.GetString (aKey, "0000");
		return temp;
	}

	private void Update()
	{
	}
}
