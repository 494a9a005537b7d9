/*
 * LoadMenu fires the load or unload trigger. Only the first OnEnable clears a pending open
 * trigger; later ones leave it set.
 */
using UnityEngine;

public class StartGameUI : BaseUI {
	[SerializeField] GameObject startButton;
	[SerializeField] GameObject multiplayerButton;
	[SerializeField] GameObject settingsButton;
	private bool isStart = false;

	public void LoadMenu (bool state) {
		animator.SetTrigger (state ? "load" : "unload");
	}

	public override void OnEnable () {
		base.OnEnable ();
		if (!isStart) {
			animator.ResetTrigger ("open");
			isStart = true;
		}
	}

	public void SettingsButton () {
		
	}
}
