/*
 * Runs the options screen: it labels the sound and vibrate toggles from PlayerPrefs, flips and
 * stores those settings on click, opens the store page for rating, and opens a reset dialog. The
 * toggle buttons share the buttonClicked guard with a short coroutine that clears it, so quick
 * repeated taps are dropped but later taps still work. The Back button sets the guard without
 * clearing it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class OptionsSceneController : MonoBehaviour 
{
    public Text titleText;
    public Text soundText;
    public Text vibrateText;
    public Text resetStagesText;
    public GameObject bgBannerBlack;
    bool buttonClicked;

    // Use this for initialization
    void Start()
    {
        // A missing sound or vibrate key reads as 0, so both settings show as off until first
        // turned on.
        titleText.text = Language.instance.TextOptions;
        resetStagesText.text = Language.instance.TextResetStages;
        // Sound
        if (PlayerPrefs.GetInt(Language.stringSoundOn, 0) == 1)
        {
            soundText.text = Language.instance.TextSoundOn;
        }
        else
        {
            soundText.text = Language.instance.TextSoundOff;
        }
        // Vibrate
        if (PlayerPrefs.GetInt(Language.stringVibrateOn, 0) == 1)
        {
            vibrateText.text = Language.instance.TextVibrateOn;
        }
        else
        {
            vibrateText.text = Language.instance.TextVibrateOff;
        }
    }

    public void BackButtonClick()
    {
        if (buttonClicked)
        {
            return;
        }
        else
        {
            buttonClicked = true;
        }
        SoundManager.instance.ButtonClickAudio();
        BackHandler.instance.currentScreen = CurrentScreen.MAINMENU;
        SceneManager.LoadScene("Main");
    }

    IEnumerator ResetButtonClicked()
    {
        // Clears the guard 0.05 seconds after a tap, so any button tap within that window is
        // ignored.
        yield return new WaitForSeconds(.05f);
        buttonClicked = false;
    }

    public void SoundButtonClick()
    {
        if (buttonClicked)
        {
            return;
        }
        else
        {
            buttonClicked = true;
        }
        StartCoroutine(ResetButtonClicked());
        // Reads the stored state and writes its opposite, starting or stopping background music to
        // match; the click sound is played after the change.
        if (PlayerPrefs.GetInt(Language.stringSoundOn, 0) == 1)
        {
            PlayerPrefs.SetInt(Language.stringSoundOn, 0);
            soundText.text = Language.instance.TextSoundOff;
			SoundManager.instance.StopBackgroundMusic();
        }
        else
        {
            PlayerPrefs.SetInt(Language.stringSoundOn, 1);
            soundText.text = Language.instance.TextSoundOn;
			SoundManager.instance.PlayBackgroundMusic();
        }
        SoundManager.instance.ButtonClickAudio();
    }

    public void VibrateButtonClick()
    {
        if (buttonClicked)
        {
            return;
        }
        else
        {
            buttonClicked = true;
        }
        StartCoroutine(ResetButtonClicked());
        SoundManager.instance.ButtonClickAudio();
        if (PlayerPrefs.GetInt(Language.stringVibrateOn, 0) == 1)
        {
            PlayerPrefs.SetInt(Language.stringVibrateOn, 0);
            vibrateText.text = Language.instance.TextVibrateOff;
        }
        else
        {
            PlayerPrefs.SetInt(Language.stringVibrateOn, 1);
            vibrateText.text = Language.instance.TextVibrateOn;
        }
        SoundManager.instance.Vibrate();
    }

    public void LeaderboardButtonClick()
    {
        if (buttonClicked)
        {
            return;
        }
        else
        {
            buttonClicked = true;
        }
        StartCoroutine(ResetButtonClicked());
        SoundManager.instance.ButtonClickAudio();
        StartCoroutine(ShowLeaderboard());
    }

    IEnumerator ShowLeaderboard()
    {
        yield return new WaitForSeconds(0.5f);
    }

    public void RateButtonClick()
    {
        if (buttonClicked)
        {
            return;
        }
        else
        {
            buttonClicked = true;
        }
        StartCoroutine(ResetButtonClicked());
        SoundManager.instance.ButtonClickAudio();
        StartCoroutine(OpenURL());
    }

    IEnumerator OpenURL()
    {
        yield return new WaitForSeconds(.05f);
        // Marks the app as rated before opening the store link taken from
        // Configure.googleStoreAppID.
        PlayerPrefs.SetInt(Language.stringIsRatedApp, 1);
        Application.OpenURL(Configure.instance.googleStoreAppID);
    }

    /// <summary>
    /// This method has no buttonClicked guard; the ResetGame tag check keeps a second dialog from
    /// opening while one already exists.
    /// </summary>
    public void ResetAllStages()
    {
		SoundManager.instance.ButtonClickAudio ();
        if (GameObject.FindGameObjectWithTag("ResetGame") == null)
        {
            GameObject myCanvas = GameObject.Find("Canvas");
            GameObject resetGameObject = Instantiate(Resources.Load(ResourceObject.resetGame)) as GameObject;
            // Passing false keeps the prefab's local layout instead of its world position when it
            // is placed under the Canvas.
            resetGameObject.transform.SetParent(myCanvas.transform, false);
            resetGameObject.GetComponent<ResetGameDialog>().Open();
        }
    }

    void Update()
    {
    }
}
