using UnityEngine;

/*
*********************************************************************************************************
*	함 수 명 : FishObject
*	함수설명 : 물고기 (the hooked fish: its template, its run and strength during the fight, its UI,
*	           its jump, struggle and death)
*********************************************************************************************************
*/
public class FishObject : MonoBehaviour
{
	//--------------------------------[[--[) IMPLEMENTATION (](--]]]---------------------------------
	private const float	WATER_HEIGHT		= -0.5f;	//수면 높이 (the lure lands at this y)
	private const float	LANDING_DISTANCE	= 1.0f;		//이 거리 안으로 오면 랜딩
	private const float	DANGER_RATE			= 0.8f;		//최대 거리의 80%부터 위험 표시
	private const float	REEL_SPEED			= 1.5f;		//감는 속도 (m/s, raised by the reel's speed)
	private const float	DIE_REEL_SPEED		= 3.0f;		//힘이 빠진 물고기를 감는 속도 (m/s)

	//스트라이크 단계별 보너스 (0 to 4 strike levels: +10%, +20%, +30%, +50%)
	private static readonly float[] STRIKE_RATE = { 0.0f, 0.1f, 0.2f, 0.3f, 0.5f };

	//템플릿, 화면, 이벤트
	private FishTemplate	m_pFishTemplate;
	private UIBase			m_pUI;
	private EventMgr		m_pEventMgr;
	private Animation		m_pAnimation;
	private Transform		m_pMouthDummy;

	//UI
	private UILabel			m_pUILabelDistance;
	private UISprite		m_pUISpriteIcon;
	private UISprite		m_pUISpriteHP;
	private UILabel			m_pUILabelDamage;
	private GameObject		m_pDanger;
	private GameObject		m_pDangerEffect;

	//이펙트
	private GameObject		m_pMoveEffect;
	private Object			m_pJumpEffectObject;
	private Object			m_pSplashEffectObject;

	//상태
	private ushort			m_wStatus;
	private bool			m_flagTug;
	private bool			m_flagDie;
	private bool			m_flagCatch;
	private bool			m_flagFailJump;
	private bool			m_flagLanding;
	private bool			m_flagDistanceFail;

	//거리와 힘
	private float			m_fDistance;
	private float			m_fMaxDistance;
	private float			m_fHP;
	private float			m_fMaxHP;
	private float			m_fPower;		//낚싯대 힘 (ATK)
	private float			m_fSpeed;		//릴 속도

	//--------------------------------------[[--[) METHOD (](--]]]-------------------------------------
	void Awake()
	{
		m_pUI = GlobalData.GetUIScene<UIBase>();
		m_pAnimation = gameObject.GetComponent<Animation>();

		//입 더미: the child whose name holds "Mouth", or the fish itself
		m_pMouthDummy = transform;
		foreach (Transform pChild in gameObject.GetComponentsInChildren<Transform>(true))
		{
			if (pChild.name.Contains("Mouth"))
			{
				m_pMouthDummy = pChild;
				break;
			}
		}
	}

