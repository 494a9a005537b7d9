// The assets that Unity's Resources folder would hold, as blank placeholders named after what
// they stand for: the fonts, the splash's sprites and, for every skin, the main and game pools.
using System;
using System.Reflection;
using UnityEngine;

static class Placeholders
{
	public static readonly string[] Fonts = { "Arial", "Comic", "Mono" };

	public static Sprite Blank(string name, int width = 8, int height = 8)
	{
		Sprite sprite = Sprite.Create(new Texture2D(width, height) { name = name }, new Rect(0, 0, width, height), Vector2.one * 0.5f);
		sprite.name = name;
		return sprite;
	}

	public static void Register()
	{
		foreach (string font in Fonts)
			Engine.AddAsset("Fonts/" + font, new Font { name = font });
		Engine.AddAsset("CaptureLoading/Loaders/loaded_", Blank("loaded_"));
		foreach (SkinGame skin in Enum.GetValues(typeof(SkinGame)))
		{
			foreach (string path in new[] { "Backgrounds/background_", "FortsSplash/fort_", "Loaders/loaded_" })
				Engine.AddAsset("CaptureLoading/" + path + skin, Blank(path.Substring(path.IndexOf('/') + 1) + skin));
			Pool<MainPool>("Pools/Main/MainPool", skin);
			Pool<GamePool>("Pools/Game/GamePool", skin);
		}
	}

	/// <summary>A pool prefab with every Sprite field filled (arrays of two: normal and pressed) and a blank atlas.</summary>
	static void Pool<T>(string path, SkinGame skin) where T : MonoBehaviour, new()
	{
		GameObject go = new GameObject(path.Substring(path.LastIndexOf('/') + 1) + skin);
		T pool = go.AddComponent<T>();
		go.AddComponent<DontDestroyScript>();
		foreach (FieldInfo f in typeof(T).GetFields())
		{
			string name = skin + "/" + f.Name;
			if (f.FieldType == typeof(Sprite)) f.SetValue(pool, Blank(name));
			if (f.FieldType == typeof(Sprite[])) f.SetValue(pool, new[] { Blank(name + "0"), Blank(name + "1") });
			if (f.FieldType == typeof(Texture2D)) f.SetValue(pool, new Texture2D(10, 10) { name = name });
		}
		Engine.AddAsset(path + skin, Engine.Prefab(go));
	}
}
