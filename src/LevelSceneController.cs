/*
 * Fills the level text for the loaded level on start, then on the first back click plays the click
 * sound and transitions to the "Levels" scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSceneController : MonoBehaviour {
    public Text levelText;
    public GameObject bgBannerBlack;

	bool buttonClicked;

	private void Start () {
        levelText.text = Configure.instance.GetLevelName(LevelLoader.instance.level);
    }

	void Update () {
	}

	// When user clicks back button
	public void BackButtonClick () {
		// Later clicks return early so the transition starts only once.
		if(buttonClicked) {
			return;
		}
		buttonClicked = true;

		// Play button click audio
		SoundManager.instance.ButtonClickAudio();

		gameObject.GetComponent<SceneTransition>().PerformTransition("Levels");
	}
}
