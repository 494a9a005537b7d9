/*
 * Skin shop carousel: skin images sit 500 units apart inside place, and the selected index i is
 * shown by moving place to x = -i * 500. Awake starts at the saved Settings.skin and shows only
 * that image. PrevSkin and NextSkin set the arrows and start LoadSkin, which slides over half a
 * second and only then commits currentPos. UpdateButtons chooses which oButtons are visible from
 * ownership in Settings.skins. InitPool is overridden to take sprites from the game pool or the
 * main pool depending on GamePlay.levelLoad.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public class BuySkinUI : BaseUI
{
	/// <summary>
	/// Set while LoadSkin runs so arrow clicks during a slide are ignored; cleared only when the
	/// slide ends.
	/// </summary>
	private bool blockSkin = false;

	[SerializeField]
	private Text nameText;
	[SerializeField]
	private RectTransform place;
	public GameObject prevArrow;
	public GameObject nextArrow;
	public GameObject[] oButtons;
	[SerializeField]
	private GameObject waitSkin;
	[SerializeField]
	private Image popup;
	[SerializeField]
	private Image[] skins;
	[SerializeField]
	private Image[] zamoks;
	[SerializeField]
	private Image[] borders;
	[SerializeField]
	private Button[] arrows;
	[SerializeField]
	private Button closeButton;
    public GameObject buySkinPopup;

	public int currentPos;
	private int countSkins;
	/// <summary>
	/// Spacing between neighbouring skins; currentPos 2 puts place at x = -1000.
	/// </summary>
	private float offset = 500;
	/// <summary>
	/// Acts as a speed: Lerp progress is elapsed seconds * 2, so a slide lasts 0.5 s.
	/// </summary>
	private float timeAnimation = 2f;
	/// <summary>
	/// Darkening applied to locked skins; 25 gives RGB 0.75.
	/// </summary>
	private float blackoutPersent = 25f;

	public override void Awake()
	{
		base.Awake();
		GamePlay.buySkinUI = this;
		currentPos = (int)Settings.skin;
		nameText.text = Settings.skin.ToString();
		// Indexes up to countSkins - 1 are used in skins, zamoks and GameData.priceGoldSkins.
		countSkins = Enum.GetNames(typeof(SkinGame)).Length;
		// The first index hides the previous arrow and the last index hides the next arrow.
		prevArrow.SetActive(currentPos != 0);
		nextArrow.SetActive(currentPos != countSkins - 1);
		place.anchoredPosition = new Vector2(- currentPos * offset, place.anchoredPosition.y);
		UpdateButtons(currentPos);
		for (int i = 0; i < skins.Length; i++)
		{
			skins[i].gameObject.SetActive(i == currentPos);
		}

	}

	public override void OnEnable()
	{
		base.OnEnable();
		InitPool();
	}

	public void PrevSkin()
	{	
		if (!(blockSkin || currentPos <= 0))
		{
			// Arrows are set for the target index before the slide, e.g. moving from 1 to 0 hides
			// prevArrow.
			prevArrow.SetActive(currentPos - 1 != 0);
			nextArrow.SetActive(currentPos - 1 != countSkins - 1);
			StartCoroutine(LoadSkin(- 1));
			blockSkin = true;
		}
	}

	public void NextSkin()
	{
		if (!(blockSkin || currentPos >= countSkins - 1))
		{
			prevArrow.SetActive(currentPos + 1 != 0);
			nextArrow.SetActive(currentPos + 1 != countSkins - 1);
			StartCoroutine(LoadSkin(1));
			blockSkin = true;
		}
	}

	private IEnumerator LoadSkin(int direction)
	{
		// The target image is shown first so both are visible while sliding; the others are hidden
		// only after it ends.
		skins[currentPos + direction].gameObject.SetActive(true);
		nameText.text = ((SkinGame)(currentPos + direction)).ToString();
		// Moving from 1 to 2 slides x from -500 to -1000.
		float startPos = currentPos * offset * -1f;
		float toPos = (currentPos + direction) * offset * -1f;
		float startTime = Time.time;
		UpdateButtons(currentPos + direction);
		UpdateFont();
		// The last frame inside the loop has progress below 1, so the position is snapped to toPos
		// afterwards.
		while ((Time.time - startTime) * timeAnimation < 1)
		{
			place.anchoredPosition = Vector2.Lerp(new Vector2(startPos, place.anchoredPosition.y),
												   new Vector2(toPos, place.anchoredPosition.y),
												   (Time.time - startTime) * timeAnimation);
			yield return null;
		}
		place.anchoredPosition = new Vector2(toPos, place.anchoredPosition.y);
		// Until here currentPos still names the starting skin, even though buttons and name
		// already show the target.
		currentPos += direction;
		blockSkin = false;
		for (int i = 0; i < skins.Length; i++)
		{
			skins[i].gameObject.SetActive(i == currentPos);
		}
	}

	/// <summary>
	/// The parameter shadows the field; callers pass the target index.
	/// </summary>
	public void UpdateButtons(int currentPos)
	{
		// Each skin starts locked and darkened and is reverted only if its index is in
		// Settings.skins.
		zamoks[currentPos].enabled = true;
		skins[currentPos].color = new Color(1f - (blackoutPersent / 100f),
										     1f - (blackoutPersent / 100f),
											 1f - (blackoutPersent / 100f),
											 1f);
		foreach (SkinGame item in Settings.skins)
		{	
			if (currentPos == (int)item)
			{
				for (int i = 0; i < oButtons.Length; i++)
				{
					// Owned skin: only oButtons[0] is shown, and it is hidden too when the skin is
					// already applied.
					oButtons[i].SetActive(i == 0);
				}
				if (currentPos == (int)Settings.skin)
				{
					oButtons[0].SetActive(false);
				}
				skins[currentPos].color = new Color(1f,1f,1f,1f);
				zamoks[currentPos].enabled = false;
				return;
			}
		}
		for (int i = 0; i < oButtons.Length; i++)
		{
			// Unowned skin: every button except the first is shown, and oButtons[1] gets the gold
			// price for this index.
			oButtons[i].SetActive(!(i == 0));
		}
		oButtons[1].GetComponentInChildren<Text>().text = GameData.priceGoldSkins[currentPos].ToString();
	}

	/// <summary>
	/// Applies and persists the centred skin, then refreshes so oButtons[0] hides for it.
	/// </summary>
	public void ApplySkin()
	{
		Settings.skin = (SkinGame)currentPos;
		PlayerPrefsSave.Save(PlayerPrefsSave.SavesType.SkinType, (int)Settings.skin);
		waitSkin.SetActive(true);
		UpdateButtons(currentPos);
	}

	/// <summary>
	/// Replaces the base single-sprite setup with per-element sprites.
	/// </summary>
	public override void InitPool()
	{
		AddNewSkin();
	}

	public void AddNewSkin()
	{
		// In each pool, array index 0 (or the field ending in 1) is the normal sprite and index 1
		// (or 2) is the pressed one. buttons[0] gets its own sprite, distinct from the rest.
		if (GamePlay.levelLoad == LevelLoad.Game)
		{
			// первая кнопка share
			buttons[0].GetComponent<Image>().sprite = GamePlay.gamePool.buttonShare1;
			var state = new SpriteState();
			state.disabledSprite = GamePlay.gamePool.buttonShare1;
			state.highlightedSprite = GamePlay.gamePool.buttonShare1;
			state.pressedSprite = GamePlay.gamePool.buttonShare2;
			buttons[0].spriteState = state;

			// вторая кнопка и меньше, остальные
			for (int i = 1; i < buttons.Length; i++)
			{
				buttons[i].GetComponent<Image>().sprite = GamePlay.gamePool.shortButtons[0];
				state = new SpriteState();
				state.disabledSprite = GamePlay.gamePool.shortButtons[0];
				state.highlightedSprite = GamePlay.gamePool.shortButtons[0];
				state.pressedSprite = GamePlay.gamePool.shortButtons[1];
				buttons[i].spriteState = state;
			}

			// попап
			popup.sprite = GamePlay.gamePool.winPopup;

			// рамки
			foreach (var item in borders)
			{
				item.sprite = GamePlay.gamePool.border;
			}

			// стрелки
			foreach (var item in arrows)
			{

				item.GetComponent<Image>().sprite = GamePlay.gamePool.arrows[0];
				state = new SpriteState();
				state.disabledSprite = GamePlay.gamePool.arrows[0];
				state.highlightedSprite = GamePlay.gamePool.arrows[0];
				state.pressedSprite = GamePlay.gamePool.arrows[1];
				item.spriteState = state;
			}

			// закрывающая кнопка
			closeButton.GetComponent<Image>().sprite = GamePlay.gamePool.closeButtons[0];
			state = new SpriteState();
			state.disabledSprite = GamePlay.gamePool.closeButtons[0];
			state.highlightedSprite = GamePlay.gamePool.closeButtons[0];
			state.pressedSprite = GamePlay.gamePool.closeButtons[1];
			closeButton.spriteState = state;
		}
		else
		{
			// первая кнопка
			buttons[0].GetComponent<Image>().sprite = GamePlay.mainPool.button1;
			var state = new SpriteState();
			state.disabledSprite = GamePlay.mainPool.button1;
			state.highlightedSprite = GamePlay.mainPool.button1;
			state.pressedSprite = GamePlay.mainPool.button2;
			buttons[0].spriteState = state;

			// вторая кнопка и меньше, остальные
			for (int i = 1; i < buttons.Length; i++)
			{
				buttons[i].GetComponent<Image>().sprite = GamePlay.mainPool.shortButton1;
				state = new SpriteState();
				state.disabledSprite = GamePlay.mainPool.shortButton1;
				state.highlightedSprite = GamePlay.mainPool.shortButton1;
				state.pressedSprite = GamePlay.mainPool.shortButton2;
				buttons[i].spriteState = state;
			}

			// попап
			popup.sprite = GamePlay.mainPool.winPopup;

			// рамки
			foreach (var item in borders)
			{
				item.sprite = GamePlay.mainPool.border;
			}

			// стрелки
			foreach (var item in arrows)
			{
				item.GetComponent<Image>().sprite = GamePlay.mainPool.arrows[0];
				state = new SpriteState();
				state.disabledSprite = GamePlay.mainPool.arrows[0];
				state.highlightedSprite = GamePlay.mainPool.arrows[0];
				state.pressedSprite = GamePlay.mainPool.arrows[1];
				item.spriteState = state;
			}

			// закрывающая кнопка
			closeButton.GetComponent<Image>().sprite = GamePlay.mainPool.closeButton1;
			state = new SpriteState();
			state.disabledSprite = GamePlay.mainPool.closeButton1;
			state.highlightedSprite = GamePlay.mainPool.closeButton1;
			state.pressedSprite = GamePlay.mainPool.closeButton2;
			closeButton.spriteState = state;
		}
	}

	/// <summary>
	/// Removes every sprite AddNewSkin assigns and resets each sprite state to empty.
	/// </summary>
	public void ClearSkin()
	{	
		popup.sprite = null;
		foreach (var item in borders)
		{
			item.sprite = null;
		}
		foreach (var item in arrows)
		{
			item.GetComponent<Image>().sprite = null;
			item.spriteState = new SpriteState();
		}
		foreach (var item in buttons)
		{
			item.GetComponent<Image>().sprite = null;
			item.spriteState = new SpriteState();
		}
		closeButton.GetComponent<Image>().sprite = null;
		closeButton.spriteState = new SpriteState();
	}

	public override void UpdateFont()
	{
		base.UpdateFont();
	}

    public void BuySkin()
    {
        buySkinPopup.SetActive(true);
    }
}
