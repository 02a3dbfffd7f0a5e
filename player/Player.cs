// The host's part that Unity's player does: starts the game at Main and lets a person play it by typed commands.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Player {
	public static void Main() {
		Boot();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			Console.Write(Run(line));
		}
	}

	// Creates the managers, registers the scenes and prefabs, and loads Main.
	public static void Boot() {
		Engine.Reset();
		Scenes.Register();

		GameObject managers = new GameObject("Managers");
		managers.AddComponent<GameData>();
		managers.AddComponent<Configure>();
		managers.AddComponent<LevelLoader>();
		managers.AddComponent<Language>();
		SoundManager sound = managers.AddComponent<SoundManager>();
		sound.music = managers.AddComponent<AudioSource>();
		sound.effects = managers.AddComponent<AudioSource>();
		managers.AddComponent<AdsManager>();
		managers.AddComponent<BackHandler>();
		UnityEngine.Object.DontDestroyOnLoad(managers);

		SceneManager.LoadScene("Main");
		Engine.Step(1);
	}

	// Runs one command; `wait S` lets S seconds pass, any other command is followed by one second.
	public static string Run(string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string output = string.Empty;
		if (words.Length == 0) {
			return output;
		}
		switch (words[0]) {
			case "show":
				output = Show();
				break;
			case "click":
				Click(words[1], words.Length > 2 ? int.Parse(words[2]) : 1);
				break;
			case "key":
				Input.Press(Enum.Parse<KeyCode>(words[1]));
				break;
			case "wait":
				Engine.Step(float.Parse(words[1], CultureInfo.InvariantCulture));
				return output;
			case "quit":
				Engine.quit = true;
				return output;
			default:
				return "commands: show, click NAME [N], key Escape, wait S, quit\n";
		}
		Engine.Step(1);
		return output;
	}

	// Every active Text, Button and image with art of the scene, in hierarchy order.
	static string Show() {
		StringBuilder screen = new StringBuilder("== " + Engine.scene + "\n");
		foreach (GameObject obj in Engine.Active()) {
			Text text = obj.GetComponent<Text>();
			Button button = obj.GetComponent<Button>();
			Image image = obj.GetComponent<Image>();
			UnityEngine.Object sprite = (UnityEngine.Object)(image?.overrideSprite ?? image?.sprite) ?? obj.GetComponent<RawImage>()?.texture;
			string art = sprite != null ? " (" + sprite.name + ")" : "";
			if (button != null) {
				screen.AppendLine("[" + obj.name + "]" + (text != null ? " " + text.text : "") + art + (button.interactable ? "" : " (not interactable)"));
			}
			else if (text != null || sprite != null) {
				screen.AppendLine(obj.name + ":" + (text != null ? " " + text.text : "") + art);
			}
		}
		return screen.ToString();
	}

	// Clicks the n-th active button of that name, if it is interactable.
	static void Click(string name, int n) {
		Button button = Engine.Active().Where(o => o.name == name).Select(o => o.GetComponent<Button>()).Where(b => b != null).ElementAtOrDefault(n - 1);
		if (button == null) {
			Console.WriteLine("no button " + name + " " + n);
		}
		else if (button.interactable) {
			button.onClick.Invoke();
		}
	}
}
