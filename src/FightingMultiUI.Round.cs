using System.Collections.Generic;
using UnityEngine;

/*
*********************************************************************************************************
*	함 수 명 : FightingMultiUI
*	함수설명 : 멀티 낚시 UI: the set-up of the screen, the round it drives (cast, bite, fight, land,
*	           fail, time over) and the members the other pieces call, after FightingUI's
*********************************************************************************************************
*/
public partial class FightingMultiUI : UIBase
{
	//--------------------------------[[--[) IMPLEMENTATION (](--]]]---------------------------------
	// 현재 맵 (1-based, copied from the save data when the screen opens)
	private ushort m_wMapID;
	// 지금 낚는 물고기 (1-based fish id)
	private ushort m_wFishID;
	// 챌린지 시간 (초)
	private float m_fChallengeTime;
	// 캐스팅 핀 속도: degrees per 60-fps frame; CastingPhase flips its sign at each end of the swing
	private float m_fCastingPinValue = 1.0f;

	//--------------------------------------[[--[) START (](--]]]-------------------------------------
	/// <summary>
	/// Finds the widgets the screen uses (the names FightingUI's Awake uses for the same fields;
	/// the match's own are named after their fields) and sets their starting state, then opens the
	/// match: not over, not won, its clock running, counting down.
	/// </summary>
	protected override void Awake()
	{
		base.Awake();
		m_pMyChar = SingleTon.MyChar;
		m_wMapID = m_pMyChar.m_wMapID;

		//통신대전 시작: UIBase's match clock runs from Countdown on; a match left over is cleared
		m_pMyChar.m_isMultiGameOver = false;
		m_pMyChar.m_isMultiGameSuccess = false;
		m_pMyChar.m_MultiGameState = eMultiGameState.Countdown;

		//이펙트
		m_pWaterMoveEffectObject = Resources.Load("Effect/Prefabs/Water_Move");
		m_pWaterJumpingEffectObject = Resources.Load("Effect/Prefabs/Water_Jumping");
		m_pWaterPlopEffectObject = Resources.Load("Effect/Prefabs/Water_Plop");
		m_pWaterSplashEffectObject = Resources.Load("Effect/Prefabs/Water_Splash");
		m_pWaterFoamEffectObject = Resources.Load("effect/Prefabs/Water_Foam");
		m_pCameraAni = GameObject.Find("MainCameraAni").GetComponent<Animation>();

		//텐션, 릴
		m_pTensionUI = GetUIGameObject("TensionUI");
		m_pTensionUI.SetActive(false);
		m_pLandingUI = GetUIGameObject("LandingUI");
		m_pLandingUI.SetActive(false);
		m_pTweenPosTension = m_pTensionUI.GetComponent<TweenPosition>();
		m_pTweenPosTension.enabled = false;
		m_vTensionPos = m_pTensionUI.transform.localPosition;
		m_pReel = GetUIGameObject("Sprite_Reel");
		m_pReel.SetActive(false);
		m_pUIButtonReel = GetUIGameObject("Button_Reel").GetComponent<UIButton>();
		m_pUISpriteOnReel = GetUIGameObject("Sprite_OnReel").GetComponent<UISprite>();
		m_pUISpriteReelArrow = GetUIGameObject("Sprite_ReelArrow").GetComponent<UISprite>();
		m_pUITweenRotationReelSpin = GetUIGameObject("Sprite_ReelSpin").GetComponent<TweenRotation>();
		m_pUISpriteOnReel.gameObject.SetActive(false);
		m_pUITweenAlphaReel = m_pUISpriteOnReel.GetComponent<TweenAlpha>();
		m_pUITweenAlphaReel.enabled = false;
		m_pUITweenRotationReelSpin.enabled = false;
		// One blur per child of the spin sprite: 0 reeling, 1 striking.
		m_pReelSpinBlur = new GameObject[2];
		for (int i = 0; i < m_pUITweenRotationReelSpin.transform.childCount; ++i)
		{
			m_pReelSpinBlur[i] = m_pUITweenRotationReelSpin.transform.GetChild(i).gameObject;
			m_pReelSpinBlur[i].SetActive(false);
		}

		//캐스팅
		m_pCastingPin = GetUIGameObject("Arc_Casting");
		m_pCastingPin.SetActive(false);
		m_pCastingBar = GetUIGameObject("Arc_CastingBar");
		m_pCastingBar.SetActive(false);
		m_pTensionCasting = GetUIGameObject("Sprite_TensionCasting");
		m_pCastingPerfect = GetUIGameObject("Casting_Perfect");
		m_pCastingPerfect.SetActive(false);
		m_pCastingCool = GetUIGameObject("Casting_Cool");
		m_pCastingCool.SetActive(false);
		m_pCastingBuff = GetUIGameObject("Casting_Buff");
		m_pUILabelCastingBuff = GetUIGameObject("Label_CastingBuff").GetComponent<UILabel>();
		m_pCastingBuff.SetActive(false);

		//스트라이크
		m_pStrikingDummy = GetUIGameObject("Arc_Strike");
		m_pStrikingDummy.SetActive(false);
		m_pStrikingPoint = GetUIGameObject("Sprite_StrikingPoint");
		m_pStrikingPoint.SetActive(false);
		m_pStrikeLight = GetUIGameObject("Sprite_StrikeLight");
		m_pStrikeLight.SetActive(false);
		m_pStrikeStartArrow = GetUIGameObject("Sprite_StrikeStartArrow");
		m_pStrikeStartArrow.SetActive(false);
		m_pStrikeEndArrow = GetUIGameObject("Arc_StrikeEndArrow");
		m_pStrikeEndArrow.SetActive(false);
		m_pStrikeBuff = GetUIGameObject("Strike_Buff");
		m_pStrikeBuff.SetActive(false);
		m_pUILabelStrikingBuff = GetUIGameObject("Label_StrikeBuff").GetComponent<UILabel>();
		m_pStrikeBuffLightObject = Resources.Load("Prefabs/Sprite_StrikeBuffLight");
		m_plistStrikeBuffLight = new List<GameObject>();

		//텐션 게이지, 물고기 아이콘
		m_pTextureTensionGauge = GetUIGameObject("TensionGauge").GetComponent<UITexture>();
		m_pTextureTensionGauge.gameObject.SetActive(false);
		m_pUILabelLow = GetUIGameObject("Label_Low").GetComponent<UILabel>();
		m_pUILabelLow.alpha = 0.0f;
		m_pUILabelHigh = GetUIGameObject("Label_High").GetComponent<UILabel>();
		m_pUILabelHigh.alpha = 0.0f;
		m_pFishIcon = GetUIGameObject("FishIcon");
		m_pStrikeFishIconScale = m_pFishIcon.GetComponent<TweenScale>();
		m_pStrikeFishIconBackImg = GetUIGameObject("Strike_back_img01");
		m_pStrikeFishIconScale.enabled = false;
		m_pStrikeFishIconBackImg.SetActive(false);
		m_pFishIcon.SetActive(false);

		m_pUILabelDistance = GetUIGameObject("Label_Distance").GetComponent<UILabel>();
		if (m_pMyChar.m_flagUSAUnit)
		{
			m_pUILabelDistance.text = "0.0yd";
		}
		else
		{
			m_pUILabelDistance.text = "0.0m";
		}
		m_pDanger = GetUIGameObject("Label_Danger");
		m_pDanger.SetActive(false);
		m_pDangerEffect = GetUIGameObject("Danger_img");
		m_pDangerEffect.SetActive(false);
		m_pUILabelMaxDistance = GetUIGameObject("Label_MaxDistance").GetComponent<UILabel>();
		m_pUISpriteFishIcon = GetUIGameObject("Sprite_FishIcon").GetComponent<UISprite>();
		m_pUISpriteAnimationFishIcon = m_pUISpriteFishIcon.GetComponent<UISpriteAnimation>();
		m_pUISpriteHP = GetUIGameObject("Sprite_HP").GetComponent<UISprite>();
		m_pUILabelDamage = GetUIGameObject("Label_Damage").GetComponent<UILabel>();
		m_pUILabelDamage.gameObject.SetActive(false);

		//입질, 스트라이크 표시
		m_pHook = GetUIGameObject("Hook");
		m_pHook.SetActive(false);
		m_pStrike = GetUIGameObject("Strike");
		m_pStrike.SetActive(false);
		m_pHookEvent = GetUIGameObject("Hook_Event");
		m_pHookChallenge = GetUIGameObject("Label_Challenge");
		m_pHookBoss = GetUIGameObject("Label_Boss");
		m_pHookSpecial = GetUIGameObject("Label_Special");
		m_pHookEvent.SetActive(false);
		m_pEventMark = GetUIGameObject("EventMark");
		m_pEventMark.SetActive(false);

		m_pTweenAlphaCatch = GetUIGameObject("Sprite_CatchAlpha").GetComponent<TweenAlpha>();
		m_pTweenAlphaCatch.enabled = false;

		//챌린지
		m_pChallengeTime = GetUIGameObject("Sprite_ChallengeTime");
		m_pUILabelChallengeCount = GetUIGameObject("Label_ChallengeCount").GetComponent<UILabel>();
		m_pUILabelChallengeCoin = GetUIGameObject("Label_Challenge_coin").GetComponent<UILabel>();
		m_pUILabelChallengeHook = GetUIGameObject("Label_Challenge_hook").GetComponent<UILabel>();
		m_pChallengeTime.SetActive(false);

		m_pMapName = GetUIGameObject("Label_MapName");
		m_pUILabelMapName = m_pMapName.GetComponent<UILabel>();
		m_pMapName.SetActive(false);

		//결과 화면 트윈 (ResetFight puts them back)
		m_pBox = GetUIGameObject("Box");
		m_pMark = new GameObject[3];
		m_pMark[0] = GetUIGameObject("Sprite_NewFish");
		m_pMark[1] = GetUIGameObject("Sprite_NewRecord");
		m_pMark[2] = GetUIGameObject("Sprite_Boss");
		m_pChallenge = GetUIGameObject("Sprite_Challenge");
		m_pChallenge.SetActive(false);
		m_pReward = GetUIGameObject("Reward");
		m_pTweenPositionName = GetUIGameObject("Name").GetComponent<TweenPosition>();
		m_pTweenPositionBox = m_pBox.GetComponent<TweenPosition>();
		m_pTweenScaleMarkNew = m_pMark[0].GetComponent<TweenScale>();
		m_pTweenScaleMarkNewRecord = m_pMark[1].GetComponent<TweenScale>();
		m_pTweenScaleMarkBoss = m_pMark[2].GetComponent<TweenScale>();
		m_pTweenPositionReward = m_pReward.GetComponent<TweenPosition>();
		m_pTweenScaleButton = new TweenScale[4];
		m_pTweenScaleButton[0] = GetUIGameObject("Button_Release").GetComponent<TweenScale>();
		m_pTweenScaleButton[1] = GetUIGameObject("Button_Sell").GetComponent<TweenScale>();
		m_pTweenScaleButton[2] = GetUIGameObject("Button_Share").GetComponent<TweenScale>();
		m_pTweenScaleButton[3] = GetUIGameObject("Button_add").GetComponent<TweenScale>();
		m_pTweenScaleChallenge = m_pChallenge.GetComponent<TweenScale>();
		m_pTweenPositionName.enabled = false;
		m_pTweenPositionBox.enabled = false;
		m_pTweenScaleMarkNew.enabled = false;
		m_pTweenScaleMarkNewRecord.enabled = false;
		m_pTweenScaleMarkBoss.enabled = false;
		m_pTweenPositionReward.enabled = false;
		for (int i = 0; i < m_pTweenScaleButton.Length; ++i)
		{
			m_pTweenScaleButton[i].enabled = false;
		}
		m_pTweenScaleChallenge.enabled = false;

		//상단 메뉴 (the top bar itself is UIBase's m_pTopUI, "LCLP")
		m_pPauseButton = GetUIGameObject("Pause_btn");
		// The second UIButton on the pause button swaps its icon; the sprite is the icon itself.
		m_pButtonMenuIcon = m_pPauseButton.GetComponents<UIButton>()[1];
		m_pMenuIcon = m_pPauseButton.GetComponent<UISprite>();
		m_pGooglePlayButton = GetUIGameObject("google_play_btn");
		m_pRankingButton = GetUIGameObject("google_rank_btn");
		m_pAchieveButton = GetUIGameObject("google_achievements_btn");
		m_pRankingButton.SetActive(false);
		m_pAchieveButton.SetActive(false);
		m_pRewardButton = GetUIGameObject("reward_btn");
		m_pRewardButtonSpriteCoin = GetUIGameObject("Sprite_Coin_02");
		m_pRewardButtonOff = GetUIGameObject("reward_off");
		m_pShopButton = GetUIGameObject("Shop_btn");
		m_pAquaButton = GetUIGameObject("Aqua_btn");
		m_pAquaButtonSpriteFull = GetUIGameObject("Sprite_Full");
		m_pAquaButtonSpriteMax = GetUIGameObject("Sprite_Max");
		m_pAquaButtonSpriteFull.SetActive(GlobalData.g_AquaSlotTemplateMgr.m_FishingSceneFullMark);
		m_pAquaButtonSpriteMax.SetActive(GlobalData.g_AquaSlotTemplateMgr.ChackMaxMark());
		m_pMoreGame = GetUIGameObject("Moregame_btn");

		//보물상자: "n/5", and at exactly 5 the chest pulses and can be opened
		m_pUILabelRewardFishCount = GetUIGameObject("Label_RewardCount").GetComponent<UILabel>();
		m_pUILabelRewardFishCount.text = m_pMyChar.m_wRewardFishCount.ToString() + "/5";
		m_pTweenRewardIcon = GetUIGameObject("Sprite_RewardIcon").GetComponent<TweenAlpha>();
		m_pTweenRewardCount = m_pUILabelRewardFishCount.GetComponent<TweenScale>();
		bool flagReward = m_pMyChar.m_wRewardFishCount == 5;
		m_pTweenRewardIcon.enabled = flagReward;
		m_pTweenRewardCount.enabled = flagReward;
		m_pRewardButtonOff.SetActive(!flagReward);
		m_pRewardButtonSpriteCoin.SetActive(flagReward);
		m_pRewardButton.GetComponent<UIButtonScale>().enabled = flagReward;

		//메뉴 (UIBase's "MenuGroup", as on the Fishing screen) and its toggles, coloured as saved
		m_pMenu = MenuGroup;
		m_pColorMenuOn = new Color(0.996f, 0.878f, 0.667f);
		m_pColorMenuOff = new Color(0.16f, 0.16f, 0.16f);
		m_pUILabelBGMOn = GetUIGameObject("BGM_On_btn").GetComponentInChildren<UILabel>();
		m_pUILabelBGMOff = GetUIGameObject("BGM_Off_btn").GetComponentInChildren<UILabel>();
		m_pUILabelVibrationOn = GetUIGameObject("Vibration_On_btn").GetComponentInChildren<UILabel>();
		m_pUILabelVibrationOff = GetUIGameObject("Vibration_Off_btn").GetComponentInChildren<UILabel>();
		m_pUILabelMenuFeet = GetUIGameObject("ft_btn").GetComponentInChildren<UILabel>();
		m_pUILabelMenuCm = GetUIGameObject("cm_btn").GetComponentInChildren<UILabel>();
		m_pUILabelBGMOn.color = GlobalData.g_flagBGMSound ? m_pColorMenuOn : m_pColorMenuOff;
		m_pUILabelBGMOff.color = GlobalData.g_flagBGMSound ? m_pColorMenuOff : m_pColorMenuOn;
		m_pUILabelVibrationOn.color = m_pMyChar.m_flagVibration ? m_pColorMenuOn : m_pColorMenuOff;
		m_pUILabelVibrationOff.color = m_pMyChar.m_flagVibration ? m_pColorMenuOff : m_pColorMenuOn;
		m_pUILabelMenuFeet.color = m_pMyChar.m_flagUSAUnit ? m_pColorMenuOn : m_pColorMenuOff;
		m_pUILabelMenuCm.color = m_pMyChar.m_flagUSAUnit ? m_pColorMenuOff : m_pColorMenuOn;

		//선택 팝업 (UIBase shows it; this screen keeps the type Select_OK_btn acts on)
		m_pSelectPopup = GetUIGameObject("Select_Popup");
		m_pSelectPopupChild = GetUIGameObject("Popup");
		m_pTweenScaleSelectPopup = m_pSelectPopupChild.GetComponent<TweenScale>();
		m_pSelectPopup.SetActive(false);

		//실패 물고기
		m_pFailFish = GetUIGameObject("FailFish");
		m_pFailFishName = GetUIGameObject("Label_FailFishName").GetComponent<UILabel>();
		m_pFailFishLength = GetUIGameObject("Label_FailFishLength").GetComponent<UILabel>();
		m_pFailFishLengthUSAUnit = GetUIGameObject("Label_cm").GetComponent<UILabel>();
		m_pFailStar = new GameObject[5];
		for (int i = 0; i < m_pFailStar.Length; ++i)
		{
			m_pFailStar[i] = GetUIGameObject("Star" + (i + 1));
		}
		m_pUIFailStarGrid = GetUIGameObject("Grid").GetComponent<UIGrid>();
		m_pFailFish.SetActive(false);

		//튜토리얼, 레벨업, 도감 보상
		m_pTutorial = GetUIGameObject("Tutorial");
		m_pTutorial.SetActive(false);
		m_pUILabelTutorial = GetUIGameObject("Label_Tutorial").GetComponent<UILabel>();
		m_pTweenScaleTutorial = GetUIGameObject("TweenSprite").GetComponent<TweenScale>();
		m_pUITweenPositionArrow = GetUIGameObject("Label_Arrow").GetComponent<TweenPosition>();
		m_pLevelUp = GetUIGameObject("LevelUp");
		m_pLevelUp.SetActive(false);
		m_pUILabelLevelUpCoin = GetUIGameObject("Label_Coin").GetComponent<UILabel>();
		m_pTutorialEnd = GetUIGameObject("TutorialEnd");
		m_pTutorialEnd.SetActive(false);
		m_pUILabelTutorialEndCoin = GetUIGameObject("Label_TutorialEndCoin").GetComponent<UILabel>();
		m_pBookReward = GetUIGameObject("BookReward");
		m_pUILabelBookRewardCoin = GetUIGameObject("Label_BookRewardCoin").GetComponent<UILabel>();
		m_pBookReward.SetActive(false);

		//특수 버프 아이콘
		m_BuffIcon = GetUIGameObject("Buff_icon");
		m_BuffIconList = new GameObject[4];
		m_BuffIconList[0] = GetUIGameObject("Buff_hook");
		m_BuffIconList[1] = GetUIGameObject("Buff_power");
		m_BuffIconList[2] = GetUIGameObject("Buff_speed");
		m_BuffIconList[3] = GetUIGameObject("Buff_line");
		m_BuffIcon.SetActive(false);

		//스크린샷 로고
		m_pScreenShotLogo = GetUIGameObject("ScreenShotLogo");
		m_pScreenShotLogo.SetActive(false);

		//이모티콘 (the picker closes after each send; the view shows the emoticon sent)
		m_pEmotionBtn = GetUIGameObject("EmotionBtn");
		m_pEmotionView = GetUIGameObject("EmotionView");
		m_pEmotionView.SetActive(false);

		//시작 카운트 (Update counts 3, 2, 1 into the fight); 상대 종료 대기, 순위 (FinishWait and the
		//ranking, which this round does not reach: it ends in "Multi_result")
		m_pMultiStart = GetUIGameObject("MultiStart");
		m_pMultiStartCounter = GetUIGameObject("MultiStartCounter");
		m_pMultiHold = GetUIGameObject("MultiHold");
		m_pMultiRank = GetUIGameObject("MultiRank");
		m_pMultiStart.SetActive(true);
		m_pMultiHold.SetActive(false);
		m_pMultiRank.SetActive(false);
	}

