/*
 * Starts a game at a chosen board size. LoadLevel clears the escape target, shows the loading
 * panel and plays the close animation. WaitAnimation then sets the board size and loads the
 * LoadScreen scene for the Game level.
 */
using UnityEngine;
using System.Collections;

public class ShoseFieldUI : BaseUI {
	[SerializeField] GameObject pannelLoadLevel;

	public void LoadLevel (int number) {
		GamePlay.escapeUIs = null;
		pannelLoadLevel.SetActive (true);
		StartCoroutine (WaitAnimation (number));
	}

	IEnumerator WaitAnimation (int number) {
		GamePlay.typePoints = number;
		animator.SetTrigger ("close");
		yield return new WaitForSeconds (timeWaitAnimation);
		// 0, 1 and 2 give 3x3, 4x4 and 5x5 boards; any other number leaves sizeX and sizeY
		// unchanged.
		switch (number) {
		case 0:
			{
				GamePlay.sizeX = 3;
				GamePlay.sizeY = 3;
				break;
			}
		case 1:
			{
				GamePlay.sizeX = 4;
				GamePlay.sizeY = 4;
				break;
			}
		case 2:
			{
				GamePlay.sizeX = 5;
				GamePlay.sizeY = 5;
				break;
			}
		}
		GamePlay.levelLoad = LevelLoad.Game;
		Application.LoadLevel (LevelLoad.LoadScreen.ToString ());
	}
}
