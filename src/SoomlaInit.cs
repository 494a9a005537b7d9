/*
 * Keeps the gold balance and owned skins in PlayerPrefs. Awake loads the balance, starting at 500,
 * and adds each skin whose stored flag is positive to Settings.skins.
 */
using UnityEngine;

public class SoomlaInit : MonoBehaviour {
    const int startMoney = 500;
    
    const string MONEY = "balanceMoney";

    public const string BEACH = "BeachSkin";
    public const string COFFEE = "CoffeeSkin";
    public const string PHOTO = "PhotoSkin";

    private static int _balance = 0;
    public static int balance {
        get { return _balance;  }
        // Each assignment writes through to PlayerPrefs. PlayerPrefs.Save is not called here.
        set {
            _balance = value;
            PlayerPrefs.SetInt(MONEY, value);
        }
    }

    public void Awake() {
        _balance = PlayerPrefs.GetInt(MONEY, startMoney);

        if (IsSkin(SkinGame.Beach)) {
            Settings.skins.Add(SkinGame.Beach);
        }

        if (IsSkin(SkinGame.Coffee)) {
            Settings.skins.Add(SkinGame.Coffee);
        }

        if (IsSkin(SkinGame.Photo)) {
            Settings.skins.Add(SkinGame.Photo);
        }
    }

    public static bool IsSkin(SkinGame skin) {
        switch (skin) {
            case SkinGame.Beach:
                // A missing key reads as 0, so a skin counts as owned only after a positive value
                // is stored.
                return PlayerPrefs.GetInt(BEACH) > 0;
            case SkinGame.Coffee:
                return PlayerPrefs.GetInt(COFFEE) > 0;
            case SkinGame.Photo:
                return PlayerPrefs.GetInt(PHOTO) > 0;
            default:
                return false;
        }
    }
}
