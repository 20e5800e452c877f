// Stand-in for the Unity engine's UI (UnityEngine.UI): the graphics keep what the scripts set.
namespace UnityEngine.UI
{
	public class Graphic : Component
	{
		public RectTransform rectTransform { get { return (RectTransform)transform; } }
	}

	public class Text : Graphic
	{
		public string text;
		public Color color;
	}

	public class RawImage : Graphic
	{
		public Texture texture;
	}

	public class Image : Graphic
	{
		public float fillAmount = 1;
		public bool preserveAspect;
		public Sprite sprite;
	}
}
