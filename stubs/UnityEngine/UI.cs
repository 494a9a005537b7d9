// Stand-in for Unity's UI module (UnityEngine.UI) and the SceneManagement namespace, not the
// engine itself: the components keep what the scripts set; nothing is drawn.
namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = new Color(1, 1, 1, 1);
		public RectTransform rectTransform { get { return transform as RectTransform; } }
	}

	public class Text : Graphic
	{
		public string text = "";
		public Font font;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public struct SpriteState
	{
		public Sprite highlightedSprite, pressedSprite, disabledSprite;
	}

	public class Button : Behaviour
	{
		public SpriteState spriteState;
	}

	public class ScrollRect : Behaviour
	{
		public bool horizontal = true, vertical = true;
		public float horizontalNormalizedPosition, verticalNormalizedPosition;
	}
}

namespace UnityEngine.SceneManagement
{
	// Only named in a `using` line; a namespace needs a type to exist in an assembly.
	internal static class Scenes { }
}
