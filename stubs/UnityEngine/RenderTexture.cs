// Stand-in for the Unity engine: RenderTexture, a texture a camera draws into (held by its size; nothing is drawn).
namespace UnityEngine
{
	public class RenderTexture : Texture
	{
		internal RenderTexture() { }

		public RenderTexture(int width, int height, int depth)
		{
			m_width = width;
			m_height = height;
		}
	}
}
