using UnityEngine;

/// <summary>
/// Keeps this object across scene loads from its first Start onward.
/// </summary>
public class DontDestroyScript : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
    {
        DontDestroyOnLoad(gameObject);
	}
}
