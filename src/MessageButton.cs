/*
 * Shows its object when opened and destroys it when closed.
 */
using UnityEngine;

public class MessageButton : MonoBehaviour {
	public void Open() {
		gameObject.SetActive(true);
	}

	public void Close() {
		Destroy(gameObject);
	}
}
