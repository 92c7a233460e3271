// Stand-in for the UI widgets of the Unity engine (UnityEngine.UI), which are not drawn here: each
// keeps the value that the scripts set and read.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = string.Empty;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = new Color (1f, 1f, 1f, 1f);
	}

	public class Slider : Behaviour
	{
		public float value;
	}

	public class Button : Behaviour
	{
	}
}
