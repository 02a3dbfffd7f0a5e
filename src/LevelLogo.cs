/*
 * Sets up one tile in a level's logo grid. It loads the logo's data into LevelLoader and locks
 * every tile past the one after the last opened logo. It shows a check mark and a star texture
 * that match the logo's state, then assigns the logo sprite. LevelLogoInfo must run before any
 * click, because it sets the order and the clickable flag. An unlocked tile's click records its
 * order and moves to the "Logo" scene. The locked-dialog method plays an error sound and opens a
 * single dialog under the root object.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelLogo : MonoBehaviour {
	public int order;
	public GameObject checkObject;
	public GameObject logoObject;
	public GameObject starObject;
	public GameObject background;
	public GameObject lockIcon;
	public GameObject lockedBackground;
	private bool clickable;
	private bool buttonClicked;

	public void LevelLogoInfo(int logoOrder){
		this.order = logoOrder;

		// Load Data
		LevelLoader.instance.LoadLogoInfo(order);

		// With 3 logos opened, this is 4, so tiles 1 to 4 are unlocked and tile 5 onward are
		// locked; order counts from 1.
		int lastUnlockedLogo = GameData.instance.GetLevelOpenLogo(LevelLoader.instance.quizType, LevelLoader.instance.level) + 1;
		if (order <= lastUnlockedLogo) {
			LockLogo(false);
		} else {
			LockLogo(true);
		}

		if (GameData.instance.LogoOpen(order)) {
			checkObject.SetActive(true);
			int star = GameData.instance.GetLogoStar (GameData.instance.GetLogoIDByLogo(order));
			// The texture name is a prefix plus the star count, and the prefix differs between
			// opened and unopened logos.
			starObject.GetComponent<RawImage> ().texture = Resources.Load<Texture2D> (ResourceObject.logoStarComplete + star.ToString ());
		} else {
			checkObject.SetActive(false);
			int star = GameData.instance.GetLogoStar (GameData.instance.GetLogoIDByLogo(order));
			starObject.GetComponent<RawImage> ().texture = Resources.Load<Texture2D> (ResourceObject.logoStar + star.ToString ());
		}

		// The flag is only set when LoadLogoInfo left an image name, so tiles without one ignore
		// clicks.
		if (LevelLoader.instance.logoImage != string.Empty) {
			clickable = true;
			logoObject.GetComponent<Image> ().sprite = Resources.Load<Sprite> (LevelLoader.instance.GetLogoTexturePath () + "/" + LevelLoader.instance.logoImage);
		}
	}

	/// <summary>
	/// Passing true greys the background, shows both lock visuals and disables the button; false
	/// undoes all of it.
	/// </summary>
	public void LockLogo(bool isActive){
		lockIcon.SetActive (isActive);
		if (isActive) {
			background.GetComponent<Image> ().color = Color.grey;
			lockedBackground.SetActive (true);
			logoObject.GetComponent<Button> ().interactable = false;
		} else {
			background.GetComponent<Image> ().color = Color.white;
			lockedBackground.SetActive (false);
			logoObject.GetComponent<Button> ().interactable = true;
		}
	}

	public void OnLevelLogoClick() {
		if (!clickable) {
			return;
		}

		if (buttonClicked) {
			return;
		}

		buttonClicked = true;

		LevelLoader.instance.logo = order;
		SoundManager.instance.ButtonClickAudio ();
		gameObject.GetComponent<SceneTransition> ().PerformTransition ("Logo");
	}

	public void ShowLevelLockedDialogBox() {
		Debug.Log("ShowLevelLockedDialogBox called : " + transform.root.gameObject.name);
		SoundManager.instance.WrongAnswerAudio ();

		// The tag check keeps a second dialog from stacking, though the sound still plays on every
		// call.
		if (GameObject.FindGameObjectWithTag ("DialogBox Locked Stage") != null) {
			return;
		}

		GameObject parent = transform.root.gameObject;
		GameObject obj = Instantiate (Resources.Load (ResourceObject.lockedStageDialogBox)) as GameObject;
		obj.transform.SetParent (parent.transform, false);
		obj.GetComponent<PromptDialogBox>().OpenAtLevelScreen(Language.instance.TextLevelLockedDescription);
	}
}
