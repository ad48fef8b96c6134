// A plain stand-in for the Unity engine's UI, not the engine: only the members this project calls.
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public float fillAmount = 1;

		public RectTransform rectTransform {
			get { return transform as RectTransform; }
		}
	}

	public class Text : Behaviour
	{
		public string text = "";
	}
}