	void Update()
	{
		// The fish fights only in the fight phase (3), and no longer once it jumped off or was caught.
		if (m_pFishTemplate == null || m_flagCatch || m_flagFailJump || m_flagLanding || m_flagDistanceFail)
			return;

		if (m_pUI.m_nPhase != 3)
			return;

		float fDeltaTime = Time.deltaTime;

		//스트라이크 보너스
		float fStrikeRate = 1.0f;
		if (m_pUI.m_flagStriking)
		{
			fStrikeRate += STRIKE_RATE[Mathf.Clamp(m_pUI.m_nStrikingCount, 0, 4)];
			if (m_pEventMgr != null && m_pEventMgr.m_fPowerStrike != -1.0f)
				fStrikeRate += m_pEventMgr.m_fPowerStrike;
		}

		if (m_flagTug)
		{
			// Pulling hurts the fish; a tired (dead) fish comes in twice as fast.
			if (!m_flagDie)
			{
				float fDamage = (10.0f + m_fPower * 0.1f) * fStrikeRate;
				// In a match the cast's grade (Cool 100 %, Perfect 200 %) scales the damage.
				if (m_pUI is FightingMultiUI)
					fDamage *= SingleTon.MyChar.m_MultiAddDamage / 100.0f;
				m_fHP -= fDamage * fDeltaTime;

				if (m_pUI.m_flagStriking)
				{
					m_pUILabelDamage.gameObject.SetActive(true);
					m_pUILabelDamage.text = ((int)fDamage).ToString();
				}
				else
				{
					m_pUILabelDamage.gameObject.SetActive(false);
				}

				if (m_fHP <= 0.0f)
				{
					m_fHP = 0.0f;
					m_flagDie = true;
					m_pUILabelDamage.gameObject.SetActive(false);
					//사망 아이콘
					m_pUI.OnCallBackResult(1202, null);
				}
			}

			// The reel's speed adds a hundredth of itself: speed 100 reels twice as fast.
			m_fDistance -= (m_flagDie ? DIE_REEL_SPEED : REEL_SPEED) * (1.0f + m_fSpeed * 0.01f) * fStrikeRate * fDeltaTime;
		}
		else
		{
			m_pUILabelDamage.gameObject.SetActive(false);

			// Slack line: a living fish runs, and rarer fish run faster.
			if (!m_flagDie)
				m_fDistance += (0.5f + 0.25f * m_pFishTemplate.m_bRarity) * fDeltaTime;
		}

		//위치: the fish stays on its line towards the boat, at the fight distance
		Vector3 vDirection = new Vector3(transform.position.x, 0.0f, transform.position.z);
		if (vDirection.magnitude > 0.0f)
			vDirection.Normalize();
		else
			vDirection = Vector3.forward;

		transform.position = new Vector3(vDirection.x * m_fDistance, WATER_HEIGHT, vDirection.z * m_fDistance);

		if (m_flagTug)
			ChangeStatus((ushort)FISH_STATUS.Look_At);
		else
			transform.LookAt(new Vector3(vDirection.x * (m_fDistance + 1.0f), WATER_HEIGHT, vDirection.z * (m_fDistance + 1.0f)));

		UpdateFishUI();

		//랜딩
		if (m_fDistance <= LANDING_DISTANCE)
		{
			m_flagLanding = true;
			m_pUI.OnCallBackResult(1100, null);
		}
		//줄이 다 풀림
		else if (m_fDistance >= m_fMaxDistance)
		{
			m_flagDistanceFail = true;
			m_pUI.DistanceFail();
		}
	}

	//거리, 체력, 위험 표시
	void UpdateFishUI()
	{
		if (SingleTon.MyChar.m_flagUSAUnit)
			m_pUILabelDistance.text = (m_fDistance * 1.093613f).ToString("0.0") + "yd";
		else
			m_pUILabelDistance.text = m_fDistance.ToString("0.0") + "m";

		m_pUISpriteHP.fillAmount = m_fHP / m_fMaxHP;

		bool flagDanger = m_fDistance >= m_fMaxDistance * DANGER_RATE;
		m_pDanger.SetActive(flagDanger);
		m_pDangerEffect.SetActive(flagDanger);
		m_pUILabelDistance.color = flagDanger ? Color.red : Color.white;
	}

	//템플릿
	public void SetFishTemplate(FishTemplate pFishTemplate)
	{
		m_pFishTemplate = pFishTemplate;

		// Strength grows with the size (m_fLength is in 1/100 cm: a tenth of the centimetres) and the rarity.
		m_fMaxHP = m_pFishTemplate.m_fLength / 1000.0f * m_pFishTemplate.m_bRarity;
		if (m_fMaxHP < 1.0f)
			m_fMaxHP = 1.0f;
		m_fHP = m_fMaxHP;

		m_fDistance = new Vector3(transform.position.x, 0.0f, transform.position.z).magnitude;

		// The line lets out as far as the equipped line reaches, the same sum the fighting screen shows;
		// the rod's power and the reel's speed are summed the same way.
		MyObject pMyChar = SingleTon.MyChar;
		m_fMaxDistance = pMyChar.GetLineTemplate().m_wData[3] + pMyChar.m_wULine + GlobalData.g_AquaSlotTemplateMgr.m_AquaBuff[3] + pMyChar.m_wTreasureBuff[(int)eTreasure.Line] * 50 + pMyChar.m_LineUpCounter * 1.0f;
		m_fPower = pMyChar.m_wItemData[0] + GlobalData.g_AquaSlotTemplateMgr.m_AquaBuff[1] + pMyChar.m_wTreasureBuff[(int)eTreasure.Rod] * 50;
		m_fSpeed = pMyChar.m_wItemData[1] + GlobalData.g_AquaSlotTemplateMgr.m_AquaBuff[2] + pMyChar.m_wTreasureBuff[(int)eTreasure.Reel] * 50;
		if (pMyChar.m_isSpecialBuff && !pMyChar.SecretMode)
		{
			m_fMaxDistance += pMyChar.m_SpecialBuffItem[3];
			m_fPower += pMyChar.m_SpecialBuffItem[0];
			m_fSpeed += pMyChar.m_SpecialBuffItem[1];
		}
	}

