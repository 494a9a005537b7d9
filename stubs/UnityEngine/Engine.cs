// Stand-in for the Unity engine's player loop, not the engine itself: fixed 0.02 s frames, the
// script messages (Awake, OnEnable, Start, Update, ...) found by name, coroutines, Invoke, scene
// loads at the end of a frame, and the static services the scripts call (Application, Resources,
// PlayerPrefs, Input, Time, Screen, Debug, GUI). Engine is what the host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Every Frame call advances game time by this fixed 0.02 s, so Time.time is frame × 0.02
		/// and Time.deltaTime never varies, unlike Unity, where both follow real frame time.
		/// </summary>
		public const float Step = 0.02f;

		internal static readonly List<GameObject> live = new List<GameObject>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<Call> invokes = new List<Call>();
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		internal static readonly List<string> labels = new List<string>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		internal static int frame;
		internal static bool loading;
		static string pendingLevel;
		static AsyncOperation levelOperation;
		internal static bool quitRequested;

		public static string scene { get; private set; }
		public static bool quit { get; private set; }

		internal sealed class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public object wait;
			public int frame;
			public float until;
			public bool stopped;
			public bool Stop() { stopped = true; return true; }
		}

		internal sealed class Call
		{
			public readonly MonoBehaviour owner;
			public readonly string method;
			public readonly float time;
			public Call(MonoBehaviour owner, string method, float time) { this.owner = owner; this.method = method; this.time = time; }
		}

		public static void AddScene(string name, Action compose) { scenes[name] = compose; }
		public static void AddAsset(string path, Object asset) { assets[path] = asset; }

		/// <summary>Takes a composed object out of the scene: an asset that is copied, never run.</summary>
		public static GameObject Prefab(GameObject go)
		{
			foreach (GameObject node in go.Tree(false)) { node.prefab = true; live.Remove(node); }
			return go;
		}

		public static IEnumerable<GameObject> Roots { get { return live.Where(go => go.transform.parent == null).ToList(); } }

		/// <summary>Loads a scene now: the objects not kept go, the composer builds it, then Awake and OnEnable run in composition order.</summary>
		public static void LoadLevel(string name)
		{
			pendingLevel = null;
			Action compose;
			if (!scenes.TryGetValue(name, out compose))
			{
				Debug.Log("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject go in Roots)
				if (!go.kept) DestroyImmediate(go);
			scene = name;
			int first = live.Count;
			loading = true;
			try { compose(); } finally { loading = false; }
			// Prints the scene name at each load, which Unity does not do.
			Console.WriteLine("[scene " + name + "]");
			foreach (GameObject go in live.Skip(first).ToList())
				foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
					if (go.activeInHierarchy && !mb.awoken) Wake(mb);
			if (levelOperation != null) levelOperation.isDone = true;
			levelOperation = null;
		}

		internal static AsyncOperation RequestLoad(string name)
		{
			pendingLevel = name;
			return levelOperation = levelOperation ?? new AsyncOperation();
		}

		/// <summary>One frame: Start, Update, Invoke, coroutines, then a requested scene load.</summary>
		public static void Frame()
		{
			frame++;
			List<MonoBehaviour> behaviours = Behaviours();
			foreach (MonoBehaviour mb in behaviours)
				if (!mb.started && Running(mb))
				{
					mb.started = true;
					IEnumerator body = Send(mb, "Start") as IEnumerator;
					if (body != null) StartCoroutine(mb, body);
				}
			foreach (MonoBehaviour mb in behaviours)
				if (Running(mb)) Send(mb, "Update");
			Input.escape = false;
			Input.touches = new Touch[0];
			foreach (Call call in invokes.Where(c => c.time <= Time.time + 0.0001f).ToList())
			{
				invokes.Remove(call);
				if (call.owner) Send(call.owner, call.method);
			}
			foreach (Routine r in routines.ToList())
				if (!r.stopped && Ready(r)) Advance(r);
			if (pendingLevel != null) LoadLevel(pendingLevel);
			if (quitRequested) Quit();
		}

		public static void PressEscape() { Input.escape = true; }
		public static void SetTouches(params Touch[] touches) { Input.touches = touches; }

		/// <summary>Sends a message to every script of the live, active objects.</summary>
		public static void Broadcast(string message, params object[] args)
		{
			foreach (MonoBehaviour mb in Behaviours())
				if (Running(mb)) Send(mb, message, args);
		}

		public static void Quit()
		{
			if (quit) return;
			quit = true;
			Broadcast("OnApplicationQuit");
		}

		/// <summary>The scripts of the live, active objects.</summary>
		internal static List<MonoBehaviour> Behaviours()
		{
			return live.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
		}

		/// <summary>
		/// Checks only that the object is active in the hierarchy. Behaviour.enabled is never read,
		/// so a disabled script still gets Start, Update and broadcast messages, unlike Unity.
		/// </summary>
		static bool Running(MonoBehaviour mb) { return mb && mb.gameObject.activeInHierarchy; }

		/// <summary>Calls a script's method by name, whatever its access; an exception is printed as Unity logs it.</summary>
		public static object Send(MonoBehaviour mb, string name, params object[] args)
		{
			MethodInfo method = Method(mb.GetType(), name, args.Length);
			if (method == null) return null;
			try { return method.Invoke(mb, args); }
			catch (TargetInvocationException e) { Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message); return null; }
		}

		internal static MethodInfo Method(Type type, string name, int parameters)
		{
			var key = (type, name, parameters);
			MethodInfo found;
			if (!methods.TryGetValue(key, out found))
			{
				for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
					found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
				methods[key] = found;
			}
			return found;
		}

		static void Wake(MonoBehaviour mb)
		{
			if (!mb.awoken) { mb.awoken = true; Send(mb, "Awake"); }
			if (mb.gameObject.activeInHierarchy) Send(mb, "OnEnable");
		}

		internal static void Activate(GameObject go)
		{
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
				if (go.activeInHierarchy) Wake(mb);
			foreach (Transform child in go.transform.children.ToList())
				if (child.gameObject.activeInHierarchy) Activate(child.gameObject);
		}

		internal static void StopInactive()
		{
			routines.RemoveAll(r => !Running(r.owner) && r.Stop());
		}

		internal static void StartCoroutine(MonoBehaviour mb, IEnumerator body)
		{
			if (!Running(mb))
			{
				Debug.Log("Coroutine couldn't be started because the game object '" + (mb ? mb.name : "") + "' is inactive!");
				return;
			}
			Routine r = new Routine { owner = mb, body = body };
			routines.Add(r);
			Advance(r);
		}

		static bool Ready(Routine r)
		{
			if (r.frame >= frame) return false;
			if (r.wait is WaitForSeconds) return Time.time >= r.until - 0.0001f;
			if (r.wait is AsyncOperation) return ((AsyncOperation)r.wait).isDone;
			return true;
		}

		static void Advance(Routine r)
		{
			bool more;
			try { more = r.body.MoveNext(); }
			catch (Exception e) { Console.WriteLine(e.GetType().Name + ": " + e.Message); more = false; }
			if (!more || r.stopped)
			{
				r.stopped = true;
				routines.Remove(r);
				return;
			}
			r.wait = r.body.Current;
			r.frame = frame;
			if (r.wait is WaitForSeconds) r.until = Time.time + ((WaitForSeconds)r.wait).seconds;
		}

		internal static void DestroyImmediate(GameObject go)
		{
			if (!Object.Alive(go)) return;
			List<GameObject> tree = go.Tree(false).ToList();
			foreach (MonoBehaviour mb in tree.SelectMany(node => node.components.OfType<MonoBehaviour>()).ToList())
				if (mb.awoken) Send(mb, "OnDestroy");
			go.transform.SetParent(null);
			foreach (GameObject node in tree)
			{
				node.destroyed = true;
				foreach (Component c in node.components) c.destroyed = true;
				live.Remove(node);
			}
			routines.RemoveAll(r => !r.owner && r.Stop());
			invokes.RemoveAll(c => !c.owner);
		}

		/// <summary>Copies an object with its children: new components, serialized fields copied, references into the copied tree pointed at the copies.</summary>
		internal static GameObject Instantiate(GameObject original)
		{
			if (!Object.Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			var map = new Dictionary<object, object>();
			GameObject copy = Clone(original, null, map);
			foreach (var pair in map.Where(p => p.Key is Component).ToList())
				CopyFields((Component)pair.Key, (Component)pair.Value, map);
			copy.name = original.name + "(Clone)";
			if (!loading && copy.activeSelf) Activate(copy);
			return copy;
		}

		static GameObject Clone(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(source.name, source.transform.GetType());
			go.SetActive(source.activeSelf);
			map[source] = go;
			map[source.transform] = go.transform;
			foreach (Component c in source.components.Where(c => !(c is Transform)))
				map[c] = go.Attach((Component)Activator.CreateInstance(c.GetType(), true));
			go.transform.SetParent(parent);
			foreach (Transform child in source.transform.children)
				Clone(child.gameObject, go.transform, map);
			return go;
		}

		static void CopyFields(Component source, Component target, Dictionary<object, object> map)
		{
			foreach (FieldInfo f in SerializedFields(source.GetType()))
				f.SetValue(target, CopyValue(f.GetValue(source), map));
			Renderer renderer = target as Renderer;
			if (renderer != null && renderer.material != null) renderer.material = new Material(renderer.material);
		}

		/// <summary>The fields Unity serializes: public or [SerializeField], not readonly, up to Component.</summary>
		internal static IEnumerable<FieldInfo> SerializedFields(Type type)
		{
			for (Type t = type; t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsInitOnly) yield return f;
		}

		static object CopyValue(object value, Dictionary<object, object> map)
		{
			object mapped;
			if (value is Object && map.TryGetValue(value, out mapped)) return mapped;
			Array array = value as Array;
			if (array == null) return value;
			Array copy = (Array)array.Clone();
			for (int i = 0; i < copy.Length; i++) copy.SetValue(CopyValue(copy.GetValue(i), map), i);
			return copy;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
	}

	public class ResourceRequest : AsyncOperation
	{
		public Object asset { get; internal set; }
	}

	public static class Application
	{
		public static void LoadLevel(string name) { Engine.RequestLoad(name); }
		public static AsyncOperation LoadLevelAsync(string name) { return Engine.RequestLoad(name); }
		/// <summary>
		/// Prints the URL instead of opening it, unlike Unity, which hands it to the system
		/// browser.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
		public static void Quit() { Engine.quitRequested = true; }
	}

	public static class Resources
	{
		public static T Load<T>(string path) where T : Object
		{
			Object asset;
			return Engine.assets.TryGetValue(path, out asset) ? asset as T : null;
		}

		public static T[] LoadAll<T>(string path) where T : Object
		{
			return Engine.assets.Where(p => p.Key.StartsWith(path + "/")).OrderBy(p => p.Key, StringComparer.Ordinal).Select(p => p.Value).OfType<T>().ToArray();
		}

		public static ResourceRequest LoadAsync<T>(string path) where T : Object
		{
			// The asset is looked up at once and the request is already done, while Unity's
			// request completes on a later frame.
			return new ResourceRequest { asset = Load<T>(path), isDone = true };
		}

		/// <summary>
		/// Unloads nothing and returns an operation that is already done.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
	}

	/// <summary>Kept in the file that the PLAYERPREFS environment variable names (default prefs.txt), written at each change.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values;

		static string Path
		{
			get { string p = Environment.GetEnvironmentVariable("PLAYERPREFS"); return string.IsNullOrEmpty(p) ? "prefs.txt" : p; }
		}

		static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
					values = File.Exists(Path)
						? File.ReadAllLines(Path).Where(l => l.Contains('=')).ToDictionary(l => l.Substring(0, l.LastIndexOf('=')), l => int.Parse(l.Substring(l.LastIndexOf('=') + 1)))
						: new Dictionary<string, int>();
				return values;
			}
		}

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { int v; return Values.TryGetValue(key, out v) ? v : defaultValue; }
		/// <summary>
		/// Each SetInt rewrites the whole file, and only int values exist. Unity's PlayerPrefs also
		/// holds floats and strings and writes to disk on Save or on quit.
		/// </summary>
		public static void SetInt(string key, int value) { Values[key] = value; Save(); }
		public static void Save() { File.WriteAllLines(Path, Values.Select(p => p.Key + "=" + p.Value)); }
	}

	public enum KeyCode { Escape = 27 }

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
	}

	public static class Input
	{
		internal static bool escape;
		internal static Touch[] touches = new Touch[0];

		/// <summary>
		/// Escape is the only key known, so any other key gives false. It is true only for the
		/// Update that follows PressEscape, because Frame clears it after Update.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) { return key == KeyCode.Escape && escape; }
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
	}

	public static class Time
	{
		public static float time { get { return (float)(Engine.frame * (double)Engine.Step); } }
		public static float deltaTime { get { return Engine.Step; } }
	}

	/// <summary>A portrait phone.</summary>
	public static class Screen
	{
		/// <summary>
		/// A fixed 720×1280 screen, unlike Unity, which reports the real display size.
		/// </summary>
		public static int width { get { return 720; } }
		public static int height { get { return 1280; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class GUI
	{
		/// <summary>
		/// Records the text and draws nothing, unlike Unity, which draws the label.
		/// </summary>
		public static void Label(Rect position, string text) { Engine.labels.Add(text); }
	}
}
