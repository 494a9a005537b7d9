/*
 * Main menu root. Awake registers it as GamePlay.mainUI, which ExitUI uses to unload the menus,
 * plays the load animation and skins the background and panels from GamePlay.mainPool. After the
 * menu animation, the StartGameUI panel is enabled and told to load.
 */
using UnityEngine;
using SoomlaEvents;
using UnityEngine.UI;

public class MainMenuUI : MonoBehaviour 
{

    #region Serialized Fields	

    [SerializeField]
    private SpriteRenderer backgroundSR;    

    [SerializeField]
    private Image cube;

    [SerializeField]
    private Image dib1;

    [SerializeField]
    private Image dib2;

    [SerializeField]
    private Image money;
	
    public Animator animator;

    public GameObject startGameUI;
    public GameObject shoseGameUI;
    public GameObject shoseFieldUI;
    public GameObject exitUI;   

    [SerializeField]
    private Text moneyText;

    [SerializeField]
    private Text newText;

	#endregion  
	#region Private fields 
	private float loadTimeStartGame = 0.8f;

	#endregion

    #region Unity Methods

    void Awake()
    {
        GamePlay.mainUI = this;

		LoadMenu (true);
       

        InitPool();
        UpdateMoney();
        UpdateFont();     
    }

    #endregion

    public void LoadMenu(bool state)
	{
		animator.SetTrigger(state ? "load" : "unload");
        // Invoke finds the method by its name string, so renaming EnableStartGameUI stops this
        // call. The delayed call runs after both load and unload.
        Invoke("EnableStartGameUI", loadTimeStartGame);
	}

    public void EnableStartGameUI()
    {
        startGameUI.SetActive(true);
        startGameUI.GetComponent<StartGameUI>().LoadMenu(true);
    }
	#region Public Methods
    public void InitPool()
    {        
        backgroundSR.sprite = GamePlay.mainPool.background;   
        cube.sprite = GamePlay.mainPool.cube;
        dib1.sprite = GamePlay.mainPool.dib1;
        dib2.sprite = GamePlay.mainPool.dib2;
        money.sprite = GamePlay.mainPool.pannelMoney;
    }

    public void UpdateMoney()
    {
        moneyText.text = SoomlaInit.balance.ToString();
    }

    /// <summary>
    /// Reapplies the current pool to this menu and to StartGameUI, undoing ClearSkin.
    /// </summary>
    public void AddNewSkin()
    {
        InitPool();
        startGameUI.GetComponent<StartGameUI>().InitPool();
    }

    /// <summary>
    /// Clears the sprite references so the old skin's sprites can be released before a new one
    /// is applied.
    /// </summary>
    public void ClearSkin()
    {
        backgroundSR.sprite = null;        
        cube.sprite = null;
        dib1.sprite = null;
        dib2.sprite = null;
        money.sprite = null;
    }

    public void UpdateFont()
    {
        // Only newText and moneyText get the font; other Text children keep theirs.
        Font font = GamePlay.fontManager.GetFont();
        newText.font = font;
        moneyText.font = font;
    }
    #endregion
}
