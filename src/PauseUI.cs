/*
 * Drives the pause panel. It toggles and saves the animation and counting settings, cycles through
 * fonts and languages, and offers restart and main-menu actions. Awake publishes the instance as
 * GamePlay.pauseUI and applies the font and localized strings. Each OnEnable copies Settings into
 * the toggle labels and re-skins the panel from the sprite pool that matches GamePlay.levelLoad.
 * In the Main level the main, continue and repeat buttons are hidden, and only the close button
 * gets skinned. ClearSkin and AddNewSkin drop and re-apply the pool sprites, so a skin pool can be
 * swapped while this panel exists.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PauseUI : BaseUI {
	[SerializeField] Text name;
	[SerializeField] Text animationText;
	[SerializeField] Text animationButtonText;
	[SerializeField] Text countingText;
	[SerializeField] Text countingButtonText;
	[SerializeField] Text skinText;
	[SerializeField] Text skinButtonText;
	[SerializeField] Text fontText;
	[SerializeField] Text fontButtonText;
	[SerializeField] Text languageText;
	[SerializeField] Text languageButtonText;

	[SerializeField] Image popup;

	[SerializeField] Button buttonMain;
	[SerializeField] Button buttonRepeat;
	[SerializeField] Button buttonContinue;
	[SerializeField] Button closeButton;

	/// <summary>
	/// Publishes this instance as GamePlay.pauseUI, then applies the current font and localized
	/// strings once at load.
	/// </summary>
	public override void Awake () {
		GamePlay.pauseUI = this;
		UpdateFont ();
		UpdateLanguage ();
	}

	public override void OnEnable () {
		base.OnEnable ();
		skinButtonText.text = Settings.skin.ToString ();
		// The LocaleManager key is set to On or Off and then re-rendered, so the label follows the
		// stored setting every time the panel opens.
		animationButtonText.GetComponent<LocaleManager> ().type = Settings.isAnimation ? LocaleText.On : LocaleText.Off;
		animationButtonText.GetComponent<LocaleManager> ().UpdateText ();
		countingButtonText.GetComponent<LocaleManager> ().type = Settings.isCounting ? LocaleText.On : LocaleText.Off;
		countingButtonText.GetComponent<LocaleManager> ().UpdateText ();
		// Re-applies sprites from whichever pool matches the current level; see InitPool.
		AddNewSkin ();

		// In the Main level the three round buttons are hidden, leaving the close button.
		if (GamePlay.levelLoad == LevelLoad.Main) {
			buttonMain.gameObject.SetActive (false);
			buttonContinue.gameObject.SetActive (false);
			buttonRepeat.gameObject.SetActive (false);
		}
	}

	void Update () {
	
	}

	public override void EscapeButton () {
		base.EscapeButton ();
		// Only in the Game level does closing the pause resume the timer, re-enable input and make
		// GameUI the escape target again. In other levels only the base behaviour runs.
		if (GamePlay.levelLoad == LevelLoad.Game) {
			GamePlay.timer.ContinueTimer ();
			GamePlay.isInput = true;
			GamePlay.escapeUIs = GamePlay.gameUI.GetComponent<GameUI> ();
		}
	}

	public void UpdateLanguage () {
		// Calls UpdateText on every LocaleManager below this panel. The font, skin and language
		// labels are then written directly, because they show names rather than localized keys.
		foreach (LocaleManager item in GetComponentsInChildren<LocaleManager>()) {
			item.UpdateText ();
		}

		fontButtonText.text = GamePlay.fontManager.GetFont ().name;
		skinButtonText.text = Settings.skin.ToString ();
		languageButtonText.text = Settings.language.ToString ();
	}

	public override void UpdateFont () {
		name.font = GamePlay.fontManager.GetFont ();
		// All ten setting labels share the single font returned by the font manager; name is set
		// on its own line above.
		languageButtonText.font = 
		languageText.font =
		fontButtonText.font = 
		fontText.font = 
			skinButtonText.font = 
			skinText.font =
			countingButtonText.font = 
			countingText.font =
			animationButtonText.font =
			animationText.font = 
			GamePlay.fontManager.GetFont ();
	}

	public void AnimationButton () {
		Settings.isAnimation = !Settings.isAnimation;
		// Saved as 0 when the new value is on and 1 when it is off.
		PlayerPrefsSave.Save (PlayerPrefsSave.SavesType.IsAnimaiton, Settings.isAnimation ? 0 : 1);
		animationButtonText.GetComponent<LocaleManager> ().type = Settings.isAnimation ? LocaleText.On : LocaleText.Off;
		animationButtonText.GetComponent<LocaleManager> ().UpdateText ();
	}
	public void CountingButton () {
		Settings.isCounting = !Settings.isCounting;
		PlayerPrefsSave.Save (PlayerPrefsSave.SavesType.IsCounting, Settings.isCounting ? 0 : 1);
		countingButtonText.GetComponent<LocaleManager> ().type = Settings.isCounting ? LocaleText.On : LocaleText.Off;
		countingButtonText.GetComponent<LocaleManager> ().UpdateText ();
	}
	public void FontButton () {
		// Advances the font index and wraps to 0 after the last font. With 3 fonts, index 2 gives
		// 3 > 2, so 0 is chosen.
		int nextFont = (Settings.font + 1) > GamePlay.fontManager.Length () - 1 ? 0 : Settings.font + 1;
		GamePlay.fontManager.SetFont (nextFont);
		fontButtonText.text = GamePlay.fontManager.GetFont ().name;
		GamePlay.UpdateFont ();
	}
	public void LanguageButton () {
		// Wraps to the first language after the last one. The bound is the count of LanguageGame
		// names, so the enum values are taken to run from 0 to count-1 in order.
		int nextLanguage = ((int)Settings.language + 1) > System.Enum.GetNames (typeof(LanguageGame)).Length - 1 ? 0 : ((int)Settings.language + 1);
		Settings.language = (LanguageGame)nextLanguage;
		// Saved as the integer enum value before GamePlay.UpdateLanguage is called.
		PlayerPrefsSave.Save (PlayerPrefsSave.SavesType.LanguageType, (int)Settings.language);
		GamePlay.UpdateLanguage ();
	}

	public void RestartButton () {
		// Escape stays blocked while restarting. Coroutines on initGame are stopped before the
		// panel hides and GamePlay.Restart runs, and the game UI becomes the escape target.
		EscapeManager.blockEscape = true;
		GamePlay.escapeUIs = GamePlay.gameUI;
		GamePlay.initGame.StopAllCoroutines ();
		gameObject.SetActive (false);
		GamePlay.isInput = true;
		GamePlay.Restart ();
	}

	public void MainMenuButton () {
		// levelLoad is set first, so Main is already stored when the LoadScreen scene loads.
		EscapeManager.blockEscape = true;
		GamePlay.levelLoad = LevelLoad.Main;
		Application.LoadLevel (LevelLoad.LoadScreen.ToString ());
	}

	/// <summary>
	/// Plays the hide transition and waits timeWaitAnimation so it can finish, then deactivates.
	/// Escape is unblocked only when there is no previous UI to reopen.
	/// </summary>
	public override IEnumerator PrevUI () {
		SwitchUI (false);
		yield return new WaitForSeconds (timeWaitAnimation);
		gameObject.SetActive (false);
		if (prevUI != null) {
			prevUI.gameObject.SetActive (true);
		} else {
			EscapeManager.blockEscape = false;
		}
	}

	/// <summary>
	/// Each skinned button shows its first sprite when normal, disabled or highlighted, and its
	/// second sprite only while pressed. Sprites come from gamePool in the Game level and from
	/// mainPool in the Main level; any other level leaves them untouched.
	/// </summary>
	public override void InitPool () {
		if (GamePlay.levelLoad == LevelLoad.Game) {
			popup.sprite = GamePlay.gamePool.pausePopup;

			buttonMain.GetComponent<Image>().sprite = GamePlay.gamePool.buttonMain1;
			SpriteState buttonMainSpriteState = new SpriteState ();
			Sprite buttonMainSprite = GamePlay.gamePool.buttonMain1;
			buttonMainSpriteState.disabledSprite = buttonMainSprite;
			buttonMainSpriteState.highlightedSprite = buttonMainSprite;
			buttonMainSpriteState.pressedSprite = GamePlay.gamePool.buttonMain2;
			buttonMain.spriteState = buttonMainSpriteState;

			buttonRepeat.GetComponent<Image>().sprite = GamePlay.gamePool.buttonRepeat1;
			SpriteState buttonRepeatSpriteState = new SpriteState ();
			Sprite buttonRepeatSprite = GamePlay.gamePool.buttonRepeat1;
			buttonRepeatSpriteState.disabledSprite = buttonRepeatSprite;
			buttonRepeatSpriteState.highlightedSprite = buttonRepeatSprite;
			buttonRepeatSpriteState.pressedSprite = GamePlay.gamePool.buttonRepeat2;
			buttonRepeat.spriteState = buttonRepeatSpriteState;

			buttonContinue.GetComponent<Image>().sprite = GamePlay.gamePool.buttonContinue1;
			SpriteState buttonContinueSpriteState = new SpriteState ();
			Sprite buttonContinueSprite = GamePlay.gamePool.buttonContinue1;
			buttonContinueSpriteState.disabledSprite = buttonContinueSprite;
			buttonContinueSpriteState.highlightedSprite = buttonContinueSprite;
			buttonContinueSpriteState.pressedSprite = GamePlay.gamePool.buttonContinue2;
			buttonContinue.spriteState = buttonContinueSpriteState;
		} else if (GamePlay.levelLoad == LevelLoad.Main) {
			popup.sprite = GamePlay.mainPool.popupBuying;

			closeButton.GetComponent<Image>().sprite = GamePlay.mainPool.closeButton1;
			SpriteState closeButtonSpriteState = new SpriteState ();
			Sprite closeButtonSprite = GamePlay.mainPool.closeButton1;
			closeButtonSpriteState.disabledSprite = closeButtonSprite;
			closeButtonSpriteState.highlightedSprite = closeButtonSprite;
			closeButtonSpriteState.pressedSprite = GamePlay.mainPool.closeButton2;
			closeButton.spriteState = closeButtonSpriteState;
		}
	}

	/// <summary>
	/// Re-reads every sprite from the pool GamePlay currently holds, for use after a new skin pool
	/// has been loaded.
	/// </summary>
	public void AddNewSkin () {
		this.InitPool ();
	}

	/// <summary>
	/// Drops the popup and in-game button sprite references, including the pressed-state sprites,
	/// so Resources.UnloadUnusedAssets can treat those sprites as unreferenced while a pool is
	/// swapped.
	/// </summary>
	public void ClearSkin () {
		popup.sprite = null;
		buttonMain.GetComponent<Image>().sprite = buttonContinue.GetComponent<Image>().sprite = buttonRepeat.GetComponent<Image>().sprite = null;
		SpriteState emptySpriteState = new SpriteState();
		buttonContinue.spriteState = buttonRepeat.spriteState = buttonMain.spriteState = emptySpriteState;
	}
}
