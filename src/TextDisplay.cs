/*
 * Typewriter effect on a TextMesh: the caller feeds OnUpdate the frame time. Each time the
 * accumulated time passes fCheckTime, one more character shows. After the full text it wraps to
 * empty and starts over, looping for as long as it is updated.
 */
using UnityEngine;

public class TextDisplay
{
	private string m_szText;
	private float m_fCheckTime;
	private float m_fCurTime;
	private int m_nTextLen;
	private int m_nCurLen;
	private TextMesh m_pTextMesh;

	public TextDisplay(GameObject pGameObject,string szText,float fCheckTime)
	{
		this.m_szText = szText;
		this.m_fCheckTime = fCheckTime;

		this.m_nTextLen = szText.Length;
		this.m_nCurLen = 0;
		// Without a TextMesh the timer and counter still advance but nothing is shown.
		this.m_pTextMesh = pGameObject.GetComponent<TextMesh>();

		if(this.m_pTextMesh != null)
		{
			this.m_pTextMesh.text = string.Empty;
		}
	}

	public void OnUpdate(float fDeltaTime)
	{
		this.m_fCurTime += fDeltaTime;
		
		// The comparison is strict and the timer resets to 0, dropping any excess. At most one
		// character appears per call: fCheckTime 0.1 at about 0.0167 s per frame reveals one every
		// 7 frames.
		if(this.m_fCheckTime < this.m_fCurTime)
		{
			this.m_fCurTime = 0;
			
			// For a 5-character text the length runs 1 to 5, then 6 > 5 resets it to 0, showing an
			// empty string for one step.
			if(++this.m_nCurLen > this.m_nTextLen)
			{
				this.m_nCurLen = 0;
			}

			string szText = m_szText.Substring(0,this.m_nCurLen);

			if(this.m_pTextMesh != null)
			{
				this.m_pTextMesh.text = szText;
			}
		}
	}
}
