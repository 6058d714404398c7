// Stand-in for Unity's UI package (UnityEngine.UI): the widgets keep their values; nothing is drawn.
namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		public Sprite sprite;
	}

	public class Button : MonoBehaviour
	{
		public Image image => GetComponent<Image>();
	}

	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class Toggle : MonoBehaviour
	{
		public bool isOn;
	}

	public class Slider : MonoBehaviour
	{
		private float current;

		public float minValue;

		public float maxValue = 1f;

		/// <summary>Held between minValue and maxValue, as the slider does.</summary>
		public float value
		{
			get { return current; }
			set { current = Mathf.Clamp(value, minValue, maxValue); }
		}
	}
}
