using System;
using System.Collections.Generic;
using UnityEngine;

/*
*********************************************************************************************************
*	함 수 명 : MyObject
*	함수설명 : 플레이어 정보 (the player's save data)
*	Every SaveX() keeps its value(s) in PlayerPrefs under a key of its own, "MyChar_" + name;
*	arrays are kept per element under "MyChar_" + name + "_" + index. Init() reads them all back.
*	Fields with no Save method are the current session's state and start from their defaults.
*********************************************************************************************************
*/
public class MyObject
{
	//--------------------------------[[--[) IMPLEMENTATION (](--]]]---------------------------------
	public const int	MAX_FISH = 121;				//물고기 수 (11 maps x 11 fish; arrays are indexed [fishID - 1])
	public const int	MAX_MAP = 11;				//맵 수 (arrays are indexed [mapID - 1])
	public const int	MAX_ITEM_DATA = 4;			//아이템 능력치 수 ([0] ATK, [2] strike damage, [3] line length)
	public const int	MAX_VERSION = 3;			//버전 자리 수 (major.minor.build)
	public const int	MAX_REWARD_TREASURE = 2;	//비밀어장 보물 보상 순번 수
	public static readonly int MAX_TREASURE = (int)eTreasure.Max;	//보물 수 (item 600N is index N - 1)

	private const string KEY = "MyChar_";			//PlayerPrefs key prefix
	private const float	SKY_TIME_NONE = -1.0f;

	// The buff value a special item adds to the matching stat while it lasts: the rod's ATK, the
	// reel's speed and the line's length in metres.
	private const ushort SPECIAL_BUFF_VALUE = 100;

	//화면
	public UIBase		m_pUI;						//현재 화면 (set by UIBase.Awake on every screen)
	public string		m_szSceneName = string.Empty;		//상점으로 가기 전 장면
	public string		m_szBackSceneName = string.Empty;	//돌아갈 장면
	public string		MultiBackScene = string.Empty;		//멀티 후 돌아갈 장면

	//버전
	public int[]		m_CurrentVer = new int[MAX_VERSION] { 1, 0, 0 };	//이 앱의 버전
	public int[]		m_NowVer = new int[MAX_VERSION];					//저장된 버전
	public uint			m_dwHotItemPurchaseAmount;	//핫아이템 구매 수

	//레벨, 경험치
	public ushort		m_wLevel = 1;				//레벨
	public ushort		m_wMaxLevel;				//최대 레벨 (highest level of the level-up table)
	public ulong		m_biCurrentExp;				//누적 경험치
	public ulong		m_biBeforeExp;				//현재 레벨 시작 경험치
	public ulong		m_biExp;					//현재 레벨 구간 경험치
	public ulong		m_biTotalExp;				//다음 레벨 경험치
	public bool			m_flagLevelUp;				//레벨업 발생

	//재화
	public uint			m_dwMoney;					//코인
	public uint			m_dwMultiMoney;				//B코인

	//장비
	public ushort		m_wRod = 1000;				//낚시대
	public ushort		m_wReel = 2000;				//릴
	public ushort		m_wLure = 3000;				//미끼
	public ushort		m_wLine = 4000;				//낚시줄
	public ushort		m_wBoat = 5000;				//배
	public ushort[]		m_wItemData = new ushort[MAX_ITEM_DATA];	//장비 능력치 합
	public ushort		m_wULine;					//줄 강화
	public ushort		m_wUStkDmg;					//스트라이크 강화
	public int			m_LineUpCounter;			//줄 추가 길이
	public ushort		m_wXpBonus;					//경험치 보너스 %
	public ushort		m_wCoinBonus;				//코인 보너스 %

	//바늘 (hooks)
	public ushort		m_wNeedle;					//바늘 수
	public ushort		m_wNeedleTime = 600;		//다음 바늘까지 초
	public DateTime		m_wNeedleEndTimestamp;		//바늘 기준 시각
	public string		m_szNowDate = string.Empty;	//저장 시각

	//설정
	public ushort		m_wLanguage = 2;			//언어
	public bool			m_flagUSAUnit;				//야드 단위
	public bool			m_flagVibration = true;		//진동
	public bool			PushCheck;					//푸시
	public bool			NightPushCheck;				//야간 푸시
	public ushort		m_wVolume = 100;			//배경음 크기 0..100
	public int			m_isPlatformLogin;			//플랫폼 로그인 상태
	public bool			m_isauthenticated;			//인증
	public bool			isoneCheck;					//다른 계정 팝업 표시
	public bool			m_flagVersionSave;			//버전 변경 후 자동 저장
	public bool			m_wLoadFinish;				//클라우드 로드 완료
	public bool			m_flagPurchase;				//구매/클라우드 처리 중
	public bool			m_isCrossPromotion;			//크로스 프로모션
	public bool			m_flagTutorial;				//튜토리얼 완료
	public int			m_flagSmelting = 1;			//제련 안내 (1 not yet, 2 tutorial due, 3 done)
	public bool			m_flagOnePunch;				//테스트 스위치

	//맵
	public ushort		m_wMapID = 1;				//맵
	public bool			m_flagMapNew;				//새 맵
	public ushort[]		m_wMapWorkmanship = new ushort[MAX_MAP];	//맵 숙련도
	public ushort[]		m_wRarityScore = new ushort[MAX_MAP];		//맵 희귀도 점수
	public bool[]		m_flagBookReward = new bool[MAX_MAP];		//맵 도감 보상 받음
	public bool			m_flagFightingCameraAni;	//낚시 화면 카메라 연출

	//물고기 도감
	public ushort[]		m_wFishBookCount = new ushort[MAX_FISH];	//잡은 수
	public float[]		m_fFishBestLength = new float[MAX_FISH];	//최고 길이
	public ushort[]		m_wFishRankingPoint = new ushort[MAX_FISH];	//랭킹 점수
	public string[]		m_szFishDate = new string[MAX_FISH];		//잡은 날짜
	public bool[]		m_flagFishNew = new bool[MAX_FISH];			//도감 새 물고기
	public bool			m_flagBookNew;				//도감 새 표시

	//보물
	public ushort[]		m_wTreasureCount = new ushort[MAX_TREASURE];	//보물 수
	public bool[]		m_wTreasureFirstGet = new bool[MAX_TREASURE];	//보물 새 표시
	public ushort[]		m_wTreasureBuff = new ushort[MAX_TREASURE];		//보물 효과 단계
	public bool			m_flagTreasureNew;			//보물 도감 새 표시
	public bool			m_flagTreasureCheck;		//비밀어장 보물 확인

