/*
 * Asks for a rating; Rate saves the rated flag, opens the configured store link and closes, while
 * Later only closes.
 */
using UnityEngine;
using UnityEngine.UI;

public class RateUsDialog : MonoBehaviour {
	public Text descriptionText;

	public void Open(string text) {
		descriptionText.text = text;
	}

	public void RateButtonClick() {
		SoundManager.instance.ButtonClickAudio();
		PlayerPrefs.SetInt(Language.stringIsRatedApp, 1);
		Application.OpenURL(Configure.instance.googleStoreAppID);
		Destroy(gameObject);
	}

	public void LaterButtonClick() {
		SoundManager.instance.ButtonClickAudio();
		Destroy(gameObject);
	}
}
