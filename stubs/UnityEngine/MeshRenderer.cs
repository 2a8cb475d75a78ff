// Stand-in for the Unity engine: MeshRenderer, the renderer of a static mesh.
namespace UnityEngine
{
	public class MeshRenderer : Renderer
	{
	}
}
