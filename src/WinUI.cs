/*
 * End-of-round panel that skins itself from the game pool, counts up the time and move scores, and
 * offers restart, main menu and sharing. Awake registers it as GamePlay.winUI. Each OnEnable
 * re-applies sprites, localized text and font, so GamePlay.gamePool must already be loaded.
 * AnimationScore shows the score values in steps before the final totals, ClearTexts empties them,
 * and SwitchWin drives the open and close animations that restart waits on.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class WinUI : MonoBehaviour {
	[SerializeField] Text winText;
	[SerializeField] Text shareButtonText;
	[SerializeField] Text timeText;
	[SerializeField] Text movesText;
	[SerializeField] Text allText;
	[SerializeField] Text goldsText;

	[SerializeField] GameObject winUIPlace;
	[SerializeField] GameObject shareButton;

	[SerializeField] Image popup;
	[SerializeField] Image plusIcon;
	[SerializeField] Image ravnoIcon;
	[SerializeField] Image timeIcon;
	[SerializeField] Image moveIcon;
	[SerializeField] Image pointIcon;
	[SerializeField] Image timePannel;
	[SerializeField] Image movesPannel;
	[SerializeField] Image pointsPannel;
	[SerializeField] Image goldsPannel;

	[SerializeField] Button buttonMain;
	[SerializeField] Button buttonShare;
	[SerializeField] Button buttonRestart;

	[SerializeField] Image[] backStars;
	[SerializeField] Image[] stars;

	/// <summary>
	/// timeWait delays the start of the score count-up; timeWaitAnimation is how long restart waits
	/// for the close animation.
	/// </summary>
	float timeWait = 0.5f;
	float timeWaitAnimation = 0.5f;

	void Awake () {
		GamePlay.winUI = this;
	}

	void OnEnable () {
		InitPool ();
		winText.GetComponent<LocaleManager>().UpdateText();
		shareButtonText.GetComponent<LocaleManager>().UpdateText();
		winText.font = 
		shareButtonText.font = 
		goldsText.font = 
		allText.font = 
		movesText.font = 
		timeText.font = 
		GamePlay.fontManager.GetFont ();
	}

	/// <summary>
	/// Empties the four score value texts; icons and localized labels keep their content.
	/// </summary>
	public void ClearTexts () {
		timeText.text = string.Empty;
		movesText.text = string.Empty;
		allText.text = string.Empty;
		goldsText.text = string.Empty;
	}

	public void AnimationScore () {
		this.StartCoroutine (WaitAnimationScore ());
	}

	/// <summary>
	/// Counts up in steps of pointTime / speedPointsTime using integer division. With pointTime 95
	/// and a speed of 10, the step is 9: the label shows 9, 18 and so on up to 90, stops because 99
	/// would pass 95, then shows exactly 95. A step of 0, as when pointTime is below the speed,
	/// skips straight to the final value.
	/// </summary>
	IEnumerator WaitAnimationScore () {
		yield return new WaitForSeconds (timeWait);
		int points = 0;
		while (GamePlay.pointTime / GameData.speedPointsTime > 0 && points + GamePlay.pointTime / GameData.speedPointsTime <= GamePlay.pointTime) {
			points += GamePlay.pointTime / GameData.speedPointsTime;
			timeText.text = points.ToString ();
			yield return new WaitForSeconds (GameData.timeFixed);
		}
		timeText.text = GamePlay.pointTime.ToString ();
		points = 0;
		// Moves use the same stepping with their own speed; the total and the golds are then shown
		// at once.
		while (GamePlay.pointMoves / GameData.speedPointsMoves > 0 && points + GamePlay.pointMoves / GameData.speedPointsMoves <= GamePlay.pointMoves) {
			points += GamePlay.pointMoves / GameData.speedPointsMoves;
			movesText.text = points.ToString ();
            yield return new WaitForSeconds(GameData.timeFixed);
		}
		movesText.text = GamePlay.pointMoves.ToString ();
		allText.text = GamePlay.pointAll.ToString ();
		goldsText.text = GamePlay.golds.ToString ();
	}

	/// <summary>
	/// The share animation is stopped before closing and restarted on opening.
	/// </summary>
	public void SwitchWin (bool state) {
		if (!state) {
			shareButton.GetComponent<Animator> ().SetTrigger ("stopShare");
		}
		// The Animator is enabled before its trigger is set, so the open or close transition can
		// run.
		GetComponent<Animator> ().enabled = true;
		GetComponent<Animator> ().SetTrigger (state ? "open" : "close");
		if (state)
			shareButton.GetComponent<Animator> ().SetTrigger ("startShare");
	}

	public void RestartButton () {
		StartCoroutine (IEWaitRestart ());
	}

	/// <summary>
	/// levelLoad is set to Main before the LoadScreen scene loads, as in the pause panel.
	/// </summary>
	public void MainMenuButton () {
		GamePlay.levelLoad = LevelLoad.Main;
		Application.LoadLevel (LevelLoad.LoadScreen.ToString ());
	}

	/// <summary>
	/// Waits for the close animation before calling GamePlay.Restart and hiding the panel.
	/// </summary>
	IEnumerator IEWaitRestart () {
		SwitchWin (false);
		yield return new WaitForSeconds (timeWaitAnimation);
		GamePlay.Restart ();
		gameObject.SetActive (false);
	}

	public void ShareButton () {
		// The post joins localized parts with the total score. EscapeDataString encodes it so
		// spaces and punctuation survive as the quote query parameter of the Facebook share page.
		string post = LocaleManager.GetText (LocaleText.FBPostName) + " " + LocaleManager.GetText (LocaleText.FBPostScored) + GamePlay.pointAll + ". " + LocaleManager.GetText (LocaleText.FBPostDescription);
		Application.OpenURL ("https://www.facebook.com/sharer/sharer.php?quote=" + System.Uri.EscapeDataString (post));
	}

	/// <summary>
	/// Reads only from gamePool. The four score panels share one sprite, and each button shows its
	/// first sprite except while pressed.
	/// </summary>
	void InitPool () {
		popup.sprite = GamePlay.gamePool.winPopup;
		plusIcon.sprite = GamePlay.gamePool.plusIcon;
		ravnoIcon.sprite = GamePlay.gamePool.ravnoIcon;
		timeIcon.sprite = GamePlay.gamePool.iconTime;
		moveIcon.sprite = GamePlay.gamePool.iconMoves;
		pointIcon.sprite = GamePlay.gamePool.pointIcon;
		timePannel.sprite = 
		movesPannel.sprite = 
		pointsPannel.sprite = 
		goldsPannel.sprite = 
		GamePlay.gamePool.winPanel;

		buttonMain.GetComponent<Image>().sprite = GamePlay.gamePool.buttonMain1;
		SpriteState buttonMainSpriteState = new SpriteState ();
		Sprite buttonMainSprite = GamePlay.gamePool.buttonMain1;
		buttonMainSpriteState.disabledSprite = buttonMainSprite;
		buttonMainSpriteState.highlightedSprite = buttonMainSprite;
		buttonMainSpriteState.pressedSprite = GamePlay.gamePool.buttonMain2;
		buttonMain.spriteState = buttonMainSpriteState;

		buttonShare.GetComponent<Image>().sprite = GamePlay.gamePool.buttonShare1;
		SpriteState buttonShareSpriteState = new SpriteState ();
		Sprite buttonShareSprite = GamePlay.gamePool.buttonShare1;
		buttonShareSpriteState.disabledSprite = buttonShareSprite;
		buttonShareSpriteState.highlightedSprite = buttonShareSprite;
		buttonShareSpriteState.pressedSprite = GamePlay.gamePool.buttonShare2;
		buttonShare.spriteState = buttonShareSpriteState;

		buttonRestart.GetComponent<Image>().sprite = GamePlay.gamePool.buttonRepeat1;
		SpriteState buttonRestartSpriteState = new SpriteState ();
		Sprite buttonRestartSprite = GamePlay.gamePool.buttonRepeat1;
		buttonRestartSpriteState.disabledSprite = buttonRestartSprite;
		buttonRestartSpriteState.highlightedSprite = buttonRestartSprite;
		buttonRestartSpriteState.pressedSprite = GamePlay.gamePool.buttonRepeat2;
		buttonRestart.spriteState = buttonRestartSpriteState;

		foreach (var item in backStars) {
			item.sprite = GamePlay.gamePool.backStar;
		}

		foreach (var item in stars) {
			item.sprite = GamePlay.gamePool.star;
		}
	}
}
