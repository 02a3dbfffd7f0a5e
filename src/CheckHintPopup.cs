/*
 * Offers a rewarded video; both buttons play the click sound and destroy the popup, and the video
 * button then starts the ad.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckHintPopup : MonoBehaviour {
	public Text titleText;

	public void Open(string title) {
		titleText.text = title;
	}

	public void WatchVideoButtonClick() {
		SoundManager.instance.ButtonClickAudio();
		Destroy(gameObject);
		AdsManager.instance.WatchRewardedVideo();
	}

	public void CloseButtonClick() {
		SoundManager.instance.ButtonClickAudio();
		Destroy(gameObject);
	}
}
