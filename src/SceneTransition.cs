/*
 * Loads the scene whose name it is given, for use as a button action.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneTransition : MonoBehaviour {
	public void PerformTransition(string scene) {
		SceneManager.LoadScene(scene);
	}
}
