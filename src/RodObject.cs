/*
 * Drives a fishing rod's animation, lure cast and fishing line from calls made by the game's UI
 * and fight logic. ChangeAnimation is the state switch: casting schedules OnCallBackResult, which
 * spawns the lure, and Setting computes a ballistic arc that Update advances through OnFly each
 * frame. When the lure lands, OnFly hands control back to the UI through timed callbacks. SetTug,
 * CatchLure, SetLandingLine and Reset then move the line between the ready lure, the thrown lure
 * and a fish mouth. Reset must run before another cast, because it zeroes the flight timer and
 * restores the ready lure.
 */
using UnityEngine;

public class RodObject : MonoBehaviour
{
    private UIBase m_pUI;
    private Animation m_pAnimation;
    /// <summary>
    /// Last value passed to ChangeAnimation; Update and OnCallBackResult read it to decide what to
    /// update or play.
    /// </summary>
    private int m_nAniNum; // 애니메이션 번호
    public Transform m_pLureDummy; // 가짜더미
    public Transform m_pReadyLureDummy;
    public GameObject m_pReadyLure; // 루어

    private GameObject m_pLure; // 루어
    private GameObject m_pEffect; // 루어 Effect

    private Vector3 m_vStartPos; // 시작 위치
    private Vector3 m_vEndPos; // 끝 위치
    private Vector3 m_vPos; // 이동할 위치
    private float m_fSpeedX; // 초기 속도
    private float m_fSpeedY;
    private float m_fSpeedZ;
    private float m_fGravity; // 중력 
    private float m_fEndTime; // 최대 이동시간
    private float m_fHeight; // 높이
    private float m_fEndHeight; // 끝 높이
    private float m_fTime; // 누적 시간
    private float m_fMaxHeight = 4f; // 최대 높이
    private float m_fMaxTime = 0.73f; // 최대 시간

    private float m_fPlusGravity; // 중력
    private bool m_flagFly; // 날림
    private bool m_flagDrawLine; // 날림2
    private bool m_flagFight; // 파이팅중일때 체크

    private FishLineMgr m_pLineMgr;

    public GameObject m_pReel; // 릴
    private Animation m_pReelAnimation;

    private bool m_flagTug;   // 낚시대 당기고 있는지
    /// <summary>
    /// Sampled every frame from d_bite_tug so that case 6 can play the clip backwards from wherever
    /// the pull stopped.
    /// </summary>
    private float m_fTugAniTime;  // tug 타임리버스 시간 담기
    private float m_fTugTime; // tug 재생시간
    private bool m_flagFirstTug = true;

    private bool m_flagShakeCheck; // 낚을때 회수 체크

    private LineRenderer m_pLandingLine; // landing 라인
    private bool m_flagLanding;
    private Transform m_pMouthDummy;

    // 랜딩 이팩트
    private Object m_pPlopEffect;

    // 텍스쳐
    public Material m_pRodMaterial;
    public Material m_pReelMaterial;
    public Material m_pLureMaterial;

    // Use this for initialization
    void Start()
    {
        m_pUI = GlobalData.GetUIScene<UIBase>();
        m_pAnimation = gameObject.GetComponent<Animation>();
        m_pAnimation["d_idle"].speed = 0.2f;
        m_pAnimation.Play("d_idle");
        m_pReelAnimation = m_pReel.GetComponent<Animation>();
        m_pReelAnimation.Stop();

        m_pLineMgr = new FishLineMgr(m_pLureDummy.gameObject, m_pReadyLure, 0, 3);
        // Needs a scene object named LandingLine with a LineRenderer; it stays hidden until
        // SetLandingLine runs.
        m_pLandingLine = GameObject.Find("LandingLine").GetComponent<LineRenderer>();
        m_pLandingLine.enabled = false;

        SetMaterialTexture();
    }

