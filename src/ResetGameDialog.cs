/*
 * Confirms a reset: Yes clears every logo's saved progress but keeps hints and settings, and both
 * buttons close the dialog.
 */
using UnityEngine;

public class ResetGameDialog : MonoBehaviour {
	public void Open() {
		gameObject.SetActive(true);
	}

	public void YesButtonClick() {
		SoundManager.instance.ButtonClickAudio();
		GameData.instance.ResetLogos();
		Destroy(gameObject);
	}

	public void NoButtonClick() {
		SoundManager.instance.ButtonClickAudio();
		Destroy(gameObject);
	}
}
