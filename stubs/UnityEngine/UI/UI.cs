// Stand-in for Unity's UI (not Unity itself): graphics and controls whose handlers the host binds
// and calls for its press, hold, release and slide commands.
using System;

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public enum Type { Simple, Filled }
		public Type type;
		public float fillAmount = 1;
	}

	public class Selectable : Behaviour
	{
		public Action onDown, onUp;
	}

	public class Button : Selectable
	{
		public Action onClick;
	}

	public class Slider : Selectable
	{
		public float value;
		public Action onValueChanged;
	}
}
