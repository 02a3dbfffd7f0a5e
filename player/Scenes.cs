// Builds, in code, what Unity's scenes and prefabs would hold: only the objects that each scene's scripts use.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Each builder creates only the objects its scene's scripts use and fills those scripts' fields;
/// Register hands the builders to Engine, keyed by scene name or by prefab path.
/// </summary>
public static class Scenes {
	/// <summary>
	/// Player.Boot calls this after Engine.Reset and before loading Main, so every name here must
	/// be registered before the first LoadScene. Logo and Multiplayer share one builder and differ
	/// only in its flag.
	/// </summary>
	public static void Register() {
		Engine.RegisterScene("Main", MainMenu);
		Engine.RegisterScene("Levels", Levels);
		Engine.RegisterScene("Level", Level);
		Engine.RegisterScene("Logo", () => Logo(false));
		Engine.RegisterScene("Multiplayer", () => Logo(true));
		Engine.RegisterScene("Options", Options);
		Engine.RegisterScene("Shop", Shop);

		// Prefab builders return their root object, while scene builders return nothing. Several
		// paths share one builder and get the same layout, differing only in the tag or text
		// passed in.
		Engine.RegisterPrefab(ResourceObject.levelObject, LevelBlock);
		Engine.RegisterPrefab(ResourceObject.levelLogoObject, LevelLogo);
		Engine.RegisterPrefab(ResourceObject.buttonPopupObject, () => ButtonPopup("Button Popup"));
		Engine.RegisterPrefab(ResourceObject.popUpRemoveLetterObject, () => ButtonPopup("Remove Letter PopUp"));
		Engine.RegisterPrefab(ResourceObject.popUpShowHintLetterObject, () => ButtonPopup("Show Hint PopUp"));
		Engine.RegisterPrefab(ResourceObject.popUpPassLogoObject, () => ButtonPopup("Pass Logo PopUp"));
		Engine.RegisterPrefab(ResourceObject.checkHintPopup, () => CheckHintPopup("Check Hint Popup"));
		Engine.RegisterPrefab(ResourceObject.watchAdsPopup, () => CheckHintPopup("Watch Ads Popup"));
		Engine.RegisterPrefab(ResourceObject.infoPopupObject, InfoPopup);
		Engine.RegisterPrefab(ResourceObject.messageBoxObject, () => MessageBox(string.Empty));
		// The lambda reads Language.instance each time this prefab is built, not at registration,
		// so Language must exist by then; Boot adds it to Managers.
		Engine.RegisterPrefab(ResourceObject.wrongAnswerMessageObject, () => MessageBox(Language.instance.TextWrongAnswer));
		Engine.RegisterPrefab(ResourceObject.messageButtonObject, MessageButton);
		Engine.RegisterPrefab(ResourceObject.rateUsDialog, RateUsDialog);
		Engine.RegisterPrefab(ResourceObject.resetGame, ResetGame);
		Engine.RegisterPrefab(ResourceObject.lockedStageDialogBox, LockedStageDialogBox);
	}

	/// <summary>
	/// Every object of the scenes is made here. A null parent leaves the object at the root, and
	/// false keeps its local placement when it is parented. Any non-null text, even an empty one,
	/// adds a Text, which is how callers below get a Text that is filled later.
	/// </summary>
	static GameObject Make(string name, GameObject parent, string text = null, string tag = "Untagged") {
		GameObject obj = new GameObject(name);
		obj.tag = tag;
		obj.transform.SetParent(parent?.transform, false);
		if (text != null) {
			obj.AddComponent<Text>().text = text;
		}
		return obj;
	}

	/// <summary>
	/// The empty default still counts as text, so the object always gets a Text, and that Text is
	/// returned for a script field.
	/// </summary>
	static Text Label(string name, GameObject parent, string text = "") {
		return Make(name, parent, text).GetComponent<Text>();
	}

	/// <summary>
	/// The Button sits on the same object as any Text, so Player.Show prints the label as "[name]
	/// text". Without text there is no Text and GetComponent&lt;Text&gt;() on the result would be
	/// null, so callers that keep the label pass string.Empty.
	/// </summary>
	static GameObject Btn(string name, GameObject parent, UnityAction click, string text = null) {
		GameObject obj = Make(name, parent, text);
		obj.AddComponent<Button>().onClick.AddListener(click);
		return obj;
	}

