// Stand-in for the Unity engine: Time, the frame clock (scaled and unscaled), advanced by Engine.Frame.
namespace UnityEngine
{
	public static class Time
	{
		static float s_time;
		static float s_deltaTime;
		static float s_unscaledTime;
		static float s_unscaledDeltaTime;
		static float s_fixedTime;
		static float s_timeScale = 1f;
		static bool s_inFixedStep;

		public static float time { get { return s_inFixedStep ? s_fixedTime : s_time; } }
		public static float deltaTime { get { return s_inFixedStep ? fixedDeltaTime : s_deltaTime; } }
		public static float unscaledTime { get { return s_unscaledTime; } }
		public static float unscaledDeltaTime { get { return s_unscaledDeltaTime; } }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static int frameCount { get; private set; }

		public static float timeScale
		{
			get { return s_timeScale; }
			set
			{
				if (value < 0f) { Debug.LogError("Time.timeScale is out of range. The value cannot be negative."); return; }
				s_timeScale = value;
			}
		}

		internal static void BeginFrame(float seconds)
		{
			frameCount++;
			s_unscaledDeltaTime = seconds;
			s_unscaledTime += seconds;
			// This method puts no cap on seconds, so deltaTime is the whole step times timeScale,
			// whereas Unity limits Time.deltaTime to Time.maximumDeltaTime, which is a third of a
			// second by default.
			s_deltaTime = seconds * s_timeScale;
			s_time += s_deltaTime;
		}

		// One FixedUpdate step is due for each fixedDeltaTime of scaled time.
		internal static bool BeginFixedStep()
		{
			if (fixedDeltaTime <= 0f || s_fixedTime + fixedDeltaTime > s_time + 1E-05f)
			{
				s_inFixedStep = false;
				return false;
			}
			s_fixedTime += fixedDeltaTime;
			s_inFixedStep = true;
			return true;
		}

		internal static void EndFixedStep() { s_inFixedStep = false; }

		internal static void Reset()
		{
			s_time = s_deltaTime = s_unscaledTime = s_unscaledDeltaTime = s_fixedTime = 0f;
			s_timeScale = 1f;
			s_inFixedStep = false;
			fixedDeltaTime = 0.02f;
			frameCount = 0;
		}
	}
}
