/*
 * Puts the localized title on the levels screen; the back button plays a click, marks the main
 * menu as current and loads "Main".
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelsSceneController : MonoBehaviour {
	public Text levelsTitle;
	public GameObject bgBannerBlack;

	void Start () {
		levelsTitle.text = Language.instance.TextLevels;
	}

	void Update () {
	}

	public void BackButtonClick() {
		SoundManager.instance.ButtonClickAudio ();
		BackHandler.instance.currentScreen = CurrentScreen.MAINMENU;
		SceneManager.LoadScene ("Main");
	}
}
