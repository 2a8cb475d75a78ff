// Stand-in for the Unity engine: Texture, the base of image assets (size, filter mode). Nothing is drawn.
namespace UnityEngine
{
	public class Texture : Object
	{
		// A blank placeholder texture (missing art) is 2x2, like a freshly made Texture2D.
		internal int m_width = 2;
		internal int m_height = 2;

		public virtual int width { get { return m_width; } }
		public virtual int height { get { return m_height; } }
		public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
	}
}
