/*
 * Holds the string keys used for saved settings and records; TOTAL_COINS is the one read and
 * written through PlayerPrefs by the spinner menu. The fields are static but not readonly, so
 * assigning a new value changes the key for every reader.
 */
using UnityEngine;

public class Url {

	public static string TARGET_TIME_TIME_PREFEB	=	"TimeTime";// for time target
	public static string TARGET_TIME_COIN_PREFEB	=	"TimeCoin";
	public static string TARGET_TIME_LIFE_PREFEB	=	"TimeLife";
	public static string TARGET_CLASSIC_LIFE_PREFEB	=	"ClassicLife";
	public static string TARGET_CLASIC_COIN_PREFEB	=	"ClassicCoin";
	
	public static string TARGET_MANVSMACHINE_TIME_PREFEB	=	"ManVsMachineTime";
	public static string TARGET_MANVSMACHINE_COIN_PREFEB	=	"ManVsMachineCoin";
	
	public static string TARGET_DOUBLE_TIME_PREFEB			=	"DoubleTime";
	public static string TARGET_DOUBLE_COIN_PREFEB			=	"DoubleCoin";
	
	public static string FIRST_PLAYER_NAME_PREFEB			=	"FirstPlayersName";
	public static string SECOND_PLAYER_NAME_PREFEB			=	"SecondPlayersName";

	/// <summary>
	/// Changing this value orphans coins already saved under the old key, because GetTotalCoins
	/// then falls back to 0.
	/// </summary>
	public static string TOTAL_COINS				=	"TotalCoins";// for Total Coins
	public static string TURN_PREFEB				=	"TurnStatus";// for play(classic, timeModa)
	public static string SPINNER_SPEED_PREFEB		=	"spinnerSpeed";// for spinner-speed
	public static string NOTE_STATE					=	"NoteState";// for note-state
}