	//보상
	public int			m_rewardGetNum;				//비밀어장 보상 진행
	public uint			m_rewardClickNum;			//보상 상자 클릭 수
	public ushort		m_wRewardFishCount;			//보상 상자 물고기 수 0..5
	public int[]		m_wRewardTreasureNum = new int[MAX_REWARD_TREASURE];	//보물 나올 순번

	//퀘스트
	public ushort		m_QuestID = 1;				//퀘스트
	public uint			m_QuestCount;				//퀘스트 진행
	public bool			m_QuestNewCheck = true;		//새 퀘스트
	public bool			m_finishQuest;				//퀘스트 완료

	//캡슐 아이템
	public uint			CapsuleItemXP;				//경험치 캡슐 수
	public uint			CapsuleItemCoin;			//코인 캡슐 수
	public uint			CapsuleItemSTime;			//스트라이크 캡슐 수
	public bool			isShowCapsuleItemXP;		//사용 켬
	public bool			isShowCapsuleItemCoin;
	public bool			isShowCapsuleItemSTime;
	public bool			isApplyCapsuleItemXP;		//이번 캐스팅에 적용
	public bool			isApplyCapsuleItemCoin;
	public bool			isApplyCapsuleItemSTime;

	//원찬스, 패키지
	public int			OneChanceOpenCount;			//원찬스 열린 수
	public int			OneChanceOpenLevel;			//원찬스 열린 레벨
	public bool			OneChanceBuyCoin;			//원찬스 코인 구매
	public ushort		m_wPackagePopupCount;		//패키지 팝업 수
	public bool			BigSaleShopMove;			//빅세일 상점 이동

	//비밀어장
	public bool			SecretMode;					//비밀어장 중
	public int			SecretOpenCount;			//비밀어장 열기까지 잡은 물고기
	public bool			m_flagOpenSecret;			//비밀어장 열림
	public ushort		m_wSecretOpenTime = 600;	//비밀어장 남은 초
	public DateTime		m_wSecretOpenEndTimestamp;	//비밀어장 닫히는 시각
	public bool			timeCheckMessage;			//비밀어장 종료 안내

	//광고 배
	public bool			m_wflagAdBoat;				//광고 배 완료
	public ushort		m_wAdBoatTime;				//광고 배 남은 초
	public DateTime		m_wAdBoatEndTimestamp;

	//미끼 효과
	public bool			m_wLureEffect;				//미끼 효과 중
	public ushort		m_wLureEffectTime;			//미끼 효과 남은 초
	public DateTime		m_wLureEffectEndTimestamp;

	//특수 버프
	public bool			m_isSpecialBuff;			//특수 버프 중
	public eSpecialBuff	m_SpecialBuffType = eSpecialBuff.Max;	//특수 버프 종류
	public ushort		m_wSpecialBuffTime = 300;	//특수 버프 남은 초
	public string		m_szSpecialBuffNowDate = DateTime.MinValue.ToString();	//특수 버프 끝 시각
	public ushort[]		m_SpecialBuffItem = new ushort[MAX_ITEM_DATA];	//특수 버프 능력치
	private float		m_fSpecialBuffDeltaTime;

	//광고 시간 (cool-downs in seconds, their end times, and the time each was saved)
	public ushort		m_wFreeCoinTime;
	public DateTime		m_fFreeCoinEndTimestamp;
	public string		m_szFreeCoinNowDate = string.Empty;
	public ushort		m_wAdCoinTime;
	public DateTime		m_wAdCoinEndTimestamp;
	public string		m_szAdCoinNowDate = string.Empty;
	public uint			m_wAdNeedleTime;
	public DateTime		m_wAdNeedleEndTimestamp;
	public string		m_szAdNeedleNowDate = string.Empty;
	public ushort		m_wAdFeedTime;
	public DateTime		m_wAdFeedEndTimestamp;
	public string		m_szAdFeedNowDate = string.Empty;
	public ushort		m_wAdStimeCapsuleTime;
	public DateTime		m_wAdStimeCapsuleEndTimestamp;
	public string		m_szAdStimeCapsuleNowDate = string.Empty;
	public ushort		m_wAdXpCapsuleTime;
	public DateTime		m_wAdXpCapsuleEndTimestamp;
	public string		m_szAdXpCapsuleNowDate = string.Empty;
	public ushort		m_wAdCoinCapsuleTime;
	public DateTime		m_wAdCoinCapsuleEndTimestamp;
	public string		m_szAdCoinCapsuleNowDate = string.Empty;
	public ushort		m_wAdMcoinTime;
	public DateTime		m_wAdMcoinEndTimestamp;
	public string		m_szAdMcoinNowDate = string.Empty;
	public bool			m_flagViewShopAD;			//상점 광고 보기

	//낚시
	public ushort		m_wFishID;					//현재 물고기
	public ushort		m_wRetryFishID;				//재도전 물고기
	public bool			m_flagRetry;				//재도전
	public bool			m_flagCasting;				//캐스팅 중
	public bool			m_flagChallenge;			//챌린지 중
	public ushort		m_wChallengeCount = 1;		//챌린지 배수
	public ushort		m_wChallengeTime = 300;		//챌린지 남은 초
	public bool			m_isSpecialFish;			//특수 물고기
	public ushort		m_wContinuityFishing;		//연속 낚시 1..6
	public bool			m_flagActive;				//복귀 처리
	public bool			m_flagBackNoNeedle;			//바늘 없어 상점 이동
	public bool			m_flagCheckCoin;			//코인 버튼으로 상점
	public bool			m_flagCheckNeedle;			//바늘 버튼으로 상점
	private float		m_fSkyStartTime = SKY_TIME_NONE;	//밤낮 기준 시각

	//멀티
	public eMultiGameState	m_MultiGameState;		//멀티 진행 상태
	public ushort		m_wMultiTime;				//멀티 남은 초
	public bool			m_isMultiGameOver;
	public bool			m_isMultiGameSuccess;
	public int			m_MultiMySlotIndex;			//내 슬롯
	public int			m_MultiAddDamage = 100;		//추가 데미지 %

	//------------------------------------[[--[) GET/SET (](--]]]-------------------------------------
	public MyObject()
	{
		// String array entries start as null; this makes every fish date empty before Init runs.
		for (int i = 0; i < MAX_FISH; ++i)
		{
			m_szFishDate[i] = string.Empty;
		}
	}

