// Stand-in for the Unity engine: WrapMode, what an animation does at the end of its clip.
namespace UnityEngine
{
	public enum WrapMode
	{
		Once = 1,
		Loop = 2,
		Default = 0,
	}
}
