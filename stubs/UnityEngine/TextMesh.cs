// Stand-in for the Unity engine: TextMesh, a text drawn in the 3D scene (held, nothing drawn).
namespace UnityEngine
{
	public class TextMesh : Component
	{
		public string text { get; set; } = "";
	}
}
