// Stand-in for the Unity engine: Collider, the shape that catches touches and hits.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}
}