	/// <summary>
	/// Deactivates the object and returns it, so it can wrap Make inside an assignment.
	/// </summary>
	static GameObject Hidden(GameObject obj) {
		obj.SetActive(false);
		return obj;
	}

	// Rows of letter boxes: each box holds the script and an image, its child the text and the button
	static GameObject Boxes<T>(string name, GameObject parent, int rows, int columns, string box, Func<T, UnityAction> click) where T : Component, new() {
		// Builds rows × columns boxes under one panel: the Logo scene uses 2 × 8 = 16 letter boxes
		// and 2 × 7 = 14 suggestions.
		GameObject panel = Make(name, parent);
		for (int r = 0; r < rows; r++) {
			GameObject row = Make("Row", panel);
			for (int c = 0; c < columns; c++) {
				GameObject obj = Make(box + "Box", row);
				obj.AddComponent<Image>();
				T script = obj.AddComponent<T>();
				GameObject label = Make(box, obj, string.Empty);
				// The factory is given this box's own script, so each button calls the method of
				// its own box. With a null factory the label has no Button, and Show lists it as
				// "Answer: A" rather than in brackets.
				if (click != null) {
					label.AddComponent<Button>().onClick.AddListener(click(script));
				}
			}
		}
		return panel;
	}

	/// <summary>
	/// Tagged "Top Bar Icon"; its Hints label is where the hint count shows, as "Hints: 10" in the
	/// Shop. The Logo scene adds the bar and drops the returned icon, while Shop keeps it in
	/// topBarIcon.
	/// </summary>
	static TopBarIcon TopBar(GameObject canvas) {
		GameObject bar = Make("TopBar", canvas, null, "Top Bar Icon");
		TopBarIcon icon = bar.AddComponent<TopBarIcon>();
		icon.hintText = Label("Hints", bar);
		return icon;
	}

	/// <summary>
	/// Play, Multiplayer and Shop get an empty Text that is filled later (the tests read "[Shop]
	/// Get hints"); Options has no Text and shows as a bare "[Options]".
	/// </summary>
	static void MainMenu() {
		GameObject canvas = Make("Canvas", null);
		MainSceneController main = canvas.AddComponent<MainSceneController>();
		canvas.AddComponent<SceneTransition>();
		main.playText = Btn("Play", canvas, main.PlayButtonClick, string.Empty).GetComponent<Text>();
		main.multiplayerText = Btn("Multiplayer", canvas, main.MultiplayerButtonClick, string.Empty).GetComponent<Text>();
		main.shopText = Btn("Shop", canvas, main.GetHintsButtonClick, string.Empty).GetComponent<Text>();
		Btn("Options", canvas, main.OptionsButtonClick);
	}

	/// <summary>
	/// A single LevelBlock is built and placed under Content, beside the Levels script; the same
	/// builder is also registered as the levelObject prefab.
	/// </summary>
	static void Levels() {
		GameObject canvas = Make("Canvas", null);
		LevelsSceneController controller = canvas.AddComponent<LevelsSceneController>();
		controller.levelsTitle = Label("Title", canvas);
		Btn("Back", canvas, controller.BackButtonClick);
		GameObject content = Make("Content", canvas);
		content.AddComponent<Levels>();
		LevelBlock().transform.SetParent(content.transform, false);
	}

