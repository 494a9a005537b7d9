/*
 * Popup that lets the player pick a photo from the device gallery. The file handler reports back
 * through OnChosen or OnCancelled. A chosen path goes into the static chosenPath, and the
 * EditPhoto scene is loaded, whose EditPhotoUI reads that field in Awake. Escape closes the popup
 * and returns escape handling to the enclosing ChooseFieldSizeUI.
 */
using Assets.Scripts.ImageLoader.LoadingHandlers;
using UnityEngine;
using UnityEngine.UI;

public class ImagePrevewUI : MonoBehaviour, IEscapeUI
{
    #region Serialized Fields

    [SerializeField]
    private Animator animator;

    [SerializeField]
    private Image popupBg;

    [SerializeField] 
    private Button buttonChoose;

    #endregion
    
	private float timeWaitAnimation = 0.5f;

    private IFileHandler _handler;

    /// <summary>
    /// Static so the value survives the scene load; it is null after a cancel.
    /// </summary>
    public static string chosenPath;

    #region Unity Methods

    void Awake()
    {
        InitPool();
        UpdateFont();  
        ChoosePlatform();    
    }
    
    private void ChoosePlatform()
    {
        // Only the Android handler is created; its callbacks are bound once here and reused by
        // every OpenGallery call.
        _handler = new AndroidFileHandler(OnChosen, OnCancelled);
    }

    private void OnChosen(string path)
    {
        chosenPath = path;
        Debug.Log("chosen");
        Application.LoadLevel("EditPhoto");
    }

    private void OnCancelled()
    {
        chosenPath = null;
        Debug.Log("cancelled");
    }

    void OnEnable()
    {
        GamePlay.escapeUIs = this;
        EscapeManager.blockEscape = false;
    }

    #endregion

    #region Public Methods   
    
    void UpdateFont()
    {
        foreach(Text t in GetComponentsInChildren<Text>())
        {
            t.font = GamePlay.fontManager.GetFont();
        }
    }

    void InitPool()
    {
        popupBg.sprite = GamePlay.mainPool.popupBuying;
        SpriteState st = new SpriteState();

        st.highlightedSprite = GamePlay.mainPool.button1;
        st.pressedSprite = GamePlay.mainPool.button2;
        st.disabledSprite = GamePlay.mainPool.button1;

        buttonChoose.spriteState = st;
        buttonChoose.GetComponent<Image>().sprite = GamePlay.mainPool.button1;
    }

    #endregion

    #region Escape methods
    public void EscapeButton()
    {
        // Hands the escape target back to the parent size screen; this only works while this popup
        // is nested under it and still active, so the lookup comes before deactivating.
        GamePlay.escapeUIs = GetComponentInParent<ChooseFieldSizeUI>();
        gameObject.SetActive(false);
		EscapeManager.blockEscape = false;
        Debug.Log("PreviewUI");
    }

    public string GetName()
    {
        return this.name;
    }

    public void SetThisEscapeMenu()
    {
    }

    #endregion

    public void OpenGallery()
    {
        // Only starts the picker; the result comes back through OnChosen or OnCancelled.
        _handler.OpenFile("image.png");
    }
}
