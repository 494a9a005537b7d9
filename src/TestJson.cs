/*
 * Holds a serialized json string; Start does nothing.
 */
using UnityEngine;

public class TestJson : MonoBehaviour {

	public string json;

	void Start ()
	{
	}	
}
