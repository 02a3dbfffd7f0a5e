/*
 * Shows a line of text; Close plays the click sound and destroys the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoPopup : MonoBehaviour {
	public Text infoText;

	public void Open(string text) {
		infoText.text = text;
	}

	public void CloseButtonClick() {
		SoundManager.instance.ButtonClickAudio();
		Destroy(gameObject);
	}
}
