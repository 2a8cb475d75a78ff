using System;
using System.Collections.Generic;
using UnityEngine;

public partial class FightingUI : UIBase
{
    #region Constants
    // 하늘: 0 낮, 1 노을, 2 저녁, 3 밤 (the night brings the map light, and the aurora on map 4)
    private const int SKY_COUNT = 4;
    private const float SKY_CHANGE_TIME = 3.0f;
    // 하늘별 맵 색
    private static readonly Color[] SKY_MAP_COLOR = { Color.white, new Color(1.0f, 0.85f, 0.75f), new Color(0.75f, 0.75f, 0.9f), new Color(0.45f, 0.45f, 0.65f) };

    // 시험 장비 (the champion set InfiniteFishHook also lends)
    private const ushort SHIYONG_ROD = 1026;
    private const ushort SHIYONG_REEL = 2026;
    private const ushort SHIYONG_LURE = 3026;
    private const ushort SHIYONG_LINE = 4026;

    // 비밀어장: fish to catch before it opens, and how long it stays open (seconds)
    private const int SECRET_OPEN_COUNT = 21;
    private const int SECRET_OPEN_TIME = 600;

    // 광고 배 쿨타임 (초)
    private const int AD_BOAT_TIME = 1800;

    // 메세지 (Data/Message)
    private const ushort MSG_PACKAGE_BUY = 81;
    private const ushort MSG_PURCHASE_FAIL = 82;
    private const ushort MSG_GET_NEEDLE = 83;
    private const ushort MSG_GET_MULTI_MONEY = 84;
    private const ushort MSG_GET_TREASURE = 85;
    private const ushort MSG_UPGRADE = 86;
    private const ushort MSG_SECRET_CLOSED = 87;
    #endregion

    //--------------------------------[[--[) START (](--]]]---------------------------------
    /// <summary>
    /// Awake has found the widgets; Start loads the map, sky, boat, rod and music, then shows the
    /// screen as ResetFight does after a fight, ending with the camera intro and value 100.
    /// </summary>
    protected override void Start()
    {
        base.Start();

        //리소스 로드
        OnLoadResource();

        //적용
        OnLoadSetUp();
    }

    /// <summary>
    /// Per-frame work Update leaves out: the landing result's tap delay and the secret ground timer.
    /// </summary>
    void LateUpdate()
    {
        if (m_nPhase == 5)
        {
            m_fLandingResultTouchTime += Time.deltaTime;
        }

        UpdateSecretTime();
    }

    // 하늘: one sky object per time of day; only the first (day) is shown. Fishing_multi loads its own the same way.
    public static GameObject[] LoadSky(out UnityEngine.Object[] pSkyObject, out Material[] pSkyMaterial)
    {
        GameObject[] pSky = new GameObject[SKY_COUNT];
        pSkyObject = new UnityEngine.Object[SKY_COUNT];
        pSkyMaterial = new Material[SKY_COUNT];
        for (int i = 0; i < SKY_COUNT; ++i)
        {
            pSkyObject[i] = Resources.Load("Sky/Sky_" + (i + 1).ToString("00"));
            pSky[i] = (GameObject)Instantiate(pSkyObject[i]);
            pSkyMaterial[i] = pSky[i].GetComponentInChildren<MeshRenderer>().material;
            pSky[i].SetActive(i == 0);
        }
        return pSky;
    }

    // 맵 조명: the map's night light, loaded under its map (as Update instantiates it); its material
    public static Material LoadMapLight(ushort wMapID, out UnityEngine.Object[] pMapLightObject)
    {
        pMapLightObject = new UnityEngine.Object[MyObject.MAX_MAP];
        pMapLightObject[wMapID - 1] = Resources.Load("Map/Light/MapLight_" + wMapID.ToString("00"));
        return ((GameObject)pMapLightObject[wMapID - 1]).GetComponentInChildren<MeshRenderer>().sharedMaterial;
    }

    void OnLoadResource()
    {
        //맵
        m_pMapObject = Resources.Load("Map/" + GlobalData.g_MapTemplateMgr.GetTemplate(m_wMapID).m_szName);
        m_pMap = (GameObject)Instantiate(m_pMapObject);
        m_pMapMaterial = m_pMap.GetComponentsInChildren<MeshRenderer>();
        m_pMapColor = SKY_MAP_COLOR;

        //하늘
        m_nSkyNum = 0;
        m_nNextSkyNum = 1;
        m_pSky = LoadSky(out m_pSkyObject, out m_pSkyMaterial);

        //맵 조명 (the night light of this map; Update makes it when the night comes)
        m_pMapLightMaterial = LoadMapLight(m_wMapID, out m_pMapLightObject);

        //배
        m_pBoatObject = Resources.Load("Boat/" + m_pMyChar.m_wBoat);
        Instantiate(m_pBoatObject);

        //낚싯대: it stands where ResetFight and the strike put it, and gets the plop for its lure
        m_pRodObject = Resources.Load("Prefabs/Rod");
        GameObject pRod = (GameObject)Instantiate(m_pRodObject);
        m_pRod = pRod.GetComponent<RodObject>();
        m_pRod.transform.localPosition = new Vector3(-0.218f, 0.388f, -0.442f);
        m_pRod.transform.eulerAngles = Vector3.zero;
        m_pRod.SetEffect(m_pWaterPlopEffectObject);
        m_vRodPosition = m_pRod.transform.position;
        m_TweenPositionRod = pRod.GetComponent<TweenPosition>();
        m_TweenPositionRod.enabled = false;

        //배경음 (clip 2 is the fight music)
        m_pBGM = gameObject.AddComponent<AudioSource>();
        m_pBGMClip = new AudioClip[3];
        for (int i = 0; i < m_pBGMClip.Length; ++i)
        {
            m_pBGMClip[i] = Resources.Load("Sound/BGM/BGM_Fishing_" + (i + 1).ToString("00")) as AudioClip;
        }
        m_pBGM.loop = true;
        m_pBGM.volume = m_pMyChar.m_wVolume / 100.0f;

        GlobalData.OnLoopFXAllStop();
        GlobalData.OnLoopFXPlay((int)GlobalData.eLoopSound.Sea);
    }

