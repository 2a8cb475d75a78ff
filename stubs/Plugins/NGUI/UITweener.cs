// Replacement for the NGUI plug-in: UITweener, the base of the tweens. While enabled, a tween
// moves its value from "from" to "to" over its duration, frame by frame (after its delay), in
// real time when ignoreTimeScale is set, otherwise in game time. A once-style tween then stops
// (disables itself) and runs onFinished; a loop starts over; a ping-pong turns back.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Style
	{
		Once,
		Loop,
		PingPong,
	}

	public Style style = Style.Once;
	public float delay = 0f;
	public float duration = 1f;
	public bool ignoreTimeScale = true;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	private float m_fFactor = 0f;
	private float m_fDirection = 1f;
	private bool m_flagStarted = false;
	private float m_fDelayLeft = 0f;

	public void PlayForward()
	{
		Play(true);
	}

	public void Play(bool forward)
	{
		m_fDirection = forward ? 1f : -1f;
		enabled = true;
	}

	/// <summary>
	/// Back to the start of the current direction ("from" going forward), waiting for the delay
	/// again.
	/// </summary>
	public void ResetToBeginning()
	{
		m_flagStarted = false;
		m_fFactor = m_fDirection < 0f ? 1f : 0f;
		Sample(m_fFactor);
	}

	protected void Update()
	{
		float dt = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;

		if (!m_flagStarted)
		{
			m_flagStarted = true;
			m_fDelayLeft = delay;
		}
		if (m_fDelayLeft > 0f)
		{
			m_fDelayLeft -= dt;
			if (m_fDelayLeft > 0f)
				return;
			dt = -m_fDelayLeft;
			m_fDelayLeft = 0f;
		}

		float step = duration > 0f ? dt / duration : 1f;
		m_fFactor += step * m_fDirection;

		if (style == Style.Loop)
		{
			if (m_fFactor > 1f)
				m_fFactor -= Mathf.Floor(m_fFactor);
			else if (m_fFactor < 0f)
				m_fFactor += Mathf.Ceil(-m_fFactor);
		}
		else if (style == Style.PingPong)
		{
			if (m_fFactor > 1f)
			{
				m_fFactor = 1f - (m_fFactor - 1f);
				m_fDirection = -1f;
			}
			else if (m_fFactor < 0f)
			{
				m_fFactor = -m_fFactor;
				m_fDirection = 1f;
			}
			m_fFactor = Mathf.Clamp01(m_fFactor);
		}
		else if ((m_fDirection > 0f && m_fFactor >= 1f) || (m_fDirection < 0f && m_fFactor <= 0f))
		{
			m_fFactor = Mathf.Clamp01(m_fFactor);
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
