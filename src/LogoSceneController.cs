/*
 * Returns from the logo screen to the "Level" scene through the SceneTransition component on the
 * same object, playing a click sound.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LogoSceneController : MonoBehaviour
{
    bool buttonClicked;
    public GameObject bgBannerBlack;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void BackButtonClick()
    {
        if (buttonClicked)
        {
            return;
        }
        else
        {
            // The guard is never cleared, so only the first click starts a transition.
            buttonClicked = true;
        }
        SoundManager.instance.ButtonClickAudio();
        this.gameObject.GetComponent<SceneTransition>().PerformTransition("Level");
    }
}
