/*
 * Handles a click on one answer slot of the logo puzzle: it either reveals the slot's correct
 * letter as a paid hint, or removes a letter the player placed there. Progress for the current
 * logo is saved as a pipe-joined list with one entry per letter slot. In that list "0" means
 * empty, a number is the 1-based order of the suggestion tile used, and a trailing "x" marks a
 * hint-revealed letter. The slot reads the suggestion and slot lists of the object tagged "Logo"
 * and hands back to it to check the answer.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class LogoLetter : MonoBehaviour
{
    /// <summary>
    /// The correct letter for this slot; the values _space, _enter, _dash, _and, _quote,
    /// _exclamation, _plus and _slash mark non-letter slots, which are left out of the saved list's
    /// indexing.
    /// </summary>
    public string letter;
    /// <summary>
    /// The letter currently placed here; empty means the slot is free.
    /// </summary>
    public string userLetter;
    /// <summary>
    /// When set, the next click spends a hint instead of removing a letter; it is cleared on that
    /// click whether or not a match is found.
    /// </summary>
    public bool hintShowLetterEnable;
    /// <summary>
    /// Index of this slot's entry in the saved list, used only by the hint path.
    /// </summary>
    public int order;
    /// <summary>
    /// Set once a hint reveals the letter, which keeps the removal block below from running for
    /// this slot.
    /// </summary>
    public bool locked;

    void Awake()
    {
        // Child 0 holds the Text that shows the slot's letter; clearing it starts every slot
        // blank.
        GameObject Answer = transform.GetChild (0).gameObject;
        Answer.GetComponent<Text> ().text = string.Empty;
    }

    public void LogoLetterButtonClick()
    {
        if (hintShowLetterEnable)
        {
			SoundManager.instance.WrongLetterClickAudio ();
            hintShowLetterEnable = false;
            GameObject logo = GameObject.FindGameObjectWithTag("Logo");
            GameObject Answer = transform.GetChild(0).gameObject;
            for (int i = 0; i < logo.GetComponent<Logo>().suggestionLetterObjects.Count; i++)
            {
                SuggestionLetter suggestionLetterScript = logo.GetComponent<Logo>().suggestionLetterObjects[i].GetComponent<SuggestionLetter>();
                // Takes the first suggestion tile with the same letter whose child 0 is still
                // active, meaning it has not yet been placed in an answer slot.
                if (suggestionLetterScript.letter.Equals(letter) && suggestionLetterScript.transform.GetChild(0).gameObject.activeSelf)
                {
                    Answer.GetComponent<Text>().text = letter.ToUpper();
                    logo.GetComponent<Logo>().CloseMessageButton(false);
                    suggestionLetterScript.transform.GetChild(0).gameObject.SetActive(false);
                    suggestionLetterScript.GetComponent<Image>().color = Configure.instance.lockedSuggestionLetterColor;
                    logo.GetComponent<Logo>().ResetHintShowLetterEnable();
                    List<string> tempStringList = GameData.instance.GetListLogoLetters(null);
                    // Example: a match on the suggestion with order 4 stores "5x" at this slot's
                    // index.
                    tempStringList[order] = (suggestionLetterScript.order + 1).ToString() + "x";
                    GameData.instance.SetLogoLetters(GameData.instance.GetCurrentLogoID(), string.Join("|", tempStringList.ToArray()));
                    userLetter = letter;
                    locked = true;
                   	transform.GetChild (0).gameObject.GetComponent<Text> ().text = userLetter.ToUpper ();
                	transform.GetChild (0).gameObject.GetComponent<Text> ().color = Configure.instance.lockedLogoLetterColor;
                    // update hint
                    GameData.instance.SetHint(GameData.instance.GetHint() - Configure.instance.hintShowLetterCost);
                    TopBarIcon topBarIcon = GameObject.FindGameObjectWithTag("Top Bar Icon").GetComponent<TopBarIcon>();
                    if (topBarIcon != null)
                    {
                        topBarIcon.UpdateHintNumber(GameData.instance.GetHint());
                    }
                    logo.GetComponent<Logo>().CheckCorrectAnswer(false);
                    return;
                }
            }
            // Reached when no free suggestion tile carries this letter: no hint is charged, a
            // message is shown, and control goes on into the removal block below.
            logo.GetComponent<Logo>().CloseMessageButton(true);
            logo.GetComponent<Logo>().ResetHintShowLetterEnable();
            logo.GetComponent<Logo>().ShowMessageBox(Language.instance.TextNoMatchingLetters, 2);
            Answer.GetComponent<Text>().text = string.Empty;
        }

        if (!string.IsNullOrEmpty(userLetter) && !locked)
        {
			SoundManager.instance.WrongLetterClickAudio ();
			transform.GetChild (0).gameObject.GetComponent<Text> ().text = string.Empty;
            GameObject logo = GameObject.FindGameObjectWithTag("Logo");
            logo.GetComponent<Logo>().filledAllLetters = false;
            logo.GetComponent<Logo>().CloseMessageButton(false);
            logo.GetComponent<Logo>().ResetHintShowLetterEnable();
            List<GameObject> logoLetterObjects =  logo.GetComponent<Logo>().logoLetterObjects;
            List<GameObject> suggestionLetterObjects = logo.GetComponent<Logo>().suggestionLetterObjects;
            int logoLetterObjectsCounter = 0;
            for (int i = 0; i < logoLetterObjects.Count; i++)
            {
                if (!logoLetterObjects[i].activeSelf)
                {
                    continue;
                }
                string curLetter = logoLetterObjects[i].GetComponent<LogoLetter>().letter;
                // Counts the active letter slots before this one, skipping placeholder slots, to
                // find this slot's index in the saved list; the loop stops on reaching this
                // object.
                if (!string.IsNullOrEmpty(curLetter) && !curLetter.Equals("_space") && !curLetter.Equals("_enter") && !curLetter.Equals("_dash") && !curLetter.Equals("_and") && !curLetter.Equals("_quote") && !curLetter.Equals("_exclamation") && !curLetter.Equals("_plus") && !curLetter.Equals("_slash"))
                {
                    if (!object.ReferenceEquals(logoLetterObjects[i], this.gameObject))
                    {
                        logoLetterObjectsCounter++;
                    }
                    else
                    {
                        break;
                    }
                }
            }
            List<string> tempStringList = GameData.instance.GetListLogoLetters(null);
            // The stored entry is the 1-based suggestion order placed here; locked slots, whose
            // entries end in x, never reach this parse.
            int orderNumber = int.Parse(tempStringList[logoLetterObjectsCounter]);
            tempStringList[logoLetterObjectsCounter] = "0";
            string newString = string.Join("|", tempStringList.ToArray());

            // save to database
            if (!LevelLoader.instance.multiplayerMode)
            {
                GameData.instance.SetLogoLetters(GameData.instance.GetCurrentLogoID(), newString);
            }

            // Reuses the counter to find the orderNumber-th active suggestion tile and shows its
            // child again, returning the letter to the pool; an entry of 3 reactivates the third
            // active tile.
            logoLetterObjectsCounter = 0;
            for (int i = 0; i < suggestionLetterObjects.Count; i++)
            {
                if (!suggestionLetterObjects[i].activeSelf)
                {
                    continue;
                }
                logoLetterObjectsCounter++;
                if (logoLetterObjectsCounter == orderNumber)
                {
                    suggestionLetterObjects[i].transform.GetChild(0).gameObject.SetActive(true);
                }
            }

            userLetter = string.Empty;
        }
    }
}
