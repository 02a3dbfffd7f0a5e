/*
 * Shows the saved hint count on start, and whatever number it is given later.
 */
using UnityEngine;
using UnityEngine.UI;

public class TopBarIcon : MonoBehaviour {
	public Text hintText;

	void Start () {
		UpdateHintNumber(GameData.instance.GetHint());
	}

	public void UpdateHintNumber(int hint) {
		hintText.text = hint.ToString();
	}
}
