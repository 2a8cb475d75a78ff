// Stand-in for the Unity engine: BoxCollider, a box-shaped collider.
namespace UnityEngine
{
	public class BoxCollider : Collider
	{
	}
}
