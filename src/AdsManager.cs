/*
 * Ad requests go to the Advertisements API by placement id, and the last instance to wake is kept
 * in the static field that other scripts use. Only a rewarded video that finishes pays out: it
 * adds the configured bonus hints to the saved count and, if a top bar icon is found, refreshes
 * its number.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdsManager : MonoBehaviour {
	public static AdsManager instance;

	void Awake () {
		instance = this;
	}

	public void ShowBannerAdmob() {
		Advertisement.Banner.Show("banner");
	}

	public void ShowChartboostInterstitialAd() {
		Advertisement.Show("interstitial");
	}

	public void cacheChartboostInterstitialAd() {
		Advertisement.Load("interstitial");
	}

	public void WatchRewardedVideo() {
		Advertisement.Show("rewardedVideo", new ShowOptions { resultCallback = RewardedVideoResult });
	}

	void RewardedVideoResult(ShowResult result) {
		if (result != ShowResult.Finished) {
			return;
		}

		SoundManager.instance.CoinEarnedFromAdAudio();
		GameData.instance.SetHint(GameData.instance.GetHint() + Configure.instance.bonusHintNumberAdd);
		GameObject topBarIcon = GameObject.FindGameObjectWithTag("Top Bar Icon");
		if (topBarIcon != null) {
			topBarIcon.GetComponent<TopBarIcon>().UpdateHintNumber(GameData.instance.GetHint());
		}
	}
}
