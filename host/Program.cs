// The start, doing Unity's part: registers the placeholder assets, composes each scene in code
// (Scenes.cs), loads SplashScreen, runs 0.02 s frames and takes one command a line from standard
// input until `quit` or the input ends.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Prime31;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	const string Help = "commands: wait S, show, press OBJECT METHOD [N], tap OBJECT, escape, pinch D, pick FILE, cancel, pause, resume, quit";

	static void Main()
	{
		Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
		Placeholders.Register();
		Scenes.Register();
		Engine.LoadLevel("SplashScreen");
		while (!Engine.quit)
		{
			Console.Write("> ");
			string line = Console.ReadLine();
			if (line == null) break;
			if (Console.IsInputRedirected) Console.WriteLine(line);
			string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length > 0) Run(words[0], words.Skip(1).ToArray(), line.Trim().Substring(words[0].Length).Trim());
		}
		Engine.Quit();
	}

	static void Run(string command, string[] args, string rest)
	{
		switch (command)
		{
			case "wait":
				for (int i = (int)Math.Round(float.Parse(args[0]) / Engine.Step); i > 0 && !Engine.quit; i--) Engine.Frame();
				break;
			case "show": Show(); break;
			case "press": Press(args); break;
			case "tap":
				GameObject target = Find(rest);
				if (target != null)
					foreach (MonoBehaviour mb in target.components.OfType<MonoBehaviour>()) Engine.Send(mb, "OnMouseDown");
				break;
			case "escape": Engine.PressEscape(); Engine.Frame(); break;
			case "pinch":
				float d = float.Parse(args[0]) / 2;
				Engine.SetTouches(new Touch { position = new Vector2(360, 140 - d), deltaPosition = new Vector2(0, -d) },
					new Touch { position = new Vector2(360, 1140 + d), deltaPosition = new Vector2(0, d) });
				Engine.Frame();
				break;
			case "pick":
			case "cancel":
				if (!EtceteraAndroid.albumOpen) Console.WriteLine("the gallery is not open");
				else EtceteraAndroidManager.AnswerAlbum(command == "pick" ? Path.GetFullPath(rest) : null);
				break;
			case "pause":
			case "resume": Engine.Broadcast("OnApplicationPause", command == "pause"); break;
			case "quit": Engine.Quit(); break;
			default: Console.WriteLine(Help); break;
		}
	}

	static GameObject Find(string name)
	{
		GameObject go = Engine.live.FirstOrDefault(o => o.name == name && o.activeInHierarchy) ?? Engine.live.FirstOrDefault(o => o.name == name);
		if (go == null) Console.WriteLine("no object " + name);
		else if (!go.activeInHierarchy) Console.WriteLine(name + " is inactive");
		return go != null && go.activeInHierarchy ? go : null;
	}

	/// <summary>A button's click: the public method on the named object, with N when given.</summary>
	static void Press(string[] args)
	{
		int n = 0;
		bool withNumber = args.Length > 2 && int.TryParse(args[args.Length - 1], out n);
		int methodAt = args.Length - (withNumber ? 2 : 1);
		if (methodAt < 1) { Console.WriteLine(Help); return; }
		GameObject go = Find(string.Join(" ", args.Take(methodAt)));
		if (go == null) return;
		object[] parameters = withNumber ? new object[] { n } : new object[0];
		MonoBehaviour target = go.components.OfType<MonoBehaviour>().FirstOrDefault(mb =>
		{
			var method = Engine.Method(mb.GetType(), args[methodAt], parameters.Length);
			return method != null && method.IsPublic;
		});
		if (target == null) Console.WriteLine(go.name + " has no button method " + args[methodAt]);
		else Engine.Send(target, args[methodAt], parameters);
	}

	static void Show()
	{
		Console.WriteLine("scene " + Engine.scene + ", time " + Time.time.ToString("0.00"));
		foreach (GameObject root in Engine.Roots) Print(root, 1);
		Engine.labels.Clear();
		Engine.Broadcast("OnGUI");
		foreach (string label in Engine.labels) Console.WriteLine("label \"" + label + "\"");
		var cubes = Engine.live.Where(go => go.activeInHierarchy).Select(go => go.GetComponent<Cube>()).Where(c => c != null).ToList();
		if (cubes.Count == 0) return;
		// The hidden tile never moves: the empty slot is the place that no shown tile stands on.
		Func<Cube, double> x = c => Math.Round(c.transform.localPosition.x, 2), y = c => Math.Round(c.transform.localPosition.y, 2);
		Console.WriteLine("board:");
		foreach (double row in cubes.Select(y).Distinct().OrderByDescending(v => v))
			Console.WriteLine(string.Concat(cubes.Select(x).Distinct().OrderBy(v => v)
				.Select(column => Tile(cubes.FirstOrDefault(c => c.renderer.enabled && x(c) == column && y(c) == row)))));
	}

	/// <summary>A tile's number, "." for the empty slot; in a photo game also the colour at the middle of its part of the picture.</summary>
	static string Tile(Cube cube)
	{
		if (cube == null) return "  .";
		string text = (cube.numberCube + 1).ToString().PadLeft(3);
		Material m = cube.renderer.material;
		Texture2D texture = m.mainTexture as Texture2D;
		if (!GamePlay.isPhoto || texture == null) return text;
		Color c = texture.GetPixels((int)((m.mainTextureOffset.x + m.mainTextureScale.x / 2) * texture.width),
			(int)((m.mainTextureOffset.y + m.mainTextureScale.y / 2) * texture.height), 1, 1)[0];
		return text + "#" + ((int)(c.r * 255)).ToString("x2") + ((int)(c.g * 255)).ToString("x2") + ((int)(c.b * 255)).ToString("x2");
	}

	static void Print(GameObject go, int depth)
	{
		if (!go.activeInHierarchy || go.GetComponent<Cube>() != null) return;
		string line = new string(' ', depth * 2) + go.name;
		RectTransform rect = go.transform as RectTransform;
		if (rect != null && rect.sizeDelta.x + rect.sizeDelta.y != 0) line += " size " + rect.sizeDelta.x + "x" + rect.sizeDelta.y;
		foreach (Component c in go.components)
		{
			if (c is Text) line += " \"" + ((Text)c).text.Replace("\n", "\\n") + "\"" + (((Text)c).font != null ? " (" + ((Text)c).font.name + ")" : "");
			if (c is Image) line += " <" + (((Image)c).sprite != null ? ((Image)c).sprite.name : "none") + ">" + (((Image)c).enabled ? "" : " hidden");
			Color color = c is Graphic ? ((Graphic)c).color : new Color(1, 1, 1, 1);
			if (color.r + color.g + color.b + color.a < 4) line += " color(" + color.r + ", " + color.g + ", " + color.b + ", " + color.a + ")";
			if (c is SpriteRenderer) line += " <" + (((SpriteRenderer)c).sprite != null ? ((SpriteRenderer)c).sprite.name : "none") + ">";
			else if (c is Renderer && ((Renderer)c).material.mainTexture != null) line += " <" + ((Renderer)c).material.mainTexture.name + ">";
			if (c is Animator && ((Animator)c).triggers.Count > 0) line += " [" + ((Animator)c).triggers.Last() + "]";
		}
		Console.WriteLine(line);
		foreach (Transform child in go.transform.children) Print(child.gameObject, depth + 1);
	}
}
