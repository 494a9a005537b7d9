/*
 * Loads every Font under Resources/Fonts, registers itself as GamePlay.fontManager, and returns
 * the font that Settings.font selects.
 */
using UnityEngine;

public class FontManager : MonoBehaviour {
    Font[] fonts;
    void Awake() {        
        fonts = Resources.LoadAll<Font>("Fonts");
        GamePlay.fontManager = this;
        GAStats.GADesignPost("Font: " + GetFont());
    }
    public Font GetFont() {
        // An index past the end is clamped to the last font and saved, so a stored 5 becomes 2
        // when there are 3 fonts.
        if(Settings.font > fonts.Length - 1) {
            Settings.font = fonts.Length - 1;
            PlayerPrefsSave.Save(PlayerPrefsSave.SavesType.FontType, Settings.font);
        }

        return fonts[Settings.font];
    }
    public void SetFont(int font) {
        Settings.font = font;
        PlayerPrefsSave.Save(PlayerPrefsSave.SavesType.FontType, Settings.font);
    }
	public int Length(){
		if(fonts != null){
			return fonts.Length;
		}
		return 0;
	}
}
