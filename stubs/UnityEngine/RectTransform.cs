// Stand-in for the Unity engine: RectTransform, the transform of a UI element: a rectangle placed against its anchors.
namespace UnityEngine
{
	public class RectTransform : Transform
	{
		/// <summary>The rectangle's size (with anchors together, as here, its width and height).</summary>
		public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);
		/// <summary>The pivot's position from the anchors.</summary>
		public Vector2 anchoredPosition { get; set; }
	}
}
