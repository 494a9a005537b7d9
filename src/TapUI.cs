/*
 * Tap prompt panel registered as GamePlay.tapUI; each enable applies the current font and the game
 * pool's popup sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class TapUI : MonoBehaviour {
	[SerializeField] Text text;
	[SerializeField] GameObject buttonTap;
	[SerializeField] Animator animator;
	[SerializeField] Image popup;

	void Awake () {
        GamePlay.tapUI = this;
	}

	void OnEnable () {
		text.font = GamePlay.fontManager.GetFont ();
		InitPool ();
	}

	public void SwitchTap (bool state) {
		buttonTap.SetActive (state);
		GetComponent<Animator> ().enabled = true;
        animator.SetTrigger (state ? "open" : "close");
		if (!state) {
			// Deactivation waits 0.5 s so the close animation can play. Invoke finds FalseActive
			// by its name, so renaming that method breaks this.
			Invoke ("FalseActive", 0.5f);
		}
    }

	void FalseActive () {
		gameObject.SetActive (false);
	}

	public void InitPool () {
		popup.sprite = GamePlay.gamePool.leaderboardPopup;
	}
}
