// Replacement for the NGUI plug-in: UIWidget, the base of every drawn widget. It holds the colour
// (alpha included), the draw depth and the size set on it; nothing is drawn here.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	private Color m_Color = Color.white;
	private int m_nDepth;
	private int m_nWidth = 100;
	private int m_nHeight = 100;

	public Color color
	{
		get { return m_Color; }
		set { m_Color = value; }
	}

	public float alpha
	{
		get { return m_Color.a; }
		set { m_Color.a = value; }
	}

	public int depth
	{
		get { return m_nDepth; }
		set { m_nDepth = value; }
	}

	public void SetDimensions(int w, int h)
	{
		m_nWidth = w;
		m_nHeight = h;
	}
}
