using UnityEngine;

/*
*********************************************************************************************************
*	함 수 명 : FishLineMgr
*	함수설명 : 낚싯줄 (the line between two objects, drawn with a LineRenderer through nPoint points.
*	           Mode 0: idle, the ready lure hangs a little; 1: casting, the line flies out slack;
*	           2: hooked, the line is pulled straight to the fish's mouth)
*********************************************************************************************************
*/
public class FishLineMgr
{
	//--------------------------------[[--[) IMPLEMENTATION (](--]]]---------------------------------
	//모드별 처짐 (how far the middle of the line hangs below the straight line)
	private static readonly float[] SAG = { 0.05f, 0.5f, 0.0f };
	private const float	SAG_SPEED	= 0.01f;		//처짐 변화 (per step; one step is one frame at 60 fps)
	private const float	LINE_WIDTH	= 0.005f;		//줄 굵기

	private GameObject		m_pLineObject;		//줄 오브젝트
	private LineRenderer	m_pLineRenderer;

	private GameObject		m_pFrom;			//낚싯대 끝
	private GameObject		m_pTo;				//루어, 물고기 입
	private int				m_nMode;
	private int				m_nPoint;
	private float			m_fSag;

	//--------------------------------------[[--[) METHOD (](--]]]-------------------------------------
	public FishLineMgr(GameObject pFrom, GameObject pTo, int nMode, int nPoint)
	{
		m_pLineObject = new GameObject("FishLineObjectMgr");
		m_pLineRenderer = m_pLineObject.AddComponent<LineRenderer>();
		m_pLineRenderer.material = Resources.Load("Item/FishLine") as Material;
		m_pLineRenderer.startWidth = LINE_WIDTH;
		m_pLineRenderer.endWidth = LINE_WIDTH;

		SetUp(pFrom, pTo, nMode, nPoint);
	}

	//줄 연결 (a new end or mode; the line starts from the new mode's sag)
	public void SetUp(GameObject pFrom, GameObject pTo, int nMode, int nPoint)
	{
		m_pFrom = pFrom;
		m_pTo = pTo;
		m_nMode = nMode;
		m_nPoint = Mathf.Max(nPoint, 2);
		m_fSag = SAG[m_nMode];

		m_pLineRenderer.positionCount = m_nPoint;

		OnUpdate(0.0f);
	}

	//줄 그리기: the sag moves toward the mode's sag by fStep steps
	public void OnUpdate(float fStep)
	{
		// The rod destroys the line object with DestroyLine and keeps updating until its next Reset,
		// and an end can be destroyed under the line (the flying lure on a bite).
		if (m_pLineObject == null || m_pFrom == null || m_pTo == null)
			return;

		m_fSag = Mathf.MoveTowards(m_fSag, SAG[m_nMode], SAG_SPEED * fStep);

		Vector3 vFrom = m_pFrom.transform.position;
		Vector3 vTo = m_pTo.transform.position;

		for (int i = 0; i < m_nPoint; ++i)
		{
			float fRate = (float)i / (m_nPoint - 1);
			Vector3 vPos = Vector3.Lerp(vFrom, vTo, fRate);

			//가운데가 가장 처짐
			vPos.y -= m_fSag * 4.0f * fRate * (1.0f - fRate);

			m_pLineRenderer.SetPosition(i, vPos);
		}
	}

	//줄 오브젝트 (the rod destroys it)
	public GameObject GetFishLineObjectMgrGameObject()
	{
		return m_pLineObject;
	}
}
