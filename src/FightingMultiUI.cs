/*
 * Declares the per-instance state of a UIBase-derived partial class: Unity object and prefab
 * references, UI widgets and tweens, and numeric timers, counters and boolean flags, plus two
 * callback methods with empty bodies. The alias above makes every bare Object here
 * UnityEngine.Object rather than System.Object. None of these fields has an initializer, so each
 * starts at its type's default: null for references and arrays, 0 for numbers, false for flags,
 * and zeroed structs for Vector3 and Color.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using LitJson;
using Object = UnityEngine.Object;

public partial class FightingMultiUI : UIBase
{
    private MyObject m_pMyChar;
    /// <summary>
    /// Typed as UnityEngine.Object through the alias, so it can hold any Unity asset, a prefab
    /// included, without being a GameObject; anything that needs GameObject members has to cast it
    /// first.
    /// </summary>
    private Object m_pRodObject;
    private RodObject m_pRod;
    private TweenPosition m_TweenPositionRod;
    private int m_nRodAniNum;
    /// <summary>
    /// A Vector3 struct, so it is (0, 0, 0) until assigned rather than null.
    /// </summary>
    private Vector3 m_vRodPosition;

    private Object m_pBoatObject;

    private Animation m_pCameraAni;
    /// <summary>
    /// Starts at 0f like every float field here, so any timer built on it begins from zero.
    /// </summary>
    private float m_pCameraDrugAniTime;

    private Object m_pFishObject;
    private FishObject m_pFish;

    private Object m_pWaterMoveEffectObject;
    private Object m_pWaterJumpingEffectObject;
    private Object m_pWaterPlopEffectObject;
    private Object m_pWaterSplashEffectObject;
    private Object m_pWaterFoamEffectObject;
    private GameObject m_pWaterMoveEffect;
    private GameObject m_pWaterJumpingEffect;
    private GameObject m_pWaterPlopEffect;
    private GameObject m_pWaterSplashEffect;
    private GameObject m_pWaterFoamEffect;
    private GameObject m_pLandingFoamEffect;

    private Object m_pMapObject;
    private GameObject m_pMap;
    /// <summary>
    /// An array reference, null until an array is assigned; no length is fixed here, and no code
    /// here ties its indices to those of the other sky and map arrays.
    /// </summary>
    private Object[] m_pSkyObject;
    private GameObject[] m_pSky;
    private Material[] m_pSkyMaterial;
    private Color[] m_pMapColor;
    private MeshRenderer[] m_pMapMaterial;
    private Object[] m_pMapLightObject;
    private GameObject m_pMapLight;
    private Material m_pMapLightMaterial;
    /// <summary>
    /// Both sky indices start at 0, so before any assignment the current and next values are equal.
    /// </summary>
    private int m_nSkyNum;
    private int m_nNextSkyNum;
    private float m_fCatchTime;
    private float m_fTensionTime;

    /// <summary>
    /// An int with no declared range; it starts at 0.
    /// </summary>
    private int m_nCastingPhase;

    private bool m_flagDragReel;
    private bool m_flagCheckButtonReel;

    private GameObject m_pTensionUI;
    private GameObject m_pLandingUI;
    private TweenPosition m_pTweenPosTension;
    private Vector3 m_vTensionPos;
    private bool m_flagTensionTweenCheck;

    private float m_fTensionEffectTime;
    private bool m_flagTensionShake;

    private GameObject m_pReel;
    private UIButton m_pUIButtonReel;
    private UISprite m_pUISpriteOnReel;
    private UISprite m_pUISpriteReelArrow;
    private TweenAlpha m_pUITweenAlphaReel;
    private bool m_flagTweenAlphaOnReel;
    private TweenRotation m_pUITweenRotationReelSpin;
    private GameObject[] m_pReelSpinBlur;
    private float m_fReelSpinTime;
    private bool m_flagReelSpinPlus;

    private GameObject m_pCastingPin;
    private GameObject m_pTensionCasting;
    private float m_fCastingPinRot;
    private GameObject m_pCastingBar;
    private float m_fCastingBarValue;
    private bool m_flagCastingPinCheck;

    private GameObject m_pCastingPerfect;
    private UILabel m_pUILabelCastingPerfect;
    private GameObject m_pCastingCool;
    private UILabel m_pUILabelCastingCool;
    private GameObject m_pCastingBuff;
    private UILabel m_pUILabelCastingBuff;

    private GameObject m_pStrikeFishIconBackImg;
    private TweenScale m_pStrikeFishIconScale;
    private GameObject m_pStrikingDummy;
    private GameObject m_pStrikingPoint;
    private GameObject m_pStrikeLight;
    private GameObject m_pStrikeStartArrow;
    private GameObject m_pStrikeEndArrow;
    private float m_fStrikingDummyPos;
    private bool m_flagStrikingCheck;
    private GameObject m_pStrikeBuff;
    private UILabel m_pUILabelStrikingBuff;
    private Object m_pStrikeBuffLightObject;
    /// <summary>
    /// Declared without an initializer, so the list is null, not empty, until one is created;
    /// adding to it before then throws NullReferenceException.
    /// </summary>
    private List<GameObject> m_plistStrikeBuffLight;
    private bool m_flagStrikingValueCheck;

    private UITexture m_pTextureTensionGauge;
    private float m_fTensionGauge;
    private float m_fTensionValue;
    private float m_fTensionGaugeShakeTime;
    private bool m_flagTensionGaugePlusShake;
    private UILabel m_pUILabelLow;
    private UILabel m_pUILabelHigh;
    private GameObject m_pFishIcon;
    private Vector3 m_vFishIconPos;
    private UILabel m_pUILabelDistance;
    private GameObject m_pDanger;
    private GameObject m_pDangerEffect;
    private UILabel m_pUILabelMaxDistance;
    private UISprite m_pUISpriteFishIcon;
    private UISpriteAnimation m_pUISpriteAnimationFishIcon;
    private UISprite m_pUISpriteHP;
    private UILabel m_pUILabelDamage;
    private bool m_flagDragOnCheck;
    private bool m_flagDragOffCheck;
    private float m_fTensionGaugeChangeTime;
    private EventMgr m_pEventMgr;

    private float m_fFightingTime;
    private bool m_flagBuffTensionStopEnd;
    private float m_fTensionAfterStopTime;
    private bool m_flagTensionStopEnd;
    private bool m_flagRodShakeSoundCheck;

    private GameObject m_pHook;
    private UILabel m_pUILabelHook;
    private GameObject m_pStrike;
    private UILabel m_pUILabelStrike;

    private Cam_RTT m_pCameraRTT;
    private Vector3 m_vCameraStartPos;
    private Vector3 m_vCameraStartRot;

    private TweenAlpha m_pTweenAlphaCatch;

    private float m_fPlayTime;
    private float m_fSkyChangeTime;
    private bool m_flagSkyChange;

    /// <summary>
    /// Null until assigned, and no element count is set here.
    /// </summary>
    private AudioClip[] m_pBGMClip;
    private AudioSource m_pBGM;

    private bool m_flagStrikingVoice;

    //[챌린지]
    private GameObject m_pChallengeTime;
    private UILabel m_pUILabelChallengeTime;
    private UILabel m_pUILabelChallengeCount;
    private UILabel m_pUILabelChallengeCoin;
    private UILabel m_pUILabelChallengeHook;

    private UILabel m_pUILabelMenuFeet;
    private UILabel m_pUILabelMenuCm;
    /// <summary>
    /// Color is a struct, so both menu colors start as (0, 0, 0, 0), fully transparent black, until
    /// they are set.
    /// </summary>
    private Color m_pColorMenuOn;
    private Color m_pColorMenuOff;

    private UILabel m_pUILabelBGMOn;
    private UILabel m_pUILabelBGMOff;
    private UILabel m_pUILabelVibrationOn;
    private UILabel m_pUILabelVibrationOff;
    private UILabel m_pUILabelUID;

    //[이벤트낚시]
    private GameObject m_pHookEvent;
    private GameObject m_pHookChallenge;
    private GameObject m_pHookBoss;
    private GameObject m_pHookSpecial;

    //[낚시성공-별짝힌시간] [낚시결과들어가기전마크표시-신기록//챌린지낚시성공//보스//별,큐브미션완료연출가능여부]
    private GameObject m_pEventMark;
    private GameObject m_pEventMarkChallenge;
    private GameObject m_pEventMarkBoss;
    private GameObject m_pEventMarkSpecial;

    //[낚시성공-낚시결과화면] [맵명] [100cm상자일러스트] [이번회차기록] [낚시를한지점수] [챌린지, 보스, 이벤트, 신기록 마크]
    private GameObject m_pMapName;
    private UILabel m_pUILabelMapName;
    private GameObject m_pBox;
    private GameObject[] m_pStar;
    private UILabel m_pUILabelLength;
    private UILabel m_pUILabelRankingPoint;
    private GameObject[] m_pMark;
    private GameObject m_pChallenge;
    private GameObject m_pFishName;
    private UILabel m_pUILabelFishName;
    private GameObject m_pReward;
    private UILabel m_pUILabelExpValue;
    private UILabel m_pUILabelCoinValue;
    private GameObject m_pButton;

    private float m_fLengthTime;
    private float m_fFishLength;

    private TweenPosition m_pTweenPositionName;
    private TweenPosition m_pTweenPositionBox;
    private TweenScale m_pTweenScaleMarkNew;
    private TweenScale m_pTweenScaleMarkNewRecord; //신기록
    private TweenScale m_pTweenScaleMarkBoss;
    private TweenPosition m_pTweenPositionReward;
    private TweenScale[] m_pTweenScaleButton;
    private TweenScale m_pTweenScaleChallenge;
    private GameObject m_pAquaButton_AddFull;

    private int m_nFishMoney;
    /// <summary>
    /// ushort holds only 0 to 65535, so this value can never be negative.
    /// </summary>
    private ushort m_wBigFishRate;

    //[메뉴=위에껍데기]
    private GameObject m_pPauseButton;
    private UISprite m_pMenuIcon;
    private UIButton m_pButtonMenuIcon;
    private GameObject m_pGooglePlayButton;
    private GameObject m_pRankingButton;
    private GameObject m_pAchieveButton;
    private GameObject m_pRewardButton;
    private GameObject m_pRewardButtonSpriteCoin;
    private GameObject m_pRewardButtonOff;
    private GameObject m_pShopButton;
    private GameObject m_pAquaButton;
    private GameObject m_pAquaButtonSpriteFull;
    private GameObject m_pAquaButtonSpriteMax;
    private UILabel m_pUILabelRewardFishCount;
    private TweenAlpha m_pTweenRewardIcon;
    private TweenScale m_pTweenRewardCount;

    //[메뉴=나타나는메뉴]
    public GameObject m_pMenu;
    private GameObject m_pReturn;
    private GameObject m_pMenuMapBtn;
    private GameObject m_pMenuShopBtn;
    private GameObject m_pMenuBookBtn;
    private GameObject m_pMenuSynchronizeBtn;
    private GameObject m_pLanguage;
    private GameObject m_pMenuBackLine;
    private UISprite m_pUISpriteMenuBack;
    private TweenPosition m_pTweenPositionTopUI;

    //[팝업]
    private GameObject m_pPopup;
    private bool m_flagPopup;
    private bool m_flagPopupSpecialBuff;

    //[챌린지]
    private DateTime m_dtChallengeTime;
    /// <summary>
    /// DateTime is a struct; until assigned, both times hold DateTime.MinValue, so a difference
    /// taken against a real time gives a very large span.
    /// </summary>
    private DateTime m_dtChallengeNextTime;
    private float m_fChallengeDeltaTime;
    /// <summary>
    /// Both challenge float fields start at 0f.
    /// </summary>
    private float m_fChallengeNextTime;

    //[실패물고기]
    public GameObject m_pFailFish;
    private GameObject m_pFailFishPos;
    private GameObject m_pButton_GetShiYong;
    private UILabel m_pFailFishName;
    private UILabel m_pFailFishLength;
    private UILabel m_pFailFishLengthUSAUnit;
    private GameObject[] m_pFailStar;
    private UIGrid m_pUIFailStarGrid;

    //[튜토리얼]
    public GameObject m_pTutorial;
    private UILabel m_pUILabelTutorial;
    private TweenScale m_pTweenScaleTutorial;
    /// <summary>
    /// Public ushort, so other classes can read or set the phase directly; its range is 0 to 65535.
    /// </summary>
    public ushort m_wTutorialPhase;
    private ushort m_wTutorialTextID;
    private bool m_flagFirstStrikeTutorial;
    private UISprite m_pUISpriteNPC;
    private TweenPosition m_pUITweenPositionArrow;

    //[레벨업] [튜토리얼종료] [도감보상]
    public GameObject m_pLevelUp;
    private UILabel m_pUILabelLevelUpCoin;
    private GameObject m_pTutorialEnd;
    private UILabel m_pUILabelTutorialEndCoin;
    private GameObject m_pBookReward;
    private UILabel m_pUILabelBookRewardCoin;

    //[선택팝업]
    private GameObject m_pSelectPopup;
    private GameObject m_pSelectPopupChild;
    private UILabel m_pUILabelSelectPopup;
    private TweenScale m_pTweenScaleSelectPopup;
    private ushort m_wSelectType;
    /// <summary>
    /// Like the select type above, a ushort that starts at 0.
    /// </summary>
    private ushort m_wChangeSceneNum;

    //[컨셉사]
    private MessageTemplate m_pMessageTemplate;
    private float m_fDeltaTime;
    private float m_fSumValue;

    //[텍스트]
    private UILabel m_pUILabelGameMenu;
    private UILabel m_pUILabelFX;
    private UILabel m_pUILabelVibration;
    private UILabel m_pUILabelBGM;
    private UILabel m_pUILabelUnit;
    private UILabel m_pUILabelMapSelect;
    private UILabel m_pUILabelShop;
    private UILabel m_pUILabelFishBook;
    private UILabel m_pUILabelLanguage;
    private UILabel m_pUILabelReturnGame;
    private UILabel m_pUILabelRelease;
    private UILabel m_pUILabelSell;
    private UILabel m_pUILabelAdd;
    private UILabel m_pUILabelRetry;
    private UILabel m_pUILabelGiveUp;
    private UILabel m_pUILabelOK;
    private UILabel m_pUILabelCancel;

    //[오로라효과]
    private GameObject m_pAurora;

    //[신유동판호출연출/배너]
    private GameObject m_pCallShop;
    private GameObject m_pMoreGame;
    private UISpriteAnimation m_pSpriteAnimationCallShop;
    private UITemplate m_pUITemplate;

    //[보상갱신]
    public bool m_flagBookReward;
    private bool m_flagTensionFail;
    private bool m_flagOnTouch;
    private float m_fDeltaTouch;
    private float m_fRotValue;

    //[이미지별리워드, 이미지별스크린샷찍기]
    private GameObject m_pRetryVideo;
    private GameObject m_pRetryCoin;
    private UILabel m_pUILabelRetryCoin;
    private GameObject m_pScreenShotLogo;
    private float m_fScreenShotTime;
    /// <summary>
    /// Public flag that starts false until something sets it.
    /// </summary>
    public bool m_flagScreenShot;

    //[구글]
    private uint m_dwRankingPoint;

    private bool m_flagOnFullBanner;
    private bool m_flagRetryADsView;

    private UILabel m_LeaderboardLabel;
    /// <summary>
    /// Static, so all instances of this class share one value; it starts null.
    /// </summary>
    private static string myScores;
    /// <summary>
    /// Null until an array is assigned.
    /// </summary>
    private string[] UserIDList;

    //[낚시 버프]
    private GameObject m_BuffIcon;
    private GameObject[] m_BuffIconList;
    private UISprite m_BuffIconCoolTime;
    private float m_BuffIconCoolTimeLerp;
    /// <summary>
    /// Public, so other classes can set this flag; it starts false.
    /// </summary>
    public bool m_isAquaSlotFullPopup;       //물통슬롯이 가득 찬 상태일 때 보여줄 팝업 체크 (보농이 물통슬롯 적용되면 설정)
    private GameObject m_pPurchaseBack;

    /// <summary>
    /// The body is empty, so a call has no effect whatever ad_shown holds.
    /// </summary>
    public void OnVideoFinished(bool ad_shown)
    {
    }

    /// <summary>
    /// Private flag that starts false.
    /// </summary>
    private bool m_isCloudeSave;

    /// <summary>
    /// The body is empty, so success, name and amount are all ignored and a call has no effect.
    /// </summary>
    private void OnV4VCResult(bool success, string name, int amount)
    {
    }

    //[멀티방 리스트]
    private GameObject m_pMultiIcon;
    private GameObject m_pMultiBtn;

    private UISprite m_pSpriteSTKBuff;
    private UISprite m_pSpriteXPBuff;
    private UISprite m_pSpriteCoinBuff;

    private UILabel m_pUILabelSTKBuff;
    private UILabel m_pUILabelXPBuff;
    private UILabel m_pUILabelCoinBuff;

    /// <summary>
    /// Starts false.
    /// </summary>
    private bool m_MultiPause;

    private GameObject m_pMultiStart;
    private GameObject m_pMultiStartCounter;
    private GameObject m_pMultiHold;
    private GameObject m_pMultiRank;
    private GameObject m_pEmotionBtn;
    private GameObject m_pEmotionView;

    /// <summary>
    /// Plain ints that start at 0 and carry no declared range or meaning here.
    /// </summary>
    private int buff1;
    private int buff2;

    /// <summary>
    /// Declared as int, not bool, so it can hold more than two states; it starts at 0.
    /// </summary>
    private int flagCode;

    /// <summary>
    /// A count held in an int, so nothing at the type level stops it from going negative; it starts
    /// at 0.
    /// </summary>
    private int m_UsedEmoticonSlotCount;

    /// <summary>
    /// A GameObject reference that is null until assigned.
    /// </summary>
    private GameObject FackBookAd_Handle_obj;

    private bool m_flagCheckCastDrug;
    /// <summary>
    /// Starts at 0f.
    /// </summary>
    private float m_fLandingResultTouchTime;

    /// <summary>
    /// All four update flags start false.
    /// </summary>
    private bool isUpdateMultiInGame;
    private bool isUpdateMultiPlayerInfo;
    private bool isUpdateMultiEmoticon;
    private bool isUpdateMultiResult;
    /// <summary>
    /// Starts at 0f.
    /// </summary>
    private float m_fMultiTime;
}
