// Stand-in for the Unity engine: AudioClip, a sound asset known by its length (no samples).
namespace UnityEngine
{
	public class AudioClip : Object
	{
		// A blank placeholder (missing sound) lasts one second, so waiting for it ends.
		internal float m_length = 1f;

		internal AudioClip() { }

		public float length { get { return m_length; } }
	}
}
