/*
 * Runs one timed round: Start picks a random level and a logo in it and shows that logo closed,
 * and a coroutine marks the answer wrong if the closed panel is still up when the round time ends.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class MultiplayerSceneController : MonoBehaviour {
	public Logo logo;
	bool buttonClicked;

	void Awake () {
		LevelLoader.instance.multiplayerMode = true;
	}

	void Start () {
		// a random logo of the catalogue
		LevelLoader.instance.level = Random.Range(1, Configure.instance.GetLevelCount(QUIZ_TYPE.LOGO_QUIZ) + 1);
		// Level 0 here means the level just set on the line before.
		LevelLoader.instance.logo = Random.Range(1, Configure.instance.GetLevelLogoCount(QUIZ_TYPE.NONE, 0) + 1);
		LevelLoader.instance.LoadLogoInfo(0);
		logo.MultiplayerShowClosedLogoUI();
		StartCoroutine(RoundTime());
	}

	IEnumerator RoundTime() {
		yield return new WaitForSeconds(Configure.instance.multiplayerRoundTime);
		if (logo.closedLogoPanel.activeSelf) {
			logo.MultiplayerWrongAnswer();
		}
	}

	public void BackButtonClick() {
		if (buttonClicked) {
			return;
		}
		buttonClicked = true;

		SoundManager.instance.ButtonClickAudio();
		BackHandler.instance.currentScreen = CurrentScreen.MAINMENU;
		SceneManager.LoadScene("Main");
	}
}
