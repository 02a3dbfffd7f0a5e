/*
 * Builds the logo grid. It clears the scroll content and creates one LevelLogo per logo, numbered
 * from 1. It then sets the container height from the grid's cell height, spacing and row count,
 * plus room for a banner.
 */
using UnityEngine;
using UnityEngine.UI;

public class Logos : MonoBehaviour {
	void Start () {
		// default
		LevelLoader.instance.logo = 0;

		// background
		Transform scrollTransform = this.transform.GetChild (0);

		// destroy all content
		foreach (Transform item in scrollTransform) {
			Destroy (item.gameObject);
		}

		int count = Configure.instance.GetLevelLogoCount(QUIZ_TYPE.NONE, 0);

		for (int i = 0; i < count; i++) {
			GameObject obj = Instantiate(Resources.Load(ResourceObject.levelLogoObject)) as GameObject;
			obj.transform.SetParent (scrollTransform, false);
			obj.GetComponent<LevelLogo> ().LevelLogoInfo (i+1);
		}

		GridLayoutGroup gridLayoutGroup = scrollTransform.GetComponent<GridLayoutGroup>();
		float cellHeight = gridLayoutGroup.cellSize.y;
		float spacing = gridLayoutGroup.spacing.y;
		int column = gridLayoutGroup.constraintCount;
		// Rows round up, e.g. 10 logos in 3 columns give 4 rows.
		int row = Mathf.CeilToInt ((float)count / column);

		float topY = scrollTransform.GetComponent<RectTransform> ().localPosition.y;
		float bannerHeight = Configure.instance.enableGoogleBanner ? 120 : 0;
		// The content's local y is subtracted so the height also covers the offset of the grid's
		// top.
		float height = (cellHeight + spacing) * row - topY + bannerHeight ;

		this.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(this.transform.GetComponent<RectTransform>().rect.width, height);
	}
}
