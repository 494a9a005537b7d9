/*
 * Inspector-filled store of the sprites and cube texture for the current skin. On Awake it
 * registers itself as GamePlay.gamePool, and InitGame reads the artwork from there.
 */
using UnityEngine;

public class GamePool : MonoBehaviour {
    public Sprite background;
    public Sprite glasses;
    public Sprite place;
    public Sprite lid;
    public Sprite panelTimeAndMoves;
    public Sprite iconTime;
    public Sprite iconMoves;

    public Sprite leftUI;

    public Sprite pauseButton1;
    public Sprite pauseButton2;

    public Sprite pausePopup;

    public Sprite buttonMain1;
    public Sprite buttonMain2;

    public Sprite buttonRepeat1;
    public Sprite buttonRepeat2;

    public Sprite buttonContinue1;
    public Sprite buttonContinue2;

    public Sprite leaderboardPopup;

    public Sprite winPopup;
    public Sprite plusIcon;
    public Sprite ravnoIcon;
    public Sprite pointIcon;
    public Sprite winPanel;
    public Sprite buttonShare1;
    public Sprite buttonShare2;

    public Sprite loader1;
    public Sprite loader2;
    public Sprite backStar;
    public Sprite star;
    public Sprite border;

    public Sprite[] arrows;
    public Sprite[] shortButtons;
    public Sprite[] closeButtons;

    //Set them in the inspector
    public Sprite smallPopup;
    public Sprite[] buyButton;
    /// <summary>
    /// Atlas for the numbered tiles. In non-photo mode, InitGame.InitCubes maps one cell of a
    /// GameData.sizeCubesX by sizeCubesY grid onto each cube.
    /// </summary>
    public Texture2D cubesTexture;

    void Awake() {
        GamePlay.gamePool = this;
    }
}
