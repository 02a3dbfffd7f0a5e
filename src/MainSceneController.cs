/*
 * Drives the main menu. On start it resets the shared LevelLoader state to no quiz, level 0 and
 * logo 0 with multiplayer off, fills the button labels from the current language, and shows a
 * banner ad when enabled. Each button plays a click sound and leaves for another scene; Play also
 * selects the logo quiz and goes through the SceneTransition component instead of loading the
 * scene directly.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainSceneController : MonoBehaviour
{
	public Text playText;
	public Text multiplayerText;
	public Text shopText;
    public GameObject bgBannerBlack;
    /// <summary>
    /// Set by the first button click and never cleared here, so later clicks are ignored while the
    /// scene is being left.
    /// </summary>
    bool buttonClicked;

    // Use this for initialization
    void Start()
    {
        // Play Background Music
        SoundManager.instance.PlayBackgroundMusic();
        LevelLoader.instance.multiplayerMode = false;
        LevelLoader.instance.quizType = QUIZ_TYPE.NONE;
		LevelLoader.instance.level = 0;
		LevelLoader.instance.logo = 0;
		playText.text = Language.instance.TextPlay;
		multiplayerText.text = Language.instance.TextMultiplayer;
		shopText.text = Language.instance.TextShop;
        if (Configure.instance.enableGoogleBanner)
        {
            AdsManager.instance.ShowBannerAdmob();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The Escape key, which is also the Android back button, quits the app from this menu.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }

    public void PlayButtonClick()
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
        LevelLoader.instance.quizType = QUIZ_TYPE.LOGO_QUIZ;
        this.gameObject.GetComponent<SceneTransition>().PerformTransition("Levels");
    }

    public void ExtraLevelsButtonClick()
    {
    }

    public void GetHintsButtonClick()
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
        SceneManager.LoadScene("Shop");
        
    }

    public void OptionsButtonClick()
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
        // Tells BackHandler the options screen is current before loading it.
        BackHandler.instance.currentScreen = CurrentScreen.OPTION;
        SceneManager.LoadScene("Options");
    }

    public void MultiplayerButtonClick()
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
        SceneManager.LoadScene("Multiplayer");
    }
}
