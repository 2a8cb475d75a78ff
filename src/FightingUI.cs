/*
 * Declares the state of FightingUI, a UIBase subclass: three constant purchase keys, handles to
 * scene objects, UI widgets and tweens, and the timers, counters and flags that go with them. No
 * method is declared; the only logic is the static IsEndOfShiyong property, which maps a bool onto
 * an int in PlayerPrefs. Its getter returns true only when the stored int is exactly 1, so a
 * missing key (read as 0) or a stored 2 both read as false. Fields typed Object are
 * UnityEngine.Object through the alias below, and many sit beside a GameObject or component field
 * of the same stem, such as m_pFishObject and m_pFish.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LitJson;
using System;
using System.Security.Cryptography;
using Object = UnityEngine.Object;

public partial class FightingUI : UIBase
{
    #region Variables
    #region IAP_Key

    /// <summary>
    /// Compile-time constants, so every use site gets the literal itself and editing one string
    /// changes the key sent from every place that uses it. The three strings differ only in the
    /// trailing digit 1, 2 or 3.
    /// </summary>
    private const string _iap_key_coinmhook1 = "coinmhook_1";
    private const string _iap_key_coinmhook2 = "coinmhook_2";
    private const string _iap_key_coinmhook3 = "coinmhook_3";

    #endregion
    /// <summary>
    /// Kept in PlayerPrefs beside "IsShiyong", so one value is shared by every FightingUI and the
    /// trial's end stays across a restart.
    /// </summary>
    public static bool IsEndOfShiyong { get { return PlayerPrefs.GetInt("IsEndOfShiyong") == 1; } set { PlayerPrefs.SetInt("IsEndOfShiyong", value ? 1 : 0); } }
    private bool m_bFlagCheck;

    private MyObject m_pMyChar;

    /// <summary>
    /// Typed as UnityEngine.Object through the alias, so it can hold any Unity object, while m_pRod
    /// is the concrete RodObject. Neither has an initializer, so both read null until assigned.
    /// </summary>
    private Object m_pRodObject;
    private RodObject m_pRod;
    private TweenPosition m_TweenPositionRod;
    private int m_nRodAniNum;
    /// <summary>
    /// Vector3 is a struct, so this holds a value, (0, 0, 0) until set, and assigning it copies the
    /// three floats rather than sharing a reference.
    /// </summary>
    private Vector3 m_vRodPosition;

    private Object m_pBoatObject;

    /// <summary>
    /// These two are the only bools in the class that start true on each new instance; every other
    /// bool, with or without an initializer, starts false.
    /// </summary>
    private bool isAdRelese = true;
    private bool isAdSell = true;

    #region Animations
    private Animation m_pCameraAni;
    private float m_pCameraDrugAniTime;
    #endregion

    private Object m_pFishObject;
    private FishObject m_pFish;

    private Object m_pWaterMoveEffectObject;
    private Object m_pWaterJumpingEffectObject;
    private Object m_pWaterPlopEffectObject;
    private Object m_pWaterSplashEffectObject;
    private Object m_pWaterFoamEffectObject;

    /// <summary>
    /// Instance handles for the five water effects, each matching the Object field of the same stem
    /// above. All are null until assigned.
    /// </summary>
    private GameObject m_pWaterMoveEffect;
    private GameObject m_pWaterJumpingEffect;
    private GameObject m_pWaterPlopEffect;
    private GameObject m_pWaterSplashEffect;
    private GameObject m_pWaterFoamEffect;

    #region BaseObject


    private TweenScale m_pLeftGroupScale;
    private TweenScale m_pRightGroupScale;
    private GameObject m_pLeftArrow;
    private GameObject m_pRightArrow;
    /// <summary>
    /// A ushort despite the m_p prefix, so it holds 0 to 65535. Arithmetic on a ushort yields an
    /// int in C#, so storing a result back here needs a cast.
    /// </summary>
    private ushort m_pFlagShow;

    private GameObject m_pGooglePlayBtn;
    private GameObject m_pFishBookBtn;
    private GameObject m_pMoreGameBtn;
    private GameObject m_pQuestUI;
    private UILabel m_pQuestLabel;

    private GameObject m_pLandingFoamEffect;
    #endregion

    #region Popup
    private GameObject m_pSettingPopup;
    #endregion

    #region CsPopup
    private GameObject m_pCsPopup;
    #endregion

    #region Map&Sky
    private Object m_pMapObject;
    private GameObject m_pMap;

    /// <summary>
    /// No sky or map array here has an initializer, so each is null and must be allocated before
    /// any element is read or written.
    /// </summary>
    private Object[] m_pSkyObject;
    private GameObject[] m_pSky;
    private Material[] m_pSkyMaterial;

    private Color[] m_pMapColor;
    private MeshRenderer[] m_pMapMaterial;

    private Object[] m_pMapLightObject;
    private GameObject m_pMapLight;
    private Material m_pMapLightMaterial;

    private int m_nSkyNum;
    private int m_nNextSkyNum;
    #endregion

    #region Casting
    private float m_fCatchTime;

    private float m_fTensionTime;

    /// <summary>
    /// Starts at 0 on each new instance, like every int without an initializer here.
    /// </summary>
    private int m_nCastingPhase;
    private bool m_flagDragReel;
    private bool m_flagCheckButtonReel;
    #endregion

    #region TensionUI
    /// <summary>
    /// The explicit null initializers give the same value a reference field gets by default, so
    /// these two start exactly like the other handles.
    /// </summary>
    private GameObject m_pTensionUI = null;
    private GameObject m_pLandingUI = null;
    private TweenPosition m_pTweenPosTension;
    private Vector3 m_vTensionPos;
    private bool m_flagTensionTweenCheck;

    private float m_fTensionEffectTime;
    private bool m_flagTensionShake;
    #endregion
    #region ReelUI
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
    #endregion
    #region CastingPinUI
    private GameObject m_pCastingPin;
    private GameObject m_pTensionCasting;
    private float m_fCastingPinRot;
    #endregion
    #region CastingBarUI
    private GameObject m_pCastingBar;
    private float m_fCastingBarValue;
    private bool m_flagCastingPinCheck;
    private GameObject m_pCastingPerfect;
    private UILabel m_pUILabelCastingPerfect;
    private GameObject m_pCastingCool;
    private UILabel m_pUILabelCastingCool;

    private GameObject m_pCastingBuff;
    private UILabel m_pUILabelCastingBuff;
    private UILabel m_pUILabelCastingBuff2;
    #endregion
    #region HookBarUI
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
    /// No initializer, so the list is null until constructed; calling Add on it before then throws
    /// NullReferenceException.
    /// </summary>
    private List<GameObject> m_plistStrikeBuffLight;
    private bool m_flagStrikingValueCheck;
    #endregion
    #region TensionGaugeBarUI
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
    #endregion
    #region Event
    private EventMgr m_pEventMgr;
    #endregion
    #region TempData
    private float m_fFightingTime;
    private bool m_flagBuffTensionStopEnd;
    private float m_fTensionAfterStopTime;
    private bool m_flagTensionStopEnd;
    private bool m_flagRodShakeSoundCheck;
    #endregion
    #region UIHook
    private GameObject m_pHook;
    private UILabel m_pUILabelHook;
    private GameObject m_pStrike;
    private UILabel m_pUILabelStrike;
    #endregion
    #region CameraMove
    private Cam_RTT m_pCameraRTT;
    private Vector3 m_vCameraStartPos;
    private Vector3 m_vCameraStartRot;
    private TweenAlpha m_pTweenAlphaCatch;
    private float m_fPlayTime;
    private float m_fSkyChangeTime;
    private bool m_flagSkyChange;
    #endregion
    #region BGM
    /// <summary>
    /// The clip array is null until allocated, and only one AudioSource field is declared here.
    /// </summary>
    private AudioClip[] m_pBGMClip;
    private AudioSource m_pBGM;
    #endregion
    #region GuageVoice
    private bool m_flagStrikingVoice;
    #endregion
    #region Challenge
    private GameObject m_pChallengeTime;
    private UILabel m_pUILabelChallengeTime;
    private UILabel m_pUILabelChallengeCount;
    private UILabel m_pUILabelChallengeCoin;
    private UILabel m_pUILabelChallengeHook;
    #endregion



    #region FishInfo
    /// <summary>
    /// Color is a struct, so both start as (0, 0, 0, 0), fully transparent black, until assigned.
    /// </summary>
    private Color m_pColorMenuOn;
    private Color m_pColorMenuOff;

    private GameObject m_pHookEvent;
    private GameObject m_pHookChallenge;
    private GameObject m_pHookBoss;
    private GameObject m_pHookSpecial;

    private GameObject m_pEventMark;
    private GameObject m_pEventMarkChallenge;
    private GameObject m_pEventMarkBoss;
    private GameObject m_pEventMarkSpecial;

    private GameObject m_pMapName;
    private UILabel m_pUILabelMapName;

    private UISprite m_pUIRewardBG;
    private GameObject m_pUISprite_Info1;
    private GameObject m_pUISprite_Info2;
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
    /// <summary>
    /// Strings start null, not empty. Concatenating null with another string yields the other
    /// string, but calling a method such as Length on null throws.
    /// </summary>
    private string m_pInfoExpString;
    private UILabel m_pUILabelCoinValue;
    private string m_pInfoCoinString;

    private GameObject m_pButton;

    private float m_fLengthTime;
    private float m_fFishLength;

    private TweenPosition m_pTweenPositionName;
    private TweenPosition m_pTweenPositionBox;
    private TweenScale m_pTweenScaleMarkNew;
    private TweenScale m_pTweenScaleMarkNewRecord;
    private TweenScale m_pTweenScaleMarkBoss;
    private TweenScale m_pTweenScaleMarkSecret;
    private TweenPosition m_pTweenPositionReward;
    private TweenScale[] m_pTweenScaleButton;
    private UIButton trebleReward_Button;
    private TweenScale m_pTweenScaleChallenge;
    private GameObject m_pAquaButton_AddFull;

    /// <summary>
    /// The money and exp values are signed ints, up to 2,147,483,647; m_wBigFishRate is a ushort
    /// limited to 0 to 65535.
    /// </summary>
    private int m_nFishMoney;
    private int m_nFishExp;
    private ushort m_wBigFishRate;
    #endregion


    #region Ui
    private GameObject m_pTopUI;
    private GameObject m_pPauseButton;
    private UISprite m_pMenuIcon;
    private UIButton m_pButtonMenuIcon;
    private GameObject m_pRewardButton;
    private GameObject m_pRewardButtonSpriteCoin;
    private GameObject m_pRewardButtonOff;
    private GameObject m_pShopButton;
    private GameObject m_pAquaButton;
    private GameObject m_pAdShopButton;
    private GameObject m_pAquaButtonSpriteFull;
    private GameObject m_pAquaButtonSpriteMax;
    private GameObject m_pAquaMenuButtonSpriteFull;
    private GameObject m_pAquaMenuButtonSpriteMax;
    private UILabel m_pUILabelRewardFishCount;
    private TweenAlpha m_pTweenRewardIcon;
    private TweenScale m_pTweenRewardCount;
    /// <summary>
    /// One of the few public handles here, so code outside the class can read or replace the menu
    /// object.
    /// </summary>
    public GameObject m_pMenu;
    private GameObject m_pReturn;
    private GameObject m_pMenuMapBtn;
    private GameObject m_pMenuShopBtn;
    private GameObject m_pMenuBookBtn;
    private TweenPosition m_pTweenPositionTopUI;
    /// <summary>
    /// A struct like the other Vector3 fields, so it reads (0, 0, 0) until assigned.
    /// </summary>
    private Vector3 topUI_origPos;
    #endregion


    #region Popup
    private GameObject m_pPopup;
    private GameObject m_pMyInfo;
    private GameObject m_pMyInfoBtn;
    private bool m_flagPopup;
    private bool m_flagCsPopup;
    private bool m_flagPopupSpecialBuff;
    #endregion

    #region Challenge
    /// <summary>
    /// DateTime is a struct, so both fields start at DateTime.MinValue, not null. Subtracting
    /// MinValue from a current time gives a very large TimeSpan rather than an error.
    /// </summary>
    private DateTime m_dtChallengeTime;
    private DateTime m_dtChallengeNextTime;
    /// <summary>
    /// Both floats start at 0 on each new instance.
    /// </summary>
    private float m_fChallengeDeltaTime;
    private float m_fChallengeNextTime;
    #endregion

    #region TutorialUi
    //핏세이브 시
    public GameObject m_pFailFish;
    private GameObject m_pFailFishPos;
    private UILabel m_pFailFishName;
    private UILabel m_pFailFishLength;
    private UILabel m_pFailFishLengthUSAUnit; //cm를 inch로 바꿔달랑거.
    private GameObject[] m_pFailStar;
    private GameObject m_pFailFishTip;
    private UILabel m_pFailFishTipLabel;
    private UIGrid m_pUIFailStarGrid;

    public GameObject m_pTutorial;

    public GameObject m_Probation;
    public GameObject m_ProbationEnd;
    private UILabel m_pUILabelTutorial;
    private TweenScale m_pTweenScaleTutorial;
    /// <summary>
    /// Public and a ushort, starting at 0; code outside the class can read or set the tutorial
    /// phase.
    /// </summary>
    public ushort m_wTutorialPhase;
    private ushort m_wTutorialTextID;
    private bool m_flagFirstStrikeTutorial;
    private UISprite m_pUISpriteNPC;
    private TweenPosition m_pUITweenPositionArrow;
    public GameObject m_pLevelUp;
    private UILabel m_pUILabelLevelUpCoin;
    private GameObject m_pTutorialEnd;
    private UILabel m_pUILabelTutorialEndCoin;
    private UILabel m_pUILabelTouch;
    private UILabel m_pUILabelTutorialReward;
    private GameObject m_pBookReward;
    private UILabel m_pUILabelBookRewardCoin;

    //광고 버프다이얼로그
    private GameObject m_pBuffSelectPopup;
    private UILabel m_pInfoLabel;
    private UILabel m_pBuffLabel;
    private UISprite m_pBuffImg;
    private UILabel m_pBuffCountLabel;
    private GameObject m_pBuffBuyGroup;
    private UILabel m_pBuffBuyPrice;
    private UILabel m_pBuffOk;
    private UILabel m_pBuffAd;
    private UILabel m_pBuffCancel;

    private GameObject m_pPackagePopup;
    private GameObject m_pPackageBtn;
    private UILabel m_pLevelUp_Reward_Label;
    private GameObject m_pSelectPopup;
    private GameObject m_pSelectPopupChild;
    private UILabel m_pUILabelAdBuff;
    private UILabel m_pUILabelSelectPopup;
    private TweenScale m_pTweenScaleSelectPopup;
    /// <summary>
    /// All three ushorts start at 0 on each new instance.
    /// </summary>
    private ushort m_wSelectType;
    private ushort m_wBuffType;
    private ushort m_wChangeSceneNum;
    #endregion
    #region Message
    private MessageTemplate m_pMessageTemplate;
    #endregion
    #region time_timer
    private float m_fDeltaTime;
    private float m_fSumValue;
    #endregion
    #region LanguageUI

    private UILabel m_pUILabelFX;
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
    #endregion
    private GameObject m_pAurora;
    private GameObject m_pGoBass;

    private UITemplate m_pUITemplate;
    private QuestTemplate m_pQuestTemplate;

    #region 시크릿 개방
    private GameObject m_pMenuMainBtn;
    private GameObject m_pMenuTreasureBtn;
    private GameObject m_pSecretStageTime;//시크릿 타이머
    private GameObject m_pQuestBtn;

    private GameObject m_pAdBoatBtn;
    private GameObject m_pAdFreeBtn;
    private GameObject m_pmapSelectBtn;
    private GameObject m_pDropItem;

    private GameObject m_SecretBackBg;//시크릿 외곽

    public GameObject m_pSecretBtn; //시크릿개방 미니버튼
    public GameObject m_pSecretOffBtn;

    public UILabel m_pUILabelSecretBtnTime;
    public UILabel m_pUILabelSecretStageTime;
    #endregion
    /// <summary>
    /// CsPopup is public, while CsNetPopup, written with no modifier, is private, the default
    /// access for class members.
    /// </summary>
    public bool CsPopup = false;
    bool CsNetPopup = false;

    private bool OpenNotify = false;
    /// <summary>
    /// Starts at 300 on each new instance, unlike most floats here, which start at 0;
    /// m_fCastingPinValue is the other float with a nonzero initializer.
    /// </summary>
    private float SecretTime = 300;

    public bool boatHide = false;

    private bool isPlay = false;
    private bool secretStart = false;
    /// <summary>
    /// An int with no initializer, so 0 until assigned.
    /// </summary>
    private int treasureRand;

    private GameObject m_pEffect;
    /// <summary>
    /// Null until allocated, like the other Color array m_pMapColor.
    /// </summary>
    private Color[] m_pShipColor;

    public bool m_flagBookReward;
    private bool m_flagTensionFail;

    private bool isQuest;

    private bool m_flagOnTouch;
    private float m_fDeltaTouch;
    private float m_fRotValue;

    private GameObject m_pRetryVideo;
    private GameObject m_pRetryCoin;
    private UILabel m_pUILabelRetryCoin;

    private GameObject m_pScreenShotLogo;
    private float m_fScreenShotTime;
    public bool m_flagScreenShot;
    /// <summary>
    /// Unsigned, so 0 to 4,294,967,295. Subtracting past 0 wraps around to a huge value in an
    /// unchecked context instead of going negative.
    /// </summary>
    private uint m_dwRankingPoint;

    /// <summary>
    /// Both flags are set false explicitly, the same value a bool gets by default.
    /// </summary>
    private bool m_flagOnFullBanner = false;
    private bool m_flagRetryADsView = false;
    #region Scoreboard
    UILabel m_LeaderboardLabel;
    /// <summary>
    /// Static, so one value is shared by every FightingUI and outlives any single instance; the
    /// leaderboard label and UserIDList next to it belong to each instance.
    /// </summary>
    static string myScores;
    /// <summary>
    /// A string array with no initializer, so null until one is assigned.
    /// </summary>
    private string[] UserIDList;
    #endregion

    private GameObject m_BuffIcon;
    /// <summary>
    /// Null until allocated; m_BuffIcon beside it is a single handle, not an element of this array.
    /// </summary>
    private GameObject[] m_BuffIconList;
    private UISprite m_BuffIconCoolTime;
    private float m_BuffIconCoolTimeLerp;

    //AquaSlotFull
    public bool m_isAquaSlotFullPopup = false;



    /// <summary>
    /// Public, so code outside the class can set this flag; it starts false.
    /// </summary>
    public bool m_flagRandomAds;

    public bool m_flagContinue;
    private GameObject m_pContinuity_reward;
    /// <summary>
    /// Null until allocated, like every array declared in this class.
    /// </summary>
    private GameObject[] m_pRewardBar;

    private GameObject m_pBuffIconGroup;
    private UISprite m_pAdBuff_Icon;
    private UISprite m_pSpecialBuff_Icon;
    private UISprite m_pStkBuff_Icon;
    private UISprite m_pXpBuff_Icon;
    private UISprite m_pCoinBuff_Icon;

    private GameObject m_pLevelUp_Ads;
    private GameObject m_pHook_Ads;

    private bool isAdButtonClick;
    private GameObject m_pPurchaseBack;

    /// <summary>
    /// Starts false on each new instance.
    /// </summary>
    private bool m_isCloudeSave;



    #region UpdateInfoVariable
    private GameObject m_pMultiIcon;
    private GameObject m_pSTKBuffParticle;
    private GameObject m_pXPBuffParticle;
    private GameObject m_pCoinBuffParticle;

    private UISprite m_pSpriteSTKBuff;
    private UISprite m_pSpriteXPBuff;
    private UISprite m_pSpriteCoinBuff;
    private UILabel m_pUILabelSTKBuff;
    private UILabel m_pUILabelXPBuff;
    private UILabel m_pUILabelCoinBuff;
    private GameObject m_pADBuffIcon;
    #endregion

    private GameObject m_pRandomAds;

    public GameObject m_pHoticon;

    /// <summary>
    /// Private and explicitly false at start, the same as its default.
    /// </summary>
    private bool questpopup = false;
    private GameObject MultiBtn;
    private UISprite MultiBtnBg;
    private UISprite MultiBtnIcon;
    private UISprite MultiBtnLockIcon;
    private UILabel SecretCount_Label;

    private GameObject TextPopup;
    private UILabel TextPopupLabel;
    private GameObject CrossPromotion_Popup;
    private UITexture CrossPromotion_Texture;

    private GameObject m_pRankingButton;
    private GameObject m_pAchieveButton;
    private GameObject m_pSmeltingButton;
    private GameObject m_pNewArrow;

    private GameObject FackBookAd_Handle_obj;

    //낚시몽 길이가 맥스치로 잡혔을 때 캐스팅 드래그시 ㅠㅠ
    private bool m_flagCheckCastDrug;
    /// <summary>
    /// Starts at 0 like the other float timers without initializers.
    /// </summary>
    private float m_fLandingResultTouchTime;
    #endregion

    private GameObject m_pAdBoat;

    // 보스 및 돌발 메달을 시각화하는 변수
    private int temp;
    // ~최신 데이터까지 몇 마리 있는지 계산하는 변수
    private int startNum;
    // 보여줄 보스 메달 수
    private int EndNum;
    // 랭킹 변동 텍스트 애니메이션
    private Animator TextAnimator;
    // 경험치 버프 애니메이션
    private Animator Xpbuffani;
    // 코인 버프 애니메이션
    private Animator coinbuffani;
    // 스킬 소켓 버프 애니메이션
    private Animator stkbuffani;

    //달력 관련 1회권 팝업 도입...
    private GameObject OneChancePopup;
    //1회권 팝업의 제한 개수
    private UILabel OneChanceLimiteCount;
    //1회권 팝업의 서브 타이틀
    private UILabel OneChanceSubTitle;
    //1회권 팝업의 낚시대 재질
    private UILabel OneChanceNowRod;
    //1회권 팝업의 릴 재질
    private UILabel OneChanceNowReel;
    //1회권 팝업의 루어 재질
    private UILabel OneChanceNowLure;
    //1회권 팝업의 라인 재질
    private UILabel OneChanceNowLine;
    //1회권 팝업의 낚시대 업그레이드
    private UILabel OneChanceUpgradeRod;
    //1회권 팝업의 릴 업그레이드
    private UILabel OneChanceUpgradeReel;
    //1회권 팝업의 루어 업그레이드
    private UILabel OneChanceUpgradeLure;
    //1회권 팝업의 라인 업그레이드
    private UILabel OneChanceUpgradeLine;
    //1회권 팝업의 낚시대 업그레이드 차이 수
    private UILabel OneChanceUpgradeRodGap;
    //1회권 팝업의 릴 업그레이드 차이 수
    private UILabel OneChanceUpgradeReelGap;
    //1회권 팝업의 루어 업그레이드 차이 수
    private UILabel OneChanceUpgradeLureGap;
    //1회권 팝업의 라인 업그레이드 차이 수
    private UILabel OneChanceUpgradeLineGap;
    //1회권 팝업의 합계 표시 전 가격
    private UILabel OneChanceTotalPrice;
    //1회권 팝업의 할인된 가격
    private UILabel OneChanceSalePrice;
    //1회권을 통해 결정된 낚시대 레벨
    private static ushort UpgradeRodNum;
    //1회권을 통해 결정된 릴 레벨
    private static ushort UpgradeReelNum;
    //1회권을 통해 결정된 루어 레벨
    private static ushort UpgradeLureNum;
    //1회권을 통해 결정된 라인 레벨
    private static ushort UpgradeLineNum;

    /// <summary>
    /// An unsigned price, 0 until set. Unlike the static upgrade levels just above it, this is an
    /// instance field, so each new FightingUI starts again at 0.
    /// </summary>
    private uint ChanceBuyPrice;



    // 베네피트 지급 팝업
    private GameObject GiveItemPopup;
    // 베네핏 아이템 이미지
    private UISprite GiveItem_ItemImg;
    // 아이템 명칭 앞에 붙는 네임
    private UILabel GiveItem_Label;
    // 아이템 명칭
    private UILabel GiveItemItemName_Label;

    // 현재 튜토리얼 텍스트 번호 저장
    public static int nowTutorialTextNum;

    // 현재 맵 (1-based, copied from the save data when the screen opens)
    private ushort m_wMapID;
    // 지금 낚는 물고기 (1-based fish id)
    private ushort m_wFishID;
    // 캐스팅 핀 속도: degrees per 60-fps frame; CastingPhase flips its sign at each end of the swing
    private float m_fCastingPinValue = 1.0f;
    // 챌린지 시간 (초)
    private float m_fChallengeTime;
    // 비밀어장에서 나갈 수 있음 (set while no cast is out)
    private bool canOut;
    // 비밀어장 일반 드롭 아이템 종류 (coin flip made when the screen opens: true coins, false food)
    private bool SelectSecretItem;
    // 스크린샷 공유 중
    private bool share;
}
