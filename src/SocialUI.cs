/*
 * Registers itself with GamePlay on wake and dresses two buttons with sprites taken from
 * GamePlay.mainPool. Each public handler opens a web page and posts a design event, and ClearSkin
 * strips the sprites again.
 */
using UnityEngine;
using UnityEngine.UI;

public class SocialUI : MonoBehaviour {
    [SerializeField]
    private Button[] buttons;

    private void Awake() {
        // GamePlay.mainPool must already be set when Awake runs, because AddSkin reads from it
        // straight away.
        GamePlay.socialUI = this;
        AddSkin();
    }

    public void VKButton() {
        Application.OpenURL(@"https://vk.com/examplestudio");
        GAStats.GADesignPost("VKButton");
    }
    public void FBButton() {
        Application.OpenURL(@"https://www.facebook.com/groups/examplestudio");
        GAStats.GADesignPost("FBButton");
    }

    public void AddSkin() {
        // Needs at least two buttons: index 0 takes the fb sprites and index 1 the vk sprites.
        // Sprite 0 is used for the normal, disabled and highlighted looks, and sprite 1 only for
        // pressed.
        buttons[0].GetComponent<Image>().sprite = GamePlay.mainPool.fb[0];
        SpriteState state = new SpriteState();
        Sprite temp = GamePlay.mainPool.fb[0];
        state.disabledSprite = temp;
        state.highlightedSprite = temp;
        state.pressedSprite = GamePlay.mainPool.fb[1];
        buttons[0].spriteState = state;

        buttons[1].GetComponent<Image>().sprite = GamePlay.mainPool.vk[0];
        state = new SpriteState();
        temp = GamePlay.mainPool.vk[0];
        state.disabledSprite = temp;
        state.highlightedSprite = temp;
        state.pressedSprite = GamePlay.mainPool.vk[1];
        buttons[1].spriteState = state;
    }

    public void ClearSkin() {
        foreach (Button button in buttons) {
            button.GetComponent<Image>().sprite = null;
            // A new SpriteState has all its sprites null, so no transition sprites are left.
            button.spriteState = new SpriteState();
        }
    }
}