	/// <summary>
	/// Both panels are built and neither is hidden here. doneSprite is loaded at build time and is
	/// what the tests later see on Play of a finished level, as "[Play] (Textures/Done)".
	/// </summary>
	static GameObject LevelBlock() {
		GameObject obj = Make("LevelBlock", null);
		LevelBlock block = obj.AddComponent<LevelBlock>();
		obj.AddComponent<SceneTransition>();

		block.openPanel = Make("OpenLevel", obj);
		block.openPanel.transform.sizeDelta = new Vector2(600, 300);
		block.openLevelText = Label("Name", block.openPanel);
		block.pointsText = Label("PointsLabel", block.openPanel);
		block.pointNumber = Label("Points", block.openPanel);
		block.logosText = Label("LogosLabel", block.openPanel);
		block.logoNumber = Label("Logos", block.openPanel);
		block.slider = Make("Slider", block.openPanel).AddComponent<Slider>();
		block.sliderPercent = Label("Percent", block.openPanel);
		// Play has no Text, so it shows as "[Play]" with only its art; startBtn is the Image added
		// to it.
		block.startBtn = Btn("Play", block.openPanel, block.PlayButtonClick).AddComponent<Image>();
		block.doneSprite = Resources.Load<Sprite>("Textures/Done");

		block.closedPanel = Make("ClosedLevel", obj);
		block.closedPanel.transform.sizeDelta = new Vector2(600, 200);
		block.closedLevelText = Label("Name", block.closedPanel);
		block.closedLevelLockedText = Label("Locked", block.closedPanel);
		return obj;
	}

	static void Level() {
		GameObject canvas = Make("Canvas", null);
		LevelSceneController controller = canvas.AddComponent<LevelSceneController>();
		canvas.AddComponent<SceneTransition>();
		controller.levelText = Label("Title", canvas);
		Btn("Back", canvas, controller.BackButtonClick);
		GameObject logos = Make("Logos", canvas);
		logos.AddComponent<Logos>();
		logos.transform.sizeDelta = new Vector2(600, 0);
		// Three columns of 180-unit cells with 20 between them span 3 × 180 + 2 × 20 = 580 units,
		// inside the 600 width given to Logos.
		GridLayoutGroup grid = Make("Grid", logos).AddComponent<GridLayoutGroup>();
		grid.cellSize = new Vector2(180, 180);
		grid.spacing = new Vector2(20, 20);
		grid.constraintCount = 3;
	}

	/// <summary>
	/// A cell of the level grid. Logo is a button with an Image, so Show prints its art name. Check
	/// and LockIcon carry fixed texts, and Locked is a bare button that calls
	/// ShowLevelLockedDialogBox.
	/// </summary>
	static GameObject LevelLogo() {
		GameObject obj = Make("LevelLogo", null);
		LevelLogo cell = obj.AddComponent<LevelLogo>();
		obj.AddComponent<SceneTransition>();
		cell.background = Make("Background", obj);
		cell.background.AddComponent<Image>();
		cell.logoObject = Btn("Logo", obj, cell.OnLevelLogoClick);
		cell.logoObject.AddComponent<Image>();
		cell.starObject = Make("Star", obj);
		cell.starObject.AddComponent<RawImage>();
		cell.checkObject = Make("Check", obj, "answered");
		cell.lockIcon = Make("LockIcon", obj, "locked");
		cell.lockedBackground = Btn("Locked", obj, cell.ShowLevelLockedDialogBox);
		return obj;
	}

