/*
 * Forwards an Escape press to GamePlay.Escape, then ignores further presses until blockEscape is
 * cleared again.
 */
using UnityEngine;

public class EscapeManager : MonoBehaviour {
    public static bool blockEscape = false;

	void Update () {
        if (!blockEscape && Input.GetKeyDown(KeyCode.Escape)) {
            blockEscape = true;
            GamePlay.Escape();
            Debug.Log("EscapeManager");
        }
	}
}
