/*
 * In-game HUD on BaseUI. Awake publishes it as GamePlay.gameUI and as the escape target, sets
 * fonts and skins the pause button. Escape pauses the timer and input unless GamePlay.blockPause
 * is set, and the tap button leads into the win screen.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using SoomlaEvents;

public class GameUI : BaseUI 
{
    #region Serialized Fields     
   
    [SerializeField]
    private GameObject winUI;

    public GameObject tapUI;

    [SerializeField]
    private GameObject pauseUI;

    [SerializeField]
    private Text timeText;

    [SerializeField]
    private Text movesText;

    [SerializeField] 
    private GameObject pauseButtonObj;

    [SerializeField]
    private Button pauseButton;

    #endregion   

    private bool endTap;

    #region Unity Methods

    
    public override void Awake()
    {        
        GamePlay.gameUI = this;
        GamePlay.escapeUIs = this;
        UpdateFont();
        InitPool();
    }       

    void Update()
    {
    }

    #endregion

    #region Public Methods

    public override void EscapeButton()
    {
        if (!GamePlay.blockPause)
        {
            base.EscapeButton();
            GamePlay.timer.PauseTimer();
            GamePlay.isInput = false;
        }
    }

    public override void UpdateFont()
    {
        Font font = GamePlay.fontManager.GetFont();
        movesText.font = font;
        timeText.font = font;
    }

    public void TapButton()
    {
        // The first call only arms endTap; the second hides the tap overlay, resets the flag and
        // starts the win sequence, so two taps are needed each time.
        if (!endTap)
        {
            endTap = true;
            return;
        }        
        endTap = false;
        GamePlay.tapUI.SwitchTap(false);
        StartCoroutine(IEWaitTapButton());
    }

    IEnumerator IEWaitTapButton()
    {
        // The win panel is activated with cleared texts; after timeWaitAnimation the win animation
        // and score count start.
        winUI.SetActive(true);
        winUI.GetComponent<WinUI>().ClearTexts();
        yield return new WaitForSeconds (timeWaitAnimation);
        GamePlay.winUI.SwitchWin(true);
        winUI.GetComponent<WinUI>().AnimationScore();   
    }

    public override IEnumerator PrevUI()
    {
        // Shows the previous UI at once, with no wait for an animation.
        prevUI.gameObject.SetActive(true);
        yield return null;
    }

    public override void InitPool()
    {              
        // Normal, disabled and highlighted use pauseButton1, and pressed uses pauseButton2.
        // AddNewSkin reapplies this after ClearSkin has nulled the sprites.
        pauseButton.GetComponent<Image>().sprite = GamePlay.gamePool.pauseButton1;
        SpriteState st = new SpriteState();
        Sprite sp = GamePlay.gamePool.pauseButton1;
        st.disabledSprite = sp;
        st.highlightedSprite = sp;
        st.pressedSprite = GamePlay.gamePool.pauseButton2;
        pauseButton.spriteState = st;
    }

    public void AddNewSkin()
    { 
        InitPool();
    }

    public void ClearSkin()
    {
        pauseButton.GetComponent<Image>().sprite = null;
        pauseButton.spriteState = new SpriteState();
    }
    #endregion 
}
