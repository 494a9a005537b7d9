/*
 * Fits the main camera to this sprite or the sprite to the main camera, once at Start. With
 * isCamera set, the camera's orthographic size is changed so the sprite fills the view along the
 * chosen side. Otherwise the object's local scale is changed instead: by height on portrait
 * screens and by width on all others.
 */
using UnityEngine;

public class CameraSize : MonoBehaviour 
{
    public enum SideStreight
    {
        Width = 0,
        Height = 1
    }

    public bool isCamera;
	private SpriteRenderer spriteRenderer;
    public SideStreight side;
    void Start()
    {
		spriteRenderer = GetComponent<SpriteRenderer> ();
        if (isCamera)
        {
            switch (side)
            {
                case SideStreight.Width:
                    SizeWidthCamera();
                    break;
                case SideStreight.Height:
                    SizeHeightCamera();
                    break;
            }
        }
        else
        {
            // Screens narrower than they are tall fit by height; square and landscape screens fit
            // by width.
            if(Screen.width < Screen.height)
            SizeHeight();
            else
            SizeWidth();
        }

    }

    void SizeWidthCamera()
    {
        float orthographicSize = Camera.main.orthographicSize;
        float aspect = Camera.main.aspect;

        // Orthographic size is half the visible height, so visible width is size times aspect
        // times two; for example, size 5 at aspect 0.5 shows 5 units across.
        float visibleWidth = orthographicSize * aspect * 2; 
        float size = spriteRenderer.bounds.size.x;
  
        float ratio = size/visibleWidth;

        // Multiplying the size by sprite width over visible width makes the view exactly as wide
        // as the sprite.
        Camera.main.orthographicSize *= ratio;
    }

    void SizeHeightCamera()
    {
		float size = spriteRenderer.bounds.size.y;
        Camera.main.orthographicSize = size/2;
    }

    void SizeWidth()
    {
        float orthographicSize = Camera.main.orthographicSize;
        float aspect = Camera.main.aspect;
       
        float visibleWidth = orthographicSize * aspect * 2; 
        float size = spriteRenderer.bounds.size.x;
  
        float ratio = size/visibleWidth;
        transform.localScale = new Vector3(transform.localScale.x/ratio, transform.localScale.y/ratio, transform.localScale.z);
    }

    void SizeHeight()
    {
       float orthographicSize = Camera.main.orthographicSize;
		if(GetComponent<SpriteRenderer>().bounds.size.y > 0)
		{
       // Ratio is visible height over sprite height; for example, a sprite 4 units tall under size
       // 5 is scaled by 10/4 = 2.5.
       float ratio = (orthographicSize*2)/spriteRenderer.bounds.size.y;
       transform.localScale = new Vector3(transform.localScale.x*ratio, transform.localScale.y*ratio, transform.localScale.z);
		}
    }
}
