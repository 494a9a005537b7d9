/*
 * Quit-confirmation popup built on BaseUI. Enabling it reskins the popup and its buttons from
 * GamePlay.mainPool. The yes button blocks further Escape input and runs a timed teardown of the
 * menus before quitting.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ExitUI : BaseUI 
{
   
    #region Serialized Fields

    [SerializeField]
    private Image popupImage;

    [SerializeField]
    private GameObject exitPopup;       

    [SerializeField]
    private Text textUI;

    [SerializeField]
    private Text buttonYes;

    [SerializeField]
    private Text buttonNo;

    #endregion

    /// <summary>
    /// Delays in seconds between the teardown steps in WaitAnimationQuit; together 2.3 s pass
    /// before Application.Quit.
    /// </summary>
    private float waitTimeLoad = 0.5f;
    private float waitPreStartGame = 0.5f;
    private float waitCloseStartGame = 0.5f;
    private float waitCloseMainMenu = 0.8f;

    #region Unity Methods

    public override void Awake()
    {
        InitPopup();
    }

    public override void OnEnable()
    {
        base.OnEnable();
        InitPopup();
    }

    #endregion

    #region Public Methods

    public void YesButton()
    {
        EscapeManager.blockEscape = true;
        StartCoroutine(WaitAnimationQuit());
    }

    IEnumerator WaitAnimationQuit()
    {
        // Makes this object's own Image fully transparent at once, before the popup's close
        // animation starts.
        GetComponent<Image>().color = new Color(0, 0, 0, 0);
        animator.SetTrigger("close");
        yield return new WaitForSeconds(waitTimeLoad);
        // Each step waits for the previous animation: popup close, main menu unload, start-game
        // unload, then a final 0.8 s after that panel is deactivated. GamePlay.mainUI and its
        // startGameUI must still exist while this runs.
        animator.enabled = false;
        GamePlay.mainUI.animator.SetTrigger("unload");
        yield return new WaitForSeconds(waitPreStartGame);
        GamePlay.mainUI.startGameUI.GetComponent<Animator>().SetTrigger("unload");
        yield return new WaitForSeconds(waitCloseStartGame);
        GamePlay.mainUI.startGameUI.SetActive(false);
        yield return new WaitForSeconds(waitCloseMainMenu);
        Application.Quit();
    }

    private void InitPopup()
    {
        popupImage.sprite = GamePlay.mainPool.popupExit;
        foreach (Button btn in buttons)
        {
            SpriteState st = new SpriteState();

            if (btn.name == "MoreGames")
            {
                st.highlightedSprite = GamePlay.mainPool.shortButton1;
                st.pressedSprite = GamePlay.mainPool.shortButton2;
                st.disabledSprite = GamePlay.mainPool.shortButton1;

                btn.GetComponent<Image>().sprite = GamePlay.mainPool.shortButton1;
            }
            else
            {
                st.highlightedSprite = GamePlay.mainPool.shortButton1;
                st.pressedSprite = GamePlay.mainPool.shortButton2;
                st.disabledSprite = GamePlay.mainPool.shortButton1;

                btn.GetComponent<Image>().sprite = GamePlay.mainPool.shortButton1;
            }
            // Assigning a new SpriteState replaces the whole struct, so any state sprite not set
            // above is cleared.
            btn.spriteState = st;
        }
    }

    #endregion
}