    void OnLoadSetUp()
    {
        m_nPhase = -1;
        m_nCastingPhase = 0;
        m_fTensionGauge = 0.5f;
        m_pTextureTensionGauge.fillAmount = m_fTensionGauge;

        m_SecretBackBg.SetActive(m_pMyChar.SecretMode);

        //비밀어장 버튼 (the stage timer is hidden outside the ground, so inactive labels are looked up too)
        m_pSecretBtn = GetUIGameObject("Secret_btn");
        m_pSecretOffBtn = GetUIGameObject("Secret_off_btn");
        m_pUILabelSecretBtnTime = m_pSecretBtn.GetComponentInChildren<UILabel>(true);
        m_pUILabelSecretStageTime = m_pSecretStageTime.GetComponentInChildren<UILabel>(true);
        SecretCount_Label = m_pSecretOffBtn.GetComponentInChildren<UILabel>(true);
        SetSecretButton();

        //퀘스트, 버프
        if (!m_pMyChar.SecretMode)
        {
            m_pQuestUI.SetActive(true);
            SetQuestLabel();
        }
        SetLureEffect();
        SetBuffActive(false);

        //크로스 프로모션 (closing it sets the capsule buttons)
        if (m_pMyChar.m_isCrossPromotion && !m_pMyChar.SecretMode)
        {
            m_pMyChar.m_isCrossPromotion = false;
            CrossPromotion_Popup.SetActive(true);
        }
        else
        {
            SetCapsuleUI();
        }

        //최대 거리
        if (m_pMyChar.m_isSpecialBuff && !m_pMyChar.SecretMode)
        {
            if (m_pMyChar.m_flagUSAUnit)
                m_pUILabelMaxDistance.text = (int)(((m_pMyChar.GetLineTemplate().m_wData[3] + SingleTon.MyChar.m_wULine + m_pMyChar.m_SpecialBuffItem[3] + m_pMyChar.m_wTreasureBuff[(int)eTreasure.Line] * 50 + m_pMyChar.m_LineUpCounter * 1.0f + GlobalData.g_AquaSlotTemplateMgr.m_AquaBuff[3]) * 1.093613f)) + "yd";
            else
                m_pUILabelMaxDistance.text = (m_pMyChar.GetLineTemplate().m_wData[3] + SingleTon.MyChar.m_wULine + m_pMyChar.m_SpecialBuffItem[3] + m_pMyChar.m_wTreasureBuff[(int)eTreasure.Line] * 50 + m_pMyChar.m_LineUpCounter * 1.0f + GlobalData.g_AquaSlotTemplateMgr.m_AquaBuff[3]).ToString() + "m";
        }
        else
        {
            if (m_pMyChar.m_flagUSAUnit)
                m_pUILabelMaxDistance.text = (int)(((m_pMyChar.GetLineTemplate().m_wData[3] + SingleTon.MyChar.m_wULine + GlobalData.g_AquaSlotTemplateMgr.m_AquaBuff[3] + m_pMyChar.m_wTreasureBuff[(int)eTreasure.Line] * 50 + m_pMyChar.m_LineUpCounter * 1.0f) * 1.093613f)) + "yd";
            else
                m_pUILabelMaxDistance.text = (m_pMyChar.GetLineTemplate().m_wData[3] + SingleTon.MyChar.m_wULine + GlobalData.g_AquaSlotTemplateMgr.m_AquaBuff[3] + m_pMyChar.m_wTreasureBuff[(int)eTreasure.Line] * 50 + m_pMyChar.m_LineUpCounter * 1.0f).ToString() + "m";
        }

        //챌린지
        if (m_pMyChar.m_flagChallenge && !m_pMyChar.SecretMode)
        {
            m_pChallengeTime.SetActive(true);
            m_pUILabelChallengeCount.text = "x" + m_pMyChar.m_wChallengeCount;
            m_pUILabelChallengeCoin.text = Mathf.FloorToInt(Mathf.Pow(2.0f, m_pMyChar.m_wChallengeCount) * 100.0f).ToString();
            m_pUILabelChallengeHook.text = m_pMyChar.m_wChallengeCount.ToString();
            m_fChallengeTime = 300.0f;
        }

        //시험 장비 끝: the trial catch was made before this scene was loaded again
        if (PlayerPrefs.GetInt("IsShiyong") == 1 && IsEndOfShiyong)
        {
            m_ProbationEnd.SetActive(true);
        }

        //원찬스 업그레이드
        OpenOneChancePopup();

        if (m_pMyChar.SecretMode)
        {
            canOut = true;
        }

        //비밀어장 종료 안내 (the ground's time sent the player back here)
        if (m_pMyChar.timeCheckMessage)
        {
            m_pMyChar.timeCheckMessage = false;
            m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(MSG_SECRET_CLOSED);
            uiBasePopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], false, 0);
        }

        //레벨업
        if (m_pMyChar.m_flagLevelUp)
        {
            m_wTutorialPhase = (ushort)TUTORIAL_PHASE.TUTORIAL_LEVEL_UP;
            OnTutorial(true, 17);
            m_pMyChar.m_flagLevelUp = false;
        }

        //카메라 연출 (as ResetFight: 100 after the "Start" clip, or at once)
        if (m_pMyChar.m_flagFightingCameraAni)
        {
            m_pUITemplate = GlobalData.g_UITemplateMgr.GetTemplate((ushort)MapSelectUI.m_MapNameDescIndex[m_wMapID - 1]);
            m_pUILabelMapName.text = m_pUITemplate.m_szDesc[m_pMyChar.m_wLanguage];
            m_pMapName.SetActive(true);
            m_pCameraAni.Play("Start");
            GlobalData.CreateTimeSchedule(100, null, OnCallBackResult, 1.7f, "TimeScheduleDelegate");
        }
        else
        {
            m_pCameraAni.transform.position = new Vector3(0.18f, 1.338719f, -1.747939f);
            m_pCameraAni.transform.eulerAngles = new Vector3(10.09776f, -3.951019f, 0.0f);
            OnCallBackResult(100);
        }
    }

    private void SetupNGuiMain()
    {
        if (m_pUIGameObject != null)
        {
            var pNGuiMain = m_pUIGameObject.GetComponent<NGuiMain>();

            if (pNGuiMain == null)
            {
                pNGuiMain = m_pUIGameObject.AddComponent<NGuiMain>();
            }

            pNGuiMain.SetUpCallBack(1, new OnCallBack(OnCallBackResult));
        }
    }

    // 원찬스 팝업 찾기 (the widgets are named after their fields)
    public void OneChanceInit()
    {
        OneChancePopup = GetUIGameObject("OneChancePopup");
        OneChanceLimiteCount = GetUIGameObject("OneChanceLimiteCount").GetComponent<UILabel>();
        OneChanceSubTitle = GetUIGameObject("OneChanceSubTitle").GetComponent<UILabel>();
        OneChanceNowRod = GetUIGameObject("OneChanceNowRod").GetComponent<UILabel>();
        OneChanceNowReel = GetUIGameObject("OneChanceNowReel").GetComponent<UILabel>();
        OneChanceNowLure = GetUIGameObject("OneChanceNowLure").GetComponent<UILabel>();
        OneChanceNowLine = GetUIGameObject("OneChanceNowLine").GetComponent<UILabel>();
        OneChanceUpgradeRod = GetUIGameObject("OneChanceUpgradeRod").GetComponent<UILabel>();
        OneChanceUpgradeReel = GetUIGameObject("OneChanceUpgradeReel").GetComponent<UILabel>();
        OneChanceUpgradeLure = GetUIGameObject("OneChanceUpgradeLure").GetComponent<UILabel>();
        OneChanceUpgradeLine = GetUIGameObject("OneChanceUpgradeLine").GetComponent<UILabel>();
        OneChanceUpgradeRodGap = GetUIGameObject("OneChanceUpgradeRodGap").GetComponent<UILabel>();
        OneChanceUpgradeReelGap = GetUIGameObject("OneChanceUpgradeReelGap").GetComponent<UILabel>();
        OneChanceUpgradeLureGap = GetUIGameObject("OneChanceUpgradeLureGap").GetComponent<UILabel>();
        OneChanceUpgradeLineGap = GetUIGameObject("OneChanceUpgradeLineGap").GetComponent<UILabel>();
        OneChanceTotalPrice = GetUIGameObject("OneChanceTotalPrice").GetComponent<UILabel>();
        OneChanceSalePrice = GetUIGameObject("OneChanceSalePrice").GetComponent<UILabel>();

        OneChancePopup.SetActive(false);
    }

    // 애니메이터 찾기 (ranking text, and the capsule buff buttons that play while their buff is on)
    public void AnimatorInit()
    {
        TextAnimator = m_pUILabelRankingPoint.GetComponent<Animator>();
        Xpbuffani = GetUIGameObject("xp_buff").GetComponent<Animator>();
        coinbuffani = GetUIGameObject("coin_buff").GetComponent<Animator>();
        stkbuffani = GetUIGameObject("stk_buff").GetComponent<Animator>();

        TextAnimator.enabled = false;
    }

    // 지급 팝업 찾기
    public void GivePopupInit()
    {
        GiveItemPopup = GetUIGameObject("GiveItemPopup");
        GiveItem_ItemImg = GetUIGameObject("GiveItem_ItemImg").GetComponent<UISprite>();
        GiveItem_Label = GetUIGameObject("GiveItem_Label").GetComponent<UILabel>();
        GiveItemItemName_Label = GetUIGameObject("GiveItemItemName_Label").GetComponent<UILabel>();

        GiveItemPopup.SetActive(false);
    }

    public void CloseGivePopup()
    {
        GiveItemPopup.SetActive(false);
    }

    // 멀티 버튼: locked below level 5, hidden in the secret ground
    public void SetMultiBtn()
    {
        if (MultiBtnBg == null)
        {
            MultiBtnBg = MultiBtn.GetComponent<UISprite>();
            MultiBtnIcon = GetUIGameObject("MultiBtnIcon").GetComponent<UISprite>();
            MultiBtnLockIcon = GetUIGameObject("MultiBtnLockIcon").GetComponent<UISprite>();
        }

        bool flagOpen = m_pMyChar.m_wLevel >= 5;

        MultiBtnLockIcon.gameObject.SetActive(!flagOpen);
        MultiBtnBg.color = flagOpen ? Color.white : Color.gray;
        MultiBtnIcon.color = flagOpen ? Color.white : Color.gray;

        MultiBtn.SetActive(!m_pMyChar.SecretMode);
    }

    //--------------------------------[[--[) CALLBACK (](--]]]---------------------------------
    /// <summary>
    /// For the one-argument calls: UIBase's OnCallBackResult has no default for the object.
    /// </summary>
    public void OnCallBackResult(int nValue)
    {
        OnCallBackResult(nValue, null);
    }

    /// <summary>
    /// The fight's timed and sent values: 100 ready to cast, 10/11 Perfect/Cool, 2 cast done,
    /// 0 bite, FishingUI_MENU (after the "CastDrug" clip) the fight, 1002-1007 and 1200-1202 the
    /// events and the fish icon, 1100-1105 the landing leading to LandingResult, 101/102 the fail
    /// panel after Fail/CastingFail, 500-505 and 512 the tutorial and book reward, 2001-2003 the
    /// consecutive-catch rewards. Every value also reaches the base handler.
    /// </summary>
    public override void OnCallBackResult(int nValue, UnityEngine.Object pObject)
    {
        switch (nValue)
        {
            //튜토리얼
            case 500:
                if (!m_pMyChar.m_flagTutorial)
                {
                    m_wTutorialTextID = 1;
                    m_wTutorialPhase = 1;
                    OnTutorial(true, m_wTutorialTextID);
                }
                break;
            case 501:
                if (!m_pMyChar.m_flagTutorial)
                {
                    m_wTutorialTextID = 3 + 1;
                    m_wTutorialPhase = 2;
                    OnTutorial(true, m_wTutorialTextID);
                }
                break;
            case 502:
                if (!m_pMyChar.m_flagTutorial)
                {
                    Vibration.Cancel();
                    m_wTutorialTextID = 4 + 1;
                    m_wTutorialPhase = 3;
                    OnTutorial(true, m_wTutorialTextID);
                }
                break;
            case 503:
                if (!m_pMyChar.m_flagTutorial)
                {
                    Vibration.Cancel();
                    m_wTutorialTextID = 6 + 1;
                    m_wTutorialPhase = 4;
                    OnTutorial(true, m_wTutorialTextID);
                }
                break;
            case 504:
                if (!m_pMyChar.m_flagTutorial)
                {
                    m_wTutorialTextID = 8 + 1;
                    m_wTutorialPhase = 5;
                    OnTutorial(true, m_wTutorialTextID);
                }
                break;
            // Unlike 500 to 504, this runs even when m_flagTutorial is set.
            case 505:
                m_wTutorialTextID = 14 + 1;
                m_wTutorialPhase = 6;
                OnTutorial(true, m_wTutorialTextID);
                break;
            //도감 보상
            case 512:
                m_wTutorialTextID = 21;
                m_wTutorialPhase = 13;
                OnTutorial(true, m_wTutorialTextID);

                m_flagBookReward = false;
                m_pMyChar.m_flagBookReward[m_wMapID - 1] = true;
                m_pMyChar.SaveBookReward(m_wMapID);
                m_pMyChar.m_dwMoney += GlobalData.g_MapTemplateMgr.GetTemplate(m_wMapID).m_dwReward;
                m_pMyChar.SaveMoney();
                SetTopUI();

                m_pBookReward.SetActive(true);
                m_pUILabelBookRewardCoin.text = GlobalData.g_MapTemplateMgr.GetTemplate(m_wMapID).m_dwReward.ToString("#,0");

                //업적
                if (m_wMapID >= 1 && m_wMapID <= 8)
                {
                    Singleton<FHPlatform>.Instance.ReportProgress("ACHIEVEMENT_ID_MAP_" + m_wMapID, 100.0, success => { });
                }
                break;

            //캐스팅 준비
            case 100:
                m_pMapName.SetActive(false);
                // The intro plays once per visit; later rounds start at once.
                m_pMyChar.m_flagFightingCameraAni = false;

                m_nPhase = 0;
                TextAnimator.enabled = false;
                m_pUISpriteReelArrow.gameObject.SetActive(true);
                m_pReel.SetActive(true);
                m_pReel.GetComponent<TweenScale>().ResetToBeginning();
                m_pReel.GetComponent<TweenScale>().PlayForward();

                GlobalData.OnFXSoundPlay((int)GlobalData.eFXSound.HitDrugReel, gameObject, 1);

                OnCallBackResult(500, null);
                break;

            //캐스팅 판정
            case 10:
                Debug.Log("Perfect!!!");
                // Perfect doubles the Cool bonus: +5% length and +20% XP against +2.5% and +10%.
                m_wBigFishRate = 10;
                Vibration.Casting();
                GlobalData.OnFXSoundPlay((int)GlobalData.eFXSound.Perfect, gameObject, 1);
                m_pCastingPerfect.SetActive(true);
                m_pCastingCool.SetActive(false);
                m_pCastingBuff.SetActive(true);
                m_pUILabelCastingBuff.text = "XP +" + (m_wBigFishRate * 2) + "%";
                m_pUILabelCastingBuff2.text = m_pUILabelCastingBuff.text;
                break;
            case 11:
                Debug.Log("Cool!!!");
                m_wBigFishRate = 5;
                Vibration.Casting();
                GlobalData.OnFXSoundPlay((int)GlobalData.eFXSound.Cool, gameObject, 1);
                m_pCastingPerfect.SetActive(false);
                m_pCastingCool.SetActive(true);
                m_pCastingBuff.SetActive(true);
                m_pUILabelCastingBuff.text = "XP +" + (m_wBigFishRate * 2) + "%";
                m_pUILabelCastingBuff2.text = m_pUILabelCastingBuff.text;
                break;

            //캐스팅 끝
            case 2:
                m_pTensionCasting.SetActive(false);
                m_pCastingPin.SetActive(false);
                m_pCastingBar.SetActive(false);
                m_pTensionUI.SetActive(false);
                break;

            //루어 착수 후 알파: the reel stops turning
            case 600:
                ReelSpin(3);
                break;

            //입질
            case 0:
                {
                    Vibration.Bite();
                    m_nPhase = 2;
                    m_fCatchTime = 0.0f;
                    GameObject pFishObject = (GameObject)Instantiate(m_pFishObject);
                    pFishObject.name = m_pFishObject.name;
                    m_pFish = pFishObject.AddComponent<FishObject>();
                    // Half a unit below the lure's horizontal spot, turned 180 degrees about Y.
                    m_pFish.transform.position = new Vector3(m_pRod.GetLurePos().x, -0.5f, m_pRod.GetLurePos().z);
                    m_pFish.transform.eulerAngles = new Vector3(0.0f, 180.0f, 0.0f);
                    m_pRod.CatchLure(m_pFish.GetMouthDummy());

                    GlobalData.OnLoopFXPlay((int)GlobalData.eLoopSound.WaterMove);
                    m_pWaterMoveEffect = Instantiate(m_pWaterMoveEffectObject) as GameObject;
                    m_pWaterMoveEffect.transform.parent = pFishObject.transform;
                    m_pWaterMoveEffect.transform.localPosition = new Vector3(0.0f, 0.0f, 3.0f);

                    m_pMyChar.m_wFishID = m_wFishID;
                    m_pFish.SetFishTemplate(GlobalData.g_FishTemplateMgr.GetTemplate(m_wFishID));
                    m_pFish.SetFishUI(m_pUILabelDistance, m_pUISpriteFishIcon, m_pUISpriteHP, m_pUILabelDamage, m_pDanger, m_pDangerEffect);
                    m_pFish.SetFishEffect(m_pWaterMoveEffect, m_pWaterJumpingEffectObject, m_pWaterSplashEffectObject);

                    m_nRodAniNum = 2;
                    m_pRod.ChangeAnimation(m_nRodAniNum);
                    // A new event manager is made per bite.
                    m_pEventMgr = new EventMgr(this, m_pFish);
                    m_pFish.SetEventMgr(m_pEventMgr);

                    m_pUISpriteReelArrow.gameObject.SetActive(true);
                    m_pCameraAni.Play("Shake_LR");
                    ViewHook(true);
                    // The hurry loop runs until the hook is set (Update stops it) or the bite is missed.
                    GlobalData.OnLoopFXPlay((ushort)SOUND_TYPE.BGM_fish_failed);
                }
                break;

            //파이팅 시작 (after the "CastDrug" clip). A bite missed meanwhile has left phase 2.
            case ENUM_TIMESCHEDULE.FishingUI_MENU:
                if (m_nPhase != 2)
                    break;

                GlobalData.OnLoopFXStop((int)GlobalData.eLoopSound.Sea);
                if (GlobalData.g_flagBGMSound)
                {
                    m_pBGM.clip = m_pBGMClip[2];
                    m_pBGM.loop = true;
                    m_pBGM.volume = m_pMyChar.m_wVolume / 100.0f;
                    m_pBGM.Play();
                }
                m_nPhase = 3;
                m_fFightingTime = 0.0f;
                m_flagStrikingVoice = false;
                m_flagRodShakeSoundCheck = false;

                //이벤트 마크: challenge, boss (rarity 5) or special fish
                {
                    bool flagChallenge = m_pMyChar.m_flagChallenge;
                    bool flagSpecial = m_pMyChar.m_isSpecialFish;
                    bool flagBoss = m_pFish.GetFishTemplate().m_bRarity == 5 && !flagSpecial;
                    m_pEventMark.SetActive(flagChallenge || flagBoss || flagSpecial);
                    m_pEventMarkChallenge.SetActive(flagChallenge);
                    m_pEventMarkBoss.SetActive(flagBoss);
                    m_pEventMarkSpecial.SetActive(flagSpecial);
                }

                // The fight phase must be set before the tutorial step for the fight is shown.
                OnCallBackResult(502, null);
                break;

            //이벤트
            case 1002:
                //스트라이크 버프: the start arrow shows where to push the needle
                m_pStrikeStartArrow.SetActive(true);
                m_pStrikingPoint.SetActive(true);
                break;
            case 1003:
                m_pStrikeStartArrow.SetActive(false);
                m_pStrikingPoint.SetActive(false);
                break;
            case 1004:
                m_pStrikeLight.SetActive(true);
                // The -1 marker (no power strike) tints the light yellow; a power strike leaves it white.
                if (m_pEventMgr.m_fPowerStrike == -1.0f)
                {
                    m_pStrikeLight.GetComponent<UISprite>().color = new Color(1.0f, 0.941176498f, 0.0f, 1.0f);
                }
                else
                {
                    m_pStrikeLight.GetComponent<UISprite>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
                }
                m_pStrikeFishIconScale.enabled = true;
                m_pStrikeFishIconBackImg.SetActive(true);
                ViewStrike(true);
                break;
            case 1005:
                m_pStrikeLight.SetActive(false);
                m_pStrikeFishIconScale.enabled = false;
                m_pStrikeFishIconBackImg.SetActive(false);
                ViewStrike(false);
                break;
            case 1006:
                OnCallBackResult(1201, null);
                break;
            case 1007:
                m_fTensionAfterStopTime = 0.0f;
                m_flagBuffTensionStopEnd = true;
                m_flagTensionStopEnd = true;
                UpdateTensionUIPosEffect((ushort)TENSIONUI_EFFECT.OFF);
                OnCallBackResult(1200, null);
                break;
            case 1200:
                // Once the fish has died, the normal and fever icons no longer replace the death icon.
                if (!m_pFish.FishDie())
                {
                    m_pUISpriteAnimationFishIcon.namePrefix = "IC_fish_normal";
                }
                break;
            case 1201:
                if (!m_pFish.FishDie())
                {
                    m_pUISpriteAnimationFishIcon.namePrefix = "IC_fish_fever";
                }
                break;
            case 1202:
                m_pUISpriteAnimationFishIcon.namePrefix = "IC_fish_death";
                break;

            //랜딩: 1100 -> 1101 (0.45 s) -> 1102 (0.45 s) -> 1103 (0.05 s) -> 1104 (0.01 s) -> 1105
            case 1100:
                Vibration.Success();
                m_pLandingFoamEffect = (GameObject)Instantiate(m_pWaterFoamEffectObject);
                m_pFish.PlayJumpEffect();
                GlobalData.OnLoopFXStop((int)GlobalData.eLoopSound.WaterReel);
                GlobalData.OnLoopFXStop((ushort)SOUND_TYPE.BGM_fish_pulling);
                GlobalData.OnLoopFXStop((ushort)SOUND_TYPE.BGM_fish_battle);
                GlobalData.OnLoopFXStop((ushort)SOUND_TYPE.BGM_fish_action_01);
                GlobalData.OnLoopFXStop((ushort)SOUND_TYPE.BGM_fish_action_02);
                m_pBGM.Stop();
                Vibration.Cancel();
                OnStriking(false);
                ViewStrike(false);
                m_flagStrikingCheck = false;
                m_flagStriking = false;

                //스트라이크 흔들림 정리
                m_TweenPositionRod.enabled = false;
                m_pRod.transform.localPosition = new Vector3(-0.218f, 0.388f, -0.442f);
                if (m_pWaterFoamEffect != null)
                    Destroy(m_pWaterFoamEffect);

                // Phase 4 is landing. The camera stops tracking and is zeroed so the "Landing"
                // animation starts from the origin.
                m_nPhase = 4;
                m_pStrikeBuff.SetActive(false);
                m_pReel.SetActive(false);
                m_pTensionUI.SetActive(false);
                m_pBuffIconGroup.SetActive(false);
                m_pFishIcon.SetActive(false);
                m_pDangerEffect.SetActive(false);
                m_pEventMark.SetActive(false);
                Camera.main.GetComponent<SmoothLookAt>().enabled = false;
                Camera.main.transform.localPosition = Vector3.zero;
                Camera.main.transform.localEulerAngles = Vector3.zero;
                m_pFish.CatchFish();

                GlobalData.OnFXSoundPlay((int)GlobalData.eFXSound.CatchFish, gameObject, 1);
                GlobalData.OnFXSoundPlay((int)GlobalData.eFXSound.WaterOut, gameObject, 1);
                GlobalData.OnLoopFXStop((int)GlobalData.eLoopSound.WaterRandom);
                GlobalData.OnLoopFXStop((int)GlobalData.eLoopSound.WaterMove);

                OnDisplayLandingCamRTT();
                m_pPauseButton.SetActive(false);
                m_pCameraAni.Play("Landing");
                GlobalData.CreateTimeSchedule(1101, null, OnCallBackResult, 0.45f, "TimeScheduleDelegate");
                break;
            case 1101:
                //랜딩 라인: the rod's line follows the fish out of the water
                m_pRod.SetLandingLine(m_pFish.GetMouthDummy());
                GlobalData.CreateTimeSchedule(1102, null, OnCallBackResult, 0.45f, "TimeScheduleDelegate");
                break;
            case 1102:
                // Slow motion, undone in 1104.
                Time.timeScale = 0.05f;
                GlobalData.CreateTimeSchedule(1103, null, OnCallBackResult, 0.05f, "TimeScheduleDelegate");
                break;
            case 1103:
                m_pTweenAlphaCatch.enabled = true;
                m_pTweenAlphaCatch.duration = 0.01f;
                m_pTweenAlphaCatch.PlayForward();
                GlobalData.CreateTimeSchedule(1104, null, OnCallBackResult, 0.01f, "TimeScheduleDelegate");
                break;
            case 1104:
                m_pFish.transform.parent = null;
                OnCallBackResult(1105, null);
                Time.timeScale = 1.0f;
                break;
            case 1105:
                //결과 (also reached from the fail panel's "Get it now")
                if (m_pLandingFoamEffect != null)
                    Destroy(m_pLandingFoamEffect);
                m_pRod.DestroyLine();

                m_nPhase = 5;
                m_fLengthTime = 0.0f;
                m_fLandingResultTouchTime = 0.0f;
                m_fRotValue = 0.0f;
                m_bFlagCheck = false;
                m_pFish.transform.localEulerAngles = new Vector3(0.0f, 135.0f, 0.0f);
                m_pMyChar.m_flagCasting = false;

                m_pLandingUI.SetActive(true);
                TextAnimator.enabled = true;
                GlobalData.OnLoopFXPlay((ushort)SOUND_TYPE.BGM_fish_success);

                LandingResult();
                PlusRarityScore(m_pFish.GetFishTemplate().m_bRarity);

                //비밀어장 열기 (catches outside it count towards opening it)
                if (!m_pMyChar.SecretMode)
                {
                    m_pMyChar.SecretOpenCount++;
                    m_pMyChar.SaveSecretOpenCount();
                    OpenSecretCheck();
                }

                // The trial gear has made its catch: the trial ends when the result closes.
                if (PlayerPrefs.GetInt("IsShiyong") == 1)
                {
                    IsEndOfShiyong = true;
                }
                break;

            //실패 패널 (101 after Fail, 102 after CastingFail)
            case 101:
                // 13: the tension ran too high and the line snapped; 14: the fish got away.
                ShowFailFish((m_flagTensionFail && m_fTensionGauge >= 0.8f) ? (ushort)13 : (ushort)14);
                break;
            case 102:
                ShowFailFish(12);
                break;

            //레벨업 소리: again every 2 s until the level-up reward removes "LevelUpDelegate"
            case 1300:
                GlobalData.OnFXSoundPlay((int)GlobalData.eFXSound.LevelUp, gameObject, 1);
                GlobalData.CreateTimeSchedule(1300, null, OnCallBackResult, 2.0f, "LevelUpDelegate");
                break;

            //연속 낚시 보상: 4 catches hooks, 5 coins, 6 B-coins
            case 2002:
                m_pMyChar.m_wNeedle += 2;
                m_pMyChar.SaveNeedle();
                SetTopUI();
                m_flagContinue = true;
                m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(MSG_GET_NEEDLE);
                uiBasePopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], true, 2, false, false, true);
                break;
            case 2001:
                {
                    int nMoney = m_wMapID * 100;
                    m_pMyChar.m_dwMoney += (uint)nMoney;
                    m_pMyChar.SaveMoney();
                    SetTopUI();
                    m_flagContinue = true;
                    m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(4);
                    uiBasePopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], true, nMoney);
                }
                break;
            case 2003:
                m_pMyChar.m_dwMultiMoney += 5;
                m_pMyChar.SaveMultiMoney();
                SetTopUI();
                m_flagContinue = true;
                m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(MSG_GET_MULTI_MONEY);
                uiBasePopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], true, 5, false, true);
                break;

            //카메라 렌더 텍스쳐 끝
            case 10000:
                if (m_pCameraRTT != null)
                {
                    Camera.main.targetTexture = null;
                    m_pCameraRTT.OnDestroy();
                    m_pCameraRTT = null;
                }
                break;

            default:
                break;
        }

        base.OnCallBackResult(nValue, pObject);
    }

    // 버튼 누름 (the reel button follows the finger only while pressed)
    public override void OnButtonPress(GameObject pGameObject)
    {
        m_flagCheckButtonReel = true;
        base.OnButtonPress(pGameObject);
    }

    public override void OnButtonRelease(GameObject pGameObject)
    {
        m_flagCheckButtonReel = false;
        base.OnButtonRelease(pGameObject);
    }

    // 줄이 다 풀림 (FishObject, when the fish runs past the line's length)
    public override void DistanceFail()
    {
        m_pCameraAni.Play("Normal_failed");
        m_flagTensionFail = false;
        Fail();
    }

    // 랜딩/실패 물 튐: the camera draws through Cam_RTT for a second (10000 ends it)
    public override void OnDisplayLandingCamRTT()
    {
        if (m_pCameraRTT != null)
            return;

        m_pCameraRTT = new Cam_RTT(Camera.main, m_pUICamera.transform.GetChild(0));
        GlobalData.CreateTimeSchedule(10000, null, OnCallBackResult, 1.0f, "TimeScheduleDelegate");
    }

    //--------------------------------[[--[) POPUP (](--]]]---------------------------------
    /// <summary>
    /// The global popup prefab (as UIBase shows it), kept in m_pPopup with m_flagPopup set, so
    /// Update closes it on the next tap. The item flags pick the icon next to the amount: the
    /// capsule flags come with isXPCapsule set, so the coin and strike capsules are tested first.
    /// </summary>
    public override void uiBasePopup(string szMessage, bool flagMoney = false, int nFishMoney = 0, bool isFood = false, bool isMCoin = false, bool isNeedle = false, bool isXPCapsule = false, bool isCoinCapsule = false, bool isStrikingCapsule = false, bool _isTreasure = false)
    {
        if (m_pPopup != null)
        {
            Destroy(m_pPopup);
        }

        m_pPopup = (GameObject)Instantiate(Resources.Load("Prefabs/Panel_GlobalPopup"));
        m_pPopup.transform.parent = m_pUICamera.transform.GetChild(0);
        m_pPopup.transform.localPosition = new Vector3(0, 0, -1000);
        m_pPopup.transform.localScale = Vector3.one;

        m_pPopup.transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<UILabel>().text = szMessage;
        m_pPopup.transform.GetChild(0).GetChild(0).GetChild(1).GetComponent<UILabel>().text = GlobalData.g_UITemplateMgr.GetTemplate(172, m_pMyChar.m_wLanguage);

        GameObject pMoney = m_pPopup.transform.Find("general pop-up").Find("Sprite_Money").gameObject;
        bool flagItem = flagMoney || isFood || isMCoin || isNeedle || isXPCapsule || isCoinCapsule || isStrikingCapsule;
        pMoney.SetActive(flagItem);
        if (flagItem)
        {
            string szSprite;
            if (isCoinCapsule)
                szSprite = m_pSpriteCoinBuff.spriteName;
            else if (isStrikingCapsule)
                szSprite = m_pSpriteSTKBuff.spriteName;
            else if (isXPCapsule)
                szSprite = m_pSpriteXPBuff.spriteName;
            else if (isMCoin)
                szSprite = "IC_bcoin";
            else if (isFood)
                szSprite = "IC_food";
            else if (isNeedle)
                szSprite = "IC_hook";
            else
                szSprite = "IC_coin";

            pMoney.GetComponent<UISprite>().spriteName = szSprite;
            pMoney.GetComponentInChildren<UILabel>().text = nFishMoney.ToString("#,0");
        }
        m_pPopup.transform.Find("Serect_reward_popup").gameObject.SetActive(_isTreasure);

        m_flagPopup = true;
    }

    // 선택 팝업: the type is what Select_OK_btn acts on
    public override void uiBaseSelectPopup(string szMessage, ushort wType)
    {
        // Ignored while a select popup is already open, so the first type stays in effect.
        if (m_pSelectPopup.activeSelf)
            return;

        m_wSelectType = wType;
        m_pTweenScaleSelectPopup.ResetToBeginning();
        base.uiBaseSelectPopup(szMessage, wType);
    }

    // 캡슐 버프 팝업 (101 strike time, 102 XP, 103 coin; 500 buy, 501 on, 502 off)
    public override void uibaseBuffSelectPopup(string szMessage, string szTitle, ushort wBuffType, ushort wType)
    {
        if (m_pBuffSelectPopup.activeSelf)
            return;

        m_wBuffType = wBuffType;
        m_wSelectType = wType;

        if (wBuffType == 101)
            m_pBuffImg.spriteName = m_pSpriteSTKBuff.spriteName;
        else if (wBuffType == 102)
            m_pBuffImg.spriteName = m_pSpriteXPBuff.spriteName;
        else if (wBuffType == 103)
            m_pBuffImg.spriteName = m_pSpriteCoinBuff.spriteName;

        // Without 8 B-coins the OK button greys and plays a video for the charges instead.
        bool flagVideo = wType == 500 && m_pMyChar.m_dwMultiMoney < 8;
        m_pBuffOk.color = flagVideo ? Color.gray : Color.white;
        m_pBuffAd.gameObject.SetActive(flagVideo);

        base.uibaseBuffSelectPopup(szMessage, szTitle, wBuffType, wType);
    }

    // 설정 팝업 (its OK button is select type 400)
    public override void uiBaseSettingPopup(ushort wType)
    {
        m_wSelectType = wType;
        base.uiBaseSettingPopup(wType);
    }

    // 고객센터 팝업: OK is select type 6 (VelrovoCS), OK2 is VelrovoCs2
    public override void uiBaseCsPopup()
    {
        m_pCsPopup.SetActive(true);
        m_flagCsPopup = true;
        m_wSelectType = 6;
        uiBaseOnBlur(2);
    }

    public bool ActivePopup()
    {
        return m_pPopup != null;
    }

    public bool ActiveSelectPopup()
    {
        return m_pSelectPopup.activeSelf || m_pBuffSelectPopup.activeSelf;
    }

    public void ClosePopup()
    {
        Destroy(m_pPopup);
        GlobalData.OnFXSoundPlay((ushort)SOUND_TYPE.T_fish_clickopen);
    }

    public void CloseSelectPopup()
    {
        m_pSelectPopup.SetActive(false);
        m_pTweenScaleSelectPopup.ResetToBeginning();
    }

    public void CloseCsPopup()
    {
        m_pCsPopup.SetActive(false);
        m_flagCsPopup = false;
        uiBaseOffBlur();
    }

    public void CloseSettingPopup()
    {
        m_pSettingPopup.SetActive(false);
    }

    // 설명 팝업 (closed by the next tap, see OnUIEventResult); nType 0 is the only kind used
    public void OpenTextPopup(string szTitle, string szDesc, int nType, bool flagShow)
    {
        if (szDesc == string.Empty)
            TextPopupLabel.text = szTitle;
        else
            TextPopupLabel.text = szTitle + "\n" + szDesc;

        TextPopup.SetActive(flagShow);
    }

    // 결제 대기 표시
    public void OnPurchase(bool flag)
    {
        m_pPurchaseBack.SetActive(flag);
    }

    //--------------------------------[[--[) TUTORIAL (](--]]]---------------------------------
    /// <summary>
    /// Shows tutorial text wTextID with the panels of the current phase (12 level-up, 9 no hooks,
    /// the end of the first tutorial at text 11, smelting at text 23), or hides it all and leaves
    /// the tutorial phase, so Update's taps stop advancing it.
    /// </summary>
    public void OnTutorial(bool flagShow, ushort wTextID = 0)
    {
        if (flagShow)
        {
            m_wTutorialTextID = wTextID;
            nowTutorialTextNum = wTextID;

            m_pTutorial.SetActive(true);
            m_pUILabelTutorial.text = GlobalData.g_TutorialTextTemplateMgr.GetTemplate(wTextID).m_szDesc[m_pMyChar.m_wLanguage];
            m_pTweenScaleTutorial.enabled = true;
            m_pTweenScaleTutorial.ResetToBeginning();
            m_pTweenScaleTutorial.PlayForward();

            //캐스팅 안내 화살표 (first tutorial)
            m_pUITweenPositionArrow.gameObject.SetActive(m_wTutorialPhase >= 1 && m_wTutorialPhase <= 5);

            //레벨업
            m_pLevelUp.SetActive(m_wTutorialPhase == (ushort)TUTORIAL_PHASE.TUTORIAL_LEVEL_UP);
            if (m_wTutorialPhase == (ushort)TUTORIAL_PHASE.TUTORIAL_LEVEL_UP)
            {
                m_pUILabelLevelUpCoin.text = m_pMyChar.GetLevelUpTemplate().m_dwMoney.ToString("#,0");
                m_pLevelUp_Ads.SetActive(Application.internetReachability != NetworkReachability.NotReachable);
                OnCallBackResult(1300, null);
            }

            //바늘 부족
            m_pHook_Ads.SetActive(m_wTutorialPhase == 9);

            //제련 안내: its tap goes on to Smelting
            m_pNewArrow.SetActive(wTextID == 23);

            //튜토리얼 끝: its reward button pays 1000 coins
            m_pTutorialEnd.SetActive(!m_pMyChar.m_flagTutorial && wTextID == 11);
            if (m_pTutorialEnd.activeSelf)
            {
                m_pUILabelTutorialEndCoin.text = "1,000";
            }
        }
        else
        {
            m_pTutorial.SetActive(false);
            m_pLevelUp.SetActive(false);
            m_pHook_Ads.SetActive(false);
            m_pTutorialEnd.SetActive(false);
            m_pNewArrow.SetActive(false);
            m_wTutorialPhase = 0;
        }
    }

    // 좌우 메뉴 화살표
    public void ShowArrow()
    {
        m_pLeftArrow.SetActive(true);
        m_pRightArrow.SetActive(true);
    }

    public void HideArrow()
    {
        m_pLeftArrow.SetActive(false);
        m_pRightArrow.SetActive(false);
    }

    // 좌우 메뉴 접기/펴기 (m_pFlagShow 0 shown, 1 folded)
    public void ShowUI()
    {
        if (m_pFlagShow == 0)
        {
            m_pLeftGroupScale.from = Vector3.one;
            m_pLeftGroupScale.to = Vector3.zero;
            m_pRightGroupScale.from = Vector3.one;
            m_pRightGroupScale.to = Vector3.zero;
            m_pFlagShow = 1;
        }
        else
        {
            m_pLeftGroupScale.from = Vector3.zero;
            m_pLeftGroupScale.to = Vector3.one;
            m_pRightGroupScale.from = Vector3.zero;
            m_pRightGroupScale.to = Vector3.one;
            m_pFlagShow = 0;
        }

        m_pLeftGroupScale.ResetToBeginning();
        m_pLeftGroupScale.enabled = true;
        m_pLeftGroupScale.PlayForward();
        m_pRightGroupScale.ResetToBeginning();
        m_pRightGroupScale.enabled = true;
        m_pRightGroupScale.PlayForward();
    }

    // 캐스팅 때 바로 숨기기 (ResetFight shows them again)
    public void FastHideUI()
    {
        HideArrow();
        TextPopup.SetActive(false);
        m_pMyInfo.SetActive(false);
        m_pAdFreeBtn.SetActive(false);
        m_pAdBoatBtn.SetActive(false);
        MultiBtn.SetActive(false);
        DailyReward.singleton.dailyRewardBtn.gameObject.SetActive(false);
        NewcomerPackage.Instance.ShowButton(false);
        InfiniteFishHook.Instance.ShowButton(false);
    }

    //--------------------------------[[--[) BUFF (](--]]]---------------------------------
    // 특수 버프 아이콘 (the buff runs out in UIBase)
    public void UpdateBuff()
    {
        if (!m_pMyChar.m_isSpecialBuff && m_BuffIcon.activeSelf)
        {
            m_BuffIcon.SetActive(false);
        }
    }

    // 광고 미끼 효과: the icon and the glow on the ready lure
    public void SetLureEffect()
    {
        if (!m_pMyChar.m_wLureEffect)
            return;

        m_pADBuffIcon.SetActive(true);

        if (m_pEffect == null)
        {
            m_pEffect = (GameObject)Instantiate(Resources.Load("Effect/Prefabs/Lure_effect_fighting_temp"));
            m_pEffect.transform.parent = m_pRod.m_pReadyLure.transform;
            m_pEffect.transform.localPosition = Vector3.zero;
        }
    }

    // 캡슐 버튼: a switched-on capsule with charges shows fill 0, its particle and its animation
    public void SetCapsuleUI()
    {
        bool flagSTK = m_pMyChar.isShowCapsuleItemSTime && m_pMyChar.CapsuleItemSTime > 0;
        m_pUILabelSTKBuff.text = m_pMyChar.CapsuleItemSTime.ToString();
        m_pSpriteSTKBuff.fillAmount = flagSTK ? 0.0f : 1.0f;
        m_pSTKBuffParticle.SetActive(flagSTK);
        stkbuffani.enabled = flagSTK;

        bool flagXP = m_pMyChar.isShowCapsuleItemXP && m_pMyChar.CapsuleItemXP > 0;
        m_pUILabelXPBuff.text = m_pMyChar.CapsuleItemXP.ToString();
        m_pSpriteXPBuff.fillAmount = flagXP ? 0.0f : 1.0f;
        m_pXPBuffParticle.SetActive(flagXP);
        Xpbuffani.enabled = flagXP;

        bool flagCoin = m_pMyChar.isShowCapsuleItemCoin && m_pMyChar.CapsuleItemCoin > 0;
        m_pUILabelCoinBuff.text = m_pMyChar.CapsuleItemCoin.ToString();
        m_pSpriteCoinBuff.fillAmount = flagCoin ? 0.0f : 1.0f;
        m_pCoinBuffParticle.SetActive(flagCoin);
        coinbuffani.enabled = flagCoin;
    }

    /// <summary>
    /// True starts the special buff a special fish gives (the kind OnPopupSpecialBuff announced,
    /// for 300 s); the fish's flag is used up. Both then show the buff icon of the running buff.
    /// </summary>
    public void SetBuffActive(bool flagActive)
    {
        if (flagActive)
        {
            if (m_pMyChar.m_SpecialBuffType == eSpecialBuff.Max)
            {
                m_pMyChar.m_SpecialBuffType = (eSpecialBuff)UnityEngine.Random.Range(0, (int)eSpecialBuff.Max);
            }
            m_pMyChar.m_isSpecialBuff = true;
            m_pMyChar.m_wSpecialBuffTime = 300;
            m_pMyChar.m_szSpecialBuffNowDate = UnbiasedTime.Instance.Now().AddSeconds(300).ToString();
            m_pMyChar.SetSpecialBuffItem(m_pMyChar.m_SpecialBuffType);
            m_pMyChar.SaveSpecialBuffAll();
            m_pMyChar.m_isSpecialFish = false;
        }

        bool flagShow = m_pMyChar.m_isSpecialBuff && !m_pMyChar.SecretMode;
        m_BuffIcon.SetActive(flagShow);
        for (int i = 0; i < m_BuffIconList.Length; ++i)
        {
            m_BuffIconList[i].SetActive(flagShow && i == (int)m_pMyChar.m_SpecialBuffType);
        }
    }

    // 특수 버프 안내: picks the kind the special fish gives and names it
    public void OnPopupSpecialBuff()
    {
        m_pMyChar.m_SpecialBuffType = (eSpecialBuff)UnityEngine.Random.Range(0, (int)eSpecialBuff.Max);

        m_flagPopupSpecialBuff = true;
        uiBasePopup(GlobalData.g_UITemplateMgr.GetTemplate((ushort)(50 + (int)m_pMyChar.m_SpecialBuffType), m_pMyChar.m_wLanguage), false, 0);
    }

    // 광고 바늘 쿨타임 (m:ss, or "+3" once the video is ready)
    public void SetAdNeedleTime()
    {
        UILabel pLabel = m_pHook_Ads.GetComponentInChildren<UILabel>();

        if (m_pMyChar.m_wAdNeedleTime > 0)
            pLabel.text = (m_pMyChar.m_wAdNeedleTime / 60) + ":" + (m_pMyChar.m_wAdNeedleTime % 60).ToString("00");
        else
            pLabel.text = "+3";
    }

    //--------------------------------[[--[) QUEST (](--]]]---------------------------------
    // 퀘스트 표시: "name (count/required)"; the quest button shows outside the secret ground
    public void SetQuestLabel()
    {
        m_pQuestTemplate = GlobalData.g_QuestTemplateMgr.GetTemplate(m_pMyChar.m_QuestID);
        m_pQuestLabel.text = m_pQuestTemplate.szName[m_pMyChar.m_wLanguage] + " (" + m_pMyChar.m_QuestCount + "/" + m_pQuestTemplate.Count + ")";
        m_pQuestBtn.SetActive(!m_pMyChar.SecretMode);
    }

    //--------------------------------[[--[) SKY (](--]]]---------------------------------
    // 밤낮 변경: the next sky fades in over SKY_CHANGE_TIME and the map takes its colour
    public void UpdateChangeSky()
    {
        if (m_fSkyChangeTime == 0.0f)
        {
            m_pSky[m_nNextSkyNum].SetActive(true);
        }

        m_fSkyChangeTime += Time.deltaTime;
        float fRate = Mathf.Clamp01(m_fSkyChangeTime / SKY_CHANGE_TIME);

        Color pSkyColor = m_pSkyMaterial[m_nNextSkyNum].color;
        pSkyColor.a = fRate;
        m_pSkyMaterial[m_nNextSkyNum].color = pSkyColor;

        Color pMapColor = Color.Lerp(m_pMapColor[m_nSkyNum], m_pMapColor[m_nNextSkyNum], fRate);
        for (int i = 0; i < m_pMapMaterial.Length; ++i)
        {
            m_pMapMaterial[i].material.color = pMapColor;
        }

        if (fRate >= 1.0f)
        {
            m_pSky[m_nSkyNum].SetActive(false);

            // Leaving the night takes the map light and the aurora away.
            if (m_nSkyNum == 3)
            {
                if (m_pMapLight != null)
                    Destroy(m_pMapLight);
                m_pAurora.SetActive(false);
            }

            m_nSkyNum = m_nNextSkyNum;
            m_nNextSkyNum = (m_nNextSkyNum + 1) % SKY_COUNT;
            m_fSkyChangeTime = 0.0f;
            m_flagSkyChange = false;
        }
    }

    //--------------------------------[[--[) FIGHT (](--]]]---------------------------------
    /// <summary>
    /// The reel's spin: 1 reeling, 2 striking (faster, with the strong blur), 3 stopped.
    /// </summary>
    public void ReelSpin(int nMode)
    {
        switch (nMode)
        {
            case 1:
                m_pUITweenRotationReelSpin.duration = 0.5f;
                m_pUITweenRotationReelSpin.enabled = true;
                m_pReelSpinBlur[0].SetActive(true);
                m_pReelSpinBlur[1].SetActive(false);
                m_flagReelSpinPlus = false;
                GlobalData.OnLoopFXPlay((int)GlobalData.eLoopSound.WaterReel);
                break;
            case 2:
                m_pUITweenRotationReelSpin.duration = 0.2f;
                m_pUITweenRotationReelSpin.enabled = true;
                m_pReelSpinBlur[0].SetActive(false);
                m_pReelSpinBlur[1].SetActive(true);
                m_flagReelSpinPlus = true;
                GlobalData.OnLoopFXPlay((int)GlobalData.eLoopSound.WaterReel);
                break;
            case 3:
                m_pUITweenRotationReelSpin.enabled = false;
                m_pReelSpinBlur[0].SetActive(false);
                m_pReelSpinBlur[1].SetActive(false);
                m_flagReelSpinPlus = false;
                GlobalData.OnLoopFXStop((int)GlobalData.eLoopSound.WaterReel);
                break;
        }
    }

    // 입질 표시: "Hook" with what is on it (challenge, boss, special fish)
    public void ViewHook(bool flagView)
    {
        m_pHook.SetActive(flagView);

        if (flagView)
        {
            bool flagChallenge = m_pMyChar.m_flagChallenge;
            bool flagSpecial = m_pMyChar.m_isSpecialFish;
            bool flagBoss = m_pFish.GetFishTemplate().m_bRarity == 5 && !flagSpecial;

            m_pHookEvent.SetActive(flagChallenge || flagBoss || flagSpecial);
            m_pHookChallenge.SetActive(flagChallenge);
            m_pHookBoss.SetActive(flagBoss);
            m_pHookSpecial.SetActive(flagSpecial);
        }
        else
        {
            m_pHookEvent.SetActive(false);
        }
    }

    // "Strike" 표시
    public void ViewStrike(bool flagView)
    {
        m_pStrike.SetActive(flagView);
    }

    // 스트라이크 상태; off also clears its arrows, point, light and fish icon effect
    public void OnStriking(bool flagStriking)
    {
        m_flagStriking = flagStriking;

        if (!flagStriking)
        {
            m_pStrikeLight.SetActive(false);
            m_pStrikeStartArrow.SetActive(false);
            m_pStrikeEndArrow.SetActive(false);
            m_pStrikingPoint.SetActive(false);
            m_pStrikeFishIconScale.enabled = false;
            m_pStrikeFishIconBackImg.SetActive(false);
            m_pUILabelDistance.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Reeling raises the tension and slack lowers it, both faster for rarer fish; striking and a
    /// shaking rod pull harder, a tired fish less, and the tension-stop buff holds it. A small
    /// shake every 0.1 s keeps the needle alive.
    /// </summary>
    public void UpdateTensionGage(bool flagDrag)
    {
        if (m_pEventMgr.BuffTensionStop())
            return;

        float fRarity = m_pFish.GetFishTemplate().m_bRarity;

        if (flagDrag)
        {
            m_fTensionValue = 0.08f + 0.02f * fRarity;
            if (m_flagStriking)
                m_fTensionValue *= 1.5f;
            if (m_pRod.IsRodShake())
                m_fTensionValue *= 2.0f;
            if (m_pFish.FishDie())
                m_fTensionValue *= 0.5f;

            m_fTensionGauge += m_fTensionValue * Time.deltaTime;
        }
        else
        {
            m_fTensionValue = 0.1f + 0.02f * fRarity;
            m_fTensionGauge -= m_fTensionValue * Time.deltaTime;
        }

        m_fTensionGaugeShakeTime += Time.deltaTime;
        if (m_fTensionGaugeShakeTime >= 0.1f)
        {
            m_fTensionGaugeShakeTime = 0.0f;
            m_flagTensionGaugePlusShake = !m_flagTensionGaugePlusShake;
            m_fTensionGauge += (m_flagTensionGaugePlusShake ? 0.002f : -0.002f) * fRarity;
        }
    }

    /// <summary>
    /// Moves the tension panel: OFF (also the reset) and Stop put it back at rest, ON lifts it with
    /// the tension, SUPER_TENSION shakes it.
    /// </summary>
    public void UpdateTensionUIPosEffect(ushort wEffect = 0)
    {
        switch ((TENSIONUI_EFFECT)wEffect)
        {
            case TENSIONUI_EFFECT.ON:
                m_flagTensionShake = false;
                m_pTensionUI.transform.localPosition = m_vTensionPos + new Vector3(0.0f, (m_fTensionGauge - 0.5f) * 20.0f, 0.0f);
                break;
            case TENSIONUI_EFFECT.SUPER_TENSION:
                m_flagTensionShake = true;
                m_fTensionEffectTime += Time.deltaTime;
                if (m_fTensionEffectTime >= 0.05f)
                {
                    m_fTensionEffectTime = 0.0f;
                    m_pTensionUI.transform.localPosition = m_vTensionPos + new Vector3(UnityEngine.Random.Range(-3.0f, 3.0f), UnityEngine.Random.Range(-3.0f, 3.0f), 0.0f);
                }
                break;
            default:
                m_flagTensionShake = false;
                m_fTensionEffectTime = 0.0f;
                m_pTweenPosTension.enabled = false;
                m_pTensionUI.transform.localPosition = m_vTensionPos;
                break;
        }
    }

    // 스트라이크 단계 불빛: left at the striking point just reached (m_nStrikingCount, before it counts up)
    public void CreateStrikeBuffLight()
    {
        GameObject pLight = (GameObject)Instantiate(m_pStrikeBuffLightObject);
        pLight.transform.parent = m_pStrikingDummy.transform.parent;
        pLight.transform.localPosition = Vector3.zero;
        pLight.transform.localScale = Vector3.one;
        pLight.transform.localEulerAngles = new Vector3(0.0f, 0.0f, m_pEventMgr.StrikingPoint()[m_nStrikingCount]);

        m_plistStrikeBuffLight.Add(pLight);
    }

    /// <summary>
    /// Picks the fish for a cast: a rarity roll that the map's rarity score, the ad lure buff and
    /// the secret ground raise, then one fish of this map with that rarity (or the nearest rarity
    /// below that the map has).
    /// </summary>
    public ushort GetFishID()
    {
        int nRoll = UnityEngine.Random.Range(0, 1000) + m_pMyChar.m_wRarityScore[m_wMapID - 1] * 3;
        if (m_pMyChar.m_wLureEffect)
            nRoll += 100;
        if (m_pMyChar.SecretMode)
            nRoll += 200;

        int nRarity;
        if (nRoll >= 995)
            nRarity = 5;
        else if (nRoll >= 940)
            nRarity = 4;
        else if (nRoll >= 780)
            nRarity = 3;
        else if (nRoll >= 480)
            nRarity = 2;
        else
            nRarity = 1;

        List<FishTemplate> listFishTemplate = GlobalData.g_FishTemplateMgr.GetTList();
        List<ushort> listFishID = new List<ushort>();
        for (; nRarity >= 1; --nRarity)
        {
            for (int i = 0; i < listFishTemplate.Count; ++i)
            {
                if (listFishTemplate[i].m_wMapID == m_wMapID && listFishTemplate[i].m_bRarity == nRarity)
                    listFishID.Add(listFishTemplate[i].m_wFishID);
            }

            if (listFishID.Count > 0)
                return listFishID[UnityEngine.Random.Range(0, listFishID.Count)];
        }

        // A map always has fish; its first one is (mapID - 1) * 11 + 1.
        return (ushort)((m_wMapID - 1) * 11 + 1);
    }

    // 특수 물고기 (5%)
    public bool ChackSpecialFish()
    {
        return UnityEngine.Random.Range(0, 100) < 5;
    }

    /// <summary>
    /// The fail panel after a lost fish: its name, size and stars, with the tutorial text wTipID as
    /// the tip (12 missed bite, 13 line snapped, 14 fish got away). Retry, give up, get it now and
    /// the trial rod close it.
    /// </summary>
    void ShowFailFish(ushort wTipID)
    {
        FishTemplate pFishTemplate = m_pFish.GetFishTemplate();

        m_pFailFish.SetActive(true);
        m_pFailFishName.text = pFishTemplate.m_szName[m_pMyChar.m_wLanguage];
        if (m_pMyChar.m_flagUSAUnit)
        {
            m_pFailFishLength.text = (pFishTemplate.m_fLength / 100.0f * 0.032808f).ToString("0.00");
            m_pFailFishLengthUSAUnit.text = "ft";
        }
        else
        {
            m_pFailFishLength.text = (pFishTemplate.m_fLength / 100.0f).ToString("0.00");
            m_pFailFishLengthUSAUnit.text = "cm";
        }

        for (int i = 0; i < m_pFailStar.Length; ++i)
        {
            m_pFailStar[i].SetActive(i < pFishTemplate.m_bRarity);
        }
        m_pUIFailStarGrid.Reposition();

        m_pFailFishTip.SetActive(true);
        m_pFailFishTipLabel.text = GlobalData.g_TutorialTextTemplateMgr.GetTemplate(wTipID).m_szDesc[m_pMyChar.m_wLanguage];
        m_flagTensionFail = false;

        //물고기 보여주기
        m_pFish.transform.parent = m_pFailFishPos.transform;
        m_pFish.transform.localPosition = Vector3.zero;
        m_pFish.transform.localEulerAngles = new Vector3(0.0f, 135.0f, 0.0f);

        m_bFlagCheck = false;
        GlobalData.ADRetry = true;
    }

    // 포기: the panel closes and the next cast starts
    public void GiveUp(UnityEngine.Object pObject = null)
    {
        m_bFlagCheck = false;
        m_pFish.transform.parent = null;
        m_pFailFish.SetActive(false);
        OnTutorial(false);

        m_pMyChar.m_flagRetry = false;
        m_pMyChar.m_flagChallenge = false;
        m_pMyChar.m_wChallengeCount = 1;

        ResetFight();
    }

    // 재도전 광고 후: the same fish once more (tutorial 20, then the tap in phase 11 restarts)
    void SetReward_Retry()
    {
        GlobalData.ADRetry = false;
        m_flagRetryADsView = true;
        m_bFlagCheck = false;

        m_pMyChar.m_wRetryFishID = m_wFishID;
        m_pFish.transform.parent = null;
        m_pFailFish.SetActive(false);

        m_wTutorialPhase = 11;
        OnTutorial(true, 20);
    }

    //--------------------------------[[--[) RESULT (](--]]]---------------------------------
    // 결과 상세 (the itemised "base + ( bonus )" texts that "Sprite_Info<" shows)
    public void SetExpString(string szExp)
    {
        m_pInfoExpString = szExp;
    }

    public void SetCoinString(string szCoin)
    {
        m_pInfoCoinString = szCoin;
        m_pUIRewardBG.SetDimensions(311, 114);
        m_pUISprite_Info2.SetActive(false);
        m_pUISprite_Info1.SetActive(true);
    }

    /// <summary>
    /// Release: 1.2 times the XP, and a running challenge goes on (count up, time back to 300).
    /// </summary>
    public void Button_Release()
    {
        int nExp = (int)(m_nFishExp * 1.2f);
        m_pMyChar.ExpUp((uint)nExp);
        SetTopUI();

        if (m_pMyChar.m_flagChallenge)
        {
            m_pMyChar.m_wChallengeCount++;
            m_pMyChar.m_wChallengeTime = 300;
        }
        else
        {
            m_pMyChar.m_wChallengeCount = 1;
        }

        m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(5);
        uiBasePopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage] + "\n\n" + nExp + " XP", false, 0);

        SaveCatch();
    }

    // 광고 후 놔주기
    void Button_ReleaseAd()
    {
        m_bFlagCheck = false;
        Button_Release();
    }

    /// <summary>
    /// Sell: the result's coins and the XP; the challenge ends.
    /// </summary>
    public void Button_Sell()
    {
        m_pMyChar.m_dwMoney += (uint)m_nFishMoney;
        m_pMyChar.SaveMoney();
        m_pMyChar.ExpUp((uint)m_nFishExp);
        SetTopUI();

        m_pMyChar.m_wChallengeCount = 1;
        m_pMyChar.m_flagChallenge = false;

        m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(4);
        uiBasePopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], true, m_nFishMoney);

        SaveCatch();
    }

    // 광고 후 판매
    void Button_SellAd()
    {
        m_bFlagCheck = false;
        Button_Sell();
    }

    /// <summary>
    /// Keep in the aquarium: the XP, and a slot with the fish, its size, map, date and coin value;
    /// the challenge ends. With no free slot nothing happens but the full message, so the fish can
    /// still be released or sold.
    /// </summary>
    public void Button_Add()
    {
        m_bFlagCheck = false;

        int nSlot = GlobalData.g_AquaSlotTemplateMgr.SelectEmptySlot();
        m_isAquaSlotFullPopup = false;
        if (nSlot == -1)
        {
            m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(25);
            uiBasePopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], false, 0);
            m_isAquaSlotFullPopup = true;
            return;
        }

        m_pMyChar.ExpUp((uint)m_nFishExp);
        SetTopUI();

        m_pMyChar.m_wChallengeCount = 1;
        m_pMyChar.m_flagChallenge = false;

        m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(24);
        uiBasePopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], false, 0);

        AquaSlotTemplate pAquaSlotTemplate = new AquaSlotTemplate();
        FHTimeServer.m_TimeServerDateTime = FHTimeServer.GetTimeServer();
        var now = UnbiasedTime.Instance.Now();
        string szDate = now.Year + "/" + now.Month.ToString("00") + "/" + now.Day.ToString("00");
        pAquaSlotTemplate.SetUp(nSlot, m_pMyChar.m_isSpecialFish, m_wFishID, m_pFish.GetFishTemplate().m_bRarity, m_fFishLength, m_wMapID, szDate, FHTimeServer.m_TimeServerDateTime.ToString(), m_nFishMoney);
        GlobalData.g_AquaSlotTemplateMgr.AddTemplate(pAquaSlotTemplate);

        SaveCatch();
    }

    // 잡은 물고기 기록: book, special buff, chest count, book reward
    void SaveCatch()
    {
        m_pMyChar.SaveFishCount(m_wFishID, true);
        m_pMyChar.SaveFishData(m_wFishID);

        SetBuffActive(m_pMyChar.m_isSpecialFish);

        m_pMyChar.BookNew();
        SetNewMark();
        SetMenuNew();

        // The chest counter stops at 5; reward_btn pays out at exactly 5.
        if (m_pMyChar.m_wRewardFishCount < 5)
        {
            m_pMyChar.m_wRewardFishCount += 1;
            m_pMyChar.SaveRewardFishCount();
        }

        FishBookReward();
    }

    // 도감 보상: every fish of this map caught once pays the map's reward at the next ResetFight (512)
    void FishBookReward()
    {
        if (m_pMyChar.m_flagBookReward[m_wMapID - 1])
            return;

        List<FishTemplate> listFishTemplate = GlobalData.g_FishTemplateMgr.GetTList();
        for (int i = 0; i < listFishTemplate.Count; ++i)
        {
            if (listFishTemplate[i].m_wMapID == m_wMapID && m_pMyChar.m_wFishBookCount[listFishTemplate[i].m_wFishID - 1] == 0)
                return;
        }

        m_flagBookReward = true;
    }

    // 맵별 전면 광고 간격 (catches between two full-screen ads)
    public int Map_Ads(ushort wMapID)
    {
        if (wMapID <= 3)
            return 5;
        else if (wMapID <= 7)
            return 4;

        return 3;
    }

    // 스크린샷 공유: the logo shows, Update takes the shot 0.1 s later
    public void ViewScreenShotLogo()
    {
        share = true;
        m_flagScreenShot = false;
        m_fScreenShotTime = 0.0f;
        m_pScreenShotLogo.SetActive(true);
    }

    public void HideScreenShotLogo()
    {
        m_pScreenShotLogo.SetActive(false);
    }

    void ShareScreenShot()
    {
        Debug.Log("ScreenShot");
        SharePopup.Instance.Show(true);
        share = false;
        HideScreenShotLogo();
    }

    // 챌린지 시간 끝 (UIBase ends the challenge itself)
    public void CloseChallenge()
    {
        m_fChallengeTime = 0.0f;
        m_pChallengeTime.SetActive(false);
        m_pChallenge.SetActive(false);
    }

    //--------------------------------[[--[) SECRET (](--]]]---------------------------------
    /// <summary>
    /// Whether the secret ground is open. From level 10, SECRET_OPEN_COUNT catches open it for
    /// SECRET_OPEN_TIME seconds (the chest can open it too). The buttons follow.
    /// </summary>
    public bool OpenSecretCheck()
    {
        if (!m_pMyChar.m_flagOpenSecret && m_pMyChar.m_wLevel >= 10 && m_pMyChar.SecretOpenCount >= SECRET_OPEN_COUNT)
        {
            m_pMyChar.SecretOpenCount = 0;
            m_pMyChar.SaveSecretOpenCount();

            m_pMyChar.m_flagOpenSecret = true;
            m_pMyChar.m_wSecretOpenTime = SECRET_OPEN_TIME;
            m_pMyChar.m_wSecretOpenEndTimestamp = UnbiasedTime.Instance.Now().AddSeconds(SECRET_OPEN_TIME);
            m_pMyChar.SaveFlagOpenSecret();
            m_pMyChar.SaveSecretOpenTime();

            GlobalData.QuestCountUp((ushort)QuestType.SecretGround);
            QuestStateCheck();
        }

        SetSecretButton();

        return m_pMyChar.m_flagOpenSecret;
    }

    // 비밀어장 버튼: "Secret_btn" while open, "Secret_off_btn" with the catch count otherwise
    void SetSecretButton()
    {
        m_pSecretBtn.SetActive(m_pMyChar.m_flagOpenSecret && !m_pMyChar.SecretMode);
        m_pSecretOffBtn.SetActive(!m_pMyChar.m_flagOpenSecret && !m_pMyChar.SecretMode);
        SecretCount_Label.text = Math.Min(m_pMyChar.SecretOpenCount, SECRET_OPEN_COUNT) + "/" + SECRET_OPEN_COUNT;
    }

    // 비밀어장 남은 시간 (m:ss on the button and in the ground); the buttons swap once it closes
    void UpdateSecretTime()
    {
        if (m_pSecretBtn == null)
            return;

        if (m_pMyChar.m_flagOpenSecret)
        {
            double dSecond = (m_pMyChar.m_wSecretOpenEndTimestamp - UnbiasedTime.Instance.Now()).TotalSeconds;
            int nSecond = (int)Math.Max(0.0, dSecond);
            string szTime = (nSecond / 60) + ":" + (nSecond % 60).ToString("00");

            m_pUILabelSecretBtnTime.text = szTime;
            m_pUILabelSecretStageTime.text = szTime;
        }
        else if (m_pSecretBtn.activeSelf)
        {
            SetSecretButton();
        }
    }

    /// <summary>
    /// Secret ground drop: one of the treasures (Hook, Rod, Reel, Line) that can still grow, up to
    /// 5 of each; the count is also the treasure's effect level.
    /// </summary>
    public void GetTreasure()
    {
        m_pDropItem.SetActive(false);

        List<int> listTreasure = new List<int>();
        for (int i = 0; i < (int)eTreasure.Max; ++i)
        {
            if (m_pMyChar.m_wTreasureCount[i] < 5)
                listTreasure.Add(i);
        }
        int nTreasure = listTreasure.Count > 0 ? listTreasure[UnityEngine.Random.Range(0, listTreasure.Count)] : UnityEngine.Random.Range(0, (int)eTreasure.Max);
        if (m_pMyChar.m_wTreasureCount[nTreasure] < 5)
        {
            m_pMyChar.m_wTreasureCount[nTreasure]++;
        }
        m_pMyChar.m_wTreasureBuff[nTreasure] = m_pMyChar.m_wTreasureCount[nTreasure];
        m_pMyChar.m_wTreasureFirstGet[nTreasure] = true;
        m_pMyChar.m_flagTreasureNew = true;
        m_pMyChar.m_flagTreasureCheck = true;
        m_pMyChar.SaveTreasure();
        m_pMyChar.SaveFlagTreasureCheck();
        SetNewMark();

        m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(MSG_GET_TREASURE);
        uiBasePopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], false, 0, false, false, false, false, false, false, true);
    }

    // 비밀어장 일반 드롭: coins (100..300) or fish food (1..2), by the coin flip; the next drop flips again
    public void GetNormalItem()
    {
        m_pDropItem.SetActive(false);

        if (SelectSecretItem)
        {
            int nMoney = UnityEngine.Random.Range(100, 301);
            m_pMyChar.m_dwMoney += (uint)nMoney;
            m_pMyChar.SaveMoney();
            SetTopUI();
            m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(4);
            uiBasePopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], true, nMoney);
        }
        else
        {
            int nFood = UnityEngine.Random.Range(1, 3);
            GlobalData.g_AquaSlotTemplateMgr.m_FishFood += nFood;
            GlobalData.g_AquaSlotTemplateMgr.OnDataSave();
            m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(27);
            uiBasePopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], true, nFood, true);
        }

        SelectSecretItem = UnityEngine.Random.Range(0, 2) != 0;
    }

    // 비밀어장 나가기 (Pause_btn while idle has already left the secret mode)
    void SecretModeBack()
    {
        GlobalData.OnNextScene("Fishing", false, string.Empty);
    }

    //--------------------------------[[--[) SHOP & AD (](--]]]---------------------------------
    /// <summary>
    /// Package 1 to 3 (coins, B-coins and hooks) through the store. The store answer decides; an
    /// unpaid purchase gives nothing.
    /// </summary>
    public void PackageBuy(int nNum)
    {
        string szKey;
        uint dwMoney;
        uint dwMultiMoney;
        ushort wNeedle;
        if (nNum == 1)
        {
            szKey = _iap_key_coinmhook1;
            dwMoney = 5000;
            dwMultiMoney = 10;
            wNeedle = 5;
        }
        else if (nNum == 2)
        {
            szKey = _iap_key_coinmhook2;
            dwMoney = 15000;
            dwMultiMoney = 30;
            wNeedle = 15;
        }
        else
        {
            szKey = _iap_key_coinmhook3;
            dwMoney = 50000;
            dwMultiMoney = 100;
            wNeedle = 50;
        }

        OnPurchase(true);
        Singleton<FHIPA>.Instance.Purchase(szKey, delegate (bool flagPaid)
        {
            OnPurchase(false);

            if (flagPaid)
            {
                m_pMyChar.m_dwMoney += dwMoney;
                m_pMyChar.m_dwMultiMoney += dwMultiMoney;
                m_pMyChar.m_wNeedle += wNeedle;
                m_pMyChar.SaveMoney();
                m_pMyChar.SaveMultiMoney();
                m_pMyChar.SaveNeedle();
                SetTopUI();

                m_pPackagePopup.SetActive(false);
                uiBaseOffBlur();

                m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(MSG_PACKAGE_BUY);
            }
            else
            {
                m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(MSG_PURCHASE_FAIL);
            }

            // CsPopup lets the next tap close it in any phase.
            CsPopup = true;
            uiBasePopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], false, 0);
        });
    }

    /// <summary>
    /// Offers the one-chance upgrade once per level from level 10, at most 5 times: each gear part
    /// one to three levels up at a 30% discount. Coming back from the shop for coins shows the same
    /// offer again.
    /// </summary>
    void OpenOneChancePopup()
    {
        if (m_pMyChar.SecretMode || !m_pMyChar.m_flagTutorial)
            return;

        bool flagNewLevel = m_pMyChar.m_wLevel >= 10 && m_pMyChar.OneChanceOpenLevel < m_pMyChar.m_wLevel && m_pMyChar.OneChanceOpenCount < 5;
        if (!flagNewLevel && !m_pMyChar.OneChanceBuyCoin)
            return;

        if (flagNewLevel)
        {
            m_pMyChar.OneChanceOpenLevel = m_pMyChar.m_wLevel;
            m_pMyChar.SaveOneChanceOpenLevel();
            m_pMyChar.OneChanceOpenCount++;
            m_pMyChar.SaveOneChanceOpenCount();
        }
        m_pMyChar.OneChanceBuyCoin = false;

        UpgradeRodNum = OneChanceUpgrade(m_pMyChar.m_wRod, flagNewLevel ? (ushort)0 : UpgradeRodNum, OneChanceNowRod, OneChanceUpgradeRod, OneChanceUpgradeRodGap);
        UpgradeReelNum = OneChanceUpgrade(m_pMyChar.m_wReel, flagNewLevel ? (ushort)0 : UpgradeReelNum, OneChanceNowReel, OneChanceUpgradeReel, OneChanceUpgradeReelGap);
        UpgradeLureNum = OneChanceUpgrade(m_pMyChar.m_wLure, flagNewLevel ? (ushort)0 : UpgradeLureNum, OneChanceNowLure, OneChanceUpgradeLure, OneChanceUpgradeLureGap);
        UpgradeLineNum = OneChanceUpgrade(m_pMyChar.m_wLine, flagNewLevel ? (ushort)0 : UpgradeLineNum, OneChanceNowLine, OneChanceUpgradeLine, OneChanceUpgradeLineGap);

        uint dwTotalPrice = (uint)((UpgradeRodNum - m_pMyChar.m_wRod) + (UpgradeReelNum - m_pMyChar.m_wReel) + (UpgradeLureNum - m_pMyChar.m_wLure) + (UpgradeLineNum - m_pMyChar.m_wLine)) * 3000;
        ChanceBuyPrice = dwTotalPrice * 7 / 10;
        OneChanceTotalPrice.text = dwTotalPrice.ToString("#,0");
        OneChanceSalePrice.text = ChanceBuyPrice.ToString("#,0");
        OneChanceLimiteCount.text = m_pMyChar.OneChanceOpenCount + "/5";
        OneChanceSubTitle.text = "Lv." + m_pMyChar.m_wLevel;

        GlobalData.g_OneChancePopup = true;
        OneChancePopup.SetActive(true);
        uiBaseOnBlur(2);
    }

    // 원찬스 한 부위: up to three levels, not past level 25 of its kind (id % 1000); the offer kept
    // from before the shop (not 0) comes back as it was
    ushort OneChanceUpgrade(ushort wNow, ushort wOffer, UILabel pNowLabel, UILabel pUpgradeLabel, UILabel pGapLabel)
    {
        int nLevel = wNow % 1000;
        int nUpgrade = wOffer != 0 ? wOffer % 1000 : Math.Min(nLevel + UnityEngine.Random.Range(1, 4), 25);
        if (nUpgrade < nLevel)
            nUpgrade = nLevel;

        pNowLabel.text = "Lv." + nLevel;
        pUpgradeLabel.text = "Lv." + nUpgrade;
        pGapLabel.text = "+" + (nUpgrade - nLevel);

        return (ushort)(wNow - nLevel + nUpgrade);
    }

    public void CloseOpenOneChancePopup()
    {
        OneChancePopup.SetActive(false);
        GlobalData.g_OneChancePopup = false;
        uiBaseOffBlur();
    }

    // 원찬스 구매: coins; short of them, select type 99 goes to the shop for coins
    public void OneChanceBuy()
    {
        if (m_pMyChar.m_dwMoney < ChanceBuyPrice)
        {
            m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(16);
            uiBaseSelectPopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], 99);
            return;
        }

        m_pMyChar.m_dwMoney -= ChanceBuyPrice;
        m_pMyChar.SaveMoney();

        m_pMyChar.m_wRod = UpgradeRodNum;
        m_pMyChar.m_wReel = UpgradeReelNum;
        m_pMyChar.m_wLure = UpgradeLureNum;
        m_pMyChar.m_wLine = UpgradeLineNum;
        m_pMyChar.SaveRod();
        m_pMyChar.SaveReel();
        m_pMyChar.SaveLure();
        m_pMyChar.SaveLine();
        m_pMyChar.SaveItem();
        SetTopUI();

        CloseOpenOneChancePopup();

        m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(MSG_UPGRADE);
        CsPopup = true;
        uiBasePopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], false, 0);
    }

    // 레벨업 보상 ("Button_CoinReward"), and twice the coins after a video ("Button_CoinAds")
    public void LevelUpReward()
    {
        GiveLevelUpReward(1);
    }

    public void DoubleMoney()
    {
        GlobalData.QuestCountUp((ushort)QuestType.ADWatch);
        GiveLevelUpReward(2);
    }

    /// <summary>
    /// Hooks refilled to the new level's cap and the level's coins times dwRate, as UIBase's
    /// level-up reward; then the level-up panel closes and a pending book reward follows.
    /// </summary>
    void GiveLevelUpReward(uint dwRate)
    {
        if (m_pMyChar.m_wNeedle < GlobalData.Get_MaxNeedle(m_pMyChar.m_wLevel))
        {
            m_pMyChar.m_wNeedle = GlobalData.Get_MaxNeedle(m_pMyChar.m_wLevel);
            m_pMyChar.SaveNeedle();
        }
        m_pMyChar.m_dwMoney += m_pMyChar.GetLevelUpTemplate().m_dwMoney * dwRate;
        m_pMyChar.SaveMoney();
        SetTopUI();

        if (m_pMyChar.m_wLevel >= 5)
        {
            m_pMyChar.PackagePopupCount = 0;
            m_pMyChar.SavePackagePopupCount();
        }

        OnTutorial(false);
        if (GameObject.Find("LevelUpDelegate") != null)
        {
            Destroy(GameObject.Find("LevelUpDelegate"));
        }

        if (m_pMyChar.m_wLevel == 3)
        {
            uiBaseSelectPopup(GlobalData.g_MessageTemplateMgr.GetTemplate(13).m_szDesc[m_pMyChar.m_wLanguage], 3);
        }
        else if (m_flagBookReward)
        {
            OnCallBackResult(512);
        }
    }

    // 광고 배 보상: coins by level, then the boat sails off for AD_BOAT_TIME
    public void FreeGold()
    {
        int nMoney = m_pMyChar.m_wLevel * 100;
        m_pMyChar.m_dwMoney += (uint)nMoney;
        m_pMyChar.SaveMoney();
        SetTopUI();

        m_pMyChar.m_wAdBoatTime = AD_BOAT_TIME;
        m_pMyChar.m_wAdBoatEndTimestamp = UnbiasedTime.Instance.Now().AddSeconds(AD_BOAT_TIME);
        m_pMyChar.SaveAdBoatTime();
        m_pMyChar.SaveFlagAdBoat();
        m_pAdBoatBtn.SetActive(false);
        m_pAdFreeBtn.SetActive(false);

        GlobalData.QuestCountUp((ushort)QuestType.ADWatch);

        m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(4);
        uiBasePopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], true, nMoney);
    }

    // 랜덤 B코인 광고 보상 (phase 7 closes its popup and the icon)
    public void FreeMultiMoney()
    {
        m_pMyChar.m_dwMultiMoney += 2;
        m_pMyChar.SaveMultiMoney();
        SetTopUI();

        GlobalData.QuestCountUp((ushort)QuestType.ADWatch);

        m_flagRandomAds = true;
        m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(MSG_GET_MULTI_MONEY);
        uiBasePopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], true, 2, false, true);
    }

    // 광고 배: it sails by while its time is up, outside the secret ground and between casts
    public void AdBoat()
    {
        bool flagShow = !m_pMyChar.m_wflagAdBoat && m_pMyChar.m_wAdBoatTime == 0 && !boatHide && !m_pMyChar.SecretMode && m_nPhase <= 0;

        if (m_pAdBoatBtn.activeSelf != flagShow)
        {
            m_pAdBoatBtn.SetActive(flagShow);
            m_pAdFreeBtn.SetActive(flagShow);
        }
    }

    // 개발사 홈 (as MoreButton's MORE button)
    public void CallHome()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("shopDeveloperSiteGoogle", jo);
    }

    // 내 정보: level, attack, line length and the ranking points of the best catches
    public void SetMyInfo()
    {
        uint dwRankingPoint = 0;
        for (int i = 0; i < m_pMyChar.m_wFishRankingPoint.Length; ++i)
        {
            dwRankingPoint += m_pMyChar.m_wFishRankingPoint[i];
        }

        GetUIGameObject("MyInfo_Level_Label").GetComponent<UILabel>().text = "Lv." + m_pMyChar.m_wLevel;
        GetUIGameObject("MyInfo_ATK_Label").GetComponent<UILabel>().text = m_pMyChar.m_wItemData[0].ToString("#,0");
        GetUIGameObject("MyInfo_Line_Label").GetComponent<UILabel>().text = m_pUILabelMaxDistance.text;
        GetUIGameObject("MyInfo_Point_Label").GetComponent<UILabel>().text = dwRankingPoint.ToString("#,0");
    }

    /// <summary>
    /// Trial of the champion gear, as InfiniteFishHook gives it: the own gear is kept under the same
    /// PlayerPrefs keys (not again while a trial runs, so the kept gear stays the player's).
    /// </summary>
    public void Shiyong()
    {
        if (PlayerPrefs.GetInt("IsShiyong") != 1)
        {
            PlayerPrefs.SetInt("lastShiyongRod", m_pMyChar.m_wRod);
            PlayerPrefs.SetInt("lastShiyongReel", m_pMyChar.m_wReel);
            PlayerPrefs.SetInt("lastShiyongLure", m_pMyChar.m_wLure);
            PlayerPrefs.SetInt("lastShiyongLine", m_pMyChar.m_wLine);
        }

        m_pMyChar.m_wRod = SHIYONG_ROD;
        m_pMyChar.m_wReel = SHIYONG_REEL;
        m_pMyChar.m_wLure = SHIYONG_LURE;
        m_pMyChar.m_wLine = SHIYONG_LINE;
        m_pMyChar.SaveRod();
        m_pMyChar.SaveReel();
        m_pMyChar.SaveLure();
        m_pMyChar.SaveLine();
        m_pMyChar.SaveItem();

        IsEndOfShiyong = false;
        PlayerPrefs.SetInt("IsShiyong", 1);

        m_Probation.SetActive(false);
        m_ProbationEnd.SetActive(false);
    }

    /// <summary>
    /// Ends a running trial: the kept gear (InfiniteFishHook's lastShiyong* keys) comes back, and
    /// the next result reloads the scene with it. Without a trial it only closes the panels.
    /// </summary>
    public void ShiyongEnd()
    {
        if (PlayerPrefs.GetInt("IsShiyong") == 1)
        {
            m_pMyChar.m_wRod = (ushort)PlayerPrefs.GetInt("lastShiyongRod", 1001);
            m_pMyChar.m_wReel = (ushort)PlayerPrefs.GetInt("lastShiyongReel", 2001);
            m_pMyChar.m_wLure = (ushort)PlayerPrefs.GetInt("lastShiyongLure", 3001);
            m_pMyChar.m_wLine = (ushort)PlayerPrefs.GetInt("lastShiyongLine", 4001);
            m_pMyChar.SaveRod();
            m_pMyChar.SaveReel();
            m_pMyChar.SaveLure();
            m_pMyChar.SaveLine();
            m_pMyChar.SaveItem();

            PlayerPrefs.SetInt("IsShiyong", 0);
            IsEndOfShiyong = true;
        }

        m_Probation.SetActive(false);
        m_ProbationEnd.SetActive(false);
    }
}
