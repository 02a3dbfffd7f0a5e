/*
 * Shows a message on the level screen; Close plays the click sound and destroys it.
 */
using UnityEngine;
using UnityEngine.UI;

public class PromptDialogBox : MonoBehaviour {
	public Text messageText;

	public void OpenAtLevelScreen(string text) {
		messageText.text = text;
	}

	public void CloseButtonClick() {
		SoundManager.instance.ButtonClickAudio();
		Destroy(gameObject);
	}
}
