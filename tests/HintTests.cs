using System.Linq;
using UnityEngine;
using Xunit;

public class HintTests {
	static string Suggestions(string screen) {
		// 13 is the length of "[Suggestion] ", so only the letters are kept and empty boxes add
		// nothing.
		return string.Concat(screen.Split('\n').Where(line => line.StartsWith("[Suggestion] ")).Select(line => line.Substring(13)));
	}

	[Fact]
	public void EachHintDoesItsWorkAndTakesItsCost() {
		Game.Start();
		Game.OpenLogo(1);

		string clue = Game.Run("click Clue1", "show");
		Assert.Contains("Message: Show the first clue?\nCost: 1\n[Yes]\n[No]", clue);
		clue = Game.Run("click Yes", "show");
		Assert.Contains("Hints: 9", clue);
		Assert.Contains("Info: A fruit", clue);
		Game.Run("click Close", "click Clue1");
		Assert.Contains("Info: A fruit", Game.Show());
		Assert.Equal(9, GameData.instance.GetHint());
		// A clue already bought opens again even with no hints.
		GameData.instance.SetHint(0);
		Game.Run("click Close", "click Clue1");
		Assert.Contains("Info: A fruit", Game.Show());
		GameData.instance.SetHint(9);

		// Bomb costs 3 (9 to 6) and keeps only the answer's letters, AELPP.
		Game.Run("click Close", "click Bomb", "click Yes");
		Assert.Equal("AELPP", string.Concat(Suggestions(Game.Show()).OrderBy(c => c)));
		Assert.Equal(6, GameData.instance.GetHint());
		Assert.Equal(5, GameData.instance.GetListLogoSuggestionLetters().Count(letter => letter.EndsWith("0")));

		// Show letter costs 2 (6 to 4), and the shown letter stays put when clicked.
		string letter = Game.Run("click ShowLetter", "click Yes", "show");
		Assert.Contains("[Letter] A\n[Letter] \n", letter);
		Assert.Contains("Hints: 4", letter);
		Assert.EndsWith("x", GameData.instance.GetListLogoLetters()[0]);
		Game.Run("click Letter 1");
		Assert.Contains("[Letter] A\n", Game.Show());

		// Skip at exactly its cost of 5 leaves 0 hints and opens the logo. No takes nothing.
		GameData.instance.SetHint(5);
		Game.Run("click Skip", "click No");
		Assert.Equal(5, GameData.instance.GetHint());
		Game.Run("click Skip", "click Yes");
		Assert.Equal(0, GameData.instance.GetHint());
		Assert.Equal(Language.statusOpen, GameData.instance.GetLogoStatus());
	}

	[Fact]
	public void TooFewHintsOpensTheCheckHintPopupAndTakesNothing() {
		Game.Start();
		GameData.instance.SetHint(1);
		Game.OpenLogo(1);

		// Bomb needs 3, so with 1 hint it opens the popup only once across two clicks and takes
		// nothing.
		string screen = Game.Run("click Bomb", "click Bomb", "show");
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(screen, "Title: Not enough hints"));
		Assert.DoesNotContain("[Yes]", screen);
		Assert.Equal(1, GameData.instance.GetHint());
		Assert.Equal(10, Suggestions(screen).Length);
	}

	[Fact]
	public void WatchedVideoAddsHints() {
		Game.Start();
		Game.OpenLogo(1);
		string screen = Game.Run("click Video", "show");
		Assert.Contains("Title: Watch a video to get more hints\n[WatchVideo]", screen);

		screen = Game.Run("click WatchVideo", "show");
		// A watched video adds 3: 10 to 13.
		Assert.Contains("Hints: 13", screen);
		Assert.DoesNotContain("[WatchVideo]", screen);
		Assert.Equal(13, GameData.instance.GetHint());
	}

	[Fact]
	public void ShowLetterWithEveryBoxFilledAsksToRemoveOne() {
		Game.Start();
		Game.OpenLogo(1);
		// A wrong spelling fills all five boxes. The message box is closed before asking for a
		// letter, and no hint is taken.
		Game.Spell("elppa");
		Game.Run("click MessageBox", "click ShowLetter", "click Yes");
		Assert.Contains("Please remove a letter first", Game.Show());
		Assert.Equal(10, GameData.instance.GetHint());
	}
}