    // Update is called once per frame
    void Update()
    {
        if (m_flagFly)
        {
            OnFly(Time.deltaTime);
        }

        if (m_nAniNum == 0)
        {
            // Scaling deltaTime by 60 makes one unit equal one frame at 60 fps. If the line is
            // also being drawn, it gets updated twice in the same frame.
            m_pLineMgr.OnUpdate(Time.deltaTime * 60f);
        }

        if (m_flagDrawLine)
        {
            if (m_flagFight)
            {
                m_pLineMgr.OnUpdate(Time.deltaTime * 60f);
            }
            else
            {
                // Outside a fight the line advances at 0.0005 of the fighting rate.
                m_pLineMgr.OnUpdate(Time.deltaTime * 60f * 0.0005f);
            }
        }

        if(m_flagLanding)
        {
            m_pLandingLine.SetPosition(1, m_pMouthDummy.position);
        }

        m_fTugAniTime = m_pAnimation["d_bite_tug"].time;

        // tug flag가 on이고 phase가 3이고 shakeFlag가 false이고
        if(m_pUI.m_nPhase == 3 && !m_flagShakeCheck && m_flagTug)
        {
            m_fTugTime += Time.deltaTime;

            // Holding the tug for 1.7 s in phase 3 triggers the shake once; m_flagShakeCheck
            // blocks repeats until SetTug(false) clears it.
            if (m_fTugTime >= 1.7f)
            {
                m_flagShakeCheck = true;
                ChangeAnimation(5);
            }
        }
    }

    // 애니메이션 변경
    public void ChangeAnimation(int nAniNum)
    {
        m_nAniNum = nAniNum;

        switch (nAniNum)
        {
            case 0: // 제자리
                m_flagFight = false;
                m_pAnimation["d_idle"].speed = 0.2f;
                m_pAnimation.Play("d_idle");
                break;

            case 1: // 캐스팅
                Destroy(m_pLineMgr.GetFishLineObjectMgrGameObject());
                m_pAnimation.Play("d_casting");
                // After 0.3 s of the cast animation, this schedules callback value 1, which
                // OnCallBackResult handles by launching the lure.
                GlobalData.CreateTimeSchedule(1, null, OnCallBackResult, 0.3f, "TimeScheduleDelegate");
                break;

            case 2: // 제자리에서 시간이 지나서 물결
                m_flagFight = true;
                m_pAnimation["d_bite"].speed = 0.7f;
                // d_bite plays only because m_nAniNum was set to 2 just above.
                OnCallBackResult(0, null);
                break;

            case 3: // 파이팅
                m_pReelAnimation.Play();
                m_pAnimation["d_bite_tug"].speed = 1f;
                m_pAnimation.Play("d_bite_tug");
                m_pAnimation.PlayQueued("d_tug");
                break;

            case 4: // 당기기
                m_pReelAnimation.Play();
                m_pAnimation["d_bite_tug"].speed = 1f;
                m_pAnimation.Play("d_bite_tug");
                m_pAnimation.PlayQueued("d_tug");
                break;

            case 5: // 흔들기 
                GlobalData.OnFXSoundPlay(19, m_pUI.gameObject, 1f);
                m_pAnimation.CrossFade("d_shake", 0.3f);
                break;

            case 6: // 당기기 끄기 streeing
                m_pReelAnimation.Stop();
                m_pAnimation["d_bite_tug"].speed = -1f;

                // A zero time means the clip would have nothing to rewind through, so reversal
                // starts from the clip's end and plays it fully backwards.
                if(m_fTugAniTime == 0)
                {
                    m_fTugAniTime = m_pAnimation["d_bite_tug"].length;
                }

                m_pAnimation["d_bite_tug"].time = m_fTugAniTime; // 타임리버스
                m_pAnimation.Play("d_bite_tug");
                break;

        }
    }

