// Stand-in for the Unity engine: UI.Graphic, the base of the UI elements that draw (colour, texture, rectangle; nothing is drawn).
namespace UnityEngine.UI
{
	public abstract class Graphic : MonoBehaviour
	{
		static Texture2D s_WhiteTexture;

		/// <summary>The engine's plain white texture that a graphic without its own texture uses.</summary>
		protected static Texture2D whiteTexture
		{
			get
			{
				if (s_WhiteTexture == null)
				{
					s_WhiteTexture = new Texture2D(4, 4);
					s_WhiteTexture.name = "UnityWhite";
				}
				return s_WhiteTexture;
			}
		}

		public Color color { get; set; } = Color.white;

		public virtual Texture mainTexture { get { return whiteTexture; } }

		public RectTransform rectTransform
		{
			get
			{
				RectTransform rt = transform as RectTransform;
				if (rt != null) return rt;
				rt = GetComponent<RectTransform>();
				return rt != null ? rt : gameObject.AddComponent<RectTransform>();
			}
		}
	}
}
