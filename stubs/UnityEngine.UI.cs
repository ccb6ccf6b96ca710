// A plain stand-in for the Unity engine's UI: no renderer, so a fade sets its alpha at once.
namespace UnityEngine.UI
{
	public class Graphic : Component
	{
		public Color color = Color.white;
		public float alpha = 1;
		/// <summary>
		/// Sets alpha at once and ignores duration; Unity fades over the duration.
		/// </summary>
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { this.alpha = alpha; }
	}

	public class Text : Graphic
	{
		public string text = "";
		public Font font;
		public int fontSize;
		public TextAnchor alignment;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		public bool raycastTarget;
	}
}
