// Stand-in for the Unity engine: Animation, plays named clips: a played clip counts as playing for its length (nothing moves).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animation : Behaviour
	{
		// The art is not here, so a clip this component is asked for is made on first use with this length.
		internal const float DefaultClipLength = 1f;

		List<AnimationState> m_states = new List<AnimationState>();
		List<string> m_queued = new List<string>();
		// The instance id the states were made for; a clone (another id) makes its own copies.
		int m_statesFor;

		List<AnimationState> States
		{
			get
			{
				if (m_statesFor != m_instanceId)
				{
					List<AnimationState> copies = new List<AnimationState>();
					foreach (AnimationState state in m_states) copies.Add(state.Copy());
					m_states = copies;
					m_queued = new List<string>(m_queued);
					m_statesFor = m_instanceId;
				}
				return m_states;
			}
		}

		/// <summary>The state of the clip of that name.</summary>
		public AnimationState this[string name]
		{
			get
			{
				foreach (AnimationState state in States)
				{
					if (state.name == name) return state;
				}
				AnimationState added = new AnimationState(name, DefaultClipLength);
				States.Add(added);
				return added;
			}
		}

		/// <summary>Plays the default clip; there is none (no art), so nothing plays.</summary>
		public bool Play()
		{
			return false;
		}

		/// <summary>
		/// Stops the other clips and plays this one from its current time; a clip already playing goes on.
		/// </summary>
		public bool Play(string animation)
		{
			AnimationState target = this[animation];
			m_queued.Clear();
			foreach (AnimationState state in States)
			{
				if (state != target) StopState(state);
			}
			target.m_playing = true;
			return true;
		}

		public void CrossFade(string animation, float fadeLength)
		{
			Play(animation);
		}

		/// <summary>Plays the clip once every clip playing now has ended.</summary>
		public AnimationState PlayQueued(string animation)
		{
			AnimationState state = this[animation];
			if (!isPlaying)
			{
				Play(animation);
			}
			else
			{
				m_queued.Add(animation);
			}
			return state;
		}

		public void Stop()
		{
			m_queued.Clear();
			foreach (AnimationState state in States) StopState(state);
		}

		public void Stop(string name)
		{
			StopState(this[name]);
		}

		public bool IsPlaying(string name)
		{
			foreach (AnimationState state in States)
			{
				if (state.name == name) return state.m_playing;
			}
			return false;
		}

		public bool isPlaying
		{
			get
			{
				foreach (AnimationState state in States)
				{
					if (state.m_playing) return true;
				}
				return false;
			}
		}

		// A stopped clip is rewound, as in the engine.
		static void StopState(AnimationState state)
		{
			state.m_playing = false;
			state.time = 0f;
		}

		void Update()
		{
			float dt = Time.deltaTime;
			foreach (AnimationState state in States)
			{
				if (!state.m_playing) continue;
				state.time += dt * state.speed;
				if (state.wrapMode == WrapMode.Loop)
				{
					if (state.length > 0f) state.time = Mathf.Repeat(state.time, state.length);
				}
				else if (state.time >= state.length && state.speed >= 0f || state.time <= 0f && state.speed < 0f)
				{
					StopState(state);
				}
			}
			if (m_queued.Count > 0 && !isPlaying)
			{
				string next = m_queued[0];
				m_queued.RemoveAt(0);
				AnimationState state = this[next];
				state.m_playing = true;
			}
		}
	}
}
