/*
 * Stores integer settings in PlayerPrefs keyed by the enum member name, e.g. "SkinType"; a key
 * never saved loads as 0.
 */
using UnityEngine;

public static class PlayerPrefsSave
{	
	public static void Save(SavesType type, int value)
	{
		PlayerPrefs.SetInt(type.ToString(), value);
	}

	public static int Load(SavesType type)
	{
		return PlayerPrefs.GetInt(type.ToString());
	}

	public enum SavesType
	{
		FirstStart,
		FontType,
		LanguageType,
		IsAnimaiton,
		IsCounting,
		SkinType,
		Money,
		VersionNEW,
		RateUs
	}
}
