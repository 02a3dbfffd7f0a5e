/*
 * Carries the chosen level and logo order between scenes and, once LoadLogoInfo runs, the parsed
 * fields of that logo's catalogue row.
 */
using UnityEngine;
using System.Collections.Generic;

public enum QUIZ_TYPE {
	NONE,
	LOGO_QUIZ
}

public class LevelLoader : MonoBehaviour {
	public static LevelLoader instance;

	public QUIZ_TYPE quizType;
	public int level;
	public int logo;
	public bool multiplayerMode;

	[Header("Logo Info")]
	public string logoImage;
	public List<string> logoTexts = new List<string>();
	public List<int> enableTexts = new List<int>();
	public string hintClue1;
	public string hintClue2;
	public int star;

	void Awake () {
		instance = this;
	}

	// Loads the logo at that order in the current level (0: the current logo)
	public void LoadLogoInfo(int order) {
		// The order becomes an id through GameData and then a 0-based row, so the level must be
		// set first. Column 3 must hold only numbers, or ConvertAll throws.
		string[] info = Configure.instance.logos[GameData.instance.GetLogoIDByLogo(order == 0 ? logo : order) - 1];
		logoImage = info[1];
		logoTexts = new List<string>(info[2].Split('|'));
		enableTexts = new List<string>(info[3].Split('|')).ConvertAll(int.Parse);
		hintClue1 = info[4];
		hintClue2 = info[5];
		star = int.Parse(info[6]);
	}

	public string GetLogoTexturePath() {
		return "Logos";
	}
}
