/*
 * Drives the board-size selection screen: it skins its images and buttons from GamePlay.mainPool,
 * shows the currency balance, and makes itself the escape target each time it is enabled. A size
 * button opens the preview panel and writes the size, a photo flag and the Game load target into
 * GamePlay. Escape plays the close animation and then loads the Main scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using SoomlaEvents;

public class ChooseFieldSizeUI : MonoBehaviour, IEscapeUI
{
    #region Serialized Fields

    [SerializeField]
    private Text moneyText;

    [SerializeField]
    private Button[] buttons;

    [SerializeField]
    private Animator animator;

    [SerializeField]
    private Image background;

    [SerializeField]
    private Image cube;

    [SerializeField]
    private Image dib1;

    [SerializeField]
    private Image dib2;

    [SerializeField]
    private Image money;

    [SerializeField]
    private GameObject previewPanel;

    #endregion

    private float timeWaitAnimation = 0.5f;

    #region Unity Methods

    void Awake()
    {
        InitPool();
    }

    void OnEnable()
    {
        InitPool();
        UpdateMoney();
        UpdateFont();
        SwitchUI(true);
        GamePlay.escapeUIs = this;
        EscapeManager.blockEscape = false;
    }

    #endregion

    #region Public Methods

    void SwitchUI(bool state)
    {
        // The animator is optional; without one the screen opens and closes with no animation.
        if (animator != null)
        {
            animator.SetTrigger(state ? "open" : "close");
        }
    }

    void UpdateFont()
    {
        foreach (Text t in GetComponentsInChildren<Text>())
        {
            t.font = GamePlay.fontManager.GetFont();
        }
    }

    void UpdateMoney()
    {
        moneyText.text = SoomlaInit.balance.ToString();
    }

    void InitPool()
    {
        foreach (Button btn in buttons)
        {
            SpriteState st = new SpriteState();

            st.highlightedSprite = GamePlay.mainPool.button1;
            st.pressedSprite = GamePlay.mainPool.button2;
            st.disabledSprite = GamePlay.mainPool.button1;

            btn.spriteState = st;
            btn.GetComponent<Image>().sprite = GamePlay.mainPool.button1;
        }

        background.sprite = GamePlay.mainPool.background;
        cube.sprite = GamePlay.mainPool.cube;
        dib1.sprite = GamePlay.mainPool.dib1;
        dib2.sprite = GamePlay.mainPool.dib2;
        money.sprite = GamePlay.mainPool.pannelMoney;
    }

    public void EscapeButton()
    {
        Debug.Log("ChooseUI");
        StartCoroutine(PrevUI());
    }

    IEnumerator PrevUI()
    {
        SwitchUI(false);
        // Waits so the close animation can play before the scene is replaced.
        yield return new WaitForSeconds(timeWaitAnimation);
        GamePlay.levelLoad = LevelLoad.Main;
        Application.LoadLevel("Main");
    }

    public string GetName()
    {
        return this.name;
    }

    /// <summary>
    /// Does the same escape registration as OnEnable, without the reskin or open animation.
    /// </summary>
    public void SetThisEscapeMenu()
    {
        GamePlay.escapeUIs = this;
        EscapeManager.blockEscape = false;
    }

    public void OnSizeBtnClick(int number)
    {
        // Shows the panel before the values are written; nothing here loads the game scene.
        previewPanel.SetActive(true);
        ChooseNumber(number);       
    }

    void ChooseNumber(int number)
    {
        //0 - 3x3; 1 - 4x4; 2 - 5x5;
        GamePlay.typePoints = number;
        // typePoints keeps the raw index. An index outside 0 to 2 still stores it and the Game
        // flags, but leaves sizeX and sizeY at their previous values.
        switch (number)
        {
            case 0:
                GamePlay.sizeX = 3;
                GamePlay.sizeY = 3;
                break;
            case 1:
                GamePlay.sizeX = 4;
                GamePlay.sizeY = 4;
                break;            
            case 2:
                GamePlay.sizeX = 5;
                GamePlay.sizeY = 5;
                break;
        }

        GamePlay.levelLoad = LevelLoad.Game;
        GamePlay.isPhoto = true;

    }

    #endregion
}
