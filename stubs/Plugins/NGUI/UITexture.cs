// Replacement for the NGUI plug-in: UITexture, a widget showing a whole texture. It holds the
// texture and the filled part (0 to 1).
using UnityEngine;

public class UITexture : UIWidget
{
	private Texture m_pMainTexture;
	private float m_fFillAmount = 1f;

	public Texture mainTexture
	{
		get { return m_pMainTexture; }
		set { m_pMainTexture = value; }
	}

	public float fillAmount
	{
		get { return m_fFillAmount; }
		set { m_fFillAmount = Mathf.Clamp01(value); }
	}
}
