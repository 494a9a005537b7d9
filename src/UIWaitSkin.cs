/*
 * Loading overlay that swaps the skin sprite pool while escape is blocked. OnEnable starts two
 * coroutines. AnimationPoints moves a highlight across the loader images. LoadingNewPool plays the
 * open animation, clears sprites, unloads unused assets, destroys the current pool and
 * instantiates the prefab for the current level and skin. Once the new pool is in place it sets
 * initPool, so AnimationPoints re-reads its loader sprites from the new pool. It then closes,
 * unblocks escape and deactivates after GameData.timeFixed.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UIWaitSkin : MonoBehaviour {
	[SerializeField] Animator animator;
	[SerializeField] Text text;
	[SerializeField] Image[] loaders;

    Sprite[] pointsLoaders;
	int currentPoint = 0;
	bool initPool = false;

	float timeDelay = 0.3f;
	float timeDelayLight = 0.75f;

	void Awake () {
		InitPool ();
	}

	void OnEnable () {
		EscapeManager.blockEscape = true;
		this.StartCoroutine (AnimationPoints ());
		this.StartCoroutine (LoadingNewPool ());
        text.font = GamePlay.fontManager.GetFont ();
	}

	void InitPool () {
        pointsLoaders = new Sprite[2];
		if (GamePlay.levelLoad == LevelLoad.Game) {
			pointsLoaders [0] = GamePlay.gamePool.loader1;
			pointsLoaders [1] = GamePlay.gamePool.loader2;
		} else {
			pointsLoaders [0] = GamePlay.mainPool.loaders [0];
			pointsLoaders [1] = GamePlay.mainPool.loaders [1];
		}
	}

	IEnumerator AnimationPoints () {
        while (true) {
			if (initPool) {
				InitPool ();
				initPool = false;
			}
            // Highlights one loader per tick. With 3 loaders the highlight moves to 0, 1 and 2,
            // and at 3 it wraps back to 0.
            if (currentPoint > loaders.Length - 1) {
                currentPoint = 0;
            }

            for (int i = 0; i < loaders.Length; i++) {
                loaders[i].sprite = i == currentPoint ? pointsLoaders[1] : pointsLoaders[0];
            }
            currentPoint++;
            yield return new WaitForSeconds(timeDelay);
        }
	}

	IEnumerator LoadingNewPool () {
		animator.SetTrigger ("open");
		yield return new WaitForSeconds (timeDelayLight);

		GamePlay.ClearSkin ();
		AsyncOperation unloadPool = Resources.UnloadUnusedAssets ();
		yield return unloadPool;
		// Only one pool is destroyed; the game pool takes precedence when both exist.
		if (GamePlay.gamePool != null) {
			DestroyImmediate (GamePlay.gamePool.gameObject);
		} else if (GamePlay.mainPool != null) {
			DestroyImmediate (GamePlay.mainPool.gameObject);
		}

		string path = string.Empty;

		switch (GamePlay.levelLoad) {
		case LevelLoad.Game:
			{
				path = "Pools/Game/GamePool";
				break;
			}
		case LevelLoad.Main:
			{
				path = "Pools/Main/MainPool";
				break;
			}
		}

		// The resource path is the level's folder path with the skin's enum name appended.
		ResourceRequest loadPool = Resources.LoadAsync<GameObject> (path + Settings.skin.ToString ());
		yield return loadPool;
		Instantiate (loadPool.asset);
		GamePlay.AddNewSkin ();

		initPool = true;
		animator.SetTrigger ("close");
		yield return new WaitForSeconds (timeDelayLight);

		EscapeManager.blockEscape = false;

		Invoke ("DisableWait", GameData.timeFixed);
	}

	void DisableWait () {
		gameObject.SetActive (false);
	}
}
