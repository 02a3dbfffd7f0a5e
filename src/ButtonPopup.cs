/*
 * Confirms a hint purchase: Open stores the question, the cost and the hint type, and Yes acts on
 * the scene's tagged Logo after counting the hint there and closing. In this class, only the clue
 * hints and the skip take the cost.
 */
using UnityEngine;
using UnityEngine.UI;

public enum POPUP_TYPE {
	HINT_SHOW_CLUE_1,
	HINT_SHOW_CLUE_2,
	HINT_BOMB,
	HINT_SHOW_LETTER,
	HINT_SKIP_RIDDLE
}

public class ButtonPopup : MonoBehaviour {
	public Text messageText;
	public Text costText;
	private int cost;
	private POPUP_TYPE type;

	public void Open(string message, int hintCost, POPUP_TYPE popupType) {
		messageText.text = message;
		costText.text = hintCost.ToString();
		cost = hintCost;
		type = popupType;
	}

	public void YesButtonClick() {
		SoundManager.instance.ButtonClickAudio();
		Logo logo = GameObject.FindGameObjectWithTag("Logo").GetComponent<Logo>();
		logo.hintsCounter++;
		// Destroy waits until the frame ends, so the rest of this method still runs.
		Close();

		if (type == POPUP_TYPE.HINT_SHOW_CLUE_1 || type == POPUP_TYPE.HINT_SHOW_CLUE_2) {
			int clue = type == POPUP_TYPE.HINT_SHOW_CLUE_1 ? 1 : 2;
			Pay();
			GameData.instance.SetLogoHintStatus(GameData.instance.GetCurrentLogoID(), clue, Language.statusOpen);
			logo.ShowInfoPopupWithDelay(clue == 1 ? LevelLoader.instance.hintClue1 : LevelLoader.instance.hintClue2);
		}
		else if (type == POPUP_TYPE.HINT_BOMB) {
			logo.BombSuggestionLetter();
		}
		else if (type == POPUP_TYPE.HINT_SHOW_LETTER) {
			logo.ShowMessageButtonWithDelay();
		}
		else if (type == POPUP_TYPE.HINT_SKIP_RIDDLE) {
			Pay();
			logo.SkipRiddle();
		}
	}

	/// <summary>
	/// For example, 10 saved hints and a cost of 2 leave 8, which the tagged top bar then shows.
	/// </summary>
	void Pay() {
		GameData.instance.SetHint(GameData.instance.GetHint() - cost);
		GameObject.FindGameObjectWithTag("Top Bar Icon").GetComponent<TopBarIcon>().UpdateHintNumber(GameData.instance.GetHint());
	}

	public void NoButtonClick() {
		SoundManager.instance.ButtonClickAudio();
		Close();
	}

	void Close() {
		Destroy(gameObject);
	}
}