	// The Logo scene; Multiplayer holds the same Logo objects without the hints
	static void Logo(bool multiplayer) {
		// The back action is chosen once and given to both Back and the Close button below, so
		// Close leads wherever Back does.
		GameObject canvas = Make("Canvas", null);
		UnityAction back;
		// Only the single-player branch adds SceneTransition and the top bar with the hint count.
		if (multiplayer) {
			MultiplayerSceneController controller = canvas.AddComponent<MultiplayerSceneController>();
			back = controller.BackButtonClick;
		}
		else {
			LogoSceneController controller = canvas.AddComponent<LogoSceneController>();
			canvas.AddComponent<SceneTransition>();
			back = controller.BackButtonClick;
			TopBar(canvas);
		}
		Btn("Back", canvas, back);

		GameObject obj = Make("Logo", canvas, null, "Logo");
		Logo logo = obj.AddComponent<Logo>();
		obj.AddComponent<SceneTransition>();
		// Only the multiplayer controller is handed the Logo here.
		if (multiplayer) {
			canvas.GetComponent<MultiplayerSceneController>().logo = logo;
		}
		logo.LevelInfoText = Label("LevelInfo", obj);

		// The closed panel is where the riddle is answered: answer slots are Letter buttons and
		// choices are Suggestion buttons, and both are clickable.
		GameObject closed = logo.closedLogoPanel = Make("ClosedLogo", obj);
		logo.logoImage = Make("LogoImage", closed).AddComponent<Button>();
		logo.logoImage.gameObject.AddComponent<Image>();
		logo.logoLetters = Boxes<LogoLetter>("Letters", closed, 2, 8, "Letter", box => box.LogoLetterButtonClick);
		logo.suggestionLetters = Boxes<SuggestionLetter>("Suggestions", closed, 2, 7, "Suggestion", box => box.SuggestionLetterButtonClick);
		// The hint buttons are left out in multiplayer.
		if (!multiplayer) {
			// Both clue buttons call the same method, with 1 and 2.
			Btn("Clue1", closed, () => logo.HintShowClueClick(1));
			Btn("Clue2", closed, () => logo.HintShowClueClick(2));
			Btn("Bomb", closed, logo.HintBombClick);
			Btn("ShowLetter", closed, logo.HintShowLetter);
			Btn("Skip", closed, logo.HintSkipRiddle);
			Btn("Video", closed, logo.WatchAd);
		}

		// The open panel and everything in it start hidden. Its answer boxes get no click, so they
		// are shown but can't be pressed.
		GameObject open = logo.openLogoPanel = Hidden(Make("OpenLogo", obj));
		logo.openLogoImage = Make("OpenLogoImage", open).AddComponent<Button>();
		logo.openLogoImage.gameObject.AddComponent<Image>();
		logo.scrollContent = Make("Scroll", open);
		logo.openLogoLetters = Boxes<LogoLetter>("Answer", logo.scrollContent, 2, 8, "Answer", null);
		logo.openLogoInfo = Label("Info", logo.scrollContent);
		logo.pointPlus = Label("PointPlus", open);
		// These panels start hidden inside the open panel, which is itself hidden.
		logo.bonusHint = Hidden(Make("BonusHint", open));
		logo.bonusHintText = Label("BonusHintText", logo.bonusHint);
		logo.quizCompletePanel = Hidden(Make("QuizComplete", open));
		Btn("Continue", logo.quizCompletePanel, logo.NextLogoButtonClick);
		logo.levelCompletePanel = Hidden(Make("LevelComplete", open));
		Btn("NextLevel", logo.levelCompletePanel, logo.NextLevelButton);

		// Prev and Next get an Image so that Show prints the art they carry, which the tests read
		// as the neighbouring logo.
		logo.openLogoButtons = Hidden(Make("OpenLogoButtons", obj));
		logo.prevLogoButton = Btn("Prev", logo.openLogoButtons, logo.PrevLogoButtonClick);
		logo.prevLogoButton.AddComponent<Image>();
		logo.nextLogoButton = Btn("Next", logo.openLogoButtons, logo.NextLogoButtonClick);
		logo.nextLogoButton.AddComponent<Image>();
		// Close gets an empty Text, kept in closeButtonText, and runs the same back action as
		// Back.
		logo.closeButton = Btn("Close", logo.openLogoButtons, back, string.Empty);
		logo.closeButtonText = logo.closeButton.GetComponent<Text>();
	}

	/// <summary>
	/// Sound, Vibrate and Reset get empty Texts that the controller's fields point to, while Rate,
	/// Leaderboard and Back show as bare buttons.
	/// </summary>
	static void Options() {
		GameObject canvas = Make("Canvas", null);
		OptionsSceneController options = canvas.AddComponent<OptionsSceneController>();
		options.titleText = Label("Title", canvas);
		options.soundText = Btn("Sound", canvas, options.SoundButtonClick, string.Empty).GetComponent<Text>();
		options.vibrateText = Btn("Vibrate", canvas, options.VibrateButtonClick, string.Empty).GetComponent<Text>();
		Btn("Rate", canvas, options.RateButtonClick);
		Btn("Leaderboard", canvas, options.LeaderboardButtonClick);
		options.resetStagesText = Btn("Reset", canvas, options.ResetAllStages, string.Empty).GetComponent<Text>();
		Btn("Back", canvas, options.BackButtonClick);
	}