	public int PackagePopupCount
	{
		get { return m_wPackagePopupCount; }
		// Values outside 0..65535 are cut to 16 bits.
		set { m_wPackagePopupCount = (ushort)value; }
	}

	// The special buff's remaining time as m:ss while it lasts; empty otherwise.
	public string SpecialBuffText
	{
		get
		{
			if (m_isSpecialBuff == false)
			{
				return string.Empty;
			}

			// Minutes are not padded and seconds are two digits. Example: 125 shows as "2:05".
			return (m_wSpecialBuffTime / 60) + ":" + (m_wSpecialBuffTime % 60).ToString("00");
		}
	}

	//--------------------------------------[[--[) METHOD (](--]]]-------------------------------------
	// Reads every saved value back. UIBase.Awake calls it on each screen after the tables are
	// loaded; the session fields (challenge, retry, secret mode, rarity scores and map workmanship,
	// scene names...) are left as they are.
	public void Init()
	{
		//버전
		for (int i = 0; i < MAX_VERSION; ++i)
		{
			m_NowVer[i] = GetInt("NowVer_" + i, 0);
		}
		m_dwHotItemPurchaseAmount = GetUInt("HotItemAmount", 0);

		//레벨, 경험치
		m_wLevel = GetUShort("Level", 1);
		m_biCurrentExp = GetULong("Exp", 0);
		// This needs m_wLevel loaded and the level-up table in place, since it reads both.
		SetExpData();

		//재화
		m_dwMoney = GetUInt("Money", 0);
		m_dwMultiMoney = GetUInt("MultiMoney", 0);

		//장비
		m_wRod = GetUShort("Rod", 1000);
		m_wReel = GetUShort("Reel", 2000);
		m_wLure = GetUShort("Lure", 3000);
		m_wLine = GetUShort("Line", 4000);
		m_wBoat = GetUShort("Boat", 5000);
		SetItemData();
		for (int i = 0; i < MAX_ITEM_DATA; ++i)
		{
			// SetItemData has just filled m_wItemData from the templates, and that sum is the
			// default here. A saved value wins, and an entry never saved keeps the computed sum.
			m_wItemData[i] = GetUShort("ItemData_" + i, m_wItemData[i]);
		}

		//바늘
		m_wNeedle = GetUShort("Needle", GlobalData.Get_MaxNeedle(m_wLevel));
		m_wNeedleTime = LoadNeedleTime();
		// When this was never saved, the hook timer counts from now.
		m_wNeedleEndTimestamp = GetDate("NeedleEndTimestamp", UnbiasedTime.Instance.Now());
		m_szNowDate = LoadNowDate();

		//설정
		m_wLanguage = GetUShort("Language", 2);
		m_flagUSAUnit = GetBool("Unit", false);
		m_flagVibration = GetBool("Vibration", true);
		m_flagTutorial = GetBool("Tutorial", false);
		m_wLoadFinish = GetBool("LoadFinish", false);
		m_flagSmelting = GetInt("FlagSmelting", 1);

		//맵
		m_wMapID = GetUShort("MapID", 1);
		// The new-map mark is restored from its own key; ExpUp sets and saves it when a map opens.
		LoadMapNew();
		for (int i = 0; i < MAX_MAP; ++i)
		{
			m_flagBookReward[i] = GetBool("BookReward_" + i, false);
		}

		//물고기 도감
		for (int i = 0; i < MAX_FISH; ++i)
		{
			m_wFishBookCount[i] = GetUShort("FishCount_" + i, 0);
			m_fFishBestLength[i] = GetFloat("FishBestLength_" + i, 0.0f);
			m_wFishRankingPoint[i] = GetUShort("FishRankingPoint_" + i, 0);
			m_szFishDate[i] = GetString("FishDate_" + i, string.Empty);
		}
		// This also recomputes the book marks, but the treasure entries are still unread at this
		// point.
		LoadBookNew();

		//보물
		for (int i = 0; i < MAX_TREASURE; ++i)
		{
			m_wTreasureCount[i] = GetUShort("TreasureCount_" + i, 0);
			m_wTreasureFirstGet[i] = GetBool("TreasureFirstGet_" + i, false);
			m_wTreasureBuff[i] = GetUShort("TreasureBuff_" + i, 0);
		}
		m_flagTreasureCheck = GetBool("FlagTreasureCheck", false);
		// LoadBookNew ran before the treasure marks were read, which left m_flagTreasureNew stale.
		// This second call sets it from the loaded treasures.
		BookNew();

		//보상
		m_rewardGetNum = GetInt("RewardGetNum", 0);
		m_rewardClickNum = GetUInt("RewardClickNum", 0);
		m_wRewardFishCount = GetUShort("RewardFishCount", 0);
		for (int i = 0; i < MAX_REWARD_TREASURE; ++i)
		{
			m_wRewardTreasureNum[i] = GetInt("RewardTreasureNum_" + i, 0);
		}

		//퀘스트
		m_QuestID = GetUShort("Quest", 1);
		m_QuestCount = GetUInt("QuestCount", 0);
		m_QuestNewCheck = GetBool("QuestNewCheck", true);
		m_finishQuest = GetBool("FinishQuest", false);

		//캡슐 아이템
		CapsuleItemXP = GetUInt("CapsuleItemXP", 0);
		isShowCapsuleItemXP = GetBool("ShowCapsuleItemXP", false);
		CapsuleItemCoin = GetUInt("CapsuleItemCoin", 0);
		isShowCapsuleItemCoin = GetBool("ShowCapsuleItemCoin", false);
		CapsuleItemSTime = GetUInt("CapsuleItemSTime", 0);
		isShowCapsuleItemSTime = GetBool("ShowCapsuleItemSTime", false);

		//원찬스, 패키지
		OneChanceOpenCount = GetInt("OneChanceOpenCount", 0);
		OneChanceOpenLevel = GetInt("OneChanceOpenLevel", 0);
		PackagePopupCount = GetInt("PackagePopupCount", 0);

		//비밀어장
		SecretOpenCount = GetInt("SecretOpenCount", 0);
		m_flagOpenSecret = GetBool("FlagOpenSecret", false);
		m_wSecretOpenTime = LoadSecretOpenTime();
		// A closing time never saved loads as DateTime.MinValue, unlike the hook timer, which
		// defaults to now.
		m_wSecretOpenEndTimestamp = GetDate("SecretOpenEndTimestamp", DateTime.MinValue);

		//광고 배
		m_wflagAdBoat = GetBool("FlagAdBoat", false);
		m_wAdBoatTime = LoadAdBoatTime();
		m_wAdBoatEndTimestamp = GetDate("AdBoatEndTimestamp", DateTime.MinValue);

		//미끼 효과
		m_wLureEffect = GetBool("LureEffect", false);
		m_wLureEffectTime = LoadLureEffectTime();
		m_wLureEffectEndTimestamp = GetDate("LureEffectEndTimestamp", DateTime.MinValue);

		//특수 버프
		LoadSpecialBuffAll();

		//광고 시간
		m_wFreeCoinTime = LoadFreeCoinTime();
		m_fFreeCoinEndTimestamp = GetDate("FreeCoinEndTimestamp", DateTime.MinValue);
		m_szFreeCoinNowDate = LoadFreeCoinNowDate();
		m_wAdCoinTime = LoadAdCoinTime();
		m_wAdCoinEndTimestamp = GetDate("AdCoinEndTimestamp", DateTime.MinValue);
		m_szAdCoinNowDate = LoadAdCoinNowDate();
		m_wAdNeedleTime = LoadAdNeedleTime();
		m_wAdNeedleEndTimestamp = GetDate("AdNeedleEndTimestamp", DateTime.MinValue);
		m_szAdNeedleNowDate = LoadAdNeedleNowDate();
		m_wAdFeedTime = LoadAdFeedTime();
		m_wAdFeedEndTimestamp = GetDate("AdFeedEndTimestamp", DateTime.MinValue);
		m_szAdFeedNowDate = LoadAdFeedNowDate();
		m_wAdStimeCapsuleTime = LoadAdStimeCapsuleTime();
		m_wAdStimeCapsuleEndTimestamp = GetDate("AdStimeCapsuleEndTimestamp", DateTime.MinValue);
		m_szAdStimeCapsuleNowDate = LoadAdStimeCapsuleNowDate();
		m_wAdXpCapsuleTime = LoadAdXpCapsuleTime();
		m_wAdXpCapsuleEndTimestamp = GetDate("AdXpCapsuleEndTimestamp", DateTime.MinValue);
		m_szAdXpCapsuleNowDate = LoadAdXpCapsuleNowDate();
		m_wAdCoinCapsuleTime = LoadAdCoinCapsuleTime();
		m_wAdCoinCapsuleEndTimestamp = GetDate("AdCoinCapsuleEndTimestamp", DateTime.MinValue);
		m_szAdCoinCapsuleNowDate = LoadAdCoinCapsuleNowDate();
		m_wAdMcoinTime = LoadAdMcoinTime();
		m_wAdMcoinEndTimestamp = GetDate("AdMcoinEndTimestamp", DateTime.MinValue);
		m_szAdMcoinNowDate = LoadAdMcoinNowDate();
	}

