/*
 * Plays the Logo scene of level 1 through Game's commands and checks both the printed screen and
 * GameData. Each test boots anew, opens a logo and spells answers by clicking suggestions. The
 * screen text follows the Scenes layout: "[Letter]" lines are answer slots, "[Suggestion]" lines
 * are the suggestions still listed, and "Answer:" lines are the letters of an opened logo.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class LogoTests {
	/// <summary>
	/// Counts matches, which these tests use to see how many suggestions are still listed.
	/// </summary>
	static int Count(string screen, string pattern) {
		return Regex.Matches(screen, pattern).Count;
	}

	[Fact]
	public void RightAnswerOpensTheLogoAndCountsItsPoints() {
		Game.Start();
		Game.OpenLogo(1);
		Game.Spell("apple");

		string open = Game.Show();
		Assert.Equal(Language.statusOpen, GameData.instance.GetLogoStatus());
		// A right answer swaps the closed panel for the open one: the answer letters, the info and
		// the points earned appear, and no suggestion is left.
		Assert.Contains("[OpenLogoImage] (Logos/apple)\nAnswer: A\nAnswer: P\nAnswer: P\nAnswer: L\nAnswer: E\nInfo: A fruit Makes the iPhone\nPointPlus: +1 points", open);
		Assert.Contains("[Continue]", open);
		Assert.DoesNotContain("[Suggestion]", open);

		Game.Run("click Back", "click Back");
		// Two Backs lead through the level grid to Levels, where the block counts 1 of 3 logos,
		// shown as 33%.
		Assert.Contains("Points: 1\nLogosLabel: Logos\nLogos: 1/3\nPercent: 33%", Game.Show());
	}

	[Fact]
	public void WrongAnswerLeavesTheLogoClosedWithTheMessage() {
		Game.Start();
		Game.OpenLogo(1);
		Game.Spell("appel");

		string screen = Game.Show();
		Assert.Contains("[MessageBox] Wrong answer", screen);
		// A wrong answer keeps the typed letters in place, so slots 4 and 5 hold E and L.
		Assert.Contains("[Letter] E\n[Letter] L\n", screen);
		Assert.Equal(Language.statusClosed, GameData.instance.GetLogoStatus());

		// Clicking slots 5 and 4 takes L and E back before the right order is typed.
		Game.Run("click MessageBox", "click Letter 5", "click Letter 4");
		Game.Spell("le");
		Assert.DoesNotContain("[MessageBox]", Game.Show());
		Assert.Equal(Language.statusOpen, GameData.instance.GetLogoStatus());
	}

	[Fact]
	public void LetterTakenBackFreesItsSuggestion() {
		Game.Start();
		Game.OpenLogo(1);
		int shown = Count(Game.Show(), @"\[Suggestion\]");
		Game.Spell("ap");
		// Each typed letter removes one suggestion from the list, so two letters leave two fewer.
		Assert.Equal(shown - 2, Count(Game.Show(), @"\[Suggestion\]"));

		Game.Run("click Letter 1");
		string screen = Game.Show();
		Assert.Equal(shown - 1, Count(screen, @"\[Suggestion\]"));
		// Taking back the first letter empties slot 1 and returns one suggestion, and GameData
		// stores the empty slot as "0".
		Assert.Contains("[Letter] \n[Letter] P\n", screen);
		Assert.Equal("0", GameData.instance.GetListLogoLetters()[0]);
		Assert.Contains("[Suggestion] A", screen);
	}

	[Fact]
	public void ProgressLeftHalfwayIsPutBack() {
		Game.Start();
		Game.OpenLogo(1);
		Game.Spell("app");
		string before = Game.Show();
		Game.Run("click Back", "click Logo 1");

		string after = Game.Show();
		// Leaving and reopening the logo puts back the three typed letters and the same number of
		// suggestions, so the answer can be finished.
		Assert.Contains("[Letter] A\n[Letter] P\n[Letter] P\n[Letter] \n[Letter] \n", after);
		Assert.Equal(Count(before, @"\[Suggestion\]"), Count(after, @"\[Suggestion\]"));
		Game.Spell("le");
		Assert.Equal(Language.statusOpen, GameData.instance.GetLogoStatus());
	}

	[Fact]
	public void LastLogoOfTheLevelLeadsToTheNextLevel() {
		Game.Start();
		Game.OpenLogo(1);
		Game.Spell("apple");
		Game.Run("click Continue");
		Game.Spell("nike");
		// Hints start at 10, and the second logo adds the 3 bonus hints shown, giving 13.
		Assert.Equal(13, GameData.instance.GetHint());
		Assert.Contains("BonusHintText: Bonus hints: 3", Game.Show());
		Game.Run("click Continue");
		Game.Spell("cocacola");

		string screen = Game.Show();
		Assert.Contains("[NextLevel]", screen);
		Assert.DoesNotContain("[Continue]", screen);
		// After the last logo, NextLevel replaces Continue and the rate dialog appears; Rate
		// stores the flag and closes the dialog.
		Assert.Contains("Description: Do you like the game? Please rate us!", screen);
		Game.Run("click Rate");
		Assert.Equal(1, PlayerPrefs.GetInt(Language.stringIsRatedApp));
		Assert.DoesNotContain("Description:", Game.Show());
		Game.Run("click NextLevel");
		Assert.Equal("Level", Engine.scene);
		Assert.Contains("Title: Level 2", Game.Show());
	}

	[Fact]
	public void OpenLogoMovesToItsNeighbours() {
		Game.Start();
		Game.OpenLogo(1);
		Game.Spell("apple");
		Game.Run("click Continue");
		Game.Spell("nike");
		Game.Run("click Back", "click Logo 1");

		string first = Game.Show();
		Assert.DoesNotContain("[Prev]", first);
		Assert.Contains("[Next] (Logos/nike)", first);
		// The first Next between open logos prints an interstitial being shown, and the second
		// prints one being loaded.
		Assert.Contains("[ads] show interstitial", Game.Output("click Next"));
		string second = Game.Show();
		Assert.Contains("LevelInfo: Level 1 - 2", second);
		Assert.Contains("[Prev] (Logos/apple)\n[Next] (Logos/coca-cola)", second);
		Assert.Contains("[ads] load interstitial", Game.Output("click Next"));
		Game.Spell("cocacola");
		Game.Run("click Back", "click Logo 3");
		string last = Game.Show();
		// The last logo has no Next; Close carries the text instead and returns to the level grid.
		Assert.Contains("[Close] Close", last);
		Assert.DoesNotContain("[Next]", last);
		Game.Run("click Close");
		Assert.Equal("Level", Engine.scene);
	}
}