	static void Shop() {
		GameObject canvas = Make("Canvas", null);
		ShopSceneController shop = canvas.AddComponent<ShopSceneController>();
		shop.titleText = Label("Title", canvas);
		shop.topBarIcon = TopBar(canvas);
		// Both buy buttons are named Buy, so a command reaches them by order: "click Buy 1" buys
		// 10 and "click Buy 2" buys 30.
		Btn("Buy", canvas, () => shop.BuyButtonClick(10), "10 hints");
		Btn("Buy", canvas, () => shop.BuyButtonClick(30), "30 hints");
		Btn("Back", canvas, shop.BackButtonClick);
	}

	/// <summary>
	/// Shared by four prefab paths, which differ only in the tag passed in.
	/// </summary>
	static GameObject ButtonPopup(string tag) {
		GameObject obj = Make("ButtonPopup", null, null, tag);
		ButtonPopup popup = obj.AddComponent<ButtonPopup>();
		popup.messageText = Label("Message", obj);
		popup.costText = Label("Cost", obj);
		Btn("Yes", obj, popup.YesButtonClick);
		Btn("No", obj, popup.NoButtonClick);
		return obj;
	}

	/// <summary>
	/// Shared by two prefab paths, which differ only in their tag.
	/// </summary>
	static GameObject CheckHintPopup(string tag) {
		GameObject obj = Make("CheckHintPopup", null, null, tag);
		CheckHintPopup popup = obj.AddComponent<CheckHintPopup>();
		popup.titleText = Label("Title", obj);
		Btn("WatchVideo", obj, popup.WatchVideoButtonClick);
		Btn("Close", obj, popup.CloseButtonClick);
		return obj;
	}

	static GameObject InfoPopup() {
		// Tagged "Info Popup"; infoText starts empty.
		GameObject obj = Make("InfoPopup", null, null, "Info Popup");
		InfoPopup popup = obj.AddComponent<InfoPopup>();
		popup.infoText = Label("Info", obj);
		Btn("Close", obj, popup.CloseButtonClick);
		return obj;
	}

	// The whole box is tapped to close it
	static GameObject MessageBox(string text) {
		// Text and Button sit on the root, so Show prints the box as "[MessageBox] text" and
		// "click MessageBox" taps it. The plain prefab starts with an empty text.
		GameObject obj = Make("MessageBox", null, text);
		MessageBox box = obj.AddComponent<MessageBox>();
		box.messageText = obj.GetComponent<Text>();
		obj.AddComponent<Button>().onClick.AddListener(box.MessageBoxClick);
		return obj;
	}

	static GameObject MessageButton() {
		GameObject obj = Make("MessageButton", null, "Tap a box to show its letter", "Message Button");
		// The MessageButton script is added while the listener is set up, and its Close is what a
		// click on the box runs.
		obj.AddComponent<Button>().onClick.AddListener(obj.AddComponent<MessageButton>().Close);
		return obj;
	}

	static GameObject RateUsDialog() {
		// Tagged "RateUsDialog". The tests see its description after the last logo of a level and
		// see it gone after Rate.
		GameObject obj = Make("RateUsDialog", null, null, "RateUsDialog");
		RateUsDialog dialog = obj.AddComponent<RateUsDialog>();
		dialog.descriptionText = Label("Description", obj);
		Btn("Rate", obj, dialog.RateButtonClick);
		Btn("Later", obj, dialog.LaterButtonClick);
		return obj;
	}

	static GameObject ResetGame() {
		GameObject obj = Make("ResetGame", null, null, "ResetGame");
		ResetGameDialog dialog = obj.AddComponent<ResetGameDialog>();
		// The question is a fixed label, so the dialog keeps no field for it.
		Label("Message", obj, "Reset every stage?");
		Btn("Yes", obj, dialog.YesButtonClick);
		Btn("No", obj, dialog.NoButtonClick);
		return obj;
	}

	static GameObject LockedStageDialogBox() {
		GameObject obj = Make("LockedStageDialogBox", null, null, "DialogBox Locked Stage");
		// PromptDialogBox's messageText is the label the tests read when a locked cell is clicked,
		// and OK runs its CloseButtonClick.
		PromptDialogBox dialog = obj.AddComponent<PromptDialogBox>();
		dialog.messageText = Label("Message", obj);
		Btn("OK", obj, dialog.CloseButtonClick);
		return obj;
	}
}
