/*
 * Runs one logo-guessing screen. It shows either the unsolved puzzle, with answer slots and a pool
 * of suggestion letters restored from saved progress, or the solved view with the full answer,
 * clues and navigation. Letter boxes are gathered from row containers into lists whose indices
 * line up with LevelLoader.logoTexts and enableTexts. Each fillable slot and each enabled
 * suggestion also gets an order index that addresses the saved strings in GameData. Hint buttons
 * first check the coin balance with CheckHint and open a confirmation prefab, while public methods
 * such as ShowMessageButtonWithDelay, BombSuggestionLetter and SkipRiddle do the work and save the
 * changed state. CheckCorrectAnswer compares the filled slots with the answer; in multiplayer mode
 * Start does nothing and the separate Multiplayer methods build the views without reading saved
 * answers.
 */
using System;
using UnityEngine;
using UnityEngine.Analytics;
using Firebase.Analytics;
using UnityEngine.Advertisements;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class Logo : MonoBehaviour {
	[Header("Closed Logo")]
	public GameObject closedLogoPanel;

	/// <summary>
	/// Each of the three letter containers holds row objects whose children are the letter boxes.
	/// The box lists below are built by walking rows in hierarchy order, so the box order in the
	/// scene must match the order of LevelLoader.logoTexts and enableTexts.
	/// </summary>
	public GameObject logoLetters;
	public GameObject suggestionLetters;
	public Button logoImage;
	public Button hintShowClue1Button;
	public Button hintShowClue2Button;
	public Button hintBombButton;
	public Button hintShowLetterButton;
	public Button hintSkipRiddleButton;
	/// <summary>
	/// Set to true by CheckCorrectAnswer once every fillable slot has a letter, whether or not the
	/// answer is right; nothing in this class sets it back to false.
	/// </summary>
	public bool filledAllLetters = false;

	[Header("Open Logo")]
	public GameObject openLogoPanel;
	public Button openLogoImage;
	public GameObject openLogoLetters;
	public Text openLogoInfo;
	public GameObject scrollContent;
	public Text pointPlus;
	public Text closeButtonText;
	public GameObject bonusHint;
	public Text bonusHintText;
	public Text LevelInfoText;
	public GameObject openLogoButtons;
	public GameObject prevLogoButton;
	public GameObject nextLogoButton;
	public GameObject closeButton;
	public GameObject quizCompletePanel;
	public GameObject levelCompletePanel;
	/// <summary>
	/// Guards the navigation handlers so that a second tap during a scene transition cannot change
	/// the level or logo number twice; each handler starts a transition right after setting it.
	/// </summary>
	private bool buttonClicked = false;
	/// <summary>
	/// Index j matches logoTexts[j] and covers every box, including hidden and punctuation boxes,
	/// while LogoLetter.order counts only fillable slots.
	/// </summary>
	public List<GameObject> logoLetterObjects = new List<GameObject>();
	/// <summary>
	/// Index j matches enableTexts[j]; SuggestionLetter.order counts only enabled slots and indexes
	/// the saved suggestion string list.
	/// </summary>
	public List<GameObject> suggestionLetterObjects = new List<GameObject>();
	public List<GameObject> openLogoLetterObjects = new List<GameObject>();
	/// <summary>
	/// Read by CheckCorrectAnswer to choose the hint-usage analytics event; this class never
	/// changes it.
	/// </summary>
	public int hintsCounter = 0;

	// Use this for initialization
	void Start () {
		// Multiplayer screens are set up only through the public Multiplayer methods, so Start
		// leaves every panel as it is.
		if(LevelLoader.instance.multiplayerMode)
			return;

		// Called before the level label and either view builder, all of which read LevelLoader
		// fields.
		LevelLoader.instance.LoadLogoInfo(0);
		LevelInfoText.text = Configure.instance.GetLevelName(LevelLoader.instance.level) + " - " + LevelLoader.instance.logo;
		// All navigation and completion panels start hidden; ShowOpenLogoUI turns on the ones that
		// apply.
		prevLogoButton.SetActive(false);
		nextLogoButton.SetActive(false);
		closeButton.SetActive (false);
		quizCompletePanel.SetActive(false);
		levelCompletePanel.SetActive(false);

		// The saved status picks the view: a closed logo restores the puzzle from saved progress,
		// and any other status shows the solved view without the bonus effects.
		if (GameData.instance.GetLogoStatus () == Language.statusClosed) {
			ShowClosedLogoUI ();
		} else {
			ShowOpenLogoUI ();
		}
	}

	#region BUTTON CLICK FUNCTION

	/// <summary>
	/// Only plays the click sound; no other action is taken here.
	/// </summary>
	public void HintFbTwitterClick() {
		SoundManager.instance.ButtonClickAudio();
	}

	/// <summary>
	/// A clue costs coins only while it is still closed. The first block stops at a closed clue
	/// when the balance is too low, and CheckHint has then shown its own popup. The second block
	/// opens the purchase popup for a closed clue or shows an already bought clue's text for free.
	/// Any clue value other than 1 or 2 only plays the sound.
	/// </summary>
	public void HintShowClueClick(int clue) {
		SoundManager.instance.ButtonClickAudio();

		if(clue == 1) {
			if(GameData.instance.GetLogoHintStatus(GameData.instance.GetCurrentLogoID(), 1) == Language.statusClosed && !CheckHint(Configure.instance.hintShowClue1Cost)) {
				return;
			}
		}
		else if(clue == 2) {
			if(GameData.instance.GetLogoHintStatus(GameData.instance.GetCurrentLogoID(), 2) == Language.statusClosed && !CheckHint(Configure.instance.hintShowClue2Cost)) {
				return;
			}
		}

		if (clue == 1) {
			if(GameData.instance.GetLogoHintStatus(GameData.instance.GetCurrentLogoID(), 1) == Language.statusClosed) {
				// The tag lookup keeps a second purchase popup from stacking on one already open;
				// the popup is parented to this object's parent canvas with worldPositionStays
				// false, so it keeps its prefab layout.
				if (GameObject.FindGameObjectWithTag("Button Popup") == null) {
					GameObject canvas = transform.parent.gameObject;
					GameObject panel = Instantiate(Resources.Load(ResourceObject.buttonPopupObject)) as GameObject;
					panel.transform.SetParent(canvas.transform, false);
					panel.GetComponent<ButtonPopup>().Open(Language.instance.TextLogoHintShowClue1, Configure.instance.hintShowClue1Cost, POPUP_TYPE.HINT_SHOW_CLUE_1);
				}
			}
			else
				ShowInfoPopup(LevelLoader.instance.hintClue1);
		}
		else if (clue == 2) {
			if(GameData.instance.GetLogoHintStatus(GameData.instance.GetCurrentLogoID(), 2) == Language.statusClosed) {
				if (GameObject.FindGameObjectWithTag("Button Popup") == null) {
					GameObject canvas = transform.parent.gameObject;
					GameObject panel = Instantiate(Resources.Load(ResourceObject.buttonPopupObject)) as GameObject;
					panel.transform.SetParent(canvas.transform, false);
					panel.GetComponent<ButtonPopup>().Open(Language.instance.TextLogoHintShowClue2, Configure.instance.hintShowClue2Cost, POPUP_TYPE.HINT_SHOW_CLUE_2);
				}
			}
			else
				ShowInfoPopup(LevelLoader.instance.hintClue2);
		}
	}

	/// <summary>
	/// Checks only that the balance covers the bomb cost; the coins are taken later in
	/// BombSuggestionLetter, and only if it removes at least one letter.
	/// </summary>
	public void HintBombClick() {
		SoundManager.instance.ButtonClickAudio();

		if(!CheckHint(Configure.instance.hintBombCost)) {
			return;
		}

		if (GameObject.FindGameObjectWithTag("Remove Letter PopUp") == null) {
			GameObject canvas = transform.parent.gameObject;
			GameObject panel = Instantiate(Resources.Load(ResourceObject.popUpRemoveLetterObject)) as GameObject;
			panel.transform.SetParent(canvas.transform, false);
			panel.GetComponent<ButtonPopup>().Open(Language.instance.TextLogoHintBomb, Configure.instance.hintBombCost, POPUP_TYPE.HINT_BOMB);
		}
	}

	/// <summary>
	/// Same pattern for revealing a letter; the cost is deducted in ShowRandomWord only after a
	/// letter is actually placed.
	/// </summary>
	public void HintShowLetter() {
		SoundManager.instance.ButtonClickAudio();

		if(!CheckHint(Configure.instance.hintShowLetterCost)) {
			return;
		}

		if (GameObject.FindGameObjectWithTag("Show Hint PopUp") == null) {
			GameObject canvas = transform.parent.gameObject;
			GameObject panel = Instantiate(Resources.Load(ResourceObject.popUpShowHintLetterObject)) as GameObject;
			panel.transform.SetParent(canvas.transform, false);
			panel.GetComponent<ButtonPopup>().Open(Language.instance.TextLogoHintShowLetter, Configure.instance.hintShowLetterCost, POPUP_TYPE.HINT_SHOW_LETTER);
		}
	}

	/// <summary>
	/// The skip popup opens only when the balance covers the skip cost.
	/// </summary>
	public void HintSkipRiddle() {
		SoundManager.instance.ButtonClickAudio();

		if(!CheckHint(Configure.instance.hintSkipRiddleCost)) {
			return;
		}

		if (GameObject.FindGameObjectWithTag("Pass Logo PopUp") == null) {
			GameObject canvas = transform.parent.gameObject;
			GameObject panel = Instantiate(Resources.Load(ResourceObject.popUpPassLogoObject)) as GameObject;
			panel.transform.SetParent(canvas.transform, false);
			panel.GetComponent<ButtonPopup>().Open(Language.instance.TextLogoSkipRiddle, Configure.instance.hintSkipRiddleCost, POPUP_TYPE.HINT_SKIP_RIDDLE);
		}
	}

	/// <summary>
	/// Opens the ad offer popup with no balance check, again limited to one popup per tag.
	/// </summary>
	public void WatchAd() {
		SoundManager.instance.ButtonClickAudio();

		if (GameObject.FindGameObjectWithTag("Watch Ads Popup") == null) {
			GameObject canvas = transform.parent.gameObject;
			GameObject panel = Instantiate(Resources.Load(ResourceObject.watchAdsPopup)) as GameObject;
			panel.transform.SetParent(canvas.transform, false);
			panel.GetComponent<CheckHintPopup>().Open(Language.instance.TextCheckHintTitle);
		}
	}

	#endregion

	// Check if enough hints
	private bool CheckHint(int cost) {
		// A balance equal to the cost passes. With 3 coins and a cost of 3 this returns true; with
		// 2 it shows the not-enough-coins popup (unless one is already open) and returns false.
		int hint = GameData.instance.GetHint();
		if(hint < cost) {
			if (GameObject.FindGameObjectWithTag("Check Hint Popup") == null) {
				GameObject canvas = transform.parent.gameObject;
				GameObject panel = Instantiate(Resources.Load(ResourceObject.checkHintPopup)) as GameObject;
				panel.transform.SetParent(canvas.transform, false);
				panel.GetComponent<CheckHintPopup>().Open(Language.instance.TextCheckHintTitle_NotEnoughCoins);
			}
			return false;
		}
		else
			return true;
	}

	/// <summary>
	/// Builds the solved view. bonus is true right after a solve, which shows a completion panel
	/// and can award bonus hints. It is false when an already open logo is revisited, which shows
	/// previous and next navigation instead.
	/// </summary>
	private void ShowOpenLogoUI(bool bonus = false) {
		Debug.Log("NOW Show Open Logo UI");
		openLogoPanel.SetActive(true);
		openLogoButtons.SetActive(true);
		closedLogoPanel.SetActive(false);

		// Cleared first so that repeated calls rebuild the list instead of appending a second copy
		// of every box.
		openLogoLetterObjects.Clear();
		foreach(Transform row in openLogoLetters.transform) {
			GameObject panel = row.gameObject;
			foreach(Transform box in panel.transform) {
				openLogoLetterObjects.Add(box.gameObject);
			}
		}

		openLogoImage.GetComponent<Image>().overrideSprite = Resources.Load<Sprite>(LevelLoader.instance.GetLogoTexturePath() + "/" + LevelLoader.instance.logoImage);

		// Each logoTexts entry maps to the box at the same index. An empty string hides the box,
		// _space keeps it as a transparent gap with no label, a special character shows its sprite
		// from Letters/, and anything else shows the letter in upper case.
		for(int j =0;j<LevelLoader.instance.logoTexts.Count;j++) {
			string letterString = LevelLoader.instance.logoTexts[j];
			if(letterString == string.Empty) {
				openLogoLetterObjects[j].SetActive(false);
				continue;
			}

			GameObject label = openLogoLetterObjects[j].transform.GetChild(0).gameObject;

			openLogoLetterObjects[j].GetComponent<LogoLetter>().letter = letterString;
			if(letterString == "_space") {
				Color color = openLogoLetterObjects[j].GetComponent<Image>().color;
				color.a = 0f;
				openLogoLetterObjects[j].GetComponent<Image>().color = color;
				label.SetActive(false);
			}
			else if(GameData.instance.SpecialCharacter(letterString, false)){
				openLogoLetterObjects[j].GetComponent<Image>().overrideSprite = Resources.Load<Sprite>("Letters/" + letterString);
				label.GetComponent<Text>().text = string.Empty;
			}
			else {
				label.GetComponent<Text>().text = letterString.ToUpper();
			}
		}

		openLogoInfo.text = LevelLoader.instance.hintClue1 + " " + LevelLoader.instance.hintClue2;

		closeButtonText.text = Language.instance.TextClose;
		// Sizing runs as a coroutine because the clue text's height is only correct after the
		// layout updates on a later frame.
		StartCoroutine(SetScrollContentSize());

		// Every % in the localized text is replaced by the star value; with a star of 5, each %
		// becomes 5.
		pointPlus.text = Language.instance.TextPointPlus.Replace("%", LevelLoader.instance.star.ToString());

		// Reaching or passing the level's logo count means this was the last logo, so the
		// level-complete panel and level-up sound are shown; otherwise the quiz-complete panel is
		// shown. Navigation stays hidden in both cases.
		if (bonus) {
			if (LevelLoader.instance.logo >= Configure.instance.GetLevelLogoCount(QUIZ_TYPE.NONE, 0)) {
                SoundManager.instance.LevelUpAudio();
				quizCompletePanel.SetActive (false);
				levelCompletePanel.SetActive (true);
			}
			else {
				quizCompletePanel.SetActive (true);
				levelCompletePanel.SetActive (false);
			}

			prevLogoButton.SetActive(false);
			nextLogoButton.SetActive(false);
			closeButton.SetActive (false);
		} else {
			quizCompletePanel.SetActive (false);
			levelCompletePanel.SetActive (false);

			// Logo numbers start at 1, so logo 1 gets no previous button.
			if (LevelLoader.instance.logo <= 1) {
				prevLogoButton.SetActive(false);
			} else {
				prevLogoButton.SetActive(true);

				// The neighbour's info is loaded only to fetch its image for the button. The
				// solved view's letters, image and clues were already read above from the current
				// logo's data.
				int previousLogoId = LevelLoader.instance.logo - 1;
				LevelLoader.instance.LoadLogoInfo(previousLogoId);
				prevLogoButton.GetComponent<Image>().overrideSprite = Resources.Load<Sprite> (LevelLoader.instance.GetLogoTexturePath () + "/" + LevelLoader.instance.logoImage);
			}

			// On the last logo the close button takes the place of the next button.
			if (LevelLoader.instance.logo >= Configure.instance.GetLevelLogoCount(QUIZ_TYPE.NONE, 0)) {
				closeButton.SetActive (true);
				nextLogoButton.SetActive(false);
			} else {
				closeButton.SetActive (false);
				nextLogoButton.SetActive(true);

				int nextLogoId = LevelLoader.instance.logo + 1;
				LevelLoader.instance.LoadLogoInfo(nextLogoId);
				nextLogoButton.GetComponent<Image>().overrideSprite = Resources.Load<Sprite> (LevelLoader.instance.GetLogoTexturePath () + "/" + LevelLoader.instance.logoImage);
			}
		}

		// Bonus hints are granted only after a fresh solve, when the number of opened logos is a
		// multiple of bonusHintEveryLogo. With 5, totals of 5, 10 and 15 each add
		// bonusHintNumberAdd to the balance.
		if (GameData.instance.GetTotalOpenLogo() % Configure.instance.bonusHintEveryLogo == 0 && bonus) {
			bonusHint.SetActive (true);
			bonusHintText.text = Language.instance.TextGetNewHint + " " + Configure.instance.bonusHintNumberAdd.ToString ();
			GameData.instance.SetHint (GameData.instance.GetHint () + Configure.instance.bonusHintNumberAdd);
		} else {
			bonusHint.SetActive (false);
		}
	}

	/// <summary>
	/// Raises the level number before the transition to the Level scene starts, then requests a
	/// rewarded video.
	/// </summary>
	public void NextLevelButton() {
		if (buttonClicked)
			return;

		buttonClicked = true;
		SoundManager.instance.ButtonClickAudio();
		LevelLoader.instance.level += 1;

		gameObject.GetComponent<SceneTransition>().PerformTransition("Level");
		AdsManager.instance.WatchRewardedVideo();
	}



	/// <summary>
	/// Waits one frame so that the clue text has been laid out before its rect height is read.
	/// </summary>
	private IEnumerator SetScrollContentSize() {
		yield return null;

		float infoHeight = openLogoInfo.GetComponent<RectTransform>().rect.height;

		int count = 0;

		// Counts rows that contain at least one active box; the break stops at the first active
		// box, so each row adds at most one.
		foreach(Transform row in openLogoLetters.transform) {
			GameObject panel = row.gameObject;
			foreach(Transform box in panel.transform) {
				if(box.gameObject.activeSelf) {
					count++;
					break;
				}
			}
		}

		// Each row is treated as 80 units tall, with a 30-unit gap below the letters. With 2 used
		// rows the clue text goes to y = -190 and the content height becomes the text height plus
		// 190.
		float logoHeight = count * 80f;
		float rowHeight = 80f;
		float space = 30f;

		openLogoInfo.GetComponent<RectTransform>().localPosition = new Vector3(openLogoInfo.GetComponent<RectTransform>().localPosition.x, -count*rowHeight-space, 0);

		RectTransform rt = scrollContent.GetComponent<RectTransform> ();
		rt.sizeDelta = new Vector2 (rt.sizeDelta.x, infoHeight + logoHeight + space);
	}

	/// <summary>
	/// Restores the unsolved puzzle from saved progress. The box lists are not cleared here, so
	/// this runs once per screen, as Start does.
	/// </summary>
	private void ShowClosedLogoUI() {
		openLogoPanel.SetActive(false);
		openLogoButtons.SetActive(false);
		closedLogoPanel.SetActive(true);

		foreach(Transform row in logoLetters.transform) {
			GameObject panel = row.gameObject;
			foreach(Transform box in panel.transform) {
				logoLetterObjects.Add(box.gameObject);
			}
		}

		foreach(Transform row in suggestionLetters.transform) {
			GameObject panel = row.gameObject;
			foreach(Transform box in panel.transform) {
				suggestionLetterObjects.Add(box.gameObject);
			}
		}

		// Set the image
		logoImage.GetComponent<Image>().overrideSprite = Resources.Load<Sprite>(LevelLoader.instance.GetLogoTexturePath() + "/" + LevelLoader.instance.logoImage);


		// Set logo letters
		int k = 0;
		for(int j =0;j<LevelLoader.instance.logoTexts.Count;j++) {
			string letterString = LevelLoader.instance.logoTexts[j];
			if(letterString == string.Empty) {
				logoLetterObjects[j].SetActive(false);
				continue;
			}

			GameObject label = logoLetterObjects[j].transform.GetChild(0).gameObject;

			// initial value
			logoLetterObjects[j].GetComponent<LogoLetter>().letter = letterString;

			// letter custom (space, comma, etc..) else letters
			if(letterString == "_space") {
				Color color = logoLetterObjects[j].GetComponent<Image>().color;
				color.a = 0f;
				logoLetterObjects[j].GetComponent<Image>().color = color;
				label.SetActive(false);
			}
			else if(GameData.instance.SpecialCharacter(letterString, false)){
				logoLetterObjects[j].GetComponent<Image>().overrideSprite = Resources.Load<Sprite>("Letters/" + letterString);
				label.GetComponent<Text>().text = string.Empty;
			}
			else {
				// Saved answer entries exist only for fillable slots, in slot order, so k (not j)
				// indexes them. Each entry is a 1-based index into the saved suggestion list, 0
				// for an empty slot, with a trailing x when a hint placed and locked the letter.
				List<string> suggestionLetters = GameData.instance.GetListLogoSuggestionLetters();
				List<string> userLetters = GameData.instance.GetListLogoLetters();
				string userLetter = userLetters[k];

				// cross letter... already use
				if(userLetter.Contains("x")) {
					logoLetterObjects[j].GetComponent<LogoLetter>().locked = true;
					logoLetterObjects[j].transform.GetChild(0).GetComponent<Text>().color = Configure.instance.lockedLogoLetterColor;
					userLetter = userLetter.Remove(userLetter.Length - 1);
				}

				// not empty, set letters
				if(int.Parse(userLetter) > 0) {
					label.GetComponent<Text>().text = suggestionLetters[int.Parse(userLetter) - 1].ToUpper();
					logoLetterObjects[j].GetComponent<LogoLetter>().userLetter = suggestionLetters[int.Parse(userLetter) - 1];
				}

				// order links the slot back to its saved answer entry, which ShowRandomWord later
				// overwrites.
				logoLetterObjects[j].GetComponent<LogoLetter>().order = k;
				k++;
			}
		}

		// Second pass, over the suggestion slots. k restarts and counts only enabled slots, so it
		// indexes the saved suggestion list.
		k = 0;
		for(int j =0;j<LevelLoader.instance.enableTexts.Count;j++) {
			int suggestionLetterExist = LevelLoader.instance.enableTexts[j];
			if(suggestionLetterExist == 0) {
				// The bound check lets enableTexts be longer than the number of suggestion boxes.
				if (j<suggestionLetterObjects.Count)
					suggestionLetterObjects[j].SetActive(false);
			}
			else {
				List<string> suggestionLetters = GameData.instance.GetListLogoSuggestionLetters();
				List<string> userLetters = GameData.instance.GetListLogoLetters();

				// A saved suggestion ending in 0 was removed by the bomb hint. The marker is
				// stripped to get the letter, the label is hidden and the box is colored as
				// locked.
				string letter = suggestionLetters[k];
				if(letter.Contains("0")) {
					letter = letter.Remove(letter.Length - 1);
					suggestionLetterObjects[j].transform.GetChild(0).gameObject.SetActive(false);
					suggestionLetterObjects[j].GetComponent<Image>().color = Configure.instance.lockedSuggestionLetterColor;
				}

				GameObject label = suggestionLetterObjects[j].transform.GetChild(0).gameObject;
				// load letter
				label.GetComponent<Text>().text = letter.ToUpper();
				suggestionLetterObjects[j].GetComponent<SuggestionLetter>().letter = letter;
				suggestionLetterObjects[j].GetComponent<SuggestionLetter>().order = k;

				// hide letter
				if(userLetters.Contains((k+1).ToString()) || userLetters.Contains((k+1).ToString() + "x")) {
					label.SetActive(false);

					if(userLetters.Contains((k+1).ToString() + "x")) {
						suggestionLetterObjects[j].GetComponent<Image>().color = Configure.instance.lockedSuggestionLetterColor;
					}
				}

				k++;
			}
		}
	}

	/// <summary>
	/// Marks the current logo open before building the solved view, so a later Start shows the open
	/// view. The delayed coroutine runs only when the interstitial flag is enabled.
	/// </summary>
	public void CorrectAnswer() {
		SoundManager.instance.CorrectAnswerAudio();
		SoundManager.instance.Vibrate();

		GameData.instance.SetLogoStatus(GameData.instance.GetCurrentLogoID(),Language.statusOpen);

		if(Configure.instance.enableGoogleInterstitial) {
			StartCoroutine(CorrectAnswerInterstitial());
		}

		ShowOpenLogoUI (true);
	}

	/// <summary>
	/// After one second, offers the rate dialog only to players who have not rated (a missing
	/// preference reads as 0), and only on every showRateUsEveryLogo-th opened logo; with 10, it
	/// appears at 10, 20 and 30 opened logos.
	/// </summary>
	public IEnumerator CorrectAnswerInterstitial() {
		yield return new WaitForSeconds(1f);
		if(PlayerPrefs.GetInt(Language.stringIsRatedApp) == 0) {
			int openLogo = GameData.instance.GetTotalOpenLogo();
			if(openLogo >= Configure.instance.showRateUsEveryLogo) {
                if(openLogo % Configure.instance.showRateUsEveryLogo == 0) {
                    ShowRateUsDialog(Language.instance.TextRateUsDescription);
				}
			}
		}
	}

	/// <summary>
	/// The tag check keeps a second rate dialog from opening over the first.
	/// </summary>
	private void ShowRateUsDialog(string descriptionMessage) {
		if(GameObject.FindGameObjectWithTag("RateUsDialog") == null) {
			GameObject canvas = transform.parent.gameObject;
			GameObject panel = Instantiate(Resources.Load(ResourceObject.rateUsDialog)) as GameObject;
			panel.transform.SetParent(canvas.transform, false);
			panel.GetComponent<RateUsDialog>().Open(descriptionMessage);
		}
	}

	/// <summary>
	/// Checks the answer only when every fillable slot has a letter; if any slot is still empty it
	/// returns without sound, message or analytics. A fillable slot is one with a non-empty letter
	/// outside the fixed list of punctuation codes tested below.
	/// </summary>
	public void CheckCorrectAnswer(bool showWrongMessage = true) {

		bool allFilled = true;
		bool isCorrect = true;

		// check filled
		foreach (GameObject obj in logoLetterObjects) {
			string correctLetter = obj.GetComponent<LogoLetter>().letter;
			if(!string.IsNullOrEmpty(correctLetter) && !correctLetter.Equals("_space") 
				&& !correctLetter.Equals("_enter") && !correctLetter.Equals("_dash")
				&& !correctLetter.Equals("_and") && !correctLetter.Equals("_quote")
				&& !correctLetter.Equals("_exclamation") && !correctLetter.Equals("_plus")
				&& !correctLetter.Equals("_slash")) {
					string userLetter = obj.GetComponent<LogoLetter> ().userLetter;
					if (string.IsNullOrEmpty (userLetter)) {
						allFilled = false;
						break;
					}
			}
		}

		if (allFilled) {
			filledAllLetters = true;

			// check correct
			// count how many letters are shown
			int logoLength = 0;
			// Compares each fillable slot's expected letter with the placed one and stops at the
			// first mismatch; on a correct answer, logoLength ends as the number of fillable
			// slots.
			foreach (GameObject obj in logoLetterObjects) {
				string correctLetter = obj.GetComponent<LogoLetter>().letter;
				if(!string.IsNullOrEmpty(correctLetter) && !correctLetter.Equals("_space") 
					&& !correctLetter.Equals("_enter") && !correctLetter.Equals("_dash")
					&& !correctLetter.Equals("_and") && !correctLetter.Equals("_quote")
					&& !correctLetter.Equals("_exclamation") && !correctLetter.Equals("_plus")
					&& !correctLetter.Equals("_slash")) {

					string userLetter = obj.GetComponent<LogoLetter>().userLetter;

					if (!correctLetter.Equals (userLetter)) {
						isCorrect = false;
						break;
					}
					logoLength++;
				}
			}


			if (isCorrect) {
				// correct

				if(!LevelLoader.instance.multiplayerMode) {
					// Besides the custom event, two Firebase events record the level and logo;
					// level 3, logo 7 logs Level3_7_complete.
					Analytics.CustomEvent("SINGLE PLAYER MODE : CORRECT ANSWER");

	                FirebaseAnalytics.LogEvent("Level" + LevelLoader.instance.level + "_" + LevelLoader.instance.logo + "_complete", "Level" + LevelLoader.instance.level + "_" + LevelLoader.instance.logo, "complete");
					FirebaseAnalytics.LogEvent("LevelEvent", new Parameter [] { 
						new Parameter(FirebaseAnalytics.ParameterContentType, "Level" + LevelLoader.instance.level + "_" + LevelLoader.instance.logo), 
						new Parameter(FirebaseAnalytics.ParameterValue, "complete")
					});

					// Hint usage is bucketed against the answer length. With 8 letters, 6 or more
					// hints logs the 75 event and exactly 5 hints logs the 50 event, because that
					// test is strictly greater than ceil(4). Fewer hints log neither event.
					if(hintsCounter >= Mathf.CeilToInt(logoLength*0.75f)) {
						FirebaseAnalytics.LogEvent("Level" + LevelLoader.instance.level + "_" + LevelLoader.instance.logo + "_hints_used_75", "Level" + LevelLoader.instance.level + "_" + LevelLoader.instance.logo, "hints_used_75");
						FirebaseAnalytics.LogEvent("LevelEvent", new Parameter [] { 
							new Parameter(FirebaseAnalytics.ParameterContentType, "Level" + LevelLoader.instance.level + "_" + LevelLoader.instance.logo + "_hint75"), 
							new Parameter(FirebaseAnalytics.ParameterValue, "hints_used_75")
						});
					}
					else if(hintsCounter > Mathf.CeilToInt(logoLength*0.50f)) {
						FirebaseAnalytics.LogEvent("Level" + LevelLoader.instance.level + "_" + LevelLoader.instance.logo + "_hints_used_50", "Level" + LevelLoader.instance.level + "_" + LevelLoader.instance.logo, "hints_used_50");
						FirebaseAnalytics.LogEvent("LevelEvent", new Parameter [] { 
							new Parameter(FirebaseAnalytics.ParameterContentType, "Level" + LevelLoader.instance.level + "_" + LevelLoader.instance.logo + "_hint50"), 
							new Parameter(FirebaseAnalytics.ParameterValue, "hints_used_50")
						});
					}

					// Single player marks the logo open and shows the solved view; multiplayer
					// only shows its own result view.
					CorrectAnswer();
				}
				else {
					Analytics.CustomEvent("MULTI PLAYER MODE : CORRECT ANSWER");

					MultiplayerCorrectAnswer();
				}
			} else {

				// wrong
				if(!LevelLoader.instance.multiplayerMode) {
					Analytics.CustomEvent("SINGLE PLAYER MODE : WRONG ANSWER");
				}
				else {
					Analytics.CustomEvent("MULTI PLAYER MODE : WRONG ANSWER");
				}

				// A wrong answer vibrates and shows the wrong-answer box; saved progress is left
				// unchanged.
				SoundManager.instance.Vibrate();

					// message box wrong answer
					ShowMessageBoxWrongAnswer();
			}
		}
	}


	/// <summary>
	/// Shows one info popup at a time; a call made while a popup with the tag is open does nothing.
	/// </summary>
	public void ShowInfoPopup(string infoText) {
		if(GameObject.FindGameObjectWithTag("Info Popup") == null) {
			GameObject canvas = transform.parent.gameObject;
			GameObject panel = Instantiate(Resources.Load(ResourceObject.infoPopupObject)) as GameObject;
			panel.transform.SetParent(canvas.transform, false);
			panel.GetComponent<InfoPopup> ().Open (infoText);
		}
	}

	public void ShowInfoPopupWithDelay(string infoText) {
		StartCoroutine(HintShowClueInfoPopup(infoText));
	}

	/// <summary>
	/// Polls every 0.1 s until no purchase popup remains, then waits 0.2 s more, so the info
	/// appears only after the confirmation popup has closed.
	/// </summary>
	IEnumerator HintShowClueInfoPopup(string infoText) {
		while(GameObject.FindGameObjectWithTag("Button Popup")) {
			yield return new WaitForSeconds(0.1f);
		}

		yield return new WaitForSeconds(0.2f);

		ShowInfoPopup(infoText);
	}


	/// <summary>
	/// Creates a new wrong-answer box on every call, with no tag check, and plays the wrong-answer
	/// sound.
	/// </summary>
	public void ShowMessageBoxWrongAnswer() {
		GameObject canvas = transform.parent.gameObject;
		GameObject panel = Instantiate(Resources.Load(ResourceObject.wrongAnswerMessageObject)) as GameObject;
		panel.transform.SetParent(canvas.transform, false);
		panel.GetComponent<MessageBox> ().Open(string.Empty, 0f);

		SoundManager.instance.WrongAnswerAudio();
	}

	/// <summary>
	/// delay is passed through to the message box; the wrong-answer sound plays only when the
	/// message is exactly the localized wrong-answer text.
	/// </summary>
	public void ShowMessageBox(string message, float delay = 0) {
		GameObject canvas = transform.parent.gameObject;
		GameObject panel = Instantiate(Resources.Load(ResourceObject.messageBoxObject)) as GameObject;
		panel.transform.SetParent(canvas.transform, false);
		panel.GetComponent<MessageBox> ().Open(message, delay);

		if(message.Equals(Language.instance.TextWrongAnswer))
			SoundManager.instance.WrongAnswerAudio();
	}

	/// <summary>
	/// forced destroys the message button at once; otherwise the button is asked to Close itself.
	/// </summary>
	public void CloseMessageButton(bool forced = false) {
		if(GameObject.FindGameObjectWithTag("Message Button") != null) {
			if(forced)
				Destroy(GameObject.FindGameObjectWithTag("Message Button"));
			else
				GameObject.FindGameObjectWithTag("Message Button").GetComponent<MessageButton>().Close();
		}
	}

	/// <summary>
	/// Starts the reveal-letter flow: after 0.75 s, ShowRandomWord places one letter.
	/// </summary>
	public void ShowMessageButtonWithDelay() {
		StartCoroutine(ShowRandomWordHint());
	}

	/// <summary>
	/// Waits as HintShowClueInfoPopup does and opens a single message button. After 0.3 s more, it
	/// flags every empty slot outside the listed punctuation codes for letter reveal and shows the
	/// selection marker in it.
	/// </summary>
	IEnumerator ShowMessageButton() {
		while(GameObject.FindGameObjectWithTag("Button Popup")) {
			yield return new WaitForSeconds(0.1f);
		}

		yield return new WaitForSeconds(0.2f);

		if(GameObject.FindGameObjectWithTag("Message Button") == null) {
			GameObject canvas = transform.parent.gameObject;
			GameObject panel = Instantiate(Resources.Load(ResourceObject.messageButtonObject)) as GameObject;
			panel.transform.SetParent(canvas.transform, false);
			panel.GetComponent<MessageButton> ().Open ();
		}

		yield return new WaitForSeconds(0.3f);

		// hint
		foreach (GameObject obj in logoLetterObjects) {
			if(string.IsNullOrEmpty(obj.GetComponent<LogoLetter>().userLetter)) {

				if(
					!obj.GetComponent<LogoLetter>().letter.Equals("_enter") && 
					!obj.GetComponent<LogoLetter>().letter.Equals("_dash") &&
					!obj.GetComponent<LogoLetter>().letter.Equals("_and") &&
					!obj.GetComponent<LogoLetter>().letter.Equals("_quote") &&
					!obj.GetComponent<LogoLetter>().letter.Equals("_exclamation") &&
					!obj.GetComponent<LogoLetter>().letter.Equals("_plus") &&
					!obj.GetComponent<LogoLetter>().letter.Equals("_slash")
				) {
					obj.GetComponent<LogoLetter>().hintShowLetterEnable = true;
					GameObject label = obj.transform.GetChild(0).gameObject;
					label.GetComponent<Text>().text = ResourceObject.selectedLetterButton.ToUpper();
				}
			}
		}
	}

	IEnumerator ShowRandomWordHint() {
		yield return new WaitForSeconds(0.75f);

		ShowRandomWord();
	}

	/// <summary>
	/// Places the correct letter in the first empty, unlocked, fillable slot, locks it and charges
	/// hintShowLetterCost.
	/// </summary>
	private void ShowRandomWord() {
		// Expected letters of the fillable slots, in slot order, so a slot's order value indexes
		// this list.
		List<string> logoLetters = new List<string>();
		foreach (GameObject obj in logoLetterObjects) {

			if(!string.IsNullOrEmpty(obj.GetComponent<LogoLetter>().letter) && !obj.GetComponent<LogoLetter>().letter.Equals("_space") 
				&& !obj.GetComponent<LogoLetter>().letter.Equals("_enter") && !obj.GetComponent<LogoLetter>().letter.Equals("_dash")
				&& !obj.GetComponent<LogoLetter>().letter.Equals("_and") && !obj.GetComponent<LogoLetter>().letter.Equals("_quote")
				&& !obj.GetComponent<LogoLetter>().letter.Equals("_exclamation") && !obj.GetComponent<LogoLetter>().letter.Equals("_plus")
				&& !obj.GetComponent<LogoLetter>().letter.Equals("_slash")) {
					logoLetters.Add(obj.GetComponent<LogoLetter>().letter);
			}
		}

		// Suggestions still available, meaning those whose label is visible.
		List<string> suggestionLetters = new List<string>();
		foreach (GameObject obj in suggestionLetterObjects) {
			if(!string.IsNullOrEmpty(obj.GetComponent<SuggestionLetter>().letter) && obj.transform.GetChild(0).gameObject.activeSelf) {
				suggestionLetters.Add(obj.GetComponent<SuggestionLetter>().letter);
			}
		}

		int index = 0;
		int order = 0;
		// Finds the first fillable, unlocked, empty slot. index counts every box, including hidden
		// and punctuation boxes, so it addresses logoLetterObjects, while order addresses
		// logoLetters.
		foreach (GameObject obj in logoLetterObjects) {
			if(!string.IsNullOrEmpty(obj.GetComponent<LogoLetter>().letter) && !obj.GetComponent<LogoLetter>().letter.Equals("_space") 
				&& !obj.GetComponent<LogoLetter>().letter.Equals("_enter") && !obj.GetComponent<LogoLetter>().letter.Equals("_dash") 
				&& !obj.GetComponent<LogoLetter>().letter.Equals("_and") && !obj.GetComponent<LogoLetter>().letter.Equals("_quote") 
				&& !obj.GetComponent<LogoLetter>().letter.Equals("_exclamation") && !obj.GetComponent<LogoLetter>().letter.Equals("_plus")
				&& !obj.GetComponent<LogoLetter>().letter.Equals("_slash")
				&& !obj.GetComponent<LogoLetter>().locked
				&& string.IsNullOrEmpty(obj.GetComponent<LogoLetter>().userLetter)) {
					order = obj.GetComponent<LogoLetter>().order;
					break;
			}


			index++;
		}

		// check if answer's already filled
		if(index >= logoLetters.Count) {
			if(order == 0 || order >= logoLetters.Count) {
				order = logoLetters.Count - 1;
				index = order;

				CloseMessageButton(true);
				ResetHintShowLetterEnable();
				ShowMessageBox(Language.instance.TextPleaseRemoveLetter, 2f);
				SoundManager.instance.WrongAnswerAudio();
				return;
			}
		}

		SoundManager.instance.CoinEarnedFromAdAudio();

		// The expected letter for the chosen slot; the third fillable slot of CAT gives T.
		string randomLetter = logoLetters[order];

		// find random letter
		bool foundMatch = false;
		foreach(string letter in suggestionLetters) {
			if(letter.Equals(randomLetter)) {
				foundMatch = true;
				break;
			}
		}

		// if letter is not free, take it back from the answer first
		if(!foundMatch) {
			foreach (GameObject obj in logoLetterObjects) {
				if(!string.IsNullOrEmpty(obj.GetComponent<LogoLetter>().letter) && !obj.GetComponent<LogoLetter>().letter.Equals("_space") 
					&& !obj.GetComponent<LogoLetter>().letter.Equals("_enter") && !obj.GetComponent<LogoLetter>().letter.Equals("_dash")
					&& !obj.GetComponent<LogoLetter>().letter.Equals("_and") && !obj.GetComponent<LogoLetter>().letter.Equals("_quote")
					&& !obj.GetComponent<LogoLetter>().letter.Equals("_exclamation") && !obj.GetComponent<LogoLetter>().letter.Equals("_plus") && !obj.GetComponent<LogoLetter>().letter.Equals("_slash")
					&& !obj.GetComponent<LogoLetter>().locked
					&& !string.IsNullOrEmpty(obj.GetComponent<LogoLetter>().userLetter) && obj.GetComponent<LogoLetter>().userLetter.Equals(randomLetter)) {
					obj.GetComponent<LogoLetter>().LogoLetterButtonClick();
					break;
				}
			}

			// The first visible suggestion with the letter is used, and its label is hidden so it
			// cannot be placed again.
			for(int o = 0;o<suggestionLetterObjects.Count;o++) {
				SuggestionLetter cmp = suggestionLetterObjects[o].GetComponent<SuggestionLetter>();
				if(cmp.letter.Equals(randomLetter) && cmp.transform.GetChild(0).gameObject.activeSelf) {
					GameObject label = logoLetterObjects[index].transform.GetChild(0).gameObject;
					label.GetComponent<Text>().text = randomLetter.ToUpper();
					cmp.transform.GetChild(0).gameObject.SetActive(false);

					ResetHintShowLetterEnable();

					// The slot's saved entry becomes the suggestion's 1-based number plus x.
					// Suggestion order 4 gives 5x, which ShowClosedLogoUI later reads back as a
					// locked slot holding suggestion 4. Entries are saved joined with |.
					List<string> userLetters = GameData.instance.GetListLogoLetters();
					int correctOrder = logoLetterObjects[index].GetComponent<LogoLetter>().order;
					userLetters[correctOrder] = (cmp.order + 1).ToString() + "x";
					GameData.instance.SetLogoLetters(GameData.instance.GetCurrentLogoID(),string.Join("|", userLetters.ToArray()));

					// The slot now holds its own expected letter and is locked, so later reveals
					// and bombs treat it as filled.
					logoLetterObjects[index].GetComponent<LogoLetter>().userLetter = logoLetterObjects[index].GetComponent<LogoLetter>().letter;
					logoLetterObjects[index].GetComponent<LogoLetter>().locked = true;
					logoLetterObjects[index].GetComponent<LogoLetter>().transform.GetChild(0).GetComponent<Text>().text = logoLetterObjects[index].GetComponent<LogoLetter>().userLetter.ToUpper();
					logoLetterObjects[index].GetComponent<LogoLetter>().transform.GetChild(0).GetComponent<Text>().color = Configure.instance.lockedLogoLetterColor;

					// The coins are taken only here, after a letter has been placed.
					GameData.instance.SetHint( GameData.instance.GetHint() - Configure.instance.hintShowLetterCost );

					// The top bar count is refreshed only when the tagged object has a TopBarIcon
					// component.
					TopBarIcon topbariconScript = GameObject.FindGameObjectWithTag("Top Bar Icon").GetComponent<TopBarIcon>();
					if(topbariconScript != null) {
						topbariconScript.UpdateHintNumber( GameData.instance.GetHint() );
					}

					// Re-checks the answer, since the revealed letter may have completed it.
					CheckCorrectAnswer(false);

					return;
				}
			}
		}
		else {

			// Same placement as above, used when the needed letter was already free.
			for(int j =0;j<suggestionLetterObjects.Count;j++) {
                SuggestionLetter cmp = suggestionLetterObjects[j].GetComponent<SuggestionLetter>();
				if(cmp.letter.Equals(randomLetter) && cmp.transform.GetChild(0).gameObject.activeSelf) {
					GameObject label = logoLetterObjects[index].transform.GetChild(0).gameObject;
                    label.GetComponent<Text>().text = randomLetter.ToUpper();
					cmp.transform.GetChild(0).gameObject.SetActive(false);
		
					ResetHintShowLetterEnable();

					List<string> userLetters = GameData.instance.GetListLogoLetters();
					int correctOrder = logoLetterObjects[index].GetComponent<LogoLetter>().order;
					userLetters[correctOrder] = (cmp.order + 1).ToString() + "x";
					GameData.instance.SetLogoLetters(GameData.instance.GetCurrentLogoID(),string.Join("|", userLetters.ToArray()));

					logoLetterObjects[index].GetComponent<LogoLetter>().userLetter = logoLetterObjects[index].GetComponent<LogoLetter>().letter;
					logoLetterObjects[index].GetComponent<LogoLetter>().locked = true;
					logoLetterObjects[index].GetComponent<LogoLetter>().transform.GetChild(0).GetComponent<Text>().text = logoLetterObjects[index].GetComponent<LogoLetter>().userLetter.ToUpper();
					logoLetterObjects[index].GetComponent<LogoLetter>().transform.GetChild(0).GetComponent<Text>().color = Configure.instance.lockedLogoLetterColor;

					GameData.instance.SetHint( GameData.instance.GetHint() - Configure.instance.hintShowLetterCost );

					TopBarIcon topbariconScript = GameObject.FindGameObjectWithTag("Top Bar Icon").GetComponent<TopBarIcon>();
					if(topbariconScript != null) {
						topbariconScript.UpdateHintNumber( GameData.instance.GetHint() );
					}

					CheckCorrectAnswer(false);

					return;
				}
			}
		}

		// Reached only when no visible suggestion holds the needed letter; no coins are taken.
		CloseMessageButton(true);
		ResetHintShowLetterEnable();
		ShowMessageBox (Language.instance.TextNoMatchingLetters, 2f);
	}


	/// <summary>
	/// Clears the reveal marker from each flagged slot, leaving its label empty.
	/// </summary>
	public void ResetHintShowLetterEnable() {
		foreach (GameObject obj in logoLetterObjects) {
			if(obj.GetComponent<LogoLetter>().hintShowLetterEnable) {
				obj.GetComponent<LogoLetter>().hintShowLetterEnable = false;
				obj.transform.GetChild(0).gameObject.GetComponent<Text>().text = string.Empty;
			}
		}
	}

	/// <summary>
	/// Removes every suggestion letter the answer no longer needs, saves each as bombed and charges
	/// hintBombCost once.
	/// </summary>
	public void BombSuggestionLetter() {
		List<string> logoLetters = new List<string>();
		foreach (GameObject obj in logoLetterObjects) {
			if(!string.IsNullOrEmpty(obj.GetComponent<LogoLetter>().letter) && !obj.GetComponent<LogoLetter>().letter.Equals("_space") 
				&& !obj.GetComponent<LogoLetter>().letter.Equals("_enter") && !obj.GetComponent<LogoLetter>().letter.Equals("_dash")
				&& !obj.GetComponent<LogoLetter>().letter.Equals("_and") && !obj.GetComponent<LogoLetter>().letter.Equals("_quote")
				&& !obj.GetComponent<LogoLetter>().letter.Equals("_exclamation") && !obj.GetComponent<LogoLetter>().letter.Equals("_plus")
				&& !obj.GetComponent<LogoLetter>().letter.Equals("_slash")) {
					logoLetters.Add(obj.GetComponent<LogoLetter>().letter);
			}
		}

		List<string> userAnswers = new List<string>();
		foreach (GameObject obj in logoLetterObjects) {
			if(!string.IsNullOrEmpty(obj.GetComponent<LogoLetter>().letter) && !obj.GetComponent<LogoLetter>().letter.Equals("_space") 
				&& !obj.GetComponent<LogoLetter>().letter.Equals("_enter") && !obj.GetComponent<LogoLetter>().letter.Equals("_dash")
				&& !obj.GetComponent<LogoLetter>().letter.Equals("_and") && !obj.GetComponent<LogoLetter>().letter.Equals("_quote")
				&& !obj.GetComponent<LogoLetter>().letter.Equals("_exclamation") && !obj.GetComponent<LogoLetter>().letter.Equals("_plus")
				&& !obj.GetComponent<LogoLetter>().letter.Equals("_slash")
				&& !string.IsNullOrEmpty(obj.GetComponent<LogoLetter>().userLetter)) {
				userAnswers.Add(obj.GetComponent<LogoLetter>().userLetter);
			}
		}

		// Takes one occurrence out of the needed list for each letter already placed, so
		// duplicates count separately: for the answer BOOK with one O placed, one O is still
		// needed.
		foreach(string userAnswer in userAnswers) {
			for(int x=0;x<logoLetters.Count;x++) {
				if(userAnswer.Equals(logoLetters[x])) {
					logoLetters.RemoveAt(x);
					break;
				}
			}
		}

		List<string> suggestionLetters = new List<string>();
		foreach (GameObject obj in suggestionLetterObjects) {
			if(!string.IsNullOrEmpty(obj.GetComponent<SuggestionLetter>().letter) && obj.transform.GetChild(0).gameObject.activeSelf) {
				suggestionLetters.Add(obj.GetComponent<SuggestionLetter>().letter);
			}
		}

		// Removing one available suggestion per still-needed letter leaves only the surplus.
		// Needed A and T with available A, T, X, A leaves X and A, and both are bombed.
		foreach(string logoLetter in logoLetters) {
			for(int x=0;x<suggestionLetters.Count;x++) {
				if(logoLetter.Equals(suggestionLetters[x])) {
					suggestionLetters.RemoveAt(x);
					break;
				}
			}
		}

		if(suggestionLetters.Count > 0) {
			SoundManager.instance.HintBombAudio();
			// For each surplus letter, the first still-visible box with that letter is hidden,
			// colored as locked and saved with a trailing 0, which ShowClosedLogoUI reads as
			// bombed. Hiding it makes the next duplicate land on a different box.
			foreach(string letter in suggestionLetters) {
				foreach (GameObject obj in suggestionLetterObjects) {
					if(!string.IsNullOrEmpty(obj.GetComponent<SuggestionLetter>().letter) && obj.transform.GetChild(0).gameObject.activeSelf && letter.Equals(obj.GetComponent<SuggestionLetter>().letter)) {
						obj.transform.GetChild(0).gameObject.SetActive(false);
						obj.GetComponent<Image>().color = Configure.instance.lockedSuggestionLetterColor;

						List<string> suggestionTexts = GameData.instance.GetListLogoSuggestionLetters();
						suggestionTexts[obj.GetComponent<SuggestionLetter>().order] = suggestionTexts[obj.GetComponent<SuggestionLetter>().order] + "0";
						GameData.instance.SetLogoSuggestionLetters(GameData.instance.GetCurrentLogoID(), string.Join("|", suggestionTexts.ToArray()));

						break;
					}
				}
			}

			// One charge for the whole bomb, however many letters it removed.
			GameData.instance.SetHint( GameData.instance.GetHint() - Configure.instance.hintBombCost );
			
			TopBarIcon topbariconScript = GameObject.FindGameObjectWithTag("Top Bar Icon").GetComponent<TopBarIcon>();
			if(topbariconScript != null) {
				topbariconScript.UpdateHintNumber( GameData.instance.GetHint() );
			}
		}
		else {
			// Nothing to remove, so no charge is made.
			ShowMessageBox(Language.instance.TextNoMatchingLetters);
		}
	}

	/// <summary>
	/// Solves through the same path as a correct answer, without the answer check or analytics
	/// events; no coins are taken here.
	/// </summary>
	public void SkipRiddle() {
		CorrectAnswer();
	}

	/// <summary>
	/// Lowers the logo number, then starts the transition to the Logo scene.
	/// </summary>
	public void PrevLogoButtonClick() {
		if (buttonClicked)
			return;

		buttonClicked = true;
		SoundManager.instance.ButtonClickAudio();

		LevelLoader.instance.logo -= 1;

		gameObject.GetComponent<SceneTransition>().PerformTransition("Logo");
	}

	/// <summary>
	/// Raises the logo number before any ad logic, then starts the transition to the Logo scene.
	/// </summary>
	public void NextLogoButtonClick() {
		if (buttonClicked)
			return;

		buttonClicked = true;
		SoundManager.instance.ButtonClickAudio();

		LevelLoader.instance.logo += 1;


        // An interstitial is shown once the player has opened showInterstitialEveryLogo logos
        // since the last one. With 3, a last value of 4 and 7 logos now open, it shows and 7 is
        // stored; otherwise an ad is cached.
        if(Configure.instance.enableGoogleInterstitial) {
			int lastInterstitialLogo = PlayerPrefs.GetInt (Language.stringLastInterstitialLogo, 0);
			int totalOpenLogo = GameData.instance.GetTotalOpenLogo();
			if (totalOpenLogo - lastInterstitialLogo >= Configure.instance.showInterstitialEveryLogo) {
				PlayerPrefs.SetInt (Language.stringLastInterstitialLogo, totalOpenLogo);
				AdsManager.instance.ShowChartboostInterstitialAd();
			}
			else {
				AdsManager.instance.cacheChartboostInterstitialAd();
			}
		}

		gameObject.GetComponent<SceneTransition>().PerformTransition("Logo");
	}


	#region MULTIPLAYER FUNCTION

	/// <summary>
	/// Multiplayer version of the puzzle setup. Letters and suggestions come from LevelLoader and
	/// the saved suggestion list, but no saved answer is restored and no box is locked or hidden as
	/// bombed.
	/// </summary>
	public void MultiplayerShowClosedLogoUI() {
		openLogoPanel.SetActive(false);
		closedLogoPanel.SetActive(true);

		foreach(Transform row in logoLetters.transform) {
			GameObject panel = row.gameObject;
			foreach(Transform box in panel.transform) {
				logoLetterObjects.Add(box.gameObject);
			}
		}

		foreach(Transform row in suggestionLetters.transform) {
			GameObject panel = row.gameObject;
			foreach(Transform box in panel.transform) {
				suggestionLetterObjects.Add(box.gameObject);
			}
		}

		// Set the image
		logoImage.GetComponent<Image>().overrideSprite = Resources.Load<Sprite>(LevelLoader.instance.GetLogoTexturePath() + "/" + LevelLoader.instance.logoImage);


		
		// Set logo letters
		int k = 0;
		for(int j =0;j<LevelLoader.instance.logoTexts.Count;j++) {
			string letterString = LevelLoader.instance.logoTexts[j];
			if(letterString == string.Empty) {
				logoLetterObjects[j].SetActive(false);
				continue;
			}

			GameObject label = logoLetterObjects[j].transform.GetChild(0).gameObject;

			// initial value
			logoLetterObjects[j].GetComponent<LogoLetter>().letter = letterString;

			// letter custom (space, comma, etc..) else letters
			if(letterString == "_space") {
				Color color = logoLetterObjects[j].GetComponent<Image>().color;
				color.a = 0f;
				logoLetterObjects[j].GetComponent<Image>().color = color;
				label.SetActive(false);
			}
			else if(GameData.instance.SpecialCharacter(letterString, false)){
				logoLetterObjects[j].GetComponent<Image>().overrideSprite = Resources.Load<Sprite>("Letters/" + letterString);
				label.GetComponent<Text>().text = string.Empty;
			}
			else {
				// Only fillable slots get an order, counted as in single player.
				logoLetterObjects[j].GetComponent<LogoLetter>().order = k;
				k++;
			}
		}

		k = 0;
		for(int j =0;j<LevelLoader.instance.enableTexts.Count;j++) {
			int suggestionLetterExist = LevelLoader.instance.enableTexts[j];
			if(suggestionLetterExist == 0) {
				suggestionLetterObjects[j].SetActive(false);
			}
			else {
				List<string> suggestionLetters = GameData.instance.GetListLogoSuggestionLetters();
				string letter = suggestionLetters[k];
				// The bomb marker is stripped so that the letter reads cleanly, but the box stays
				// usable here.
				if(letter.Contains("0")) {
					letter = letter.Remove(letter.Length - 1);
				}

				GameObject label = suggestionLetterObjects[j].transform.GetChild(0).gameObject;
				// load letter
				label.GetComponent<Text>().text = letter.ToUpper();
				suggestionLetterObjects[j].GetComponent<SuggestionLetter>().letter = letter;
				suggestionLetterObjects[j].GetComponent<SuggestionLetter>().order = k;

				k++;
			}
		}
	}

	public void MultiplayerCorrectAnswer() {
		SoundManager.instance.CorrectAnswerAudio();

		MultiplayerShowOpenLogoUI();
	}

	/// <summary>
	/// Shows the solved view for multiplayer, with answer letters and clues as in ShowOpenLogoUI
	/// but with no navigation, completion panels or bonus. The result line says the answer was
	/// correct.
	/// </summary>
	public void MultiplayerShowOpenLogoUI() {
		openLogoPanel.SetActive(true);
		closedLogoPanel.SetActive(false);

		foreach(Transform row in openLogoLetters.transform) {
			GameObject panel = row.gameObject;
			foreach(Transform box in panel.transform) {
				openLogoLetterObjects.Add(box.gameObject);
			}
		}

		openLogoImage.GetComponent<Image>().overrideSprite = Resources.Load<Sprite>(LevelLoader.instance.GetLogoTexturePath() + "/" + LevelLoader.instance.logoImage);

		for(int j =0;j<LevelLoader.instance.logoTexts.Count;j++) {
			string letterString = LevelLoader.instance.logoTexts[j];
			if(letterString == string.Empty) {
				openLogoLetterObjects[j].SetActive(false);
				continue;
			}

			GameObject label = openLogoLetterObjects[j].transform.GetChild(0).gameObject;

			openLogoLetterObjects[j].GetComponent<LogoLetter>().letter = letterString;
			if(letterString == "_space") {
				Color color = openLogoLetterObjects[j].GetComponent<Image>().color;
				color.a = 0f;
				openLogoLetterObjects[j].GetComponent<Image>().color = color;
				label.SetActive(false);
			}
			else if(GameData.instance.SpecialCharacter(letterString, false)){
				openLogoLetterObjects[j].GetComponent<Image>().overrideSprite = Resources.Load<Sprite>("Letters/" + letterString);
				label.GetComponent<Text>().text = string.Empty;
			}
			else {
				label.GetComponent<Text>().text = letterString.ToUpper();
			}
		}

		openLogoInfo.text = LevelLoader.instance.hintClue1 + " " + LevelLoader.instance.hintClue2;
		StartCoroutine(SetScrollContentSize());

		pointPlus.text = Language.instance.TextCorrectAnswer;
	}

	/// <summary>
	/// Shows the open panel with only the logo image: every answer box is hidden, the clue text is
	/// cleared and the result line shows the wrong-answer text.
	/// </summary>
	public void MultiplayerWrongAnswer() {
		SoundManager.instance.WrongAnswerAudio();

		openLogoPanel.SetActive(true);
		closedLogoPanel.SetActive(false);

		foreach(Transform row in openLogoLetters.transform) {
			GameObject panel = row.gameObject;
			foreach(Transform box in panel.transform) {
				openLogoLetterObjects.Add(box.gameObject);
			}
		}

		openLogoImage.GetComponent<Image>().overrideSprite = Resources.Load<Sprite>(LevelLoader.instance.GetLogoTexturePath() + "/" + LevelLoader.instance.logoImage);

		foreach(GameObject obj in openLogoLetterObjects) {
			obj.SetActive(false);
		}

		openLogoInfo.text = string.Empty;

		pointPlus.text = Language.instance.TextWrongAnswer;
	}

	#endregion
}
