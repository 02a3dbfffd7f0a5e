/*
 * Records which menu screen is current; other scripts reach the last woken instance through the
 * static field.
 */
using UnityEngine;

public enum CurrentScreen {
	MAINMENU,
	OPTION
}

public class BackHandler : MonoBehaviour {
	public static BackHandler instance;
	public CurrentScreen currentScreen = CurrentScreen.MAINMENU;

	void Awake () {
		instance = this;
	}
}
