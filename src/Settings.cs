/*
 * Static settings shared across scenes: current skin, owned skins (Classic only at first), font,
 * language and flags, holding these values until overwritten.
 */
using System.Collections.Generic;

public static class Settings
{
	public static bool isAnimation = false;
	public static bool isCounting = false;
	public static SkinGame skin = SkinGame.Classic;
	public static List<SkinGame> skins = new List<SkinGame>()
	{
		SkinGame.Classic
	};
	public static int font = 1;
	public static LanguageGame language = LanguageGame.English;
	public static int versionNew = 0;
}
