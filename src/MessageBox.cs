/*
 * A message that destroys itself closeDelay seconds after Open when the delay is positive; with a
 * zero delay it stays until clicked, and clicks do nothing while a timed close is pending.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class MessageBox : MonoBehaviour {
	public Text messageText;
	private float delay;

	// An empty message keeps the box's own text
	public void Open(string message, float closeDelay) {
		if (message != string.Empty) {
			messageText.text = message;
		}

		delay = closeDelay;
		if (delay > 0) {
			StartCoroutine(CloseAfterDelay());
		}
	}

	IEnumerator CloseAfterDelay() {
		yield return new WaitForSeconds(delay);
		Destroy(gameObject);
	}

	public void MessageBoxClick() {
		if (delay == 0) {
			Destroy(gameObject);
		}
	}
}