	//버전: true when the two versions differ in any place.
	public bool VersionCheck(int[] nVersionA, int[] nVersionB)
	{
		// Both arrays need at least MAX_VERSION entries. The result says only that the versions
		// differ, not which is newer.
		for (int i = 0; i < MAX_VERSION; ++i)
		{
			if (nVersionA[i] != nVersionB[i])
			{
				return true;
			}
		}

		return false;
	}

	public void SaveCurrentVersion()
	{
		for (int i = 0; i < MAX_VERSION; ++i)
		{
			// This writes m_NowVer; m_CurrentVer is not saved here.
			SetInt("NowVer_" + i, m_NowVer[i]);
		}
	}

	public void SaveHotItemAmount()
	{
		SetUInt("HotItemAmount", m_dwHotItemPurchaseAmount);
	}

	//------------------------------------------------------------------------------------------------
	//레벨, 경험치

	// The level-up table row of the current level; its m_dwMoney is the reward for reaching it.
	public LevelUpTemplate GetLevelUpTemplate()
	{
		return GlobalData.g_LevelUpTemplateMgr.GetTemplate(m_wLevel);
	}

	// Adds experience. Each time the total reaches the next level's mark (below the top level) the
	// level goes up and m_flagLevelUp is set for the fishing screen's level-up display; a map that
	// opens at the new level gets the new-map mark. Level and experience are saved.
	public void ExpUp(uint dwExp)
	{
		// A uint added to the ulong total cannot overflow in any reachable play.
		m_biCurrentExp += dwExp;

		// The loop lets one large gain raise several levels at once; it stops at m_wMaxLevel, so
		// experience past the top level keeps adding to m_biCurrentExp but raises nothing.
		while (m_wLevel < m_wMaxLevel && m_biCurrentExp >= m_biTotalExp)
		{
			++m_wLevel;
			m_flagLevelUp = true;

			// m_biTotalExp must be recomputed for the new level before the loop test runs again.
			// Without it the old mark would stay and every pass would level up.
			SetExpData();

			List<MapTemplate> listMap = GlobalData.g_MapTemplateMgr.GetTList();
			for (int i = 0; i < listMap.Count; ++i)
			{
				// Only the first map that opens at the new level is checked; one mark is enough,
				// so the loop breaks there.
				if (listMap[i].m_wLevel == m_wLevel)
				{
					m_flagMapNew = true;
					SaveMapNew();
					break;
				}
			}
		}

		// Level and experience are saved even when no level was gained.
		SaveLevel();
		SaveExp();
	}

	// The experience marks of the current level from the level-up table: m_biBeforeExp where it
	// starts, m_biExp its length, m_biTotalExp where the next level starts. The top level is the
	// table's highest level.
	private void SetExpData()
	{
		List<LevelUpTemplate> listLevel = GlobalData.g_LevelUpTemplateMgr.GetTList();

		m_wMaxLevel = 0;
		m_biBeforeExp = 0;
		m_biExp = 0;

		for (int i = 0; i < listLevel.Count; ++i)
		{
			if (listLevel[i].m_wLevel > m_wMaxLevel)
			{
				m_wMaxLevel = listLevel[i].m_wLevel;
			}

			// The start of the level is the sum of the lengths of all lower levels, so the order
			// of rows in the table does not matter. Example: rows 1..3 with 100, 200 and 300; at
			// level 2, m_biBeforeExp is 100, m_biExp 200, m_biTotalExp 300.
			if (listLevel[i].m_wLevel < m_wLevel)
			{
				m_biBeforeExp += listLevel[i].m_dwExp;
			}
			else if (listLevel[i].m_wLevel == m_wLevel)
			{
				// A level with no row leaves m_biExp at 0, so m_biTotalExp equals m_biBeforeExp.
				m_biExp = listLevel[i].m_dwExp;
			}
		}

		m_biTotalExp = m_biBeforeExp + m_biExp;
	}

