/*
 * One entry in the more-games list. MoreGamesUI fills it through InitUI with a sprite, localized
 * texts and a link; OpenURL opens that link and reports the click to analytics under the displayed
 * name.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameMoreUI : MonoBehaviour 
{
    #region Serialized Fields

    [SerializeField]
    private Image photo;

    [SerializeField]
    private Text name;

    [SerializeField]
    private Text description;

    [SerializeField]
    private Image popup;

    [SerializeField]
    private Image button;

    #endregion

    private string link;  

    #region Unity Methods

    void Awake()
    {
        InitPool();
    }

    void OnEnable()
    {
        UpdateFont();
    }

    #endregion

    #region Public Methods

    public void InitUI(Sprite sprite, string name, string description, string link)
    {
        photo.sprite = sprite;
        // this.name is the Text field: the field hides the inherited object name and the parameter
        // shadows the field.
        this.name.text = name;
        this.description.text = description;
        this.link = link;
    }

    public void OpenURL()
    {
        Application.OpenURL(link);
        GAStats.GADesignPost("Click game: " + name.text);
    }

    void InitPool()
    {
        popup.sprite = GamePlay.mainPool.popupExit;
        button.sprite = GamePlay.mainPool.button1;
    }

    public void UpdateFont()
    {
        foreach (Text t in GetComponentsInChildren<Text>())
        {                       
            t.font = GamePlay.fontManager.GetFont();
        }
    }

    #endregion
}
