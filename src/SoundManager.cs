/*
 * Plays effects and music from the Sounds resource folder through two audio sources that are
 * assigned from outside, each gated by a saved switch.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	public static SoundManager instance;
	public AudioSource music;
	public AudioSource effects;

	void Awake () {
		instance = this;
	}

	bool SoundOn() {
		// A missing key reads as 0, so sound stays off until the switch is saved as 1.
		return PlayerPrefs.GetInt(Language.stringSoundOn, 0) == 1;
	}

	void Play(string clip) {
		if (SoundOn()) {
			effects.PlayOneShot(Resources.Load<AudioClip>("Sounds/" + clip));
		}
	}

	public void ButtonClickAudio() { Play("ButtonClick"); }
	public void WrongAnswerAudio() { Play("WrongAnswer"); }
	public void WrongLetterClickAudio() { Play("WrongLetterClick"); }
	public void CorrectAnswerAudio() { Play("CorrectAnswer"); }
	public void LevelUpAudio() { Play("LevelUp"); }
	public void CoinEarnedFromAdAudio() { Play("CoinEarnedFromAd"); }
	public void HintBombAudio() { Play("HintBomb"); }

	public void PlayBackgroundMusic() {
		// Music that is already playing is left alone, so repeated calls do not restart the track;
		// StopBackgroundMusic ignores the switch.
		if (SoundOn() && !music.isPlaying) {
			music.clip = Resources.Load<AudioClip>("Sounds/BackgroundMusic");
			music.Play();
		}
	}

	public void StopBackgroundMusic() {
		music.Stop();
	}

	public void Vibrate() {
		if (PlayerPrefs.GetInt(Language.stringVibrateOn, 0) == 1) {
			Handheld.Vibrate();
		}
	}
}