	public void SaveLevel()
	{
		SetUShort("Level", m_wLevel);
	}

	public void SaveExp()
	{
		SetULong("Exp", m_biCurrentExp);
	}

	//------------------------------------------------------------------------------------------------
	//재화

	public void SaveMoney()
	{
		SetUInt("Money", m_dwMoney);
	}

	public void SaveMultiMoney()
	{
		SetUInt("MultiMoney", m_dwMultiMoney);
	}

	//------------------------------------------------------------------------------------------------
	//장비

	public ItemTemplate GetLineTemplate()
	{
		return GlobalData.g_ItemTemplateMgr.GetTemplate(m_wLine);
	}

	public void SaveRod()
	{
		SetUShort("Rod", m_wRod);
	}

	public void SaveReel()
	{
		SetUShort("Reel", m_wReel);
	}

	public void SaveLure()
	{
		SetUShort("Lure", m_wLure);
	}

	public void SaveLine()
	{
		SetUShort("Line", m_wLine);
	}

	public void SaveBoat()
	{
		SetUShort("Boat", m_wBoat);
	}

	// After the gear changed: the stats of rod, reel, lure and line added up, and saved.
	public void SaveItem()
	{
		SetItemData();

		for (int i = 0; i < MAX_ITEM_DATA; ++i)
		{
			SetUShort("ItemData_" + i, m_wItemData[i]);
		}
	}

	private void SetItemData()
	{
		// The boat is not part of the sum; only rod, reel, lure and line add stats.
		ushort[] listItemID = new ushort[] { m_wRod, m_wReel, m_wLure, m_wLine };

		for (int i = 0; i < MAX_ITEM_DATA; ++i)
		{
			m_wItemData[i] = 0;
		}

		for (int i = 0; i < listItemID.Length; ++i)
		{
			ItemTemplate pItem = GlobalData.g_ItemTemplateMgr.GetTemplate(listItemID[i]);

			// An ID with no template adds nothing and does not stop the sum.
			if (pItem == null)
			{
				continue;
			}

			// Shorter data arrays add only what they hold. Entries past MAX_ITEM_DATA are ignored.
			for (int j = 0; j < MAX_ITEM_DATA && j < pItem.m_wData.Length; ++j)
			{
				// The ushort cast keeps the low 16 bits, so a sum past 65535 wraps around.
				m_wItemData[j] = (ushort)(m_wItemData[j] + pItem.m_wData[j]);
			}
		}
	}

	//------------------------------------------------------------------------------------------------
	//바늘

	public void SaveNeedle()
	{
		SetUShort("Needle", m_wNeedle);
	}

	// The countdown and the time it counts from.
	public void SaveNeedleTime()
	{
		SetUShort("NeedleTime", m_wNeedleTime);
		SetDate("NeedleEndTimestamp", m_wNeedleEndTimestamp);
	}

	public ushort LoadNeedleTime()
	{
		return GetUShort("NeedleTime", 600);
	}

	public void SaveNowDate()
	{
		SetString("NowDate", m_szNowDate);
	}

	public string LoadNowDate()
	{
		return GetString("NowDate", string.Empty);
	}

	//------------------------------------------------------------------------------------------------
	//설정

	public void SaveLanguage()
	{
		SetUShort("Language", m_wLanguage);
	}

	public void SaveUnit()
	{
		SetBool("Unit", m_flagUSAUnit);
	}

	public void SaveVibration()
	{
		SetBool("Vibration", m_flagVibration);
	}

	public void SaveTutorial()
	{
		SetBool("Tutorial", m_flagTutorial);
	}

	public void SaveLoadFinish()
	{
		SetBool("LoadFinish", m_wLoadFinish);
	}

	public void SaveFlagSmelting()
	{
		SetInt("FlagSmelting", m_flagSmelting);
	}

	// The platform user is kept by SecurityPlayerPrefs; this writes it to disk at once.
	public void SaveUserID()
	{
		// PlayerPrefs.Save writes every pending key, not only the user's.
		PlayerPrefs.Save();
	}

	// 0 when the player has not signed in to the platform; anything else signs in at start-up.
	public int LoadGoogleLogin()
	{
		return GetInt("GoogleLogin", 0);
	}

	//------------------------------------------------------------------------------------------------
	//맵

	public void SaveMapID()
	{
		SetUShort("MapID", m_wMapID);
	}

	public void SaveMapNew()
	{
		SetBool("MapNew", m_flagMapNew);
	}

	public void LoadMapNew()
	{
		m_flagMapNew = GetBool("MapNew", false);
	}

	public void SaveBookReward(ushort wMapID)
	{
		// wMapID must be 1..MAX_MAP; the key and the index both use wMapID - 1.
		SetBool("BookReward_" + (wMapID - 1), m_flagBookReward[wMapID - 1]);
	}

	//------------------------------------------------------------------------------------------------
	//물고기 도감

	// Saved catches of a fish.
	public ushort LoadFishCount(ushort wFishID)
	{
		return GetUShort("FishCount_" + (wFishID - 1), 0);
	}

	// Saved best length of a fish.
	public float LoadFishBestLength(ushort wFishID)
	{
		return GetFloat("FishBestLength_" + (wFishID - 1), 0.0f);
	}

	// Counts one more catch of the fish; with flagNew a first catch is marked new in the book.
	public void SaveFishCount(ushort wFishID, bool flagNew)
	{
		int nIndex = wFishID - 1;

		// The test comes before the increment, so only a catch that finds the count at 0 is marked
		// new.
		if (flagNew == true && m_wFishBookCount[nIndex] == 0)
		{
			m_flagFishNew[nIndex] = true;
			SetBool("FishNew_" + nIndex, true);
		}

		// wFishID is 1-based. An ID of 0 gives index -1, and the array access throws.
		++m_wFishBookCount[nIndex];
		SetUShort("FishCount_" + nIndex, m_wFishBookCount[nIndex]);
	}

