/*
 * Sells hint packs: each purchase asks the store for "hints" plus the pack size, and the callback
 * either adds that many hints and updates the top bar, or shows a failure message for two seconds.
 * The back button returns to the main menu once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Purchasing;

public class ShopSceneController : MonoBehaviour {
	public Text titleText;
	public TopBarIcon topBarIcon;
	bool buttonClicked;

	void Start () {
		titleText.text = Language.instance.TextShop;
	}

	// Each pack's button passes its number of hints
	public void BuyButtonClick(int hints) {
		SoundManager.instance.ButtonClickAudio();
		// For example, a pack of 10 asks for the product hints10.
		AppStore.Purchase("hints" + hints, paid => {
			if (paid) {
				GameData.instance.SetHint(GameData.instance.GetHint() + hints);
				topBarIcon.UpdateHintNumber(GameData.instance.GetHint());
			}
			else {
				GameObject panel = Instantiate(Resources.Load(ResourceObject.messageBoxObject)) as GameObject;
				panel.transform.SetParent(transform, false);
				panel.GetComponent<MessageBox>().Open(Language.instance.TextPurchaseFailed, 2f);
			}
		});
	}

	public void BackButtonClick() {
		if (buttonClicked) {
			return;
		}
		buttonClicked = true;

		SoundManager.instance.ButtonClickAudio();
		BackHandler.instance.currentScreen = CurrentScreen.MAINMENU;
		SceneManager.LoadScene("Main");
	}
}
