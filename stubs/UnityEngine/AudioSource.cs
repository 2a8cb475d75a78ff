// Stand-in for the Unity engine: AudioSource, plays clips: the play position runs in real time for the clip's length, nothing is heard.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		bool m_playing;
		bool m_paused;
		float m_time;
		// The time left of each one-shot sound still playing.
		List<float> m_oneShots = new List<float>();

		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public float volume { get; set; } = 1f;

		/// <summary>The play position of clip in seconds; set before Play to start from there.</summary>
		public float time
		{
			get { return m_time; }
			set { m_time = clip != null ? Mathf.Clamp(value, 0f, clip.length) : 0f; }
		}

		/// <summary>True while clip or a one-shot sound is playing (and not paused).</summary>
		public bool isPlaying { get { return (m_playing || m_oneShots.Count > 0) && !m_paused && isActiveAndEnabled; } }

		public void Play()
		{
			if (clip == null) return;
			if (m_time >= clip.length) m_time = 0f;
			m_playing = true;
			m_paused = false;
		}

		/// <summary>Plays a clip once beside clip, which it leaves alone.</summary>
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			if (clip == null) return;
			m_oneShots.Add(clip.length);
		}

		public void Stop()
		{
			m_playing = false;
			m_paused = false;
			m_time = 0f;
			m_oneShots.Clear();
		}

		public void Pause()
		{
			if (m_playing || m_oneShots.Count > 0) m_paused = true;
		}

		// A source that is switched off stops, as in the engine.
		void OnDisable()
		{
			Stop();
		}

		void Update()
		{
			if (m_paused) return;
			// Sound goes on in real time, whatever the time scale.
			float dt = Time.unscaledDeltaTime;
			for (int i = m_oneShots.Count - 1; i >= 0; i--)
			{
				m_oneShots[i] -= dt;
				if (m_oneShots[i] <= 0f) m_oneShots.RemoveAt(i);
			}
			if (!m_playing || clip == null) return;
			m_time += dt;
			if (m_time < clip.length) return;
			if (loop && clip.length > 0f)
			{
				m_time %= clip.length;
			}
			else
			{
				m_playing = false;
				m_time = 0f;
			}
		}
	}
}
