// The host's part of the game: it starts the game's server stand-in as the process's HTTP proxy, builds
// the first scene and passes a person's typed commands to the game, one a line.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using GameServer;
using Stubs.Android;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	public const string HELP = "commands: tap [X Y] | escape | click NAME | type NAME TEXT | toggle NAME on|off | slider VALUE"
		+ " | answer yes|no | country NAME | wait SECONDS | show | help | quit";

	public static readonly WebServer mServer = new WebServer ();

	// A new game: the server, the phone and the engine as on a first start, the prefs that the file keeps
	// (none without one), then the splash scene.
	public static void Start (string aPrefsFile = null)
	{
		mServer.Start ();
		mServer.UseAsProxy ();
		mServer.Reset ();
		Phone.Reset ();
		Engine.Reset ();
		PlayerPrefs.Open (aPrefsFile);
		Screen.SetResolution (Scenes.SCREEN_WIDTH, Scenes.SCREEN_HEIGHT, true);
		Scenes.Register ();
		Engine.LoadScene ("splash");
	}

	// Runs one command; returns what it shows, or null for quit.
	public static string Execute (string aLine)
	{
		string[] lWords = aLine.Trim ().Split (new char[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		if (lWords.Length == 0)
			return string.Empty;
		string lArg = lWords.Length > 1 ? lWords[1] : null;
		string lRest = lWords.Length > 2 ? lWords[2] : null;
		switch (lWords[0].ToLowerInvariant ()) {
		case "tap":
			Engine.Tap (lArg == null ? Scenes.SCREEN_WIDTH / 2 : Number (lArg), lRest == null ? Scenes.SCREEN_HEIGHT / 2 : Number (lRest));
			break;
		case "escape":
			Engine.PressKey (KeyCode.Escape);
			break;
		case "click":
			Button lButton = Find<Button> (lArg);
			if (lButton == null)
				return "no button " + lArg + " on the screen";
			lButton.onClick.Invoke ();
			break;
		case "type":
			InputField lField = Find<InputField> (lArg);
			if (lField == null)
				return "no input field " + lArg + " on the screen";
			lField.text = lRest ?? string.Empty;
			break;
		case "toggle":
			Toggle lToggle = Find<Toggle> (lArg);
			if (lToggle == null)
				return "no toggle " + lArg + " on the screen";
			lToggle.isOn = lRest != "off";
			break;
		case "slider":
			Slider lSlider = Find<Slider> ("SpeedSlider");
			if (lSlider == null || lArg == null)
				return "no speed slider on the screen";
			lSlider.value = Number (lArg);
			break;
		case "answer":
			if (!Phone.AnswerDialog (lArg != "no"))
				return "the phone shows no dialog";
			break;
		case "country":
			if (!Phone.PickCountry ((lArg + " " + lRest).Trim ()))
				return "the phone shows no country list";
			break;
		case "wait":
			Engine.RunSeconds (lArg == null ? 1f : Number (lArg));
			return string.Empty;
		case "show":
			return Show ();
		case "quit":
			return null;
		case "help":
			return HELP;
		default:
			return "unknown command; " + HELP;
		}
		Engine.Frame ();
		return string.Empty;
	}

	// The screen: the scene, the active texts and buttons, the coin and where the arrow points, the phone's dialog.
	public static string Show ()
	{
		StringBuilder lScreen = new StringBuilder ("scene: " + Application.loadedLevelName + "\n");
		foreach (GameObject lObject in Engine.Objects ().Where (o => o.activeInHierarchy)) {
			Text lText = lObject.GetComponent<Text> ();
			if (lText != null && lText.text.Length > 0 && lObject.transform.parent != null && lObject.transform.parent.GetComponent<Button> () == null)
				lScreen.Append ("  text ").Append (lObject.name).Append (": ").Append (lText.text.Replace ("\n", " / ")).Append ('\n');
			if (lObject.GetComponent<Button> () != null || lObject.GetComponent<Toggle> () != null || lObject.GetComponent<InputField> () != null)
				lScreen.Append ("  ").Append (Describe (lObject)).Append ('\n');
		}
		GameObject lArrow = GameObject.Find ("arrow_image");
		if (lArrow != null) {
			GameObject lCoin = Enumerable.Range (1, 4).Select (i => GameObject.Find ("coin" + i)).FirstOrDefault (c => c != null);
			lScreen.Append ("  coin: ").Append (lCoin == null ? "none" : lCoin.name + " " + Quarter (lCoin.transform.position))
				.Append (", arrow points ").Append (Quarter (lArrow.transform.position)).Append ('\n');
		}
		if (Phone.OpenDialog () != null)
			lScreen.Append ("  phone: ").Append (Phone.OpenDialog ()).Append ('\n');
		return lScreen.ToString ().TrimEnd ();
	}

	// The quarter of the screen that a point is in, as the game counts them: 1 top left, 2 top right, 3 bottom left, 4 bottom right;
	// 0 on a middle line, which the game's strict comparisons put in no quarter.
	public static int QuarterOf (Vector3 aPosition)
	{
		float lX = aPosition.x, lY = Screen.height - aPosition.y;
		if (lX == Screen.width / 2f || lY == Screen.height / 2f)
			return 0;
		return (lX > Screen.width / 2f ? 2 : 1) + (lY > Screen.height / 2f ? 2 : 0);
	}

	private static string Quarter (Vector3 aPosition)
	{
		return new string[] { "at the middle line", "top left", "top right", "bottom left", "bottom right" }[QuarterOf (aPosition)];
	}

	private static string Describe (GameObject aObject)
	{
		Text lLabel = aObject.GetComponentInChildren<Text> ();
		Toggle lToggle = aObject.GetComponent<Toggle> ();
		InputField lField = aObject.GetComponent<InputField> ();
		if (lToggle != null)
			return "toggle " + aObject.name + (lToggle.isOn ? " [on]" : " [off]");
		if (lField != null)
			return "field " + aObject.name + " \"" + lField.text + "\"";
		return "button " + aObject.name + (lLabel != null && lLabel.text.Length > 0 ? " \"" + lLabel.text + "\"" : "");
	}

	private static T Find<T> (string aName)
	{
		GameObject lObject = aName == null ? null : GameObject.Find (aName);
		return lObject == null ? default (T) : lObject.GetComponent<T> ();
	}

	private static float Number (string aText)
	{
		float lValue;
		return float.TryParse (aText, NumberStyles.Float, CultureInfo.InvariantCulture, out lValue) ? lValue : 0f;
	}
}
