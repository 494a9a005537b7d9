/*
 * Draws the name of the current escape target at the top-left on every GUI pass.
 */
using UnityEngine;

public class TestScript : MonoBehaviour {
	void OnGUI () {
		string text = string.Empty;
		if (GamePlay.escapeUIs != null) {
			text += GamePlay.escapeUIs.GetName ();
		}
		GUI.Label (new Rect (0, 0, Screen.width, Screen.height), text);
	}
}
