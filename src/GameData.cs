/*
 * Keeps saved progress in PlayerPrefs: the hint count and, per logo id, its status, the player's
 * letters, the shuffled suggestions and two clue flags, each key being a name plus the id. Ids are
 * 1-based rows of Configure's catalogue; callers name a logo by its order within LevelLoader's
 * current level, which GetLogoIDByLogo maps to an id. Level progress is counted from logo statuses
 * rather than stored.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class GameData : MonoBehaviour {
	public static GameData instance;
	public int startHint = 10;

	void Awake () {
		instance = this;
	}

	public int GetHint() {
		return PlayerPrefs.GetInt("Hint", startHint);
	}

	public void SetHint(int hint) {
		PlayerPrefs.SetInt("Hint", hint);
	}

	#region LOGO

	public int GetCurrentLogoID() {
		return GetLogoIDByLogo(LevelLoader.instance.logo);
	}

	// Id of the logo at that order in the current level
	public int GetLogoIDByLogo(int order) {
		int count = 0;
		// Only rows of the current level are counted: with row levels 1, 2, 1 and level 1, order 2
		// gives id 3. An order of 0, or one past the level's end, gives 0.
		for (int id = 1; id <= Configure.instance.logos.Count; id++) {
			if (LogoLevel(id) == LevelLoader.instance.level && ++count == order) {
				return id;
			}
		}
		return 0;
	}

	int LogoLevel(int id) {
		return int.Parse(Configure.instance.logos[id - 1][0]);
	}

	public int GetLogoStar(int id) {
		return int.Parse(Configure.instance.logos[id - 1][6]);
	}

	public int GetLogoStatus() {
		return PlayerPrefs.GetInt("LogoStatus" + GetCurrentLogoID(), Language.statusClosed);
	}

	public void SetLogoStatus(int id, int status) {
		PlayerPrefs.SetInt("LogoStatus" + id, status);
	}

	bool IsOpen(int id) {
		return PlayerPrefs.GetInt("LogoStatus" + id, Language.statusClosed) == Language.statusOpen;
	}

	public bool LogoOpen(int order) {
		return IsOpen(GetLogoIDByLogo(order));
	}

	public int GetLogoHintStatus(int id, int clue) {
		return PlayerPrefs.GetInt("LogoClue" + clue + "_" + id, Language.statusClosed);
	}

	public void SetLogoHintStatus(int id, int clue, int status) {
		PlayerPrefs.SetInt("LogoClue" + clue + "_" + id, status);
	}

	public bool SpecialCharacter(string letter, bool withSpace) {
		return letter.StartsWith("_") && (withSpace || letter != "_space");
	}

	List<string> AnswerLetters(int id) {
		// Column 2 is split on '|' and the empty and underscore tokens are dropped, which leaves
		// the letters the player must place.
		return new List<string>(Configure.instance.logos[id - 1][2].Split('|')).FindAll(letter => letter != string.Empty && !SpecialCharacter(letter, true));
	}

	// The player's letters: "0" empty, "k" the k-th suggestion, "kx" put there by a hint
	public List<string> GetListLogoLetters(string letters = null) {
		int id = GetCurrentLogoID();
		if (letters == null) {
			// On first use this saves one "0" per answer letter, so a three-letter answer starts
			// as 0|0|0; a string that is passed in is only split.
			if (!PlayerPrefs.HasKey("LogoLetters" + id)) {
				SetLogoLetters(id, string.Join("|", AnswerLetters(id).ConvertAll(letter => "0")));
			}
			letters = PlayerPrefs.GetString("LogoLetters" + id);
		}
		return new List<string>(letters.Split('|'));
	}

	public void SetLogoLetters(int id, string letters) {
		PlayerPrefs.SetString("LogoLetters" + id, letters);
	}

	// The answer's letters and random ones, one for each shown suggestion box, shuffled
	public List<string> GetListLogoSuggestionLetters() {
		int id = GetCurrentLogoID();
		// The list is built once and saved, so later calls return the same order.
		if (!PlayerPrefs.HasKey("LogoSuggestions" + id)) {
			List<string> letters = AnswerLetters(id);
			// Random letters pad the answer up to the number of boxes marked "1" in column 3; for
			// example, 4 letters and 6 boxes add 2. With fewer boxes, nothing is added.
			int boxes = Array.FindAll(Configure.instance.logos[id - 1][3].Split('|'), box => box == "1").Length;
			while (letters.Count < boxes) {
				letters.Add(((char)('a' + UnityEngine.Random.Range(0, 26))).ToString());
			}
			// This is a Fisher–Yates shuffle; Range's upper bound is exclusive, so j runs from 0
			// to i.
			for (int i = letters.Count - 1; i > 0; i--) {
				int j = UnityEngine.Random.Range(0, i + 1);
				string letter = letters[i];
				letters[i] = letters[j];
				letters[j] = letter;
			}
			SetLogoSuggestionLetters(id, string.Join("|", letters));
		}
		return new List<string>(PlayerPrefs.GetString("LogoSuggestions" + id).Split('|'));
	}

	public void SetLogoSuggestionLetters(int id, string letters) {
		PlayerPrefs.SetString("LogoSuggestions" + id, letters);
	}

	// Clears every logo's saved progress; the settings and the hints stay
	public void ResetLogos() {
		for (int id = 1; id <= Configure.instance.logos.Count; id++) {
			// The clue keys end in an underscore before the id, matching the LogoClue{n}_{id} form
			// used above.
			foreach (string key in new string[] { "LogoStatus", "LogoLetters", "LogoSuggestions", "LogoClue1_", "LogoClue2_" }) {
				PlayerPrefs.DeleteKey(key + id);
			}
		}
	}

	#endregion

	#region LEVEL

	public bool LevelOpen(int level) {
		// Level n opens when every logo of level n-1 is open; a previous level with no logos gives
		// 0 == 0, so it opens too.
		return level == 1 || GetLevelOpenLogo(QUIZ_TYPE.LOGO_QUIZ, level - 1) == Configure.instance.GetLevelLogoCount(QUIZ_TYPE.LOGO_QUIZ, level - 1);
	}

	// Open logos of a level (of every level with 0), or their stars
	int CountOpenLogo(int level, bool stars) {
		int count = 0;
		for (int id = 1; id <= Configure.instance.logos.Count; id++) {
			if ((level == 0 || LogoLevel(id) == level) && IsOpen(id)) {
				// When counting stars, each open logo adds its column-6 value: open logos worth 1
				// and 3 give 4.
				count += stars ? GetLogoStar(id) : 1;
			}
		}
		return count;
	}

	public int GetLevelOpenLogo(QUIZ_TYPE type, int level) {
		return CountOpenLogo(level, false);
	}

	public int GetLevelLogoPoint(QUIZ_TYPE type, int level) {
		return CountOpenLogo(level, true);
	}

	public int GetTotalOpenLogo() {
		return CountOpenLogo(0, false);
	}

	#endregion
}
