// Stand-in for the Unity engine: Animator, the state-machine animation component (the game only holds references to it).
namespace UnityEngine
{
	public class Animator : Behaviour
	{
	}
}
