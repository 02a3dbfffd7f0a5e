/*
 * Holds the game's fixed values and its interface strings: status numbers used as saved values,
 * PlayerPrefs key names, and inspector-editable texts grouped by screen. Other scripts read the
 * strings through the static instance set in Awake.
 */
using UnityEngine;

public class Language : MonoBehaviour {
	public static Language instance;

	/// <summary>
	/// These are saved as a logo's status and as its clue flags; GameData treats any missing key as
	/// statusClosed.
	/// </summary>
	public const int statusClosed = 0;
	public const int statusOpen = 1;
	/// <summary>
	/// These four are PlayerPrefs keys, not display text; SoundManager treats a missing sound or
	/// vibrate key as off.
	/// </summary>
	public const string stringSoundOn = "SoundOn";
	public const string stringVibrateOn = "VibrateOn";
	public const string stringIsRatedApp = "IsRatedApp";
	public const string stringLastInterstitialLogo = "LastInterstitialLogo";

	[Header("Main")]
	public string TextPlay = "Play";
	public string TextMultiplayer = "Multiplayer";
	public string TextShop = "Get hints";
	public string TextPurchaseFailed = "The purchase failed";

	[Header("Levels")]
	public string TextLevels = "Levels";
	public string TextPoints = "Points";
	public string TextLogos = "Logos";
	/// <summary>
	/// The % in this text and in TextPointPlus marks where a value goes; nothing in this class
	/// fills it in.
	/// </summary>
	public string TextLevelLocked = "Answer every logo of % to open this level";
	public string TextLevelLockedDescription = "Answer the logos before this one to open it";

	[Header("Logo")]
	public string TextPointPlus = "+% points";
	public string TextClose = "Close";
	public string TextGetNewHint = "Bonus hints:";
	public string TextCorrectAnswer = "Correct answer!";
	public string TextWrongAnswer = "Wrong answer";
	public string TextNoMatchingLetters = "No matching letters";
	public string TextPleaseRemoveLetter = "Please remove a letter first";
	public string TextLogoHintShowClue1 = "Show the first clue?";
	public string TextLogoHintShowClue2 = "Show the second clue?";
	public string TextLogoHintBomb = "Remove the letters that are not in the name?";
	public string TextLogoHintShowLetter = "Show a letter?";
	public string TextLogoSkipRiddle = "Skip this logo?";
	public string TextCheckHintTitle = "Watch a video to get more hints";
	public string TextCheckHintTitle_NotEnoughCoins = "Not enough hints. Watch a video to get more";
	public string TextRateUsDescription = "Do you like the game? Please rate us!";

	[Header("Options")]
	public string TextOptions = "Options";
	public string TextResetStages = "Reset stages";
	public string TextSoundOn = "Sound: on";
	public string TextSoundOff = "Sound: off";
	public string TextVibrateOn = "Vibrate: on";
	public string TextVibrateOff = "Vibrate: off";

	void Awake () {
		instance = this;
	}
}
