// Stand-in for Unity's UI (UnityEngine.UI): the text and slider that the HUD uses. Not Unity: nothing
// is drawn; the values are kept.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text { get; set; } = "";
		public Color color { get; set; } = new Color(1, 1, 1, 1);
	}

	public class Slider : Behaviour
	{
		float fValue;
		public float minValue { get; set; }
		public float maxValue { get; set; } = 1;

		/// <summary>Kept between minValue and maxValue.</summary>
		public float value
		{
			get => fValue;
			set => fValue = System.Math.Clamp(value, minValue, maxValue);
		}
	}
}
