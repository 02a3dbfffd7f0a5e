/*
 * Moves a suggestion tile's letter into the first empty answer slot of the logo object. It hides
 * the tile's child to mark it used, saves progress outside multiplayer, and asks the logo to check
 * the answer.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class SuggestionLetter : MonoBehaviour
{
    public string letter;
    /// <summary>
    /// The tile's 0-based position; saved entries store order + 1 so that "0" can mean an empty
    /// slot.
    /// </summary>
    public int order;

    public void SuggestionLetterButtonClick()
    {
        GameObject logo = GameObject.FindGameObjectWithTag("Logo");
        // Once every slot is filled, the click does nothing, not even a sound; removing a letter
        // clears this flag.
        if (logo.GetComponent<Logo>().filledAllLetters)
        {
            return;
        }   
        SoundManager.instance.ButtonClickAudio();
        logo.GetComponent<Logo>().CloseMessageButton(false);
        logo.GetComponent<Logo>().ResetHintShowLetterEnable();
        List<GameObject> logoLetterObjects = logo.GetComponent<Logo>().logoLetterObjects;
        int logoLetterObjectsCounter = 0;
        // Placeholder slots are skipped and the counter grows only past filled letter slots, so at
        // the first empty one it equals that slot's index in the saved list; a third letter slot
        // with two filled before it gives index 2.
        for (int i = 0; i < logoLetterObjects.Count; i++)
        {
            GameObject logoLetterObj = logoLetterObjects[i];
            string curLetter = logoLetterObj.GetComponent<LogoLetter>().letter;
            if (!string.IsNullOrEmpty(curLetter) && !curLetter.Equals("_space") && !curLetter.Equals("_enter") && !curLetter.Equals("_dash") && !curLetter.Equals("_and") && !curLetter.Equals("_quote") && !curLetter.Equals("_exclamation") && !curLetter.Equals("_plus") && !curLetter.Equals("_slash"))
            {
                string tmpUserLetter = logoLetterObj.GetComponent<LogoLetter>().userLetter;
                if (string.IsNullOrEmpty(tmpUserLetter))
                {
                    logoLetterObj.GetComponent<LogoLetter>().userLetter = letter;
                    transform.GetChild(0).gameObject.SetActive(false);
                    GameObject userAnswer = logoLetterObj.transform.GetChild(0).gameObject;
                    userAnswer.GetComponent<Text>().text = letter.ToUpper();
                    List<string> tempStringList = GameData.instance.GetListLogoLetters(null);
                    tempStringList[logoLetterObjectsCounter] = (order + 1).ToString();
                    // save to database
                    if (!LevelLoader.instance.multiplayerMode)
                    {
                        GameData.instance.SetLogoLetters(GameData.instance.GetCurrentLogoID(), string.Join("|", tempStringList.ToArray()));
                    }
                    break;
                }
                else
                {
                    logoLetterObjectsCounter++;
                }
            }
        }
        // Runs whether or not a slot was filled.
        logo.GetComponent<Logo>().CheckCorrectAnswer(false);
    }
}
