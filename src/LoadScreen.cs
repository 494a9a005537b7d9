/*
 * Runs a loading scene. On Awake it destroys any existing game or main pool object and
 * instantiates the pool prefab for GamePlay.levelLoad and the current skin. Start then unloads
 * unused assets, waits half a second and loads the target level asynchronously.
 */
using UnityEngine;
using System.Collections;

public class LoadScreen : MonoBehaviour
{
	private AsyncOperation load;
	private AsyncOperation unload;

	void Awake()
	{
		System.GC.Collect ();
		InitPool ();
	}

	IEnumerator Start()
	{
		unload = Resources.UnloadUnusedAssets ();
		yield return unload;
		yield return new WaitForSeconds (0.5f);
		load = Application.LoadLevelAsync (GamePlay.levelLoad.ToString ());
		yield return load;
	}

	void InitPool()
	{
		if(GamePlay.gamePool != null)
			DestroyImmediate(GamePlay.gamePool.gameObject);
		if(GamePlay.mainPool != null)
			DestroyImmediate(GamePlay.mainPool.gameObject);

		string prefabPath = string.Empty;
		switch (GamePlay.levelLoad) 
		{
		case LevelLoad.Game :
			prefabPath = "Pools/Game/GamePool";
			break;
		case LevelLoad.Main :
			prefabPath = "Pools/Main/MainPool";
			break;
		}
		Instantiate (Resources.Load<GameObject> (prefabPath+ Settings.skin.ToString ()));
	}
}