	// The result screen puts the caught fish's length, ranking points and date in the arrays. A
	// longer fish than the saved best is saved as the new record; otherwise the record is kept.
	public void SaveFishData(ushort wFishID)
	{
		int nIndex = wFishID - 1;

		// The caught length is compared with the saved record, not with the array. An equal length
		// keeps the old record.
		if (m_fFishBestLength[nIndex] > LoadFishBestLength(wFishID))
		{
			SetFloat("FishBestLength_" + nIndex, m_fFishBestLength[nIndex]);
			SetUShort("FishRankingPoint_" + nIndex, m_wFishRankingPoint[nIndex]);
			SetString("FishDate_" + nIndex, m_szFishDate[nIndex]);
		}
		else
		{
			// The arrays are set back to the saved record, so the caller's length, points and date
			// for a shorter catch are dropped.
			m_fFishBestLength[nIndex] = LoadFishBestLength(wFishID);
			m_wFishRankingPoint[nIndex] = GetUShort("FishRankingPoint_" + nIndex, 0);
			m_szFishDate[nIndex] = GetString("FishDate_" + nIndex, string.Empty);
		}
	}

	public void LoadBookNew()
	{
		for (int i = 0; i < MAX_FISH; ++i)
		{
			m_flagFishNew[i] = GetBool("FishNew_" + i, false);
		}

		BookNew();
	}

	// The "new" marks of the fish book and the treasure book from their entries.
	public void BookNew()
	{
		// The marks are cleared first, so that an entry no longer new also clears the book's mark.
		m_flagBookNew = false;
		for (int i = 0; i < MAX_FISH; ++i)
		{
			if (m_flagFishNew[i] == true)
			{
				m_flagBookNew = true;
			}
		}

		m_flagTreasureNew = false;
		for (int i = 0; i < MAX_TREASURE; ++i)
		{
			if (m_wTreasureFirstGet[i] == true)
			{
				m_flagTreasureNew = true;
			}
		}
	}

	//------------------------------------------------------------------------------------------------
	//보물, 보상

	public void SaveTreasure()
	{
		for (int i = 0; i < MAX_TREASURE; ++i)
		{
			SaveTreasure(i);
		}
	}

	// The count, the new mark and the buff of one treasure.
	public void SaveTreasure(int nIndex)
	{
		SetUShort("TreasureCount_" + nIndex, m_wTreasureCount[nIndex]);
		SetBool("TreasureFirstGet_" + nIndex, m_wTreasureFirstGet[nIndex]);
		SetUShort("TreasureBuff_" + nIndex, m_wTreasureBuff[nIndex]);
	}

	public void SaveFlagTreasureCheck()
	{
		SetBool("FlagTreasureCheck", m_flagTreasureCheck);
	}

	public void SaveRewardGetNum()
	{
		SetInt("RewardGetNum", m_rewardGetNum);
	}

	public void SaveRewardClickNum()
	{
		SetUInt("RewardClickNum", m_rewardClickNum);
	}

	public void SaveRewardFishCount()
	{
		SetUShort("RewardFishCount", m_wRewardFishCount);
	}

	public void SaveRewardTreasureNum(int nIndex)
	{
		SetInt("RewardTreasureNum_" + nIndex, m_wRewardTreasureNum[nIndex]);
	}

	//------------------------------------------------------------------------------------------------
	//퀘스트

	public void SaveQuest()
	{
		SetUShort("Quest", m_QuestID);
	}

	public void SaveQuestCount()
	{
		SetUInt("QuestCount", m_QuestCount);
	}

	public void SaveQuestNewCheck()
	{
		SetBool("QuestNewCheck", m_QuestNewCheck);
	}

	public void SaveFinishQuest()
	{
		SetBool("FinishQuest", m_finishQuest);
	}

	//------------------------------------------------------------------------------------------------
	//캡슐 아이템 (the count and whether it is switched on)

	public void SaveCapsuleItemXP()
	{
		SetUInt("CapsuleItemXP", CapsuleItemXP);
		SetBool("ShowCapsuleItemXP", isShowCapsuleItemXP);
	}

	public void SaveCapsuleItemCoin()
	{
		SetUInt("CapsuleItemCoin", CapsuleItemCoin);
		SetBool("ShowCapsuleItemCoin", isShowCapsuleItemCoin);
	}

	public void SaveCapsuleItemSTime()
	{
		SetUInt("CapsuleItemSTime", CapsuleItemSTime);
		SetBool("ShowCapsuleItemSTime", isShowCapsuleItemSTime);
	}

	//------------------------------------------------------------------------------------------------
	//원찬스, 패키지

	public void SaveOneChanceOpenCount()
	{
		SetInt("OneChanceOpenCount", OneChanceOpenCount);
	}

	public void SaveOneChanceOpenLevel()
	{
		SetInt("OneChanceOpenLevel", OneChanceOpenLevel);
	}

	public void SavePackagePopupCount()
	{
		SetInt("PackagePopupCount", PackagePopupCount);
	}

	//------------------------------------------------------------------------------------------------
	//비밀어장

	public void SaveSecretOpenCount()
	{
		SetInt("SecretOpenCount", SecretOpenCount);
	}

	public void SaveFlagOpenSecret()
	{
		SetBool("FlagOpenSecret", m_flagOpenSecret);
	}

	// The remaining time and the closing time.
	public void SaveSecretOpenTime()
	{
		SetUShort("SecretOpenTime", m_wSecretOpenTime);
		SetDate("SecretOpenEndTimestamp", m_wSecretOpenEndTimestamp);
	}

	public ushort LoadSecretOpenTime()
	{
		return GetUShort("SecretOpenTime", 600);
	}

	//------------------------------------------------------------------------------------------------
	//광고 배

	public void SaveFlagAdBoat()
	{
		SetBool("FlagAdBoat", m_wflagAdBoat);
	}

	public void SaveAdBoatTime()
	{
		SetUShort("AdBoatTime", m_wAdBoatTime);
		SetDate("AdBoatEndTimestamp", m_wAdBoatEndTimestamp);
	}

	public ushort LoadAdBoatTime()
	{
		return GetUShort("AdBoatTime", 0);
	}

	//------------------------------------------------------------------------------------------------
	//미끼 효과

	public void SaveLureEffect()
	{
		SetBool("LureEffect", m_wLureEffect);
	}

	public void SaveLureEffectTime()
	{
		SetUShort("LureEffectTime", m_wLureEffectTime);
		SetDate("LureEffectEndTimestamp", m_wLureEffectEndTimestamp);
	}

	public ushort LoadLureEffectTime()
	{
		return GetUShort("LureEffectTime", 0);
	}

	//------------------------------------------------------------------------------------------------
	//특수 버프

