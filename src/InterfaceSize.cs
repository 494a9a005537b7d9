/*
 * Scales this object uniformly so that sizeInterfaceX world units span the camera's visible width.
 * When sizeInterfaceY is positive, it also shifts the object vertically relative to the camera's
 * top edge.
 */
using UnityEngine;

public class InterfaceSize : MonoBehaviour {
    
    public float sizeInterfaceX;
    public float sizeInterfaceY;
	// Use this for initialization
	void Start () 
    {
        SizeWidth();   
	}

    void SizeWidth()
    {
        float orthographicSize = Camera.main.orthographicSize;
        float aspect = Camera.main.aspect;
       
        float size = orthographicSize * aspect * 2;

        transform.localScale = new Vector3(size/sizeInterfaceX, size/sizeInterfaceX, 1);

        if(sizeInterfaceY>0)
        transform.position = new Vector3(transform.position.x, transform.position.y + Camera.main.orthographicSize - sizeInterfaceY*transform.localScale.y/0.7991653f, transform.position.z);
    }
}
