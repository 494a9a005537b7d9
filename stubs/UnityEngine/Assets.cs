// Stand-in for the Unity engine's assets and rendering components (Texture2D with real pixels,
// Sprite, Font, Material, Renderer, Camera, Animator, WWW), not the engine itself: nothing is drawn.
// WWW reads a local file and decodes it with StbImageSharp.
using System;
using System.Collections.Generic;
using System.IO;
using StbImageSharp;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	/// <summary>Pixels in rows from the bottom (y = 0) up.</summary>
	public class Texture2D : Texture
	{
		Color[] pixels;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
		{
			if (x < 0 || y < 0 || x + blockWidth > width || y + blockHeight > height)
				throw new ArgumentException("Texture rectangle is out of bounds");
			Color[] block = new Color[blockWidth * blockHeight];
			for (int row = 0; row < blockHeight; row++)
				Array.Copy(pixels, (y + row) * width + x, block, row * blockWidth, blockWidth);
			return block;
		}

		public void SetPixels(Color[] colors)
		{
			if (colors.Length != pixels.Length) throw new ArgumentException("Array size must be at least width*height");
			Array.Copy(colors, pixels, pixels.Length);
		}

		public void Apply() { }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, rect = rect }; }
	}

	public class Font : Object { }

	public class Material : Object
	{
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		public Vector2 mainTextureScale = new Vector2(1, 1);

		internal Material() { }

		public Material(Material source)
		{
			name = source.name;
			mainTexture = source.mainTexture;
			mainTextureOffset = source.mainTextureOffset;
			mainTextureScale = source.mainTextureScale;
		}
	}

	public class Renderer : Behaviour
	{
		public Material material = new Material();
		public virtual Bounds bounds { get { return new Bounds(); } }
	}

	public class MeshRenderer : Renderer { }

	/// <summary>Bounds are the sprite's pixels at 100 to a unit, times the scale.</summary>
	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;

		public override Bounds bounds
		{
			get
			{
				if (sprite == null) return new Bounds();
				Vector3 s = transform.lossyScale;
				return new Bounds { size = new Vector3(sprite.rect.width / 100f * s.x, sprite.rect.height / 100f * s.y, 0) };
			}
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public float aspect { get { return (float)Screen.width / Screen.height; } }

		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.live)
					if (go.activeInHierarchy && go.GetComponent<Camera>() != null) return go.GetComponent<Camera>();
				return null;
			}
		}
	}

	/// <summary>Remembers the triggers set; nothing plays.</summary>
	public class Animator : Behaviour
	{
		internal readonly List<string> triggers = new List<string>();

		public void SetTrigger(string name) { triggers.Remove(name); triggers.Add(name); }
		public void ResetTrigger(string name) { triggers.Remove(name); }
	}

	/// <summary>Reads a "file://" address at once and decodes the picture, rows turned bottom-up.</summary>
	public class WWW : AsyncOperation
	{
		public string error { get; private set; }
		public Texture2D texture { get; private set; }

		public WWW(string url)
		{
			isDone = true;
			string path = url.StartsWith("file://") ? url.Substring("file://".Length) : url;
			while (path.StartsWith("//")) path = path.Substring(1);
			try
			{
				ImageResult image = ImageResult.FromMemory(File.ReadAllBytes(path), ColorComponents.RedGreenBlueAlpha);
				Color[] colors = new Color[image.Width * image.Height];
				for (int i = 0; i < colors.Length; i++)
				{
					int source = ((image.Height - 1 - i / image.Width) * image.Width + i % image.Width) * 4;
					colors[i] = new Color(image.Data[source] / 255f, image.Data[source + 1] / 255f, image.Data[source + 2] / 255f, image.Data[source + 3] / 255f);
				}
				texture = new Texture2D(image.Width, image.Height) { name = Path.GetFileName(path) };
				texture.SetPixels(colors);
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}
	}
}
