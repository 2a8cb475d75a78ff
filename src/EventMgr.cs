using UnityEngine;

/*
*********************************************************************************************************
*	함 수 명 : EventMgr
*	함수설명 : 파이팅 이벤트 관리 (one per bite: the event score that fighting earns, the strike buff
*	           with its four striking points, the power strike and the tension-stop buff)
*********************************************************************************************************
*/
public class EventMgr
{
	//--------------------------------[[--[) IMPLEMENTATION (](--]]]---------------------------------
	//이벤트 점수 단계 (the fighting screen adds one point every 1.5 s of fighting)
	private const int	STRIKE_SCORE		= 2;		//스트라이크 버프 시작
	private const int	POWER_STRIKE_SCORE	= 5;		//파워 스트라이크 시작
	private const int	TENSION_STOP_SCORE	= 10;		//텐션 정지 버프 (every 10 points)
	private const float	TENSION_STOP_TIME	= 3.0f;		//텐션 정지 시간 (초)

	//화면과 물고기
	private UIBase		m_pUI;
	private FishObject	m_pFish;

	//이벤트 점수
	private int			m_nEventScore;

	//스트라이크 버프
	private bool		m_flagStrikeBuff;

	//스트라이크 포인트 (needle angles, one per strike level; the needle reads 45 at tension 0.2 and
	//-43 at tension 0.8, so each point asks for more tension than the one before)
	private float[]		m_fStrikingPoint;

	//파워 스트라이크 (-1 = none; otherwise the extra damage rate of a strike)
	public float		m_fPowerStrike;

	//텐션 정지 버프
	private bool		m_flagTensionStop;
	private float		m_fTensionStopEndTime;

	//--------------------------------------[[--[) METHOD (](--]]]-------------------------------------
	public EventMgr(UIBase pUI, FishObject pFish)
	{
		m_pUI = pUI;
		m_pFish = pFish;
		m_fStrikingPoint = new float[4] { -5.0f, -15.0f, -25.0f, -35.0f };

		EventReset();
	}

	//이벤트 점수 추가
	public void PlusEventScore()
	{
		m_nEventScore++;

		//스트라이크 버프 시작 (1002: the strike can be tried from now on)
		if (m_nEventScore == STRIKE_SCORE)
		{
			m_flagStrikeBuff = true;
			m_pUI.OnCallBackResult(1002, null);
		}

		//파워 스트라이크: rarer fish give a stronger strike
		if (m_nEventScore == POWER_STRIKE_SCORE)
		{
			m_fPowerStrike = m_pFish.GetFishTemplate().m_bRarity * 0.1f;
		}

		//텐션 정지 버프 시작 (1006), ended by BuffTensionStop with 1007
		if (m_nEventScore % TENSION_STOP_SCORE == 0)
		{
			m_flagTensionStop = true;
			m_fTensionStopEndTime = Time.time + TENSION_STOP_TIME;
			m_pUI.OnCallBackResult(1006, null);
		}
	}

	//스트라이크 버프 중인지
	public bool BuffStriking()
	{
		return m_flagStrikeBuff;
	}

	//텐션 정지 버프 중인지 (the buff ends here once its time has run out)
	public bool BuffTensionStop()
	{
		if (m_flagTensionStop && Time.time >= m_fTensionStopEndTime)
		{
			m_flagTensionStop = false;
			m_pUI.OnCallBackResult(1007, null);
		}

		return m_flagTensionStop;
	}

	//스트라이크 포인트
	public float[] StrikingPoint()
	{
		return m_fStrikingPoint;
	}

	//초기화
	public void EventReset()
	{
		m_nEventScore = 0;
		m_flagStrikeBuff = false;
		m_fPowerStrike = -1.0f;
		m_flagTensionStop = false;
		m_fTensionStopEndTime = 0.0f;
	}
}
