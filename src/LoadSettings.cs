/*
 * Syncs Settings with PlayerPrefs on Awake. The first run stores the current defaults and sets
 * FirstStart. Later runs read the values back into Settings and post each one to analytics.
 */
using UnityEngine;

public class LoadSettings : MonoBehaviour
{
	void Awake()
	{
		if(PlayerPrefsSave.Load(PlayerPrefsSave.SavesType.FirstStart) == 0)
		{
			PlayerPrefsSave.Save(PlayerPrefsSave.SavesType.FirstStart,1);
			
			// Booleans are stored inverted: 0 means true and 1 means false, which matches the ==0
			// checks on load.
			PlayerPrefsSave.Save(PlayerPrefsSave.SavesType.IsAnimaiton,Settings.isAnimation?0:1);
			PlayerPrefsSave.Save(PlayerPrefsSave.SavesType.IsCounting,Settings.isCounting?0:1);
			PlayerPrefsSave.Save(PlayerPrefsSave.SavesType.SkinType,(int)Settings.skin);
			PlayerPrefsSave.Save(PlayerPrefsSave.SavesType.FontType,Settings.font);
			PlayerPrefsSave.Save(PlayerPrefsSave.SavesType.LanguageType,(int)Settings.language);
		}
		else
		{
			Settings.isAnimation = PlayerPrefsSave.Load(PlayerPrefsSave.SavesType.IsAnimaiton)==0;
			Settings.isCounting = PlayerPrefsSave.Load(PlayerPrefsSave.SavesType.IsCounting)==0;
			// Skin and language are stored as their enum integer values and cast back here.
			Settings.skin = (SkinGame)PlayerPrefsSave.Load(PlayerPrefsSave.SavesType.SkinType);
			Settings.font = PlayerPrefsSave.Load(PlayerPrefsSave.SavesType.FontType);
			Settings.language = (LanguageGame)PlayerPrefsSave.Load(PlayerPrefsSave.SavesType.LanguageType);
			GAStats.GADesignPost("Animation: "+Settings.isAnimation);
			GAStats.GADesignPost("Counting: "+Settings.isCounting);
			GAStats.GADesignPost("Skin: "+Settings.skin);
			GAStats.GADesignPost("Language: "+Settings.language);
		}
	}
	
	void Update () 
	{

	}
}