    // 콜백 결과 넘겨 받기
    private void OnCallBackResult(int nValue, Object pObject)
    {
        switch (nValue)
        {
            case 0: // 파이팅
                if (m_nAniNum == 2)
                {
                    m_pAnimation.Play("d_bite");
                }
                break;

            case 1: // 릴 캐스팅 시 루어 날라가기
                // 가짜루어 끄기
                m_pReadyLure.SetActive(false);

                // 루어 생성
                m_pLure = (GameObject)Instantiate(Resources.Load("Prefabs/L00A"));

                // 루어 이펙트
                if(SingleTon.MyChar.m_wLureEffect)
                {
                    m_pEffect = (GameObject)Instantiate(Resources.Load("Effect/Prefabs/Lure_effect_fighting_temp"));
                    m_pEffect.transform.SetParent(m_pLure.transform);
                }
                

                //루어의 위치를 손님 루어 더미 위치에
                m_pLure.transform.position = m_pLureDummy.position;

                // The end point's y of -0.5 matches the landing test in OnFly.
                m_vStartPos = m_pLureDummy.position;
                m_vEndPos = new Vector3(-0.2f, -0.5f, 10f);
                Setting();

                // Rebinds the line from the rod dummy to the flying lure instead of the hidden
                // ready lure.
                m_pLineMgr = new FishLineMgr(m_pLureDummy.gameObject, m_pLure, 1, 3);

                // 루어 날라가기
                m_flagDrawLine = true;
                m_flagFly = true;

                GlobalData.OnFXSoundPlay(31, m_pUI.gameObject, 1f);

                break;

        }
    }

    // 필수 정보 셋팅
    public void Setting()
    {
        // Fits a parabola whose apex sits at m_fMaxHeight and is reached at m_fMaxTime. Gravity
        // and vertical speed come from the apex height h: g = 2h/T² and vy = √(2gh), which equals
        // 2h/T.
        m_fEndHeight = m_vEndPos.y - m_vStartPos.y;
        m_fHeight = m_fMaxHeight - m_vStartPos.y;
        m_fGravity = 2 * m_fHeight / (m_fMaxTime * m_fMaxTime);
        m_fSpeedY = Mathf.Sqrt(2 * m_fGravity * m_fHeight);
        float a = m_fGravity;
        float b = -2 * m_fSpeedY;
        float c = 2 * m_fEndHeight;
        // Solves start y + vy·t − g·t²/2 = end y, scaled by 2, taking the larger root so the hit
        // is on the way down. For a start y of 0: h = 4, g ≈ 15.01 and vy ≈ 10.96, which gives c =
        // −1 and t ≈ (21.92 + 23.25) / 30.02 ≈ 1.51 s.
        m_fEndTime = ((-b) + (Mathf.Sqrt((b * b) - (4f * a * c)))) / (2f * a);
        // Horizontal speeds are constant, so x and z reach the end point exactly at m_fEndTime.
        m_fSpeedX = -(m_vStartPos.x - m_vEndPos.x) / m_fEndTime;
        m_fSpeedZ = -(m_vStartPos.z - m_vEndPos.z) / m_fEndTime;
    }

    // 날라감
    public void OnFly(float fTime)
    {
        // The lure has landed once it falls to the target height. Flight then stops, and no
        // further position updates happen.
        if((m_pLure.transform.position.y) <= -0.5f)
        {
            m_flagFly = false;

            // 랜딩 이펙트
            GameObject pPlop = (GameObject)Instantiate(m_pPlopEffect);
            // The splash is placed 0.5 above the lure and 2 units nearer on z.
            pPlop.transform.position = new Vector3(m_pLure.transform.position.x, m_pLure.transform.position.y + 0.5f, m_pLure.transform.position.z -2);

            GlobalData.OnFXSoundPlay(11, m_pUI.gameObject, 1f);

            // 알파
            GlobalData.CreateTimeSchedule(600, null, new OnCallBack(m_pUI.OnCallBackResult), 0.4f, "TimeScheduleDelegate");
            // 백씬
            GlobalData.CreateTimeSchedule(501, null, new OnCallBack(m_pUI.OnCallBackResult), 1f, "TimeScheduleDelegate");
        }
        else
        {
            // m_fTime keeps accumulating across casts until Reset zeroes it.
            m_fTime += fTime;

            // x, z
            m_vPos.x = m_vStartPos.x + (m_fSpeedX * m_fTime);
            // Standard projectile height: y = y0 + vy·t − g·t²/2.
            m_vPos.y = m_vStartPos.y + (m_fSpeedY * m_fTime) - ((0.5f * m_fGravity) * (m_fTime * m_fTime));
            m_vPos.z = m_vStartPos.z + (m_fSpeedZ * m_fTime);

            m_pLure.transform.position = m_vPos;
        }
    }