	// Called every frame by UIBase.Update: the buff's time runs down one second per 60 units of
	// FHTimeServer.FHDeltatime, as the screen timers do; at 0 the buff ends and is saved.
	public void SpecialBuffTime()
	{
		if (m_isSpecialBuff == false)
		{
			return;
		}

		m_fSpecialBuffDeltaTime += FHTimeServer.FHDeltatime;

		// Frame time collects until it reaches 60, and then one second comes off.
		if (m_fSpecialBuffDeltaTime < 60.0f)
		{
			return;
		}

		// The count restarts from 0 rather than keeping the remainder. Example: 58 plus a frame of
		// 5 takes one second off and drops the extra 3.
		m_fSpecialBuffDeltaTime = 0.0f;

		// A saved time of 0 is not decremented below zero; the buff ends on this pass instead.
		if (m_wSpecialBuffTime > 0)
		{
			m_wSpecialBuffTime -= 1;
		}

		if (m_wSpecialBuffTime == 0)
		{
			m_isSpecialBuff = false;
			// The type is reset to Max before SetSpecialBuffItem, so that every stat bonus is
			// cleared.
			m_SpecialBuffType = eSpecialBuff.Max;
			m_wSpecialBuffTime = 300;
			// With the type at Max this clears all of m_SpecialBuffItem.
			SetSpecialBuffItem(m_SpecialBuffType);

			// The end time string is saved as it stands; only the flag, type and time change here.
			SaveSpecialBuffAll();
		}
	}

	// The stat the buff raises: ATK for the rod, speed for the reel, length for the line. Other
	// buffs (hooks) raise no stat.
	public void SetSpecialBuffItem(eSpecialBuff eType)
	{
		for (int i = 0; i < MAX_ITEM_DATA; ++i)
		{
			m_SpecialBuffItem[i] = 0;
		}

		// Any type without a case, including Max, Lure or a value read from an unknown int, leaves
		// all four stats at 0. Strike damage, entry 2, is never raised.
		switch (eType)
		{
			case eSpecialBuff.Rod:
				m_SpecialBuffItem[0] = SPECIAL_BUFF_VALUE;
				break;
			case eSpecialBuff.Reel:
				m_SpecialBuffItem[1] = SPECIAL_BUFF_VALUE;
				break;
			case eSpecialBuff.Line:
				m_SpecialBuffItem[3] = SPECIAL_BUFF_VALUE;
				break;
		}
	}

	public void SaveSpecialBuffTime()
	{
		SetUShort("SpecialBuffTime", m_wSpecialBuffTime);
	}

	public void SaveSpecialBuffAll()
	{
		SetBool("SpecialBuff", m_isSpecialBuff);
		// The enum is kept as its int value, so reordering eSpecialBuff would change what saved
		// buffs load as.
		SetInt("SpecialBuffType", (int)m_SpecialBuffType);
		SaveSpecialBuffTime();
		SetString("SpecialBuffNowDate", m_szSpecialBuffNowDate);
	}

	public void LoadSpecialBuffAll()
	{
		m_isSpecialBuff = GetBool("SpecialBuff", false);
		// The type is cast from the saved int as it is, so any number becomes an eSpecialBuff
		// value.
		m_SpecialBuffType = (eSpecialBuff)GetInt("SpecialBuffType", (int)eSpecialBuff.Max);
		m_wSpecialBuffTime = GetUShort("SpecialBuffTime", 300);
		m_szSpecialBuffNowDate = GetString("SpecialBuffNowDate", DateTime.MinValue.ToString());

		// The saved type gives a stat only while the buff is on. An inactive buff clears every
		// stat, whatever type was saved.
		if (m_isSpecialBuff == true)
		{
			SetSpecialBuffItem(m_SpecialBuffType);
		}
		else
		{
			SetSpecialBuffItem(eSpecialBuff.Max);
		}
	}

	//------------------------------------------------------------------------------------------------
	//광고 시간 (each time is saved with its end time; the "now date" is the time it was saved)

	public void SaveFreeCoinTime()
	{
		SetUShort("FreeCoinTime", m_wFreeCoinTime);
		SetDate("FreeCoinEndTimestamp", m_fFreeCoinEndTimestamp);
	}

	public ushort LoadFreeCoinTime()
	{
		return GetUShort("FreeCoinTime", 0);
	}

	public void SaveFreeCoinNowDate()
	{
		SetString("FreeCoinNowDate", m_szFreeCoinNowDate);
	}

	public string LoadFreeCoinNowDate()
	{
		return GetString("FreeCoinNowDate", string.Empty);
	}

	public void SaveAdCoinTime()
	{
		SetUShort("AdCoinTime", m_wAdCoinTime);
		SetDate("AdCoinEndTimestamp", m_wAdCoinEndTimestamp);
	}

	public ushort LoadAdCoinTime()
	{
		return GetUShort("AdCoinTime", 0);
	}

	public void SaveAdCoinNowDate()
	{
		SetString("AdCoinNowDate", m_szAdCoinNowDate);
	}

	public string LoadAdCoinNowDate()
	{
		return GetString("AdCoinNowDate", string.Empty);
	}

	public void SaveAdNeedleTime()
	{
		SetUInt("AdNeedleTime", m_wAdNeedleTime);
		SetDate("AdNeedleEndTimestamp", m_wAdNeedleEndTimestamp);
	}

	public uint LoadAdNeedleTime()
	{
		return GetUInt("AdNeedleTime", 0);
	}

	public void SaveAdNeedleNowDate()
	{
		SetString("AdNeedleNowDate", m_szAdNeedleNowDate);
	}

	public string LoadAdNeedleNowDate()
	{
		return GetString("AdNeedleNowDate", string.Empty);
	}

	public void SaveAdFeedTime()
	{
		SetUShort("AdFeedTime", m_wAdFeedTime);
		SetDate("AdFeedEndTimestamp", m_wAdFeedEndTimestamp);
	}

	public ushort LoadAdFeedTime()
	{
		return GetUShort("AdFeedTime", 0);
	}

	public void SaveAdFeedNowDate()
	{
		SetString("AdFeedNowDate", m_szAdFeedNowDate);
	}

	public string LoadAdFeedNowDate()
	{
		return GetString("AdFeedNowDate", string.Empty);
	}

	public void SaveAdStimeCapsuleTime()
	{
		SetUShort("AdStimeCapsuleTime", m_wAdStimeCapsuleTime);
		SetDate("AdStimeCapsuleEndTimestamp", m_wAdStimeCapsuleEndTimestamp);
	}

	public ushort LoadAdStimeCapsuleTime()
	{
		return GetUShort("AdStimeCapsuleTime", 0);
	}

