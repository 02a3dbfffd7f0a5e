/*
 * Builds the level list. It resets the chosen level and logo, hides the children already present,
 * and creates one LevelBlock per configured level, each filling itself in. It then stacks the
 * blocks downward using their recorded heights and a gap, and sizes the container to fit, plus
 * room for a banner.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Levels : MonoBehaviour {
	public float gap = 50;

	void Start () {
		// default
		LevelLoader.instance.level = 0;
		LevelLoader.instance.logo = 0;

		// hide everything
		foreach (Transform child in transform) {
			child.gameObject.SetActive (false);
		}

		// level count
		int count = Configure.instance.GetLevelCount(LevelLoader.instance.quizType);

		for (int i = 0; i < count; i++) {
			GameObject obj = Instantiate(Resources.Load(ResourceObject.levelObject)) as GameObject;
			obj.transform.SetParent (transform, false);
			obj.GetComponent<LevelBlock> ().Show ();
		}

		foreach (Transform child in transform) {
			LevelBlock levelBlock = child.GetComponent<LevelBlock> ();
			// Blocks at level 0 or 1 keep their prefab position. Each later block sits below the
			// previous sibling, which this loop has already placed: previous y -100, height 300
			// and gap 50 give y -450.
			if (levelBlock.level > 1) {
				LevelBlock prevLevelBlock = child.parent.GetChild (levelBlock.level - 1).GetComponent<LevelBlock> ();
				float prevLevelBlockLocY = prevLevelBlock.GetComponent<RectTransform> ().localPosition.y;
				float prevLevelBlockHeight = prevLevelBlock.blockHeight;

				child.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(0, prevLevelBlockLocY - prevLevelBlockHeight - gap , 0);
			}
		}

		RectTransform lastLevelBlock = transform.GetChild (transform.childCount-1).GetComponent<RectTransform> ();
		RectTransform rectTransform = this.GetComponent<RectTransform>();
		float bannerHeight = Configure.instance.enableGoogleBanner ? 120 : 0;
		// The height is the distance down to the last block's bottom plus a gap, e.g. last y -450,
		// height 300 and gap 50 give 800, or 920 with the banner.
		rectTransform.sizeDelta = new Vector2(rectTransform.rect.width, -(lastLevelBlock.localPosition.y - lastLevelBlock.GetComponent<LevelBlock>().blockHeight - gap) + bannerHeight);
	}
}
