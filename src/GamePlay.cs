/*
 * Static hub whose fields scene components such as InitGame, GamePool and FontManager fill in
 * their Awake methods. It detects a solved board and scores the round. It also passes restart,
 * language, font, escape and skin changes to the registered UI objects that the current levelLoad
 * uses.
 */
using UnityEngine;

public static class GamePlay {
    public static Cube emptyCube;
    
    public static int pointTime = 0;
    public static int pointMoves = 0;
    public static int pointAll = 0;
    public static int golds = 0;
    public static int typePoints = 0;

    public static int sizeX = 3;
    public static int sizeY = 3;

    public static ObjectManager objectManager;
    public static GamePool gamePool;
    public static MainPool mainPool;

    public static Timer timer;
    public static Moves moves;
    public static InitGame initGame;
    public static FontManager fontManager;
    public static SocialUI socialUI;

    public static GameUI gameUI;
    public static PauseUI pauseUI;
    public static WinUI winUI;
    public static TapUI tapUI;
    public static MainMenuUI mainUI;
    public static BuySkinUI buySkinUI;

    public static IEscapeUI escapeUIs;

    public static bool isPhoto = false;

    public static float currentSpeedSwap = 10;

    /// <summary>
    /// Raised from IsWin after each win; AdsChecker subscribes to it.
    /// </summary>
    public static event System.Action GameWasWon;
    public static bool blockPause = true;
    public static bool isInput = true;
    public static LevelLoad levelLoad = LevelLoad.Game;


    /// <summary>
    /// Does nothing until every cube is in place. Then it freezes input, escape and the timer,
    /// scores the round, adds gold, shows the tap panel and raises GameWasWon.
    /// </summary>
    public static void IsWin() {
        if (objectManager.AllCubesPlace()) {
            isInput = false;
            EscapeManager.blockEscape = true;
            timer.PauseTimer();

            // Adding 0.01 keeps the divisor above zero. With type 0 and 2 seconds, 10000 / 2.01
            // gives 4975.
            pointTime = (int)(GameData.pointsTime[typePoints] / (timer.GetTime() + 0.01f));
            // Cut to a whole number: with type 0 and 37 moves, 10000 / 37 gives 270.
            pointMoves = (int)(GameData.pointsMoves[typePoints] / moves.GetMoves());
            pointAll = pointTime + pointMoves;

            // Score times goldCafDefault, rounded down to a multiple of 10, with 1 as the floor.
            // For 5000 points: 125 becomes 120. For 300 points: 7 becomes 0, so the result is 1.
            golds = (int)(pointAll * GameData.goldCafDefault) / 10 * 10 > 0 ? (int)(pointAll * GameData.goldCafDefault) / 10 * 10 : 1;

            SoomlaInit.balance += golds;

            gameUI.tapUI.SetActive(true);
            gameUI.tapUI.GetComponent<TapUI>().SwitchTap(true);
            RateUsUI.countRateUs++;
            OnGameWasWon();
            Debug.Log("WIN");
        }
    }

    static void OnGameWasWon() {
        if (GameWasWon != null) {
            GameWasWon();
        }
    }
    /// <summary>
    /// The counters reset first. GenerateRandom then reshuffles, and the timer starts again only
    /// after the countdown in InitGame.WaitCounting.
    /// </summary>
    public static void Restart() {
        timer.Restart();
        moves.Restart();
        initGame.GenerateRandom();
    }
    public static void UpdateLanguage() {
        if (pauseUI != null) {
            pauseUI.UpdateLanguage();
        }
    }
    public static void UpdateFont() {
        if (gameUI != null) {
            gameUI.UpdateFont();
        }
        if (pauseUI != null) {
            pauseUI.UpdateFont();
        }
        if (mainUI != null) {
            mainUI.UpdateFont();
        }
    }
    public static void Escape() {
        if (escapeUIs != null) {
            escapeUIs.EscapeButton();
        }
    }
    /// <summary>
    /// levelLoad decides which objects are cleared. Those objects have no null checks here, so
    /// every one of them must already be registered.
    /// </summary>
    public static void ClearSkin() {
        if (levelLoad == LevelLoad.Game) {
            initGame.ClearSkin();
            gameUI.ClearSkin();
            pauseUI.ClearSkin();
            buySkinUI.ClearSkin();
        } else if (levelLoad == LevelLoad.Main) {
            mainUI.ClearSkin();
            buySkinUI.ClearSkin();
            socialUI.ClearSkin();
        }
    }
    public static void AddNewSkin() {
        if (levelLoad == LevelLoad.Game) {
            initGame.AddNewSkin();
            gameUI.AddNewSkin();
            pauseUI.AddNewSkin();
            buySkinUI.AddNewSkin();
        } else if (levelLoad == LevelLoad.Main) {
            mainUI.AddNewSkin();
            buySkinUI.AddNewSkin();
            socialUI.AddSkin();
        }
    }
}
