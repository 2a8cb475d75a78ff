using UnityEngine;

/*
*********************************************************************************************************
*	함 수 명 : FPSDisplay
*	함수설명 : FPS 표시 (GlobalData.OnDisplayFPS): frames per real second, shown on a TextMesh every
*	           half second.
*********************************************************************************************************
*/
public class FPSDisplay : MonoBehaviour
{
	//--------------------------------[[--[) IMPLEMENTATION (](--]]]---------------------------------
	private TextMesh	m_pTextMesh;		//표시
	private float		m_fCurTime;			//누적 시간
	private int			m_nFrame;			//누적 프레임

	//--------------------------------------[[--[) METHOD (](--]]]-------------------------------------
	void Awake()
	{
		m_pTextMesh = gameObject.AddComponent<TextMesh>();
		m_fCurTime = 0f;
		m_nFrame = 0;
	}

	void Update()
	{
		m_fCurTime += Time.unscaledDeltaTime;
		++m_nFrame;

		if (m_fCurTime >= 0.5f)
		{
			m_pTextMesh.text = "FPS " + (int)(m_nFrame / m_fCurTime);
			m_fCurTime = 0f;
			m_nFrame = 0;
		}
	}
}
