/*
 * Inspector settings plus the logo catalogue, which Awake reads from the Logos text resource as
 * one ';'-split row per non-blank line. A row's index plus one is the logo id that other scripts
 * use. The level methods scan every row and ignore the quiz type.
 */
using UnityEngine;
using System.Collections.Generic;

public class Configure : MonoBehaviour {
	public static Configure instance;

	[Header("Game")]
	public bool debugOn = false;
	public string googleStoreAppID = "market://details?id=com.logoquiz.game";
	public List<string[]> logos = new List<string[]>();

	[Header("Ads")]
	public bool enableGoogleBanner = true;
	public bool enableGoogleInterstitial = true;
	public int showInterstitialEveryLogo = 2;
	public int showRateUsEveryLogo = 3;

	[Header("Hints")]
	public int hintShowClue1Cost = 1;
	public int hintShowClue2Cost = 2;
	public int hintBombCost = 3;
	public int hintShowLetterCost = 2;
	public int hintSkipRiddleCost = 5;
	public int bonusHintEveryLogo = 2;
	public int bonusHintNumberAdd = 3;
	public float multiplayerRoundTime = 30f;

	[Header("Colors")]
	public Color lockedLogoLetterColor = new Color(0.2f, 0.6f, 0.2f);
	public Color lockedSuggestionLetterColor = Color.grey;

	void Awake () {
		instance = this;

		// level;image;letters;suggestion boxes;clue 1;clue 2;star
		foreach (string line in Resources.Load<TextAsset>("Logos").text.Split('\n')) {
			// Blank lines take no id, and the trailing \r of a CRLF line is trimmed so it stays
			// out of the last field.
			if (line.Trim() != string.Empty) {
				logos.Add(line.TrimEnd('\r').Split(';'));
			}
		}
	}

	public int GetLevelCount(QUIZ_TYPE type) {
		int count = 0;
		foreach (string[] logo in logos) {
			// This gives the highest level number, not a count of levels: rows at levels 1 and 3
			// give 3.
			count = Mathf.Max(count, int.Parse(logo[0]));
		}
		return count;
	}

	public string GetLevelName(int level) {
		return "Level " + level;
	}

	public int GetLevelLogoCount(QUIZ_TYPE type, int level) {
		// Level 0 means LevelLoader's current level.
		if (level == 0) {
			level = LevelLoader.instance.level;
		}

		int count = 0;
		foreach (string[] logo in logos) {
			if (int.Parse(logo[0]) == level) {
				count++;
			}
		}
		return count;
	}
}
