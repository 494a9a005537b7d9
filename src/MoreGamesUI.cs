/*
 * Popup listing other games. Each time it is enabled it destroys the entries it made before,
 * builds one GameMoreUI entry per configured game with texts in the current language, scrolls the
 * list to the top and reskins the popup and close button.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;


public class MoreGamesUI : BaseUI 
{
    #region Serialized Fields   

    public GameObject parentCreate;

    public GameObject instanceObject;

    [SerializeField]
    private SGame[] games;

    [SerializeField]
    private Image popup;

    [SerializeField]
    private Button buttonClose;

    /// <summary>
    /// Serializable so the list can be filled in the inspector; name and description hold one
    /// string per language index.
    /// </summary>
    [System.Serializable]
    public struct SGame
    {
        public Sprite sprite;
        public string[] name;
        public string[] description;
        public string link;
    }

    #endregion

    private List<GameObject> oGames = new List<GameObject>();

    #region Unity Methods

    public override void Awake()
    {
        InitPool();
    }

    public override void OnEnable()
    {
        base.OnEnable();
        foreach(GameObject go in oGames)
        {
            // Entries already destroyed elsewhere compare equal to null in Unity and are skipped.
            // DestroyImmediate removes the rest before the new ones are built.
            if (go != null)
            {
                DestroyImmediate(go);
            }
        }
        oGames.Clear();
        CreateGames();
        InitPool();
    }

    #endregion

    #region Public Methods

    public void CreateGames()
    {
        foreach(SGame game in games)
        {
            GameObject createGame = GameObject.Instantiate(instanceObject) as GameObject;
            createGame.GetComponent<RectTransform>().SetParent(parentCreate.GetComponent<RectTransform>());
            // SetParent keeps the world transform by default, so the local scale is reset to 1
            // after reparenting.
            createGame.transform.localScale = new Vector3(1, 1, 1);          

            // Settings.language cast to int indexes both arrays, so each game needs a name and a
            // description for every language value or this throws.
            createGame.GetComponent<GameMoreUI>().InitUI(game.sprite, game.name[(int)Settings.language], 
                game.description[(int)Settings.language], game.link);
            oGames.Add(createGame);
        }
        // 1 is the top of the vertical scroll range.
        GetComponentInChildren<ScrollRect>().verticalNormalizedPosition = 1;
    }

    public override void InitPool()
    {
        popup.sprite = GamePlay.mainPool.popupBuying;

        SpriteState st = new SpriteState();
        
        Sprite sp = GamePlay.mainPool.closeButton1;
        st.disabledSprite = sp;
        st.highlightedSprite = sp;
        st.pressedSprite = GamePlay.mainPool.closeButton2;

        buttonClose.GetComponent<Image>().sprite = GamePlay.mainPool.closeButton1;
        buttonClose.spriteState = st;
    }

    #endregion
}