	public void SaveAdStimeCapsuleNowDate()
	{
		SetString("AdStimeCapsuleNowDate", m_szAdStimeCapsuleNowDate);
	}

	public string LoadAdStimeCapsuleNowDate()
	{
		return GetString("AdStimeCapsuleNowDate", string.Empty);
	}

	public void SaveAdXpCapsuleTime()
	{
		SetUShort("AdXpCapsuleTime", m_wAdXpCapsuleTime);
		SetDate("AdXpCapsuleEndTimestamp", m_wAdXpCapsuleEndTimestamp);
	}

	public ushort LoadAdXpCapsuleTime()
	{
		return GetUShort("AdXpCapsuleTime", 0);
	}

	public void SaveAdXpCapsuleNowDate()
	{
		SetString("AdXpCapsuleNowDate", m_szAdXpCapsuleNowDate);
	}

	public string LoadAdXpCapsuleNowDate()
	{
		return GetString("AdXpCapsuleNowDate", string.Empty);
	}

	public void SaveAdCoinCapsuleTime()
	{
		SetUShort("AdCoinCapsuleTime", m_wAdCoinCapsuleTime);
		SetDate("AdCoinCapsuleEndTimestamp", m_wAdCoinCapsuleEndTimestamp);
	}

	public ushort LoadAdCoinCapsuleTime()
	{
		return GetUShort("AdCoinCapsuleTime", 0);
	}

	public void SaveAdCoinCapsuleNowDate()
	{
		SetString("AdCoinCapsuleNowDate", m_szAdCoinCapsuleNowDate);
	}

	public string LoadAdCoinCapsuleNowDate()
	{
		return GetString("AdCoinCapsuleNowDate", string.Empty);
	}

	public void SaveAdMcoinTime()
	{
		SetUShort("AdMcoinTime", m_wAdMcoinTime);
		SetDate("AdMcoinEndTimestamp", m_wAdMcoinEndTimestamp);
	}

	public ushort LoadAdMcoinTime()
	{
		return GetUShort("AdMcoinTime", 0);
	}

	public void SaveAdMcoinNowDate()
	{
		SetString("AdMcoinNowDate", m_szAdMcoinNowDate);
	}

	public string LoadAdMcoinNowDate()
	{
		return GetString("AdMcoinNowDate", string.Empty);
	}

	//------------------------------------------------------------------------------------------------
	//밤낮 (seconds of play since the sky last changed)

	public float GetSkyTime()
	{
		// The clock starts on the first call. Time.time is never negative, so -1 cannot be a real
		// start. It is not saved, and it counts from the start of each run.
		if (m_fSkyStartTime == SKY_TIME_NONE)
		{
			m_fSkyStartTime = Time.time;
		}

		// Time.time counts from app start, so this is play time in the current run only.
		return Time.time - m_fSkyStartTime;
	}

	public void ResetSkyTime()
	{
		m_fSkyStartTime = Time.time;
	}

	//------------------------------------------------------------------------------------------------
	//PlayerPrefs

	private static int GetInt(string szKey, int nDefault)
	{
		return PlayerPrefs.GetInt(KEY + szKey, nDefault);
	}

	private static void SetInt(string szKey, int nValue)
	{
		PlayerPrefs.SetInt(KEY + szKey, nValue);
	}

	private static ushort GetUShort(string szKey, ushort wDefault)
	{
		// The int is cut to 16 bits, so a stored value outside 0..65535 reads back wrapped.
		return (ushort)PlayerPrefs.GetInt(KEY + szKey, wDefault);
	}

	private static void SetUShort(string szKey, ushort wValue)
	{
		// A ushort widens to int without loss.
		PlayerPrefs.SetInt(KEY + szKey, wValue);
	}

	// A uint keeps its bits in the int.
	private static uint GetUInt(string szKey, uint dwDefault)
	{
		// The uint is stored as the int with the same bits and read back the same way. Example:
		// 3,000,000,000 is stored as -1,294,967,296.
		return unchecked((uint)PlayerPrefs.GetInt(KEY + szKey, unchecked((int)dwDefault)));
	}

	private static void SetUInt(string szKey, uint dwValue)
	{
		// The unchecked cast keeps the bits, so values above int.MaxValue are stored as negative
		// ints.
		PlayerPrefs.SetInt(KEY + szKey, unchecked((int)dwValue));
	}

	private static ulong GetULong(string szKey, ulong biDefault)
	{
		ulong biValue;

		// A ulong does not fit PlayerPrefs' 32-bit int, so it is kept as decimal text. A missing
		// key or text that does not parse gives the default.
		if (ulong.TryParse(PlayerPrefs.GetString(KEY + szKey, string.Empty), out biValue) == true)
		{
			return biValue;
		}

		return biDefault;
	}

	private static void SetULong(string szKey, ulong biValue)
	{
		PlayerPrefs.SetString(KEY + szKey, biValue.ToString());
	}

	private static bool GetBool(string szKey, bool flagDefault)
	{
		// Any non-zero int reads as true.
		return PlayerPrefs.GetInt(KEY + szKey, flagDefault ? 1 : 0) != 0;
	}

	private static void SetBool(string szKey, bool flagValue)
	{
		PlayerPrefs.SetInt(KEY + szKey, flagValue ? 1 : 0);
	}

	private static float GetFloat(string szKey, float fDefault)
	{
		return PlayerPrefs.GetFloat(KEY + szKey, fDefault);
	}

	private static void SetFloat(string szKey, float fValue)
	{
		PlayerPrefs.SetFloat(KEY + szKey, fValue);
	}

	private static string GetString(string szKey, string szDefault)
	{
		return PlayerPrefs.GetString(KEY + szKey, szDefault);
	}

	private static void SetString(string szKey, string szValue)
	{
		PlayerPrefs.SetString(KEY + szKey, szValue);
	}

	// A DateTime is kept as the text of DateTime.ToBinary.
	private static DateTime GetDate(string szKey, DateTime dtDefault)
	{
		long nBinary;

		// ToBinary keeps the DateTime's Kind along with its ticks. A missing key or text that does
		// not parse gives the default.
		if (long.TryParse(PlayerPrefs.GetString(KEY + szKey, string.Empty), out nBinary) == true)
		{
			return DateTime.FromBinary(nBinary);
		}

		return dtDefault;
	}

	private static void SetDate(string szKey, DateTime dtValue)
	{
		PlayerPrefs.SetString(KEY + szKey, dtValue.ToBinary().ToString());
	}
}
