/*
 * Destroys any existing main pool and instantiates the prefab "Pools/Main/MainPool" plus the
 * current skin name. After half a second it sets levelLoad to Main and loads that scene
 * asynchronously.
 */
using UnityEngine;
using System.Collections;

public class SplashScreen : MonoBehaviour
{
	private AsyncOperation load;

	private void Awake()
	{
		InitPool();
	}

	private IEnumerator Start ()
	{	
		yield return new WaitForSeconds(0.5f);
		GamePlay.levelLoad = LevelLoad.Main;
		load = Application.LoadLevelAsync(LevelLoad.Main.ToString());
		yield return load;
	}

	private void InitPool()
	{
		if (GamePlay.mainPool != null)
		{
			DestroyImmediate(GamePlay.mainPool.gameObject);
		}
        string path = "Pools/Main/MainPool";
		Instantiate(Resources.Load<GameObject>(path + Settings.skin.ToString()));
	}
}