	public FishTemplate GetFishTemplate()
	{
		return m_pFishTemplate;
	}

	//UI 연결
	public void SetFishUI(UILabel pUILabelDistance, UISprite pUISpriteIcon, UISprite pUISpriteHP, UILabel pUILabelDamage, GameObject pDanger, GameObject pDangerEffect)
	{
		m_pUILabelDistance = pUILabelDistance;
		m_pUISpriteIcon = pUISpriteIcon;
		m_pUISpriteHP = pUISpriteHP;
		m_pUILabelDamage = pUILabelDamage;
		m_pDanger = pDanger;
		m_pDangerEffect = pDangerEffect;

		m_pUISpriteHP.fillAmount = 1.0f;
		m_pUILabelDamage.gameObject.SetActive(false);
	}

	//이펙트 연결
	public void SetFishEffect(GameObject pMoveEffect, Object pJumpEffectObject, Object pSplashEffectObject)
	{
		m_pMoveEffect = pMoveEffect;
		m_pJumpEffectObject = pJumpEffectObject;
		m_pSplashEffectObject = pSplashEffectObject;
	}

	public void SetEventMgr(EventMgr pEventMgr)
	{
		m_pEventMgr = pEventMgr;
	}

	public Transform GetMouthDummy()
	{
		return m_pMouthDummy;
	}

	//상태 변경
	public void ChangeStatus(ushort wStatus)
	{
		m_wStatus = wStatus;

		//낚시꾼 바라보기 (the boat is at the origin)
		if (m_wStatus == (ushort)FISH_STATUS.Look_At)
		{
			transform.LookAt(new Vector3(0.0f, transform.position.y, 0.0f));
		}
	}

	//당기는 중인지
	public void TugStatus(bool flagTug)
	{
		m_flagTug = flagTug;
	}

	//몸부림 (the caught fish thrashes when tapped)
	public void PlayStruggle()
	{
		if (!m_pAnimation.IsPlaying("f_fightingjump"))
			m_pAnimation.Play("f_fightingjump");
	}

	//실패 점프: the fish jumps twice and gets away
	public void FishFailJump()
	{
		m_flagFailJump = true;
		m_pUILabelDamage.gameObject.SetActive(false);

		m_pAnimation.Play("f_fightingjump");
		m_pAnimation.PlayQueued("f_fightingjump");
		PlayJumpEffect();
	}

	//힘이 다 빠졌는지
	public bool FishDie()
	{
		return m_flagDie;
	}

	//잡힘: the fish leaves the water and is held before the landing camera until the screen frees it
	public void CatchFish()
	{
		m_flagCatch = true;

		if (m_pMoveEffect != null)
			Destroy(m_pMoveEffect);

		m_pDanger.SetActive(false);
		m_pDangerEffect.SetActive(false);
		m_pUILabelDamage.gameObject.SetActive(false);

		transform.parent = Camera.main.transform;
		transform.localPosition = new Vector3(0.0f, -0.15f, 1.2f);
		transform.localEulerAngles = new Vector3(0.0f, 135.0f, 0.0f);

		PlayStruggle();
	}

	//점프 이펙트 (a jump ring and a splash on the water where the fish is)
	public void PlayJumpEffect()
	{
		Vector3 vPos = new Vector3(transform.position.x, WATER_HEIGHT, transform.position.z);

		if (m_pJumpEffectObject != null)
		{
			GameObject pJump = (GameObject)Instantiate(m_pJumpEffectObject);
			pJump.transform.position = vPos;
		}

		if (m_pSplashEffectObject != null)
		{
			GameObject pSplash = (GameObject)Instantiate(m_pSplashEffectObject);
			pSplash.transform.position = vPos;
		}
	}
}
