// Stand-in for the Unity engine: AnimationState, one clip of an Animation with its play position and speed.
namespace UnityEngine
{
	public class AnimationState
	{
		internal bool m_playing;

		internal AnimationState(string name, float length)
		{
			this.name = name;
			this.length = length;
		}

		public string name { get; private set; }
		/// <summary>The clip's length in seconds.</summary>
		public float length { get; private set; }
		/// <summary>The play position in seconds; Play goes on from it.</summary>
		public float time { get; set; }
		/// <summary>1 plays forward, a negative speed plays backward (from time down to 0).</summary>
		public float speed { get; set; } = 1f;
		public WrapMode wrapMode { get; set; } = WrapMode.Default;

		internal AnimationState Copy()
		{
			AnimationState copy = new AnimationState(name, length);
			copy.time = time;
			copy.speed = speed;
			copy.wrapMode = wrapMode;
			copy.m_playing = m_playing;
			return copy;
		}
	}
}
