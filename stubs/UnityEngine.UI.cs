/*
 * Stand-in for Unity's UI components (UnityEngine.UI): the fields the scripts read and set.
 * Nothing is drawn; the host's look command prints what they hold.
 */
namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = "";
		public int resizeTextMaxSize = 40;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		public float fillAmount = 1;
	}

	public class RawImage : Graphic
	{
		public Texture texture;
	}

	public class Button : Behaviour { }

	public class Slider : Behaviour
	{
		public float value;
	}

	public class CanvasScaler : Behaviour
	{
		public Vector2 referenceResolution;
	}

	public class GraphicRaycaster : Behaviour { }
}
