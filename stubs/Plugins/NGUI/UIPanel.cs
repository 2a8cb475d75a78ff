// Replacement for the NGUI plug-in: UIPanel, which draws the widgets under it. It holds its draw
// depth and its alpha.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	private int m_nDepth;
	private float m_fAlpha = 1f;

	public int depth
	{
		get { return m_nDepth; }
		set { m_nDepth = value; }
	}

	public float alpha
	{
		get { return m_fAlpha; }
		set { m_fAlpha = Mathf.Clamp01(value); }
	}
}
