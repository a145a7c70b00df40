// Stand-in for Unity's UI (UnityEngine.UI): the Slider, Text, Image and Button that the scripts
// and start/ use. A button's click is the method that the scene wires to it.
using System;

namespace UnityEngine.UI
{
	public class Slider : Component
	{
		float current, max = 1;

		// Kept between 0 and maxValue, as Unity keeps it.
		public float value { get => current; set => current = Math.Clamp(value, 0, max); }
		public float maxValue { get => max; set { max = value; this.value = current; } }
	}

	public class Text : Component
	{
		public string text = "";
	}

	public class Image : Component
	{
		public Sprite sprite;
		public Color color = new Color32(255, 255, 255, 255);
	}

	public class Button : Component
	{
		public bool interactable = true;
		public Action onClick;
	}
}
