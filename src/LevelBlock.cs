/*
 * Fills one entry of the level list, showing either the open panel with progress or the locked
 * panel, depending on saved progress or the debug flag. It records the height of the panel it
 * shows so the parent layout can stack the next block below it. Clicking play stores the level in
 * LevelLoader and starts the "Level" scene transition.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelBlock : MonoBehaviour {
	public int level;

	[Header("Open Level")]
	public GameObject openPanel;
	public Text openLevelText;
	public Text pointNumber;
	public Text logoNumber;
	public Slider slider;
	public Text sliderPercent;
	public Text pointsText;
	public Text logosText;
	public Image startBtn;
	public Sprite doneSprite;

	[Header("Closed Level")]
	public GameObject closedPanel;
	public Text closedLevelText;
	public Text closedLevelLockedText;

	[Header("Share")]
	public bool levelOpen;
	public float blockHeight;
	private bool buttonClicked;

	public void Show() {
		// The level number is the block's position among its siblings, so Show must run after the
		// block is parented; sibling 0 is hidden and gets no panel.
		level = this.transform.GetSiblingIndex ();
		if (level == 0) {
			// hide first block
			this.gameObject.SetActive (false);
			return;
		}

		if (GameData.instance.LevelOpen(level) || Configure.instance.debugOn) {
			levelOpen = true;
			openPanel.SetActive (true);
			closedPanel.SetActive (false);

			openLevelText.text = Configure.instance.GetLevelName (level);
			// Child 0 is the open panel; its height feeds the vertical stacking done by the
			// parent.
			blockHeight = this.transform.GetChild (0).GetComponent<RectTransform> ().rect.height;

			pointNumber.text = GameData.instance.GetLevelLogoPoint(LevelLoader.instance.quizType, level).ToString();
			int openLogoNumber = GameData.instance.GetLevelOpenLogo(LevelLoader.instance.quizType, level);
			int totalLogoNumber = Configure.instance.GetLevelLogoCount(LevelLoader.instance.quizType, level);
			logoNumber.text = openLogoNumber + "/" + totalLogoNumber;

			// when the level is done then replace the play button.
			if (openLogoNumber == totalLogoNumber) {
				startBtn.sprite = doneSprite;
			}

			// The ratio is rounded to two decimals, e.g. 7 of 12 logos gives 58.33, rounded to 58,
			// so the slider gets 0.58.
			float percent = Mathf.Round((float)openLogoNumber / totalLogoNumber * 100f)/100f;
			slider.value = percent;
			sliderPercent.text = (percent*100).ToString() + "%";
			pointsText.text = Language.instance.TextPoints;
			logosText.text = Language.instance.TextLogos;
		} 
		else {
			levelOpen = false;
			openPanel.SetActive (false);
			closedPanel.SetActive (true);

			closedLevelText.text = Configure.instance.GetLevelName (level);
			// Child 1 is the closed panel, so a locked block reports that panel's height instead.
			blockHeight = this.transform.GetChild (1).GetComponent<RectTransform> ().rect.height;

			int previousLevelIndex = level - 1;
			// Level is at least 1 here, so the previous index is never negative; every "%" in the
			// message becomes that level's name.
			closedLevelLockedText.text = Language.instance.TextLevelLocked.Replace("%", Configure.instance.GetLevelName(previousLevelIndex));
		}
	}

	public void PlayButtonClick() {
		// The flag is never reset, so one block starts the transition at most once.
		if (buttonClicked) {
			return;
		}

		buttonClicked = true;

		SoundManager.instance.ButtonClickAudio();
		LevelLoader.instance.level = level;
		gameObject.GetComponent<SceneTransition>().PerformTransition("Level");
	}
}
