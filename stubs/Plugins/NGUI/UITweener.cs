// Replacement for the NGUI plug-in: UITweener, the base of the tweens. While enabled, a tween
// moves its value from "from" to "to" over its duration, frame by frame, in real time when
// ignoreTimeScale is set, otherwise in game time; then it stops (disables itself) and runs
// onFinished.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public bool ignoreTimeScale = true;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	private float m_fFactor = 0f;

	public void PlayForward()
	{
		enabled = true;
	}

	/// <summary>
	/// Back to the start ("from").
	/// </summary>
	public void ResetToBeginning()
	{
		m_fFactor = 0f;
		Sample(m_fFactor);
	}

	protected void Update()
	{
		float dt = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;

		m_fFactor += duration > 0f ? dt / duration : 1f;

		if (m_fFactor >= 1f)
		{
			m_fFactor = 1f;
			Sample(m_fFactor);
			enabled = false;
			EventDelegate.Execute(onFinished);
			return;
		}

		Sample(m_fFactor);
	}

	/// <summary>
	/// Shows the value at this point between "from" (0) and "to" (1).
	/// </summary>
	protected abstract void Sample(float factor);
}
