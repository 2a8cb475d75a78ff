// Replacement for the NGUI plug-in: UISprite, a widget showing one named sprite of an atlas. It
// holds the sprite name and the filled part (0 to 1).
using UnityEngine;

public class UISprite : UIWidget
{
	private string m_szSpriteName;
	private float m_fFillAmount = 1f;

	public string spriteName
	{
		get { return m_szSpriteName; }
		set { m_szSpriteName = value; }
	}

	public float fillAmount
	{
		get { return m_fFillAmount; }
		set { m_fFillAmount = Mathf.Clamp01(value); }
	}
}
