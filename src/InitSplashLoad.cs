/*
 * Shows a splash loading screen. On Awake it loads the background, fort and loader sprites for the
 * current Settings.skin from Resources. It then runs an endless coroutine that highlights one
 * loader image at a time every 0.3 seconds, cycling through the loaders array.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class InitSplashLoad : MonoBehaviour
{
	[SerializeField]
	private SpriteRenderer background;
	[SerializeField]
	private Image fort;
	[SerializeField]
	private Image[] loaders;
	
	private Sprite[] pointsLoaders;

	private int currentPoint=0;
	private float timeDelay = 0.3f;
	
	void Awake()
	{
		InitPool ();
		StartCoroutine (AnimationPoints ());
	}
	
	void InitPool()
	{
		string backgroundPath = "CaptureLoading/Backgrounds/background_";
		string fortPath = "CaptureLoading/FortsSplash/fort_";
		string loadersPath = "CaptureLoading/Loaders/loaded_";
		
		pointsLoaders = new Sprite[2];
		pointsLoaders [0] = Resources.Load<Sprite> (loadersPath);
		
		background.sprite = Resources.Load<Sprite> (backgroundPath + Settings.skin.ToString ());
		fort.sprite = Resources.Load<Sprite> (fortPath + Settings.skin.ToString ()); 
		
		pointsLoaders [1] = Resources.Load<Sprite> (loadersPath + Settings.skin.ToString ());
	}
	
	IEnumerator AnimationPoints()
	{
		while(true)
		{
			if(currentPoint>loaders.Length-1)currentPoint = 0;
			for(int i=0;i<loaders.Length;i++)
			{
				// Only the loader at currentPoint gets the skin-specific sprite; every other
				// loader gets the plain one.
				loaders[i].sprite = i==currentPoint?pointsLoaders[1]:pointsLoaders[0];
			}
			currentPoint ++;
			yield return new WaitForSeconds(timeDelay);
		}
	}
}