	/// <summary>
	/// Loads the map, sky, map light, boat, rod and music as the Fishing screen does, then starts
	/// the round as ResetFight ends one: the camera intro and value 100, which brings the reel.
	/// </summary>
	protected override void Start()
	{
		base.Start();

		//맵
		m_pMapObject = Resources.Load("Map/" + GlobalData.g_MapTemplateMgr.GetTemplate(m_wMapID).m_szName);
		m_pMap = (GameObject)Instantiate(m_pMapObject);

		//하늘, 맵 조명 (as the Fishing screen's; this round keeps the day sky)
		m_pSky = FightingUI.LoadSky(out m_pSkyObject, out m_pSkyMaterial);
		m_pMapLightMaterial = FightingUI.LoadMapLight(m_wMapID, out m_pMapLightObject);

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

		//라운드 시작
		m_nPhase = -1;
		m_nCastingPhase = 0;
		m_fTensionGauge = 0.5f;
		m_pTextureTensionGauge.fillAmount = m_fTensionGauge;
		m_pUILabelMaxDistance.text = m_pMyChar.m_wItemData[0].ToString("#,0") + "ATK";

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
			OnCallBackResult(100, null);
		}
	}

	//--------------------------------------[[--[) UPDATE (](--]]]------------------------------------
	/// <summary>
	/// The round, frame by frame, as FightingUI's Update: the match clock running out ends it as a
	/// fail; the start countdown (3 s) holds it, then the fight state; the tutorial taps; -2 waits
	/// for the reel to be let go, 0 casts with the pin, 2 gives 3 s to set the hook, 3 is the fight
	/// on the tension gauge (0.2 to 0.8, outside it fails). The landing (1100 from the fish) and the
	/// fails go on through OnCallBackResult to "Multi_result".
	/// </summary>
	protected override void Update()
	{
		base.Update();

		//클라우드 결과: shown once as Fishing shows it, save or load told by m_isCloudeSave; UIBase's tap closes it
		FHPlatform pPlatform = Singleton<FHPlatform>.Instance;
		if (m_pMyChar.m_flagPurchase && (pPlatform.mCloudSave || pPlatform.mCloudLoad))
		{
			TEXT_TYPE eText = pPlatform.mCloudFail ? (m_isCloudeSave ? TEXT_TYPE.M_cloud_savefail : TEXT_TYPE.M_cloud_loadfail)
				: (m_isCloudeSave ? TEXT_TYPE.M_cloud_saved : TEXT_TYPE.M_cloud_loaded);
			OnPopup(GlobalData.g_MessageTemplateMgr.GetTemplate((ushort)eText).m_szDesc[m_pMyChar.m_wLanguage], false, 0);
			m_pMyChar.m_flagPurchase = pPlatform.mCloudSave = pPlatform.mCloudLoad = pPlatform.mCloudFail = false;
		}

		//통신대전 시간 종료 (UIBase sets the match over at 0); a landing under way still counts
		if (m_pMyChar.m_isMultiGameOver && !isUpdateMultiResult && m_nPhase < 4)
		{
			isUpdateMultiResult = true;
			Fail();
			return;
		}

		//시작 카운트: 3, 2, 1 on the counter, then the fight; nothing below runs before it
		if (m_pMyChar.m_MultiGameState == eMultiGameState.Countdown)
		{
			m_fMultiTime += Time.deltaTime;
			if (m_fMultiTime < 3.0f)
			{
				m_pMultiStartCounter.GetComponent<UILabel>().text = (3 - (int)m_fMultiTime).ToString();
				return;
			}
			m_pMultiStart.SetActive(false);
			m_pMyChar.m_MultiGameState = eMultiGameState.Fighting;
		}

		if (m_pCameraRTT != null)
			m_pCameraRTT.OnSplashUpdate(Time.deltaTime);

		//스크린샷: taken 0.1 s after the logo shows, once
		if (m_pScreenShotLogo.activeSelf && m_flagScreenShot == false)
		{
			m_fScreenShotTime += Time.deltaTime;
			if (m_fScreenShotTime > 0.1f)
			{
				m_flagScreenShot = true;
				m_fScreenShotTime = 0.0f;
				SharePopup.Instance.Show(true);
				m_pScreenShotLogo.SetActive(false);
			}
		}

		UpdateTutorial();

		// While a tutorial panel is showing, nothing below runs.
		if (m_pTutorial.activeSelf == true)
			return;

		if (m_nPhase == -1)
		{
			if (m_pUITweenRotationReelSpin.enabled == true)
			{
				m_pUITweenRotationReelSpin.transform.localEulerAngles = Vector3.zero;
				m_pUITweenRotationReelSpin.enabled = false;
			}
			return;
		}

		//캐스팅 준비: a press held over the reset does not cast at once
		if (m_nPhase == -2)
		{
			if (!m_flagCheckButtonReel)
			{
				m_pMapName.SetActive(false);
				m_nPhase = 0;
			}
			return;
		}

		//릴 버튼: it follows the finger down while pressed; at the bottom it reels
		if (m_flagCheckButtonReel)
		{
			if (m_pMenu.activeSelf == true)
				return;

			if (Input.touchCount > 0)
			{
				m_pUIButtonReel.transform.localPosition = new Vector3(m_pUIButtonReel.transform.localPosition.x, m_pUICamera.ScreenToViewportPoint(Input.GetTouch(0).position).y * 1280.0f - 240, m_pUIButtonReel.transform.localPosition.z);
			}

			if (m_pUIButtonReel.transform.localPosition.y > 135.0f)
			{
				m_pUIButtonReel.transform.localPosition = new Vector3(m_pUIButtonReel.transform.localPosition.x, 135.0f, m_pUIButtonReel.transform.localPosition.z);
				m_pUISpriteOnReel.gameObject.SetActive(false);
				m_flagDragReel = false;
			}
			else if (m_pUIButtonReel.transform.localPosition.y < 0.0f)
			{
				if (m_flagDragReel == false)
				{
					m_pReel.GetComponent<TweenScale>().ResetToBeginning();
					m_pReel.GetComponent<TweenScale>().PlayForward();
					GlobalData.OnFXSoundPlay((ushort)SOUND_TYPE.T_fish_buttondown);
				}
				m_pUIButtonReel.transform.localPosition = new Vector3(m_pUIButtonReel.transform.localPosition.x, 0.0f, m_pUIButtonReel.transform.localPosition.z);
				m_pUISpriteOnReel.gameObject.SetActive(true);
				m_flagDragReel = true;
			}
			else
			{
				m_pUISpriteOnReel.gameObject.SetActive(false);
				m_flagDragReel = false;
			}
		}
		else
		{
			if (m_pMenu.activeSelf == true)
				return;

			m_pUIButtonReel.transform.localPosition = new Vector3(m_pUIButtonReel.transform.localPosition.x, 135.0f, m_pUIButtonReel.transform.localPosition.z);
			m_pUISpriteOnReel.gameObject.SetActive(false);
			m_flagDragReel = false;
		}

		if (m_nPhase == 0)
		{
			if (m_nCastingPhase == 0)
			{
				if (m_flagDragReel)
				{
					//캐스팅 시작: the buttons ResetFight brings back leave the screen
					m_pPauseButton.SetActive(false);
					m_pGooglePlayButton.SetActive(false);
					m_pRankingButton.SetActive(false);
					m_pAchieveButton.SetActive(false);
					m_pRewardButton.SetActive(false);
					m_pShopButton.SetActive(false);
					m_pAquaButton.SetActive(false);
					m_pMoreGame.SetActive(false);
					m_pUISpriteReelArrow.gameObject.SetActive(false);

					CastingPhase(0);
					m_nCastingPhase = 1;
				}
			}
			else if (m_nCastingPhase == 1)
			{
				CastingPhase(1);
			}
		}
		else if (m_nPhase == 2)
		{
			ReelSpin(3);
			m_fCatchTime += Time.deltaTime;
			// After the bite, the player has 3 seconds to start dragging or the catch fails.
			if (m_fCatchTime >= 3)
			{
				m_pCameraAni.Play("Catch_failed");

				m_fCatchTime = 0.0f;
				m_pHook.SetActive(false);
				CastingFail();
				return;
			}

			if (m_flagDragReel == true)
			{
				m_pFishIcon.SetActive(true);
				UpdateFishIconPos();

				m_nRodAniNum = 3;
				m_pRod.ChangeAnimation(m_nRodAniNum);
				m_pFish.ChangeStatus((ushort)FISH_STATUS.Look_At);
				m_pTextureTensionGauge.gameObject.SetActive(true);
				m_fTensionGauge = 0.5f;
				m_fCatchTime = 0.0f;
				m_pTensionUI.SetActive(true);
				m_pStrikingDummy.SetActive(true);
				m_pUISpriteReelArrow.gameObject.SetActive(false);

				// Once per cast: the clip, and value 3 (the fight) when it ends.
				if (m_flagCheckCastDrug == false)
				{
					Vibration.Cancel();
					m_pCameraAni.Stop("Shake_LR");
					m_pCameraAni.Play("CastDrug");

					GlobalData.CreateTimeSchedule(3, null, OnCallBackResult, m_pCameraAni["CastDrug"].length, "TimeScheduleDelegate");
					m_flagCheckCastDrug = true;
					ViewHook(false);
					GlobalData.OnFXSoundPlay((ushort)SOUND_TYPE.T_fish_cast);
				}
			}
		}
		else if (m_nPhase == 3)
		{
			UpdateFight();
		}
	}

	/// <summary>
	/// Tutorial taps, as FightingUI's: 1 to 5 the first tutorial (text by text), 6 the catch, 11
	/// the retry (the tap starts it), 12 the level-up (the tap takes its reward), 13 the book
	/// reward. 7 is the fail panel, left by its Retry and Give up buttons.
	/// </summary>
	private void UpdateTutorial()
	{
		if (!Input.GetMouseButtonDown(0) || m_pMenu.activeSelf || m_pSelectPopup.activeSelf)
			return;

		if (!m_pMyChar.m_flagTutorial)
		{
			if (m_wTutorialPhase == 1)
			{
				m_wTutorialTextID++;
				if (m_wTutorialTextID == 4)
				{
					m_flagFirstStrikeTutorial = false;
					OnTutorial(false, 0);
				}
				else
					OnTutorial(true, m_wTutorialTextID);
			}
			else if (m_wTutorialPhase == 2)
			{
				OnTutorial(false, 0);
			}
			else if (m_wTutorialPhase == 3)
			{
				m_wTutorialTextID++;
				if (m_wTutorialTextID == 7)
					OnTutorial(false, 0);
				else
					OnTutorial(true, m_wTutorialTextID);
			}
			else if (m_wTutorialPhase == 4)
			{
				m_wTutorialTextID++;
				if (m_wTutorialTextID == 9)
					OnTutorial(false, 0);
				else
					OnTutorial(true, m_wTutorialTextID);
			}
			else if (m_wTutorialPhase == 5)
			{
				m_wTutorialTextID++;
				// Text 12 is not shown by tapping; the tap stays on text 11.
				if (m_wTutorialTextID == 12)
					m_wTutorialTextID--;
				else
					OnTutorial(true, m_wTutorialTextID);
			}
		}

		if (m_wTutorialPhase == 6)
		{
			m_wTutorialTextID++;
			if (m_wTutorialTextID == 17)
				OnTutorial(false, 0);
			else
				OnTutorial(true, m_wTutorialTextID);
		}
		else if (m_wTutorialPhase == 11)
		{
			OnTutorial(false, 0);
			m_pMyChar.m_flagRetry = true;
			ResetFight();
		}
		else if (m_wTutorialPhase == (ushort)TUTORIAL_PHASE.TUTORIAL_LEVEL_UP)
		{
			// UIBase's level-up reward: hooks to the new cap, the level's coins, the sound loop ended.
			BaseLevelUpReward();
			OnTutorial(false, 0);
			if (m_flagBookReward)
			{
				OnCallBackResult(512, null);
			}
		}
		else if (m_wTutorialPhase == 13)
		{
			m_pBookReward.SetActive(false);
			OnTutorial(false, 0);
			if (GameObject.Find("LevelUpDelegate") != null)
			{
				Destroy(GameObject.Find("LevelUpDelegate"));
			}

			if (m_flagOnFullBanner)
			{
				Singleton<FHADs>.Instance.m_AdCombine.Combine_Show(AD_TYPE.BANNER, ADMOB_TYPE.FULL, true);
				m_flagOnFullBanner = false;
			}
		}
	}

	/// <summary>
	/// The fight, as FightingUI's phase 3: reeling raises the tension and tugs the fish, letting go
	/// lowers it; with the strike buff on, pushing the needle past the threshold strikes and each
	/// striking point passed adds a level (+10, 20, 30, 50%). Every 1.5 s of fighting is an event
	/// point. Tension under 0.2 or over 0.8 ends the round as a fail.
	/// </summary>
	private void UpdateFight()
	{
		m_pRod.transform.LookAt(new Vector3(m_pFish.transform.position.x / 2, m_pRod.transform.position.y, m_pFish.transform.position.z / 2));

		m_fFightingTime += Time.deltaTime;
		if (m_fFightingTime > 1.5f)
		{
			m_fFightingTime = 0;
			m_pEventMgr.PlusEventScore();
		}

		m_pCameraDrugAniTime = m_pCameraAni["Drug"].time;
		if (m_flagDragReel == true)
		{
			m_pFish.TugStatus(true);
			UpdateTensionGage(true);
			UpdateTensionUIPosEffect((ushort)TENSIONUI_EFFECT.ON);
			if (m_flagDragOnCheck == false)
			{
				m_flagDragOffCheck = false;
				m_flagDragOnCheck = true;
				m_pRod.SetTug(true);
				ReelSpin(1);
				m_pCameraAni["Drug"].speed = 1.0f;
				m_pCameraAni.Play("Drug");
				GlobalData.OnLoopFXPlay((ushort)SOUND_TYPE.BGM_fish_pulling);
				GlobalData.OnLoopFXStop((ushort)SOUND_TYPE.BGM_fish_battle);
				if (!m_flagStriking)
					Vibration.Drag();
			}
		}
		else
		{
			m_pFish.TugStatus(false);
			UpdateTensionGage(false);
			UpdateTensionUIPosEffect((ushort)TENSIONUI_EFFECT.OFF);
			ReelSpin(3);

			if (m_flagDragOffCheck == false)
			{
				m_flagDragOffCheck = true;
				m_flagDragOnCheck = false;
				m_pRod.SetTug(false);
				UpdateTensionUIPosEffect((ushort)TENSIONUI_EFFECT.Stop);
				m_pUITweenAlphaReel.enabled = false;
				m_pUISpriteOnReel.alpha = 1.0f;
				m_flagTweenAlphaOnReel = false;
				// The Drug clip plays back at four times speed from where it stopped.
				m_pCameraAni["Drug"].speed = -4.0f;
				if (m_pCameraDrugAniTime == 0)
					m_pCameraDrugAniTime = m_pCameraAni["Drug"].length;
				m_pCameraAni["Drug"].time = m_pCameraDrugAniTime;
				m_pCameraAni.Play("Drug");
				GlobalData.OnLoopFXStop((ushort)SOUND_TYPE.BGM_fish_pulling);
				GlobalData.OnLoopFXPlay((ushort)SOUND_TYPE.BGM_fish_battle);
				Vibration.Cancel();
			}
		}

		m_pTextureTensionGauge.fillAmount = m_fTensionGauge;

		// Outside 0.3 to 0.7 the warning labels fade in and the gauge turns orange.
		if (m_pTextureTensionGauge.fillAmount <= 0.3f || m_pTextureTensionGauge.fillAmount >= 0.7f)
		{
			if (m_pTextureTensionGauge.fillAmount <= 0.3f)
			{
				m_pUILabelLow.alpha = -25.0f * m_pTextureTensionGauge.fillAmount + 8.0f;
			}
			if (m_pTextureTensionGauge.fillAmount >= 0.7f)
			{
				m_pUILabelHigh.alpha = 25.0f * m_pTextureTensionGauge.fillAmount - 17.0f;
			}

			m_pTextureTensionGauge.color = new Color(1.0f, 0.392f, 0.0f);
		}
		else
		{
			m_pTextureTensionGauge.color = Color.white;
			m_pUILabelLow.alpha = 0.0f;
			m_pUILabelHigh.alpha = 0.0f;
		}

		if (m_pEventMgr.BuffStriking())
		{
			if (!m_pMyChar.m_flagTutorial && !m_flagFirstStrikeTutorial)
			{
				m_flagFirstStrikeTutorial = true;
				OnCallBackResult(503, null);
			}

			if (m_flagDragReel)
			{
				// The threshold angle from the tension: 45 at 0.2, about 1 at 0.5, -43 at 0.8.
				float standard = -146.66667f * m_fTensionGauge + 73.33f + 1.0f;
				if (m_fTensionGauge >= 0.5f && m_fTensionGauge <= 0.55f)
				{
					float work = -146.66667f * m_fTensionGauge + (73.33f);
					standard = work + (20 * m_fTensionGauge - 10);
				}

				float pos = m_pStrikingDummy.transform.localEulerAngles.z;
				if (pos > 180.0f)
					pos -= 360.0f;

				// A strike needs the needle to cross the threshold from the other side.
				if (standard > m_fStrikingDummyPos)
					m_flagStrikingValueCheck = true;

				if (pos >= standard && m_flagStrikingValueCheck && standard < m_fStrikingDummyPos)
				{
					if (m_flagStrikingCheck == false)
					{
						if (m_nStrikingCount < 4)
						{
							m_pStrikeStartArrow.SetActive(false);
							if (m_pEventMgr.m_fPowerStrike != -1)
							{
								m_pStrikeEndArrow.SetActive(true);
								m_pStrikeEndArrow.transform.localEulerAngles = new Vector3(0.0f, 0.0f, m_pEventMgr.StrikingPoint()[m_nStrikingCount]);
							}
							m_pUILabelDistance.transform.localScale = Vector3.one * 2.5f;
						}

						m_flagStriking = true;
						m_flagStrikingCheck = true;

						OnCallBackResult(1004, null);
						Vibration.Striking();
						ReelSpin(2);
						m_TweenPositionRod.enabled = true;
						m_TweenPositionRod.ResetToBeginning();
						m_TweenPositionRod.PlayForward();
						m_pWaterFoamEffect = (GameObject)Instantiate(m_pWaterFoamEffectObject);

						m_pCameraAni.Play("Strike");
						GlobalData.OnLoopFXPlay((ushort)SOUND_TYPE.BGM_fish_action_01);
						if (m_flagRodShakeSoundCheck == false)
						{
							GlobalData.OnLoopFXPlay((ushort)SOUND_TYPE.BGM_fish_action_02);
							m_flagRodShakeSoundCheck = true;
						}

						if (m_flagStrikingVoice == false)
						{
							if (m_pEventMgr.m_fPowerStrike == -1)
								GlobalData.OnFXSoundPlay((ushort)SOUND_TYPE.C_stivoice00);
							else
								GlobalData.OnFXSoundPlay((ushort)UnityEngine.Random.Range(24, 26));
							m_flagStrikingVoice = true;
						}
					}

					// The dummy follows the threshold until the fourth level.
					if (m_nStrikingCount < 4)
						m_pStrikingDummy.transform.localEulerAngles = new Vector3(0.0f, 0.0f, -146.66667f * m_fTensionGauge + 73.33f + 1.0f);

					if (m_fTensionGauge >= 0.5f && m_fTensionGauge <= 0.55f)
					{
						float work = -146.66667f * m_fTensionGauge + (73.33f);
						m_pStrikingDummy.transform.localEulerAngles = new Vector3(0.0f, 0.0f, work + (20 * m_fTensionGauge - 10));
					}

					m_fStrikingDummyPos = m_pStrikingDummy.transform.localEulerAngles.z;
					if (m_fStrikingDummyPos > 180.0f)
						m_fStrikingDummyPos -= 360.0f;

					// Each striking point passed is one more level: 10, 20, 30 then 50%.
					if (m_nStrikingCount < 4 && pos < m_pEventMgr.StrikingPoint()[m_nStrikingCount])
					{
						GlobalData.OnFXSoundPlay((ushort)SOUND_TYPE.T_fish_level);
						CreateStrikeBuffLight();
						m_nStrikingCount++;
						m_pStrikeBuff.SetActive(true);
						m_pStrikeBuff.GetComponent<TweenPosition>().ResetToBeginning();
						m_pStrikeBuff.GetComponent<TweenPosition>().PlayForward();

						int nRate = (m_nStrikingCount == 4) ? 50 : m_nStrikingCount * 10;
						m_pUITemplate = GlobalData.g_UITemplateMgr.GetTemplate((ushort)TEXT_TYPE.BUFF_STRIKE);
						m_pUILabelStrikingBuff.text = string.Format(m_pUITemplate.m_szDesc[m_pMyChar.m_wLanguage], nRate);

						if (m_nStrikingCount >= 4)
						{
							m_pStrikeEndArrow.SetActive(false);
						}
						else
						{
							m_pStrikeEndArrow.transform.localEulerAngles = new Vector3(0.0f, 0.0f, m_pEventMgr.StrikingPoint()[m_nStrikingCount]);
						}
					}
				}
			}
			else
			{
				// Letting go during a strike undoes it once.
				if (m_flagStrikingCheck)
				{
					m_pUILabelDistance.transform.localScale = Vector3.one;
					m_pCameraAni.Stop("Strike");
					m_flagBuffTensionStopEnd = false;
					m_flagStriking = false;
					m_flagStrikingCheck = false;
					OnCallBackResult(1005, null);
					UpdateTensionUIPosEffect((ushort)TENSIONUI_EFFECT.Stop);
					ReelSpin(1);
					m_pRod.transform.localPosition = new Vector3(-0.218f, 0.388f, -0.442f);
					m_TweenPositionRod.enabled = false;
					Destroy(m_pWaterFoamEffect);
					GlobalData.OnLoopFXStop((ushort)SOUND_TYPE.BGM_fish_action_01);
					GlobalData.OnLoopFXStop((ushort)SOUND_TYPE.BGM_fish_action_02);
				}
				m_fStrikingDummyPos = m_pStrikingDummy.transform.localEulerAngles.z;
				if (m_fStrikingDummyPos > 180.0f)
					m_fStrikingDummyPos -= 360.0f;
			}
		}

		if ((m_flagStriking || m_pEventMgr.BuffTensionStop() || m_pRod.IsRodShake()) && m_flagDragReel)
		{
			UpdateTensionUIPosEffect((ushort)TENSIONUI_EFFECT.SUPER_TENSION);
		}

		if (m_flagTweenAlphaOnReel == false && (m_flagStriking || m_pRod.IsRodShake()) && m_pUISpriteOnReel.gameObject.activeSelf == true)
		{
			m_pUITweenAlphaReel.ResetToBeginning();
			m_pUITweenAlphaReel.PlayForward();
			m_flagTweenAlphaOnReel = true;
		}

		UpdateFishIconPos();

		// Outside 0.2 to 0.8 the line snaps (high) or the fish gets away (low).
		if (m_fTensionGauge < 0.2f)
		{
			m_fTensionTime += Time.deltaTime;
			m_fTensionGauge = 0.2f;
			m_pCameraAni.Play("Normal_failed");
			m_flagTensionFail = true;
			isUpdateMultiResult = true;
			Fail();
		}
		else if (m_fTensionGauge > 0.8f)
		{
			m_fTensionTime += Time.deltaTime;
			m_fTensionGauge = 0.8f;
			m_pCameraAni.Play("Drug_failed");
			m_flagTensionFail = true;
			isUpdateMultiResult = true;
			Fail();
		}
		else
		{
			m_fTensionTime = 0f;
		}
	}

	// 물고기 아이콘: over the fish, from the main camera's view to the UI plane, 0.2 higher
	private void UpdateFishIconPos()
	{
		m_vFishIconPos = m_pUICamera.ViewportToWorldPoint(Camera.main.WorldToViewportPoint(m_pFish.transform.position));
		m_vFishIconPos.y += 0.2f;
		m_vFishIconPos.z = 0.0f;
		m_pFishIcon.transform.position = m_vFishIconPos;
	}

	//--------------------------------------[[--[) CAST (](--]]]--------------------------------------
	/// <summary>
	/// As FightingUI's CastingPhase: 0 shows the pin and a random target bar; 1 swings the pin, and
	/// when the reel is let go grades the cast (10 Perfect, 11 Cool), throws the lure, picks the fish
	/// and schedules the end of the cast (2) and the bite (0, 5 to 7 s later).
	/// </summary>
	private void CastingPhase(int nPhase)
	{
		switch (nPhase)
		{
			case 0:
				m_pTensionUI.SetActive(true);
				m_pCastingPin.SetActive(true);
				m_pCastingBar.SetActive(true);

				m_fCastingBarValue = UnityEngine.Random.Range(-19.0f, 19.0f);
				m_pCastingBar.transform.localEulerAngles = new Vector3(0.0f, 0.0f, m_fCastingBarValue);
				m_fCastingPinRot = UnityEngine.Random.Range(-23.0f, 23.0f);
				m_pCastingPin.transform.localEulerAngles = new Vector3(0.0f, 0.0f, m_fCastingPinRot);
				break;

			case 1:
				// The pin turns back once per excursion past ±23.
				if (m_fCastingPinRot > 23.0f || m_fCastingPinRot < -23.0f)
				{
					if (!m_flagCastingPinCheck)
					{
						m_fCastingPinValue *= -1.0f;
						m_flagCastingPinCheck = true;
					}
				}
				else
				{
					m_flagCastingPinCheck = false;
				}

				m_fCastingPinRot += m_fCastingPinValue * Time.deltaTime * 60.0f;
				m_pCastingPin.transform.localEulerAngles = new Vector3(0.0f, 0.0f, m_fCastingPinRot);

				if (!m_flagCheckButtonReel)
				{
					if (m_pMenu.activeSelf)
						return;

					if (m_fCastingPinRot > 23.0f)
						m_pCastingPin.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 23.0f);
					else if (m_fCastingPinRot < -23.0f)
						m_pCastingPin.transform.localEulerAngles = new Vector3(0.0f, 0.0f, -23.0f);

					CheckCastingPin(m_fCastingBarValue, m_fCastingPinRot);

					m_nPhase = 1;
					m_nCastingPhase = 2;
					m_nRodAniNum = 1;
					m_pRod.ChangeAnimation(m_nRodAniNum);
					m_pCameraAni.Play("Casting");

					m_pMyChar.m_flagCasting = true;
					GlobalData.CreateTimeSchedule(2, null, OnCallBackResult, 0.5f, "TimeScheduleDelegate");
					GlobalData.CreateTimeSchedule(0, null, OnCallBackResult, UnityEngine.Random.Range(5.0f, 7.0f), "TimeScheduleDelegate");

					// The challenge fish of the map, the fish tried again, or a new one.
					if (m_pMyChar.m_flagChallenge == true)
						m_wFishID = (ushort)(m_wMapID * 11);
					else if (m_pMyChar.m_flagRetry)
						m_wFishID = m_pMyChar.m_wRetryFishID;
					else
						m_wFishID = GetFishID();

					m_pFishObject = Resources.Load("Fish/" + GlobalData.g_FishTemplateMgr.GetTemplate(m_wFishID).m_szResourcePath);
					m_pMyChar.m_flagRetry = false;
				}
				break;
		}
	}

	// 캐스팅 판정: within 1.0 degree of the bar is Perfect (10), within 4.4 Cool (11), else nothing
	private void CheckCastingPin(float fBarValue, float fPinValue)
	{
		if (fBarValue < fPinValue + 1.0f && fBarValue > fPinValue - 1.0f)
		{
			OnCallBackResult(10, null);
		}
		else if (fBarValue < fPinValue + 4.4f && fBarValue > fPinValue - 4.4f)
		{
			OnCallBackResult(11, null);
		}
	}

	/// <summary>
	/// As FightingUI's GetFishID: a rarity roll that the map's rarity score and the ad lure buff
	/// raise, then one fish of this map with that rarity (or the nearest rarity below it has).
	/// </summary>
	private ushort GetFishID()
	{
		int nRoll = UnityEngine.Random.Range(0, 1000) + m_pMyChar.m_wRarityScore[m_wMapID - 1] * 3;
		if (m_pMyChar.m_wLureEffect)
			nRoll += 100;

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

		return (ushort)((m_wMapID - 1) * 11 + 1);
	}

	/// <summary>
	/// The cast's grade (10 Perfect, 11 Cool have set the added damage): its mark, and the damage
	/// it adds in the match beside the ATK the screen shows.
	/// </summary>
	public void SetCheckCasting(bool flagPerfect)
	{
		m_pCastingPerfect.SetActive(flagPerfect);
		m_pCastingCool.SetActive(!flagPerfect);
		m_pCastingBuff.SetActive(true);
		m_pUILabelCastingBuff.text = "ATK +" + m_pMyChar.m_MultiAddDamage;
	}

	//--------------------------------------[[--[) FIGHT (](--]]]-------------------------------------
	/// <summary>
	/// The reel's spin, as FightingUI's: 1 reeling, 2 striking (faster, with the strong blur),
	/// 3 stopped (GlobalData.eLoopSound.ReelSpin, sent when the lure has landed).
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

	/// <summary>
	/// The strike buff (1002 on, 1003 and the fight's end off): on shows where to push the needle;
	/// off ends any strike and clears its arrows, point, light and fish icon effect.
	/// </summary>
	public void OnStriking(bool flagStriking)
	{
		if (flagStriking)
		{
			m_pStrikeStartArrow.SetActive(true);
			m_pStrikingPoint.SetActive(true);
		}
		else
		{
			m_flagStriking = false;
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
	/// As FightingUI's: reeling raises the tension and slack lowers it, both faster for rarer
	/// fish; striking and a shaking rod pull harder, a tired fish less, and the tension-stop buff
	/// holds it. A small shake every 0.1 s keeps the needle alive.
	/// </summary>
	private void UpdateTensionGage(bool flagDrag)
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
	/// Moves the tension panel (TENSIONUI_EFFECT): OFF, also the reset and the end of the
	/// tension-stop buff (EBufType.BUF_CHAR_TIME), and Stop put it back at rest, ON lifts it with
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
	private void CreateStrikeBuffLight()
	{
		GameObject pLight = (GameObject)Instantiate(m_pStrikeBuffLightObject);
		pLight.transform.parent = m_pStrikingDummy.transform.parent;
		pLight.transform.localPosition = Vector3.zero;
		pLight.transform.localScale = Vector3.one;
		pLight.transform.localEulerAngles = new Vector3(0.0f, 0.0f, m_pEventMgr.StrikingPoint()[m_nStrikingCount]);

		m_plistStrikeBuffLight.Add(pLight);
	}

	// 줄이 다 풀림 (FishObject, when the fish runs past the line's length): the round is lost
	public override void DistanceFail()
	{
		m_pCameraAni.Play("Normal_failed");
		m_flagTensionFail = false;
		isUpdateMultiResult = true;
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

	/// <summary>
	/// As FightingUI's: lowers the map's rarity score for rarity 3 (-20) and 4 (-30); rarity 1 and
	/// 2 leave it, and rarity 5 resets it to a third of the map's workmanship.
	/// </summary>
	public void MinusRarityScore(byte bRarity)
	{
		if (bRarity == 5)
		{
			m_pMyChar.m_wRarityScore[m_wMapID - 1] = (ushort)(0 + (m_pMyChar.m_wMapWorkmanship[m_wMapID - 1] / 3f));
		}
		else if (bRarity == 4)
		{
			if (m_pMyChar.m_wRarityScore[m_wMapID - 1] < 30)
			{
				m_pMyChar.m_wRarityScore[m_wMapID - 1] = (ushort)((0 + m_pMyChar.m_wMapWorkmanship[m_wMapID - 1]) / 3f);
			}
			else
			{
				m_pMyChar.m_wRarityScore[m_wMapID - 1] -= 30;
			}
		}
		else if (bRarity == 3)
		{
			if (m_pMyChar.m_wRarityScore[m_wMapID - 1] < 20)
			{
				m_pMyChar.m_wRarityScore[m_wMapID - 1] = (ushort)(0 + (m_pMyChar.m_wMapWorkmanship[m_wMapID - 1] / 3f));
			}
			else
			{
				m_pMyChar.m_wRarityScore[m_wMapID - 1] -= 20;
			}
		}
	}

	//--------------------------------------[[--[) TUTORIAL (](--]]]----------------------------------
	/// <summary>
	/// As FightingUI's: shows tutorial text wTextID with the panels of the current phase (7 the
	/// fail panel, 12 the level-up, 13 the book reward, the end of the first tutorial at text 11),
	/// or hides it all and leaves the tutorial phase.
	/// </summary>
	public void OnTutorial(bool flagShow, ushort wTextID)
	{
		if (flagShow)
		{
			m_wTutorialTextID = wTextID;

			m_pTutorial.SetActive(true);
			m_pUILabelTutorial.text = GlobalData.g_TutorialTextTemplateMgr.GetTemplate(wTextID).m_szDesc[m_pMyChar.m_wLanguage];
			m_pTweenScaleTutorial.enabled = true;
			m_pTweenScaleTutorial.ResetToBeginning();
			m_pTweenScaleTutorial.PlayForward();

			//캐스팅 안내 화살표 (first tutorial)
			m_pUITweenPositionArrow.gameObject.SetActive(m_wTutorialPhase >= 1 && m_wTutorialPhase <= 5);

			//실패: the lost fish with Retry and Give up
			if (m_wTutorialPhase == 7)
			{
				ShowFailFish();
			}

			//레벨업
			m_pLevelUp.SetActive(m_wTutorialPhase == (ushort)TUTORIAL_PHASE.TUTORIAL_LEVEL_UP);
			if (m_pLevelUp.activeSelf)
			{
				m_pUILabelLevelUpCoin.text = m_pMyChar.GetLevelUpTemplate().m_dwMoney.ToString("#,0");
				OnCallBackResult(1300, null);
			}

			//도감 보상 (512 has paid it)
			m_pBookReward.SetActive(m_wTutorialPhase == 13);
			if (m_pBookReward.activeSelf)
			{
				m_pUILabelBookRewardCoin.text = GlobalData.g_MapTemplateMgr.GetTemplate(m_wMapID).m_dwReward.ToString("#,0");
			}

			//튜토리얼 끝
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
			m_pBookReward.SetActive(false);
			m_pTutorialEnd.SetActive(false);
			m_wTutorialPhase = 0;
		}
	}

	// 실패 패널: the lost fish's name, size and stars
	private void ShowFailFish()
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
	}

	// 포기: the fail panel closes and the next cast starts
	public void GiveUp()
	{
		m_pFailFish.SetActive(false);
		OnTutorial(false, 0);

		m_pMyChar.m_flagRetry = false;
		m_pMyChar.m_flagChallenge = false;
		m_pMyChar.m_wChallengeCount = 1;

		ResetFight();
	}

	//--------------------------------------[[--[) POPUP (](--]]]-------------------------------------
	// 메세지 팝업: UIBase's global popup (the amount on it with flagMoney), closed by the next tap
	public void OnPopup(string szMessage, bool flagMoney, int nMoney, bool isFood = false)
	{
		uiBasePopup(szMessage, flagMoney, nMoney, isFood);
	}

	// 선택 팝업: the type is what Select_OK_btn acts on; ignored while one is open
	public void OnSelectPopup(string szMessage, ushort wType)
	{
		if (m_pSelectPopup.activeSelf)
			return;

		m_wSelectType = wType;
		m_pTweenScaleSelectPopup.ResetToBeginning();
		uiBaseSelectPopup(szMessage, wType);
	}

	public void CloseSelectPopup()
	{
		m_pSelectPopup.SetActive(false);
		m_pTweenScaleSelectPopup.ResetToBeginning();
	}

	// 메뉴 ("Pause_btn" opens, "pause_Return To Game" closes)
	public void OnMenu()
	{
		uiBaseOnMenu();
	}

	public void OffMenu()
	{
		uiBaseOffMenu();
	}

	//--------------------------------------[[--[) CATCH (](--]]]-------------------------------------
	/// <summary>
	/// Counts this catch towards the next full-screen ad; true when it is due (every 5 catches on
	/// maps 1-3, 4 on maps 4-7, 3 after, as FightingUI's Map_Ads), and the count starts again.
	/// </summary>
	public bool ChackFullBanner()
	{
		int nAds;
		if (m_wMapID <= 3)
			nAds = 5;
		else if (m_wMapID <= 7)
			nAds = 4;
		else
			nAds = 3;

		GlobalData.g_SuccessFish++;
		if (nAds <= GlobalData.g_SuccessFish)
		{
			GlobalData.g_SuccessFish = 0;
			return true;
		}

		return false;
	}

	/// <summary>
	/// The player's ranking points, the sum over the best catch of every fish (SaveFishData keeps
	/// them), after a catch has been saved.
	/// </summary>
	public void RankingPointAchievement()
	{
		m_dwRankingPoint = 0;
		for (int i = 0; i < m_pMyChar.m_wFishRankingPoint.Length; ++i)
		{
			m_dwRankingPoint += m_pMyChar.m_wFishRankingPoint[i];
		}
		myScores = m_dwRankingPoint.ToString();
	}

	// 도감 보상: every fish of this map caught once pays the map's reward at the next ResetFight (512)
	public void FishBookReward()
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

	/// <summary>
	/// As FightingUI's: true starts the special buff a special fish gives (a random kind unless one
	/// is set, for 300 s) and uses up the fish's flag; both show the icon of the running buff.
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

		bool flagShow = m_pMyChar.m_isSpecialBuff;
		m_BuffIcon.SetActive(flagShow);
		for (int i = 0; i < m_BuffIconList.Length; ++i)
		{
			m_BuffIconList[i].SetActive(flagShow && i == (int)m_pMyChar.m_SpecialBuffType);
		}
	}

	// 스크린샷 공유: the logo shows, Update takes the shot 0.1 s later
	public void ViewScreenShotLogo()
	{
		m_flagScreenShot = false;
		m_fScreenShotTime = 0.0f;
		m_pScreenShotLogo.SetActive(true);
	}

	//--------------------------------------[[--[) OTHER (](--]]]-------------------------------------
	// 상점 호출 배너 ("Button_CallShop", as on the Fishing screen)
	public void CallShop()
	{
		Singleton<FHADs>.Instance.m_AdCombine.Combine_Show(AD_TYPE.BANNER, ADMOB_TYPE.MIDDLE, false);
		CallHome();
	}

	// 개발사 홈 (as MoreButton's MORE button)
	public void CallHome()
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("shopDeveloperSiteGoogle", jo);
	}

	/// <summary>
	/// Shows an emoticon (0 to 3, the pictures of "emoticon_01_btn" to "emoticon_04_btn") on the
	/// emoticon view for 2 s.
	/// </summary>
	public void SetMultiEmoticon(FHPacketEmoticon pPacketEmoticon)
	{
		UISprite pButton = GetUIGameObject("emoticon_0" + (pPacketEmoticon.EmoticonType + 1) + "_btn").GetComponent<UISprite>();
		m_pEmotionView.GetComponent<UISprite>().spriteName = pButton.spriteName;
		m_pEmotionView.SetActive(true);

		CancelInvoke("HideMultiEmoticon");
		Invoke("HideMultiEmoticon", 2.0f);
	}

	// Called by name through Invoke.
	private void HideMultiEmoticon()
	{
		m_pEmotionView.SetActive(false);
	}

	// 앱 복귀 (UIBase on resume): a screenshot under way is dropped, as on the Fishing screen
	public void OnPause()
	{
		m_pScreenShotLogo.SetActive(false);
		m_flagScreenShot = false;
	}
}
