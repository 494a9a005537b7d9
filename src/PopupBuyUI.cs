/*
 * Confirms a gold purchase of the skin selected in GamePlay.buySkinUI, or reports that the balance
 * is too low. Each OnEnable re-skins the popup, takes over the escape target, and chooses the
 * message and buttons from IsBuySkin: Yes and No when the skin is affordable, only Back otherwise.
 * BuySkinGold runs the check again, unlocks and applies the skin, deducts the price from
 * SoomlaInit.balance and hands escape back to the buy-skin screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupBuyUI : BaseUI {
	[SerializeField] Image popup;
	[SerializeField] Button[] buyButtons;
	[SerializeField] Text text;

	/// <summary>
	/// Returns to the buy-skin screen and unblocks escape, without running the base escape
	/// behaviour.
	/// </summary>
	public override void EscapeButton () {
		GamePlay.escapeUIs = GamePlay.buySkinUI;
		EscapeManager.blockEscape = false;
		gameObject.SetActive (false);
	}

	public override void OnEnable () {
		InitPool ();
		GamePlay.escapeUIs = this;
		text.text = string.Empty;
		text.GetComponent<LocaleManager> ().type = IsBuySkin () ? LocaleText.PopupBuyApply : LocaleText.PopupBuyMoney;
		text.GetComponent<LocaleManager> ().UpdateText ();

		// buyButtons must hold at least two entries: index 1 is Yes, and index 0 is No or Back.
		if (IsBuySkin ()) {
			buyButtons [1].gameObject.SetActive (true);
			buyButtons [1].GetComponentInChildren<LocaleManager> ().type = LocaleText.Yes;
			buyButtons [1].GetComponentInChildren<LocaleManager> ().UpdateText ();
			buyButtons [0].GetComponentInChildren<LocaleManager> ().type = LocaleText.No;
			buyButtons [0].GetComponentInChildren<LocaleManager> ().UpdateText ();
		} else {
			buyButtons [1].gameObject.SetActive (false);
			buyButtons [0].GetComponentInChildren<LocaleManager> ().type = LocaleText.Back;
			buyButtons [0].GetComponentInChildren<LocaleManager> ().UpdateText ();
		}
		UpdateFont ();
	}

	public override void InitPool () {
		if (GamePlay.levelLoad == LevelLoad.Game) {
			popup.sprite = GamePlay.gamePool.smallPopup;

			foreach (var item in buyButtons) {
				item.GetComponent<Image>().sprite = GamePlay.gamePool.shortButtons [0];
				SpriteState spriteState = new SpriteState ();
				Sprite sprite = GamePlay.gamePool.shortButtons [0];
				spriteState.disabledSprite = sprite;
				spriteState.highlightedSprite = sprite;
				spriteState.pressedSprite = GamePlay.gamePool.shortButtons [1];
				item.spriteState = spriteState;
			}

		} else if (GamePlay.levelLoad == LevelLoad.Main) {
			popup.sprite = GamePlay.mainPool.popupExit;
			foreach (var item in buyButtons) {
				item.GetComponent<Image>().sprite = GamePlay.mainPool.shortButton1;
				SpriteState spriteState = new SpriteState ();
				Sprite sprite = GamePlay.mainPool.shortButton1;
				spriteState.disabledSprite = sprite;
				spriteState.highlightedSprite = sprite;
				spriteState.pressedSprite = GamePlay.mainPool.shortButton2;
				item.spriteState = spriteState;
			}
		}
	}

	bool IsBuySkin () {
		// Affordable when the balance covers the price, with equality counting. A balance of 100
		// against a price of 150 gives -50, so false; a price of 100 gives 0, so true.
		return SoomlaInit.balance - GameData.priceGoldSkins [GamePlay.buySkinUI.currentPos] >= 0;
	}

	public void BuySkinGold () {
		if (IsBuySkin ()) {
			Settings.skins.Add ((SkinGame)GamePlay.buySkinUI.currentPos);
			// The unlock is saved under the skin's enum name followed by "Skin".
			PlayerPrefs.SetInt (((SkinGame)GamePlay.buySkinUI.currentPos).ToString () + "Skin", 1);
			Settings.skin = (SkinGame)GamePlay.buySkinUI.currentPos;
			GamePlay.buySkinUI.ApplySkin ();
			// The price is deducted only after the skin has been applied. A negative count passed
			// to AddMoney lowers the balance.
			AddMoney (-GameData.priceGoldSkins [GamePlay.buySkinUI.currentPos]);
			if (GamePlay.mainUI != null) {
				GamePlay.mainUI.UpdateMoney ();
			}
			GamePlay.escapeUIs = GamePlay.buySkinUI;
			EscapeManager.blockEscape = false;
			gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Adds count to the shared balance with no lower bound; negative values subtract.
	/// </summary>
	public static void AddMoney (int count) {
		SoomlaInit.balance += count;
	}
}