    // 날라가는 중
    public bool GetIsFly()
    {
        return m_flagFly;
    }

    // 루어 위치
    public Vector3 GetLurePos()
    {
        return m_pLure.transform.position;
    }

    // 문 물기
    public void CatchLure(Transform MouthDummy)
    {
        // Once a fish bites, the line runs from the rod dummy to the fish's mouth, and the thrown
        // lure is removed.
        m_pLineMgr.SetUp(m_pLureDummy.gameObject, MouthDummy.gameObject, 2, 3);
        Destroy(m_pLure);
    }

    // 캐스팅 준비
    public void CastingLure()
    {
        m_pLineMgr.SetUp(m_pLureDummy.gameObject, m_pReadyLure, 1, 3);
    }

    public void Reset()
    {
        // Returns the rod to its pre-cast state: the reel stops, the flight and line-drawing stop,
        // the line goes back to the ready lure, and the landing line is hidden.
        m_pReelAnimation.Stop();
        // 변수 초기화
        m_fTime = 0;
        m_flagFly = false;
        m_flagDrawLine = false;

        // 라인 초기화
        Destroy(m_pLineMgr.GetFishLineObjectMgrGameObject());
        m_pLineMgr = new FishLineMgr(m_pLureDummy.gameObject, m_pReadyLure, 0, 3);

        m_pReadyLure.SetActive(true);

        m_pLandingLine.enabled = false;
        m_flagLanding = false;
    }

    // Tug
    public void SetTug(bool flagTug)
    {
        // Pressing starts the pull animation. Releasing clears the shake timer and plays the pull
        // in reverse.
        m_flagTug = flagTug;

        if(m_flagTug)
        {
            ChangeAnimation(4);
        }
        else
        {
            m_flagShakeCheck = false;
            m_fTugTime = 0;
            ChangeAnimation(6);
        }
    }

    // 라인 종료
    public void DestroyLine()
    {
        Destroy(m_pLineMgr.GetFishLineObjectMgrGameObject());
    }

    // 흔들리는 액션 중인지
    public bool IsRodShake()
    {
        return m_pAnimation.IsPlaying("d_shake");
    }

    // 랜딩
    public void SetLandingLine(Transform MouthDummy)
    {
        // Update keeps the end point on the mouth while m_flagLanding is set. The start point is
        // fixed at the renderer's own position.
        m_pLandingLine.enabled = true;
        m_pMouthDummy = MouthDummy;
        m_flagLanding = true;

        // 재질 변경
        m_pLandingLine.material = Resources.Load("Item/FishLine") as Material;

        // 색 변경 (그라데이션)
        m_pLandingLine.SetColors(Color.white, new Color(0.4f, 1f, 1f));

        // 시작과 끝 위치
        m_pLandingLine.SetPosition(0, m_pLandingLine.transform.position);
        m_pLandingLine.SetPosition(1, m_pMouthDummy.position);

        // 레이어 변경
        m_pLandingLine.gameObject.layer = LayerMask.NameToLayer("UI");
    }

    // 이펙트 담기
    public void SetEffect(Object pPlopEffect)
    {
        m_pPlopEffect = pPlopEffect;
    }

    private void SetMaterialTexture()
    {
        // rod
        ItemTemplate pTempalet = GlobalData.g_ItemTemplateMgr.GetTemplate(SingleTon.MyChar.m_wRod);
        m_pRodMaterial.mainTexture = Resources.Load("Item/Texture/" + pTempalet.m_szItemTexturePath) as Texture;

        // reel
        pTempalet = GlobalData.g_ItemTemplateMgr.GetTemplate(SingleTon.MyChar.m_wReel);
        m_pReelMaterial.mainTexture = Resources.Load("Item/Texture/" + pTempalet.m_szItemTexturePath) as Texture;

        // lure
        pTempalet = GlobalData.g_ItemTemplateMgr.GetTemplate(SingleTon.MyChar.m_wLure);
        m_pLureMaterial.mainTexture = Resources.Load("Item/Texture/" + pTempalet.m_szItemTexturePath) as Texture;
    }
}
