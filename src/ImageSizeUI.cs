/*
 * Sizes this UI element's RectTransform to the pixel width and height of its Image sprite's
 * texture, at Start or whenever ResizeGlasses is called.
 */
using UnityEngine;

public class ImageSizeUI : MonoBehaviour 
{
    void Start()
    {
        ResizeGlasses();
    }
    public void ResizeGlasses()
    {      
		GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, GetComponent<UnityEngine.UI.Image>().sprite.texture.width);
		GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, GetComponent<UnityEngine.UI.Image>().sprite.texture.height);
    }
}
