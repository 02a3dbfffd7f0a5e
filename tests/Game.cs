using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game through the player's commands, as a person would.
static class Game {
	/// <summary>
	/// Boot starts the game over, so every test begins with Start. Tests run one at a time because
	/// Player state and Console.Out are shared.
	/// </summary>
	public static string Start(params string[] commands) {
		Player.Boot();
		return Run(commands);
	}

	public static string Run(params string[] commands) {
		// Concat walks the lazy Select, so each command runs at once and in order.
		return string.Concat(commands.Select(Player.Run));
	}

	// What the game printed while the commands ran
	public static string Output(params string[] commands) {
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try {
			Run(commands);
		}
		finally {
			// Restored even when a command throws, so later output isn't left in this writer.
			Console.SetOut(console);
		}
		return output.ToString();
	}

	public static string Show() {
		return Player.Run("show");
	}

	// Clicks, for each letter of the word, the first shown suggestion that holds it
	public static void Spell(string word) {
		foreach (char letter in word) {
			// The screen is read again for each letter, since a clicked suggestion leaves the
			// list. The click index is 1-based.
			string[] suggestions = Show().Split('\n').Where(line => line.StartsWith("[Suggestion]")).ToArray();
			int index = Array.IndexOf(suggestions, "[Suggestion] " + char.ToUpper(letter));
			Assert.True(index >= 0, "no suggestion " + letter);
			Player.Run("click Suggestion " + (index + 1));
		}
	}

	// From the main menu to a logo of level 1
	public static void OpenLogo(int logo) {
		Run("click Play", "click Play 1", "click Logo " + logo);
		Assert.Equal("Logo", Engine.scene);
	}
}
