/*
 * Base for animated menu screens that hand over to one another. Enabling a screen does four
 * things: it reskins its buttons from the main pool, applies the current font, registers itself as
 * GamePlay.escapeUIs and plays "open". Half a second later it clears EscapeManager.blockEscape.
 * NextUI sets that flag, plays "close", waits the same delay, then activates the chosen next
 * screen and hides itself. PrevUI does the same toward prevUI without checking the flag.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BaseUI : MonoBehaviour, IEscapeUI
{
	[SerializeField]
	protected Animator animator;
	[SerializeField]
	protected BaseUI prevUI;
	[SerializeField]
	protected BaseUI[] nextUI;
	[SerializeField]
	protected Button[] buttons;

	/// <summary>
	/// Delay before objects are swapped after "close", and before escape is unblocked after "open".
	/// </summary>
	protected float timeWaitAnimation = 0.5f;

	public virtual void Awake()
	{
		InitPool();
	}

	public virtual void OnEnable()
	{
		InitPool();
		UpdateFont();
		GamePlay.escapeUIs = this;
		SwitchUI(true);
		StartCoroutine(EnableEscape());
	}

	public virtual IEnumerator EnableEscape()
	{
		yield return new WaitForSeconds(timeWaitAnimation);
		EscapeManager.blockEscape = false;
	}

	public virtual void EscapeButton()
	{
		Debug.Log("BaseUI escape");
		StartCoroutine(PrevUI());
	}

	public string GetName()
	{
		return name;
	}

	public virtual void SetThisEscapeMenu()
	{
		GamePlay.escapeUIs = this;
		EscapeManager.blockEscape = false;
	}

	public virtual void NextUI(int number)
	{
		// While a transition runs, further calls are ignored; the next screen's OnEnable clears
		// the flag via EnableEscape.
		if (!EscapeManager.blockEscape)
		{
			EscapeManager.blockEscape = true;
			StartCoroutine(WaitNextUI(number));
		}
	}

	public virtual IEnumerator WaitNextUI(int number)
	{
		SwitchUI(false);
		yield return new WaitForSeconds(timeWaitAnimation);
		// nextUI is indexed directly, so an out-of-range number throws here after the close
		// animation has already played.
		nextUI[number].gameObject.SetActive(true);
		gameObject.SetActive(false);
	}

	public virtual void SwitchUI(bool state)
	{
		if (animator != null)
		{
			animator.SetTrigger(state ? "open" : "close");
		}
	}

	public virtual IEnumerator PrevUI()
	{
		SwitchUI(false);
		yield return new WaitForSeconds(timeWaitAnimation);
		gameObject.SetActive(false);
		prevUI.gameObject.SetActive(true);
	}

	public virtual void UpdateFont()
	{
		Text[] texts = GetComponentsInChildren<Text>();
		foreach (Text text in texts)
		{
			text.font = GamePlay.fontManager.GetFont();
		}
	}

	/// <summary>
	/// Runs on Awake and again on every OnEnable; highlighted and disabled states reuse the normal
	/// sprite.
	/// </summary>
	public virtual void InitPool()
	{
		foreach (Button button in buttons)
		{
			SpriteState state = new SpriteState();
			state.highlightedSprite = GamePlay.mainPool.button1;
			state.pressedSprite = GamePlay.mainPool.button2;
			state.disabledSprite = GamePlay.mainPool.button1;
			button.spriteState = state;
			button.GetComponent<Image>().sprite = GamePlay.mainPool.button1;
		}
	}

	public void OnPhotoBtnClick()
	{
		Application.LoadLevel("ChooseFieldSize");
	}

	public void onClassicBtnClick()
	{
		GamePlay.isPhoto = false;
	}
}
