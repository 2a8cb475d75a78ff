/*
 * Serves as the shared base MonoBehaviour for every scene's UI screen. Awake indexes every active
 * object under "UI Root", loads the global template managers, binds the top bar (hooks, coins,
 * level, exp), the menu and the settings toggles, and places "new" badges. Update drives a set of
 * accumulators; each time one reaches 60 of FHTimeServer's delta units, it recomputes or counts
 * down a persisted timer and writes it back through the shared MyObject. Clicks arrive by object
 * name in OnUIEventResult, which opens popups, toggles settings or changes scene.
 * OnApplicationPause saves every timer on suspend and recomputes them from server time on resume.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using UnityEngine.SceneManagement;
using System;
/// <summary>
/// Public fields under HideInInspector stay reachable from other scripts but are hidden from the
/// Inspector. The UI references are filled by name lookups in Awake, not by editor assignment.
/// Several members cast this to a concrete screen class (ShopUI, FightingUI, LobbyUI, AquaUI,
/// MultiResultUI, FightingMultiUI, LogoUI) by comparing SceneName_Value, so a derived screen must
/// run in the scene whose name those branches expect.
/// </summary>
public class UIBase : MonoBehaviour
{
    /// <summary>
    /// Set only by SetUp. OnApplicationQuit, OnShowUIGameObject, SoundOnOff and the Lobby menu
    /// audio handling read it, so the owning MainBase must call SetUp before those paths are
    /// reached.
    /// </summary>
    protected MainBase m_pMain = null;

    // UI 메인 오브젝트
    [HideInInspector]
    public GameObject m_pUIGameObject = null;
    // UI 카메라
    [HideInInspector]
    public Camera m_pUICamera = null;
    protected bool m_flagLoaded = false;
    /// <summary>
    /// Flat index of the objects that were active under "UI Root" when Awake ran. GetUIGameObject
    /// searches it by name, so objects inactive at that moment, or created later, are never found
    /// through it.
    /// </summary>
    protected List<GameObject> m_listUIGameObject = null;
    // Loading UI
    protected GameObject m_pLoadingGameObject = null;

    /// <summary>
    /// Refers to the object SingleTon.MyChar held when Awake ran. The class reads player state
    /// through both this field and SingleTon.MyChar.
    /// </summary>
    private MyObject m_pMyChar = null;
    // Top UI
    [HideInInspector]
    public GameObject m_pTopUI = null;
    /// <summary>
    /// The top-bar references below are filled in Awake from children of the "LCLP" object. If that
    /// object is absent, Awake returns early and these stay null; SetTopUI handles that case with
    /// its m_pTopUI check.
    /// </summary>
    [HideInInspector]
    public UILabel m_pUILabelNeedle = null;
    [HideInInspector]
    public UILabel m_pUILabelNeedleTime = null;
    [HideInInspector]
    public UILabel m_pUILabelMoney = null;
    [HideInInspector]
    public UILabel m_pUILabelLevel = null;
    [HideInInspector]
    public UILabel m_pUILabelExp = null;
    [HideInInspector]
    public UISprite m_pUISpriteExp = null;
    [HideInInspector]
    public UILabel m_pUILabelMultileTime = null;
    [HideInInspector]
    public BoxCollider m_pUIBoxColliderNeedle = null;
    [HideInInspector]
    public BoxCollider m_pUIBoxColliderCoin = null;
    [HideInInspector]
    public int m_nPhase = 0;

    // Level UP
    GameObject m_pLevelUpPopup = null;
    // Global popup (uiBasePopup)
    GameObject m_pGlobalPopup = null;
    /// <summary>
    /// True while the level-up popup built by BaseLevelUpPopup is open. BaseLevelUpReward clears it
    /// when it destroys the popup.
    /// </summary>
    public bool m_bFlagLevelUpPopup = false;

    // Quest
    private QuestTemplate m_pQuestTemplate = null;
    /// <summary>
    /// The quest button's new and finished badges are looked up only on Lobby and Fishing.
    /// QuestStateCheck relies on them being bound, which happens only on those two scenes.
    /// </summary>
    private GameObject m_pQuestNew = null;
    private GameObject m_pQuestFin = null;

    private GameObject m_pTreasureBook = null;

    /// <summary>
    /// Prefab for the "new" badge, loaded in Awake before SetNewMark and SetMenuNew run; both clone
    /// it, so Awake's order of these steps matters.
    /// </summary>
    private UnityEngine.Object m_pNewObject = null;
    /// <summary>
    /// Pause button found in Awake. SetMenuNew parents the menu's new badge under it.
    /// </summary>
    private GameObject m_pPause = null;
    private GameObject m_pLobbyBook = null;
    private GameObject m_pShopMenu = null;
    private GameObject m_pShopBtn = null;
    private GameObject m_pAdShopBtn = null;
    /// <summary>
    /// Badge on the pause button shown when any map, fish book or treasure book content is new.
    /// SetMenuNew creates it only while this field is null, so at most one exists.
    /// </summary>
    private GameObject m_pMenuNew = null;
    private GameObject m_pMapNew = null;
    private GameObject m_pBookNew = null;
    private GameObject m_pShopNew = null;
    /// <summary>
    /// On Fishing, Update destroys this badge once an ad coin cooldown is running.
    /// </summary>
    private GameObject m_pShopBtnNew = null;
    private GameObject m_pTreasureNew = null;
    /// <summary>
    /// Blur overlay, looked up in Awake on every scene except MapSelect and hidden at start.
    /// BaseLevelUpReward re-enables its collider and uiBaseGetBlurisActive reads its active state.
    /// </summary>
    public GameObject m_pUIBlur = null;

    private GameObject m_ShopFreeCoinBtn = null;
    private GameObject m_ShopFreeCoinBtnNew = null;

    /// <summary>
    /// m_fNeedleDeltaTime paces hook refill and m_fChallengeDeltaTime paces the challenge
    /// countdown. Each one adds FHTimeServer.FHDeltatime in Update, fires at 60, then resets to
    /// zero. Both of these countdowns lose one unit per firing.
    /// </summary>
    private float m_fNeedleDeltaTime = 0.0f;
    private float m_fChallengeDeltaTime = 0.0f;

    /// <summary>
    /// These accumulators pace the ad cooldown refreshes. Each firing recomputes the remaining
    /// seconds from a stored end timestamp, so a delayed firing only changes when the value is
    /// refreshed, not the value itself.
    /// </summary>
    private float m_fAdCoinDeltaTime = 0.0f;
    private float m_fAdNeedleDeltaTime = 0.0f;

    private float m_fAdFeedDeltaTime = 0.0f;
    private float m_fAdStimeCapsuleDeltaTime = 0.0f;
    private float m_fAdXpCapsuleDeltaTime = 0.0f;
    private float m_fAdCoinCapsuleDeltaTime = 0.0f;
    private float m_fAdMcoinDeltaTime = 0.0f;

    private float m_fFreeCoinDeltaTime = 0.0f;

    /// <summary>
    /// m_fGrowDeltaTime paces UpdateGrowTime on every scene. m_fFeedBtnDeltaTime paces
    /// UpdateFeedBtnTime, which only runs on Aqua.
    /// </summary>
    private float m_fGrowDeltaTime = 0.0f;
    private float m_fFeedBtnDeltaTime = 0.0f;

    private bool m_flagAd = false;

    /// <summary>
    /// Paces the multiplayer countdown on Fishing_multi. Each firing removes one from m_wMultiTime.
    /// </summary>
    private float m_fMultieDeltaTime = 0.0f;
    /// <summary>
    /// When true, SetTopUI shows the multiplayer currency (icon "IC_bcoin", amount m_dwMultiMoney)
    /// instead of coins. The coin button then shows a message instead of opening the shop. Start
    /// resets the flag to false.
    /// </summary>
    [HideInInspector]
    public bool m_isShowBCoin = false;
    /// <summary>
    /// Static, so the result of GetMarketVersion is shared by all screens and survives scene
    /// changes. True means VersionCheck judged the store's version newer than m_CurrentVer.
    /// </summary>
    [HideInInspector]
    public static bool m_IsShowUpdate = false;

    // Time Check
    private float SecretTime = 0.0f;
    /// <summary>
    /// AdBoatTime paces SetAdBoatTime and LureBuffTime paces SetLureEffectTime, in the same way
    /// that SecretTime paces SetSecretModeTime.
    /// </summary>
    private float AdBoatTime = 0.0f;
    private float LureBuffTime = 0.0f;

    /// <summary>
    /// Copy of m_isShowBCoin as last applied by SetTopUI. The "coin" click handler reads this copy,
    /// so SetTopUI must run after m_isShowBCoin changes for the button to follow.
    /// </summary>
    bool showMultiPopup = false;

    // MenuGroup.
    protected GameObject MenuGroup = null;

    /// <summary>
    /// The menu labels, sprites and colliders below are bound in Awake only when a "MenuGroup"
    /// object exists. TreasureBookCheck, SetNewMark and GoogleLoginRealTime depend on them being
    /// bound.
    /// </summary>
    private UILabel MenuTitleBar_Label = null;

    private UISprite MenuBackBtn_Bg = null;
    private UISprite MenuBackBtn_Icon = null;
    private UISprite MenuHomeBtn_Bg = null;
    private UISprite MenuHomeBtn_Icon = null;
    private UILabel MenuHomeBtn_Label = null;
    private UISprite MenuMapSelectBtn_Bg = null;
    private UISprite MenuMapSelectBtn_Icon = null;
    private UILabel MenuMapSelectBtn_Label = null;
    private UISprite GoogleLoginBtn_Bg = null;
    private UISprite GoogleLoginBtn_Icon = null;
    private UILabel GoogleLoginBtn_Label = null;
    private BoxCollider GoogleLoginBtn_BoxCollider = null;
    private UISprite MenuFishBookBtn_Bg = null;
    private UISprite MenuFishBookBtn_Icon = null;
    private UILabel MenuFishBookBtn_Label = null;
    private BoxCollider MenuTreasureBookBtn_BoxCollider = null;
    private UISprite MenuTreasureBookBtn_Bg = null;
    private UISprite MenuTreasureBookBtn_Icon = null;
    private UILabel MenuTreasureBookBtn_Label = null;
    private UISprite MenuTreasureBookBtn_LimiteIcon = null;
    private UILabel MenuTreasureBookBtn_Limite_Label = null;
    private UISprite MenuLanguageBtn_Bg = null;
    private UISprite MenuLanguageBtn_Icon = null;
    private UILabel MenuLanguageBtn_Label = null;
    private UISprite SettingBtn_Bg = null;
    private UISprite SettingBtn_Icon = null;
    private UILabel SettingBtn_Label = null;

    private UISprite MenuCsBtn_Bg = null;
    private UISprite MenuCsBtn_Icon = null;
    private UILabel MenuCsBtn_Label = null;

    private UISprite MenuSyncSaveBtn_Bg = null;
    private UISprite MenuSyncSaveBtn_Icon = null;
    private UILabel MenuSyneSaveBtn_Label = null;

    private UISprite MenuSyncLoadBtn_Bg = null;
    private UISprite MenuSyncLoadBtn_Icon = null;
    private UILabel MenuSyncLoadBtn_Label = null;

    private UILabel MenySync_Label = null;

    private UILabel MenuSyncTime_Label = null;

    private UILabel MenuUID_ID_Label = null;
    private UILabel MenuUID_Name_Label = null;

    // SettingGroup
    private GameObject SettingGroup = null;
    /// <summary>
    /// The settings groups below are public and looked up by name in Awake. Each group is bound
    /// only if its object exists in the scene, and its toggle method is then called once so the
    /// colours and colliders match the saved state.
    /// </summary>
    public GameObject VibrationGroup = null;
    private BoxCollider VibrationOnBtn_BoxCollider = null;
    private BoxCollider VibrationOffBtn_BoxCollider = null;
    private UISprite VibrationOnBtn_Bg = null;
    private UISprite VibrationOffBtn_Bg = null;
    private UILabel Vibration_Name_Label = null;
    private UILabel VibrationOnBtn_Label = null;
    private UILabel VibrationOffBtn_Label = null;

    public GameObject SoundGroup = null;
    private BoxCollider SoundOnBtn_BoxCollider = null;
    private BoxCollider SoundOffBtn_BoxCollider = null;
    private UISprite SoundOnBtn_Bg = null;
    private UISprite SoundOffBtn_Bg = null;
    private UILabel Sound_Name_Label = null;
    private UILabel SoundOnBtn_Label = null;
    private UILabel SoundOffBtn_Label = null;

    public GameObject UnitGroup = null;
    private BoxCollider UnitOnBtn_BoxCollider = null;
    private BoxCollider UnitOffBtn_BoxCollider = null;
    private UISprite UnitOnBtn_Bg = null;
    private UISprite UnitOffBtn_Bg = null;
    private UILabel Unit_Name_Label = null;
    private UILabel UnitOnBtn_Label = null;
    private UILabel UnitOffBtn_Label = null;

    public GameObject PushGroup = null;
    private BoxCollider PushOnBtn_BoxCollider = null;
    private BoxCollider PushOffBtn_BoxCollider = null;
    private UISprite PushOnBtn_Bg = null;
    private UISprite PushOffBtn_Bg = null;
    private UILabel Push_Name_Label = null;
    private UILabel PushOnBtn_Label = null;
    private UILabel PushOffBtn_Label = null;

    public GameObject NightPushGroup = null;
    private BoxCollider NightPushOnBtn_BoxCollider = null;
    private BoxCollider NightPushOffBtn_BoxCollider = null;
    private UISprite NightPushOnBtn_Bg = null;
    private UISprite NightPushOffBtn_Bg = null;
    private UILabel NightPush_Name_Label = null;
    private UILabel NightPushOnBtn_Label = null;
    private UILabel NightPushOffBtn_Label = null;

    [HideInInspector]
    public string _appMarketUrl = "";    

    /// <summary>
    /// Holds the destination of the last menu button: 1 for map select, 3 for fish book, 5 for
    /// home, 6 for treasure book and 7 for language. It is set before the confirm popup that
    /// appears during a fishing phase. Awake resets it to 0.
    /// </summary>
    public ushort uiBaseChangeSceneNumber = 0;

    /// <summary>
    /// uiBaseSyncSave is set when a cloud save is started from the menu. uiBaseSyncNoti and
    /// uiBaseCsNoti mark that the offline message came from the sync buttons or the support button.
    /// Awake clears the two notice flags.
    /// </summary>
    public bool uiBaseSyncSave = false;
    public bool uiBaseSyncNoti = false;
    public bool uiBaseCsNoti = false;

    /// <summary>
    /// These constants name the form fields and the game id that VelrovoCS posts and VelrovoCs2
    /// places in its query string.
    /// </summary>
    public const string VELROVO_SUPPORT_URL = "";
    public const string VELROVO_POST_FIELD_UUID = "idx";
    public const string VELROVO_POST_FIELD_GAME_ID = "gameid";
    public const string VELROVO_GAME_ID = "YOUR_GAME_ID";
    public const string VELROVO_SUPPORT_URL_KR = "";
    public const string VELROVO_SUPPORT_URL_GL = "";

    // New Mark
    private GameObject MenuMapNew = null;
    /// <summary>
    /// Badges cloned from m_pNewObject by SetNewMark. Each badge is created when its flag turns on,
    /// and destroyed and nulled when the flag turns off, so each slot holds at most one badge.
    /// </summary>
    private GameObject MapNew = null;
    private GameObject MenuFishBookNew = null;
    private GameObject MenuTreasureBookNew = null;
    private GameObject DirectTreasureBookNew = null;
    private GameObject DirectFishBookNew = null;

    [HideInInspector]
    public bool m_flagStriking = false;
    [HideInInspector]
    public int m_nStrikingCount = 0;
    [HideInInspector]
    public float m_pShakePlusDistance;
    /// <summary>
    /// Active scene name, captured once in Awake. Every scene-specific branch and every downcast to
    /// a concrete screen class in this class tests it.
    /// </summary>
    public string SceneName_Value = string.Empty;

    /// <summary>
    /// Created lazily by VelrovoCS on a child object of this screen and reused for later requests.
    /// </summary>
    private HttpClient _httpClient = null;

    [HideInInspector]
    public bool backtemp = true;

    /// <summary>
    /// When the menu exists, Awake replaces this with the last 12 characters of the upper-cased
    /// device identifier. VelrovoCS posts it and VelrovoCs2 passes it in the query.
    /// </summary>
    [HideInInspector]
    public string USER_UUID = "1234123412341234";

    /// <summary>
    /// Must be called by the owning MainBase. Nothing else in this class assigns m_pMain.
    /// </summary>
    public void SetUp( MainBase pMain )
    {
        m_pMain = pMain;
    }

    /// <summary>
    /// Order matters here. GlobalData learns of this screen first, then the object index is built
    /// before any GetUIGameObject lookup. The template managers load before MyChar is initialised
    /// and before any GetTemplate call fills a label. Overrides must call base.Awake to keep this
    /// setup.
    /// </summary>
    protected virtual void Awake()
    {
        Application.targetFrameRate = 600;
        // The store page the update and rating popups open, the page GetMarketVersion reads.
        _appMarketUrl = "https://play.google.com/store/apps/details?id=" + Application.identifier;
        // Everything the screen looks up by name lives under this root. If it is not found,
        // m_listUIGameObject stays null and no later lookup can run.
        m_pUIGameObject = GameObject.Find("UI Root");
        GlobalData.SetUIBase(this);
        if (m_pUIGameObject != null)
        {
            m_listUIGameObject = new List<GameObject>();

            // GetComponentsInChildren without its includeInactive argument returns only active
            // objects, the root's own Transform among them. Anything the scene starts inactive is
            // therefore left out of the index.
            Transform[] transChildren = m_pUIGameObject.GetComponentsInChildren<Transform>();

            foreach (Transform transChild in transChildren)
            {
                m_listUIGameObject.Add(transChild.gameObject);

                // If several objects in the index carry a Camera, the last one visited is kept.
                if (transChild.GetComponent<Camera>() != null)
                {
                    m_pUICamera = transChild.GetComponent<Camera>();
                }
            }

            if ( m_pUICamera == null )
            {
                Debug.LogError( "Not Find UI Camera!" );
            }
        }

        // Keeps the current screen size but requests windowed mode, since the fullscreen argument
        // is false.
        Screen.SetResolution(Screen.width, Screen.height, false);

        // 공용 템플릿 최초 로딩

        GlobalData.LoadSoundTemplateData();
        
        GlobalData.OnLoadFishTemplateMgr();
        
        GlobalData.OnLoadItemTemplateMgr();

        GlobalData.OnLoadAquaTemplateMgr();

        GlobalData.OnLoadLevelUpTemplateMgr();

        GlobalData.OnLoadFishBookTemplateMgr();

        GlobalData.OnLoadMapTemplateMgr();

        GlobalData.OnLoadTutorialTextTemplateMgr();

        GlobalData.OnLoadMessageTemplateMgr();

        GlobalData.OnLoadUITemplateMgr();

        GlobalData.OnLoadQuestTemplateMgr();

        GlobalData.OnLoadSmeltingTemplateMgr();

        // Init runs in every screen's Awake, because each scene has its own UIBase. It must run
        // before the language and settings fields below are read.
        m_pMyChar = SingleTon.MyChar;
        m_pMyChar.Init();
        // The current screen, whose top bar DailyReward refreshes after a reward.
        m_pMyChar.m_pUI = this;
        SceneName_Value = SceneManager.GetActiveScene().name;

        // Quest badges exist only on Lobby and Fishing. Both start hidden until QuestStateCheck
        // decides which one to show.
        if (SceneName_Value == "Lobby" || SceneName_Value == "Fishing")
        {
            m_pQuestFin = GetUIGameObject("Quest_btn").transform.Find("Sprite_Fin").gameObject;
            m_pQuestNew = GetUIGameObject("Quest_btn").transform.Find("Sprite_New").gameObject;

            m_pQuestFin.SetActive(false);
            m_pQuestNew.SetActive(false);
        }

        // HUD
        m_pTopUI = GetUIGameObject("LCLP");

        // Screens without the top bar stop here. None of the settings, menu, blur or new-badge
        // setup below runs for them.
        if (m_pTopUI == null)
        {
            return;
        }

        // HUD Lure
        m_pUILabelNeedle = m_pTopUI.transform.Find("lure").Find("Label 1").GetComponent<UILabel>();
        m_pUILabelNeedleTime = m_pTopUI.transform.Find("lure").Find("Sprite").Find("Label 2").GetComponent<UILabel>();
        // HUD Coin
        m_pUILabelMoney = m_pTopUI.transform.Find("coin").Find("Label").GetComponent<UILabel>();
        // HUD HP
        m_pUILabelLevel = m_pTopUI.transform.Find("HP").Find("Label_Level").GetComponent<UILabel>();
        m_pUILabelExp = m_pTopUI.transform.Find("HP").Find("Label").GetComponent<UILabel>();
        m_pUISpriteExp = m_pTopUI.transform.Find("HP").Find("Sprite 1").GetComponent<UISprite>();

        
        // The multiplayer timer label is optional. When present, it starts at the stored
        // m_wMultiTime.
        if (GetUIGameObject("multi_time_Label") != null)
        {
            m_pUILabelMultileTime = GetUIGameObject("multi_time_Label").GetComponent<UILabel>();
            m_pUILabelMultileTime.text = m_pMyChar.m_wMultiTime.ToString();
        }
        

        m_pUIBoxColliderNeedle = m_pTopUI.transform.Find("lure").Find("btn").GetComponent<BoxCollider>();
        m_pUIBoxColliderCoin = m_pTopUI.transform.Find("coin").Find("btn").GetComponent<BoxCollider>();

        if (m_pNewObject == null)
        {
            m_pNewObject = Resources.Load("Prefabs/Sprite_New");
        }

        m_pPause = GetUIGameObject("Pause_btn");
        m_pShopBtn = GetUIGameObject("Shop_btn");

        m_pLobbyBook = GetUIGameObject("Fish_Book_btn");
        m_pTreasureBook = GetUIGameObject("Treasure");
        m_pShopMenu = GetUIGameObject("Shop");

        // MenuGroup.
        if (SceneName_Value == "Lobby" || SceneName_Value == "Fishing" || SceneName_Value == "Fishing_multi")
        {
            // The settings popup exists on these three scenes and starts hidden. VibrationOnOff
            // and SoundOnOff read its activeSelf to decide whether to give feedback, so it must be
            // bound before they are called below.
            SettingGroup = GetUIGameObject("Setting_Popup");
            SettingGroup.SetActive(false);
        }

        // Each settings group below is optional. When present, its controls are bound, its labels
        // are filled from UI templates in the player's language, and its toggle method is called
        // once with the saved value.
        VibrationGroup = GetUIGameObject("Vibration");
        if (VibrationGroup != null)
        {
            VibrationOnBtn_BoxCollider = GetUIGameObject("VibrationOnBtn").GetComponent<BoxCollider>();
            VibrationOffBtn_BoxCollider = GetUIGameObject("VibrationOffBtn").GetComponent<BoxCollider>();
            VibrationOnBtn_Bg = GetUIGameObject("VibrationOnBtn_Bg").GetComponent<UISprite>();
            VibrationOffBtn_Bg = GetUIGameObject("VibrationOffBtn_Bg").GetComponent<UISprite>();
            Vibration_Name_Label = GetUIGameObject("Vibration_Title_Label").GetComponent<UILabel>();
            VibrationOnBtn_Label = GetUIGameObject("VibrationOnBtn_Label").GetComponent<UILabel>();
            VibrationOffBtn_Label = GetUIGameObject("VibrationOffBtn_Label").GetComponent<UILabel>();
            Vibration_Name_Label.text = GlobalData.g_UITemplateMgr.GetTemplate(10, m_pMyChar.m_wLanguage);
            VibrationOnBtn_Label.text = GlobalData.g_UITemplateMgr.GetTemplate(136, m_pMyChar.m_wLanguage);
            VibrationOffBtn_Label.text = GlobalData.g_UITemplateMgr.GetTemplate(137, m_pMyChar.m_wLanguage);
            VibrationOnOff(m_pMyChar.m_flagVibration);
        }

        SoundGroup = GetUIGameObject("Sound");
        if (SoundGroup != null)
        {
            SoundOnBtn_BoxCollider = GetUIGameObject("SoundOnBtn").GetComponent<BoxCollider>();
            SoundOffBtn_BoxCollider = GetUIGameObject("SoundOffBtn").GetComponent<BoxCollider>();
            SoundOnBtn_Bg = GetUIGameObject("SoundOnBtn_Bg").GetComponent<UISprite>();
            SoundOffBtn_Bg = GetUIGameObject("SoundOffBtn_Bg").GetComponent<UISprite>();
            Sound_Name_Label = GetUIGameObject("Sound_Title_Label").GetComponent<UILabel>();
            SoundOnBtn_Label = GetUIGameObject("SoundOnBtn_Label").GetComponent<UILabel>();
            SoundOffBtn_Label = GetUIGameObject("SoundOffBtn_Label").GetComponent<UILabel>();
            Sound_Name_Label.text = GlobalData.g_UITemplateMgr.GetTemplate(8, m_pMyChar.m_wLanguage);
            SoundOnBtn_Label.text = GlobalData.g_UITemplateMgr.GetTemplate(136, m_pMyChar.m_wLanguage);
            SoundOffBtn_Label.text = GlobalData.g_UITemplateMgr.GetTemplate(137, m_pMyChar.m_wLanguage);
            SoundOnOff(GlobalData.g_flagBGMSound);
        }

        UnitGroup = GetUIGameObject("Unit");
        if (UnitGroup != null)
        {
            UnitOnBtn_BoxCollider = GetUIGameObject("UnitOnBtn").GetComponent<BoxCollider>();
            UnitOffBtn_BoxCollider = GetUIGameObject("UnitOffBtn").GetComponent<BoxCollider>();
            UnitOnBtn_Bg = GetUIGameObject("UnitOnBtn_Bg").GetComponent<UISprite>();
            UnitOffBtn_Bg = GetUIGameObject("UnitOffBtn_Bg").GetComponent<UISprite>();
            Unit_Name_Label = GetUIGameObject("Unit_Title_Label").GetComponent<UILabel>();
            UnitOnBtn_Label = GetUIGameObject("UnitOnBtn_Label").GetComponent<UILabel>();
            UnitOffBtn_Label = GetUIGameObject("UnitOffBtn_Label").GetComponent<UILabel>();
            Unit_Name_Label.text = GlobalData.g_UITemplateMgr.GetTemplate(9, m_pMyChar.m_wLanguage);
            // Shows the stored unit choice. UnitChange also saves the choice back.
            UnitChange(SingleTon.MyChar.m_flagUSAUnit);
        }

        // The push preferences are stored inverted: 0 means on, and 1 means off. 1 is also the
        // default when the key is missing, so a fresh install reads 1 and leaves PushCheck false.
        if (PlayerPrefs.GetInt("PushCheck", 1) != 1)
        {
            m_pMyChar.PushCheck = true;
        }
        else
        {
            m_pMyChar.PushCheck = false;
        }

        if (PlayerPrefs.GetInt("NightPushCheck", 1) != 1)
        {
            m_pMyChar.NightPushCheck = true;
        }
        else
        {
            m_pMyChar.NightPushCheck = false;
        }

        // Whatever the language, this group is hidden and OnOffPush(false) runs. That call writes
        // 1 ("off") under "PushCheck" and replaces the PushCheck value read just above.
        PushGroup = GetUIGameObject("Push2");
        if (PushGroup != null)
        {
            PushOnBtn_BoxCollider = GetUIGameObject("PushOnBtn").GetComponent<BoxCollider>();
            PushOffBtn_BoxCollider = GetUIGameObject("PushOffBtn").GetComponent<BoxCollider>();
            PushOnBtn_Bg = GetUIGameObject("PushOnBtn_Bg").GetComponent<UISprite>();
            PushOffBtn_Bg = GetUIGameObject("PushOffBtn_Bg").GetComponent<UISprite>();
            Push_Name_Label = GetUIGameObject("Push_Title_Label").GetComponent<UILabel>();
            PushOnBtn_Label = GetUIGameObject("PushOnBtn_Label").GetComponent<UILabel>();
            PushOffBtn_Label = GetUIGameObject("PushOffBtn_Label").GetComponent<UILabel>();
            Push_Name_Label.text = GlobalData.g_UITemplateMgr.GetTemplate(135, m_pMyChar.m_wLanguage);
            PushOnBtn_Label.text = GlobalData.g_UITemplateMgr.GetTemplate(136, m_pMyChar.m_wLanguage);
            PushOffBtn_Label.text = GlobalData.g_UITemplateMgr.GetTemplate(137, m_pMyChar.m_wLanguage);
            if (SingleTon.MyChar.m_wLanguage == 0)
            {
                PushGroup.SetActive(false);
                OnOffPush(false);
            }
            else
            {
                OnOffPush(false);
                PushGroup.SetActive(false);
            }
        }


        // The night push group follows the same scheme under "NightPushCheck": it is bound,
        // hidden, and switched off in both language branches.
        NightPushGroup = GetUIGameObject("NightPush");
        if (NightPushGroup != null)
        {
            NightPushOnBtn_BoxCollider = GetUIGameObject("NightPushOnBtn").GetComponent<BoxCollider>();
            NightPushOffBtn_BoxCollider = GetUIGameObject("NightPushOffBtn").GetComponent<BoxCollider>();
            NightPushOnBtn_Bg = GetUIGameObject("NightPushOnBtn_Bg").GetComponent<UISprite>();
            NightPushOffBtn_Bg = GetUIGameObject("NightPushOffBtn_Bg").GetComponent<UISprite>();
            NightPush_Name_Label = GetUIGameObject("NightPush_Title_Label").GetComponent<UILabel>();
            NightPushOnBtn_Label = GetUIGameObject("NightPushOnBtn_Label").GetComponent<UILabel>();
            NightPushOffBtn_Label = GetUIGameObject("NightPushOffBtn_Label").GetComponent<UILabel>();
            NightPushOnBtn_Label.text = GlobalData.g_UITemplateMgr.GetTemplate(136, m_pMyChar.m_wLanguage);
            NightPushOffBtn_Label.text = GlobalData.g_UITemplateMgr.GetTemplate(137, m_pMyChar.m_wLanguage);
            
            if (SingleTon.MyChar.m_wLanguage == 0)
            {
                NightPushGroup.SetActive(false);
                OnOffNightPush(false);
            }
            else
            {
                OnOffNightPush(false);
                NightPushGroup.SetActive(false);
            }
        }

        // The menu panel is bound only where a "MenuGroup" object exists. Its labels are filled in
        // the player's language, and it starts hidden until uiBaseOnMenu shows it.
        MenuGroup = GetUIGameObject("MenuGroup");

        if (MenuGroup != null)
        {
            MenuTitleBar_Label = GetUIGameObject("MenuTitleBar_Label").GetComponent<UILabel>();
            MenuBackBtn_Icon = GetUIGameObject("MenuBackBtn_Icon").GetComponent<UISprite>();
            MenuHomeBtn_Bg = GetUIGameObject("HomeBtn_Bg").GetComponent<UISprite>();
            MenuHomeBtn_Icon = GetUIGameObject("HomeBtn_Icon").GetComponent<UISprite>();
            MenuHomeBtn_Label = GetUIGameObject("HomeBtn_Label").GetComponent<UILabel>();
            MenuMapSelectBtn_Bg = GetUIGameObject("MapSelectBtn_Bg").GetComponent<UISprite>();
            MenuMapSelectBtn_Icon = GetUIGameObject("MapSelectBtn_Icon").GetComponent<UISprite>();
            MenuMapSelectBtn_Label = GetUIGameObject("MapSelectBtn_Label").GetComponent<UILabel>();
            MenuFishBookBtn_Bg = GetUIGameObject("FishBookBtn_Bg").GetComponent<UISprite>();
            MenuFishBookBtn_Icon = GetUIGameObject("FishBookBtn_Icon").GetComponent<UISprite>();
            MenuFishBookBtn_Label = GetUIGameObject("FishBookBtn_Label").GetComponent<UILabel>();
            MenuTreasureBookBtn_Bg = GetUIGameObject("TreasureBookBtn_Bg").GetComponent<UISprite>();
            MenuTreasureBookBtn_Icon = GetUIGameObject("TreasureBookBtn_Icon").GetComponent<UISprite>();
            MenuTreasureBookBtn_Label = GetUIGameObject("TreasureBookBtn_Label").GetComponent<UILabel>();
            MenuTreasureBookBtn_BoxCollider = GetUIGameObject("TreasureBookBtn").GetComponent<BoxCollider>();
            MenuTreasureBookBtn_LimiteIcon = GetUIGameObject("TreasureBookBtn_Limite_Icon").GetComponent<UISprite>();
            MenuTreasureBookBtn_Limite_Label = GetUIGameObject("TreasureBookBtn_Limite_Label").GetComponent<UILabel>();
            SettingBtn_Bg = GetUIGameObject("SettingBtn_Bg").GetComponent<UISprite>();
            SettingBtn_Icon = GetUIGameObject("SettingBtn_Icon").GetComponent<UISprite>();
            SettingBtn_Label = GetUIGameObject("SettingBtn_Label").GetComponent<UILabel>();

            MenuUID_ID_Label = GetUIGameObject("UID_ID_Label").GetComponent<UILabel>();
            MenuUID_Name_Label = GetUIGameObject("UID_Name_Label").GetComponent<UILabel>();

            // The login button is optional; GoogleLoginRealTime greys these once the login is done.
            if (GetUIGameObject("GoogleLoginBtn") != null)
            {
                GoogleLoginBtn_BoxCollider = GetUIGameObject("GoogleLoginBtn").GetComponent<BoxCollider>();
                GoogleLoginBtn_Bg = GetUIGameObject("GoogleLoginBtn_Bg").GetComponent<UISprite>();
                GoogleLoginBtn_Icon = GetUIGameObject("GoogleLoginBtn_Icon").GetComponent<UISprite>();
                GoogleLoginBtn_Label = GetUIGameObject("GoogleLoginBtn_Label").GetComponent<UILabel>();
            }

            MenuFishBookBtn_Label.text = GlobalData.g_UITemplateMgr.GetTemplate(29, SingleTon.MyChar.m_wLanguage);
            MenuHomeBtn_Label.text = GlobalData.g_UITemplateMgr.GetTemplate(11, SingleTon.MyChar.m_wLanguage);
            MenuTreasureBookBtn_Label.text = GlobalData.g_UITemplateMgr.GetTemplate(119, SingleTon.MyChar.m_wLanguage);
            MenuTitleBar_Label.text = GlobalData.g_UITemplateMgr.GetTemplate(7, SingleTon.MyChar.m_wLanguage);
            SettingBtn_Label.text = GlobalData.g_UITemplateMgr.GetTemplate(160, SingleTon.MyChar.m_wLanguage);
            MenuMapSelectBtn_Label.text = GlobalData.g_UITemplateMgr.GetTemplate(1, SingleTon.MyChar.m_wLanguage);
            // The id is upper-cased before it is cut. For example, an identifier ending
            // "...a1b2c3d4e5f6" becomes "A1B2C3D4E5F6". That same value is shown in the menu and
            // kept in USER_UUID.
            USER_UUID = SystemInfo.deviceUniqueIdentifier.ToUpper();

            MenuUID_ID_Label.text = USER_UUID = USER_UUID.Substring(USER_UUID.Length - 12, 12);
            
            MenuGroup.SetActive(false);
        }

        uiBaseChangeSceneNumber = 0;

        uiBaseSyncNoti = false;
        uiBaseCsNoti = false;

        // MapSelect has no blur overlay. Every other screen that gets this far must have an object
        // named "UIBlur" in the index.
        if (SceneName_Value != "MapSelect")
        {
            m_pUIBlur = GetUIGameObject("UIBlur");
            m_pUIBlur.SetActive(false);
        }

        // BookNew runs on every screen. Fishing also reloads the map and book new flags before the
        // badges are placed.
        m_pMyChar.BookNew();

        if (SceneName_Value == "Fishing")
        {
            m_pMyChar.LoadMapNew();
            m_pMyChar.LoadBookNew();
        }

        // Badges are placed only on the two screens that carry the map, book and treasure buttons
        // and the pause button.
        if (SceneName_Value == "Lobby" || SceneName_Value == "Fishing")
        {
            SetNewMark();
            SetMenuNew();
            SetShopNew();
        }
    }

    /// <summary>
    /// Runs after every Awake, so the top bar is drawn once all bindings exist. m_isShowBCoin is
    /// cleared first, so a screen that wants the multiplayer currency must set it after base.Start
    /// and call SetTopUI again.
    /// </summary>
    protected virtual void Start()
    {
        if (m_flagAd == false)
        {
            m_flagAd = true;
        }

        m_isShowBCoin = false;

        SetTopUI();
    }

    /// <summary>
    /// Update calls this when Escape is released, which Unity also reports for the Android back
    /// button. Screens override it with their own back behaviour.
    /// </summary>
    protected virtual void BackButtonInput()
    {
    }

    /// <summary>
    /// Subclasses that override Update must call base.Update. Otherwise hook refill, the ad
    /// cooldowns, the buffs, the challenge and the multiplayer timers all stop advancing.
    /// </summary>
    protected virtual void Update()
    {

        // While MyChar's one-punch flag is set, releasing H overwrites level, gear, hooks and
        // money with fixed values and saves each one. It also zeroes the one-chance and package
        // popup counters.
        if (Input.GetKeyUp(KeyCode.H) && m_pMyChar.m_flagOnePunch == true)
        {
            Debug.Log("check");
            m_pMyChar.m_wLevel = 9;
            m_pMyChar.SaveLevel();
            m_pMyChar.m_wRod = 1009;
            m_pMyChar.SaveRod();
            m_pMyChar.m_wBoat = 5000;
            m_pMyChar.SaveBoat();
            m_pMyChar.m_wReel = 2000;
            m_pMyChar.SaveReel();
            m_pMyChar.m_wLine = 4000;//당겨지는 정도
            m_pMyChar.SaveLine();
            m_pMyChar.m_wLure = 3000;
            m_pMyChar.SaveLure();
            m_pMyChar.m_wNeedle = 1;
			m_pMyChar.SaveNeedle();
            m_pMyChar.m_dwMoney = 5000;
            m_pMyChar.SaveMoney();

            SingleTon.MyChar.OneChanceOpenLevel = 0;
            SingleTon.MyChar.SaveOneChanceOpenLevel();

            SingleTon.MyChar.OneChanceOpenCount = 0;
            SingleTon.MyChar.SaveOneChanceOpenCount();

            SingleTon.MyChar.PackagePopupCount = 0;
            SingleTon.MyChar.SavePackagePopupCount();

        }
        

        // Called before the accumulators below read FHTimeServer.FHDeltatime.
        FHTimeServer.GetDeltaTime();

        

        // The global popup closes on the next tap, as on the Logo screen.
        if (m_pGlobalPopup != null && Input.GetMouseButtonDown(0))
        {
            // Any mouse-down closes the popup, wherever it lands, and plays a click sound. The
            // field is nulled so that uiBasePopup and this check both see no open popup.
            Destroy(m_pGlobalPopup);
            m_pGlobalPopup = null;
            GlobalData.OnFXSoundPlay((ushort)SOUND_TYPE.T_fish_clickopen, this.gameObject, 1.0f);
        }

        if (Input.GetKeyUp(KeyCode.Escape) == true)
        {
            BackButtonInput();
        }

		// With infinite hooks, the count shows ∞ and the refill timer's parent and the hook button
		// are hidden. The else branch re-enables the button on every frame.
		if (InfiniteFishHook.isInfinite == true)
		{
			if (m_pUILabelNeedle != null)
			{

				m_pUILabelNeedle.fontSize = 50;
				m_pUILabelNeedle.text = "∞";
			}

			if (m_pUILabelNeedleTime != null)
			{
				Transform pParent = m_pUILabelNeedleTime.transform.parent;
				if (pParent != null)
				{
					pParent.gameObject.SetActive(false);
				}
			}
            
			if (m_pUIBoxColliderNeedle != null)
			{
				m_pUIBoxColliderNeedle.gameObject.SetActive(false);
			}
		}
		else
		{
            if (m_pUIBoxColliderNeedle != null)
            {
                m_pUIBoxColliderNeedle.gameObject.SetActive(true);
            }


			// Refill runs only below the level's cap. Each firing calls SetNeedle in update mode,
			// which normally takes one unit off m_wNeedleTime and grants a hook when the timer
			// runs out.
			if (m_pMyChar.m_wNeedle < GlobalData.Get_MaxNeedle(SingleTon.MyChar.m_wLevel))
			{
				m_fNeedleDeltaTime += FHTimeServer.FHDeltatime;

				if (m_fNeedleDeltaTime >= 60.0f)
				{
					m_fNeedleDeltaTime = 0.0f;
					SetNeedle(FHTimeServer.m_TimeServerDateTime, true);

					if (m_pMyChar.m_wNeedleTime == 0 && m_pUILabelNeedle != null)
					{
						m_pUILabelNeedle.fontSize = 33;
						m_pUILabelNeedle.text = m_pMyChar.m_wNeedle + " / " + GlobalData.Get_MaxNeedle(m_pMyChar.m_wLevel);
					}

					if (m_pUILabelNeedleTime != null)
					{
						// The timer label shows ∞ during a hook special buff outside secret mode,
						// MAX at the cap, and minutes:seconds otherwise. For example, 425 gives
						// 425 / 60 = 7 and 425 % 60 = 5, shown as "7:05".
						if (m_pMyChar.m_isSpecialBuff == true && m_pMyChar.m_SpecialBuffType == eSpecialBuff.Hook && m_pMyChar.SecretMode == false)
						{
							m_pUILabelNeedleTime.transform.localPosition = new Vector3(0, -11, 0);
							m_pUILabelNeedleTime.fontSize = 60;
							m_pUILabelNeedleTime.text = "∞";
						}
						else if (m_pMyChar.m_wNeedle >= GlobalData.Get_MaxNeedle(SingleTon.MyChar.m_wLevel))
						{
							m_pUILabelNeedleTime.transform.localPosition = new Vector3(0, -5, 0);
							m_pUILabelNeedleTime.fontSize = 20;
							m_pUILabelNeedleTime.text = LocalizationText.GetLocalizeTextByKey("MAX");
						}
						else
						{
							m_pUILabelNeedleTime.fontSize = 20;
							m_pUILabelNeedleTime.transform.localPosition = new Vector3(0, -5, 0);
							m_pUILabelNeedleTime.text = ((m_pMyChar.m_wNeedleTime / 60) + ":" + (m_pMyChar.m_wNeedleTime % 60).ToString("00")).ToString();
						}
					}
				}
			}
			else
			{
				// At or above the cap no refill runs, so only the ∞ and MAX states are redrawn
				// here.
				if (m_pUILabelNeedleTime != null)
				{
					if (m_pMyChar.m_isSpecialBuff == true && m_pMyChar.m_SpecialBuffType == eSpecialBuff.Hook && m_pMyChar.SecretMode == false)
					{
						m_pUILabelNeedleTime.fontSize = 60;
						m_pUILabelNeedleTime.transform.localPosition = new Vector3(0, -11, 0);
						m_pUILabelNeedleTime.text = "∞";
					}
					else if (m_pMyChar.m_wNeedle >= GlobalData.Get_MaxNeedle(SingleTon.MyChar.m_wLevel))
					{
						m_pUILabelNeedleTime.fontSize = 20;
						m_pUILabelNeedleTime.transform.localPosition = new Vector3(0, -5, 0);
						m_pUILabelNeedleTime.text = LocalizationText.GetLocalizeTextByKey("MAX");
					}
				}
			}

		}
			
        // Free Coin
        if (m_pMyChar.m_wFreeCoinTime > 0)
        {
            // Each countdown below ticks only while its remaining time is above zero. On firing,
            // it is recomputed from its end timestamp, and the Shop screen also refreshes its
            // matching label.
            m_fFreeCoinDeltaTime += FHTimeServer.FHDeltatime;

            if (m_fFreeCoinDeltaTime >= 60.0f)
            {
                SetFreeCoinAfterTime(FHTimeServer.m_TimeServerDateTime);
                m_fFreeCoinDeltaTime = 0f;

                if (SceneName_Value == "Shop")
                {
                    ((ShopUI)this).SetFreeCoinTime();
                }
            }
        }

        // AID Coin
        if (m_pMyChar.m_wAdCoinTime > 0)
        {
            m_fAdCoinDeltaTime += FHTimeServer.FHDeltatime;

            if (m_fAdCoinDeltaTime >= 60.0f)
            {
                SetAdCoinAfterTime(FHTimeServer.m_TimeServerDateTime);
                m_fAdCoinDeltaTime = 0f;

                if (SceneName_Value == "Shop")
                {
                    ((ShopUI)this).SetAdCoinTime();
                }
            }
        }

        // AID Needle 
        if (m_pMyChar.m_wAdNeedleTime > 0)
        {
            m_fAdNeedleDeltaTime += FHTimeServer.FHDeltatime;

            if (m_fAdNeedleDeltaTime >= 60.0f)
            {
                SetAdNeedleAfterTime(FHTimeServer.m_TimeServerDateTime);
                m_fAdNeedleDeltaTime = 0f;

                if (SceneName_Value == "Shop")
                {
                    ((ShopUI)this).SetAdNeedleTime();
                }
            }
        }

        // AID Feed 
        if (m_pMyChar.m_wAdFeedTime > 0)
        {
            m_fAdFeedDeltaTime += FHTimeServer.FHDeltatime;

            if (m_fAdFeedDeltaTime >= 60.0f)
            {
                SetAdFeedAfterTime(FHTimeServer.m_TimeServerDateTime);
                m_fAdFeedDeltaTime = 0f;

                if (SceneName_Value == "Shop")
                {
                    ((ShopUI)this).SetAdFeedTime();
                }
            }
        }

        // AD Stime
        if (m_pMyChar.m_wAdStimeCapsuleTime > 0)
        {
            m_fAdStimeCapsuleDeltaTime += FHTimeServer.FHDeltatime;

            if (m_fAdStimeCapsuleDeltaTime >= 60.0f)
            {
                SetAdStimeCapsuleAfterTime(FHTimeServer.m_TimeServerDateTime);
                m_fAdStimeCapsuleDeltaTime = 0f;

                if (SceneName_Value == "Shop")
                {
                    ((ShopUI)this).SetAdStimeCapsuleTime();
                }
            }
        }

        // AD XP
        if (m_pMyChar.m_wAdXpCapsuleTime > 0)
        {
            m_fAdXpCapsuleDeltaTime += FHTimeServer.FHDeltatime;

            if (m_fAdXpCapsuleDeltaTime >= 60.0f)
            {
                SetAdXpCapsuleAfterTime(FHTimeServer.m_TimeServerDateTime);
                m_fAdXpCapsuleDeltaTime = 0f;

                if (SceneName_Value == "Shop")
                {
                    ((ShopUI)this).SetAdXpCapsuleTime();
                }
            }
        }

        // AD Coin
        if (m_pMyChar.m_wAdCoinCapsuleTime > 0)
        {
            m_fAdCoinCapsuleDeltaTime += FHTimeServer.FHDeltatime;

            if (m_fAdCoinCapsuleDeltaTime >= 60.0f)
            {
                SetAdCoinCapsuleAfterTime(FHTimeServer.m_TimeServerDateTime);
                m_fAdCoinCapsuleDeltaTime = 0f;

                if (SceneName_Value == "Shop")
                {
                    ((ShopUI)this).SetAdCoinCapsuleTime();
                }
            }
        }

        // AD Mcoin
        if (m_pMyChar.m_wAdMcoinTime > 0)
        {
            m_fAdMcoinDeltaTime += FHTimeServer.FHDeltatime;

            if (m_fAdMcoinDeltaTime >= 60.0f)
            {
                SetAdMcoinAfterTime(FHTimeServer.m_TimeServerDateTime);
                m_fAdMcoinDeltaTime = 0f;

                if (SceneName_Value == "Shop")
                {
                    ((ShopUI)this).SetAdMcoinTime();
                }
            }
        }


        // The challenge countdown pauses while a cast is in progress. Each firing takes one from
        // m_wChallengeTime.
        if (m_pMyChar.m_flagChallenge == true && m_pMyChar.m_flagCasting == false)
        {
            m_fChallengeDeltaTime += FHTimeServer.FHDeltatime;

            if (m_fChallengeDeltaTime >= 60.0f)
            {
                m_pMyChar.m_wChallengeTime--;

                m_fChallengeDeltaTime = 0.0f;
            }

            // This check runs every frame. A time already at or below zero ends the challenge at
            // once and resets its count to 1.
            if (m_pMyChar.m_wChallengeTime <= 0)
            {
                m_pMyChar.m_flagChallenge = false;
                m_pMyChar.m_wChallengeCount = 1;
                m_fChallengeDeltaTime = 0.0f;
                // Only the Fishing screen (FightingUI) has a challenge panel to close; on other
                // screens, Fishing_multi among them, the challenge just ends.
                FightingUI pFightingUI = this as FightingUI;
                if (pFightingUI != null)
                    pFightingUI.CloseChallenge();
            }
        }

        // Aquarium timers: the feed button cooldown only on Aqua, and fish growth on every screen.
        UpdateFeedBtnTime();

        UpdateGrowTime();
        m_pMyChar.SpecialBuffTime();
        
        // On Fishing, the shop button's new badge is removed once an ad coin cooldown is running.
        if (SceneName_Value == "Fishing")
        {
            if (m_pMyChar.m_wAdCoinTime != 0)
            {
                if (m_pShopBtnNew != null)
                {
                    Destroy(m_pShopBtnNew);
                }
            }
        }


        // Account check on Logo, Fishing and Lobby once the platform reports authentication. The
        // first signed-in user id is stored and forced to disk. If a different id appears later,
        // confirm popup type 5 is raised, and isoneCheck stops it from repeating.
        if (SceneName_Value == "Logo" || SceneName_Value == "Fishing" || SceneName_Value == "Lobby")
        {
            if (Singleton<FHPlatform>.Instance.Authenticated == true)
            {
                if (SecurityPlayerPrefs.UserID == string.Empty)
                {
                    SecurityPlayerPrefs.UserID = Social.localUser.id;
                    SecurityPlayerPrefs.UserName = Social.localUser.userName;
                    m_pMyChar.SaveUserID();

                    // 강제 저장
                    Singleton<FHPlatform>.Instance.mProgress.SaveToDisk();
                }
                else
                {
                    if (Social.localUser.id != SecurityPlayerPrefs.UserID && SingleTon.MyChar.isoneCheck == false)
                    {
                        string szPopupMessage = GlobalData.g_MessageTemplateMgr.GetTemplate(35).m_szDesc[m_pMyChar.m_wLanguage];
                        if (SceneName_Value == "Logo")
                        {
                            LogoUI pLogoUI = (LogoUI)this;
                            pLogoUI.OnSelectPopup(szPopupMessage, 5);
                            SingleTon.MyChar.isoneCheck = true;
                        }
                        else if (SceneName_Value == "Fishing")
                        {
                            this.uiBaseSelectPopup(szPopupMessage, 5);
                            SingleTon.MyChar.isoneCheck = true;
                        }
                        else if (SceneName_Value == "Lobby")
                        {
                            this.uiBaseSelectPopup(szPopupMessage, 5);
                            SingleTon.MyChar.isoneCheck = true;
                        }
                    }
                }
            }
        }

        if (SceneName_Value == "Fishing_multi")
        {
            // The multiplayer timer runs only for states from Countdown through FinishWait in the
            // enum's order. Each firing takes one from m_wMultiTime. At zero the game is flagged
            // over with FinishFail, and the accumulator is not reset there.
            if (m_pMyChar.m_MultiGameState >= eMultiGameState.Countdown && m_pMyChar.m_MultiGameState <= eMultiGameState.FinishWait)
            {
                m_fMultieDeltaTime += FHTimeServer.FHDeltatime;

                if (m_fMultieDeltaTime >= 60.0f)
                {
                    if (m_pMyChar.m_wMultiTime > 0)
                    {
                        m_pMyChar.m_wMultiTime -= 1;
                        m_fMultieDeltaTime = 0.0f;
                    }
                    else if (m_pMyChar.m_wMultiTime == 0)
                    {
                        m_pMyChar.m_isMultiGameOver = true;
                        m_pMyChar.m_MultiGameState = eMultiGameState.FinishFail;
                    }
                    if (m_pUILabelMultileTime != null)
                    {
                        m_pUILabelMultileTime.text = m_pMyChar.m_wMultiTime.ToString();
                    }
                }
                
            }
        }

        // While active, secret mode, the ad boat and the lure effect save their time and flag
        // every frame, and recompute from their end timestamps on each firing.
        if (m_pMyChar.m_flagOpenSecret == true)
        {
            SecretTime += FHTimeServer.FHDeltatime;

            if (SecretTime >= 60.0f)
            {
                SetSecretModeTime(FHTimeServer.m_TimeServerDateTime);
                SecretTime = 0.0f;
            }
            m_pMyChar.SaveSecretOpenTime();
            m_pMyChar.SaveFlagOpenSecret();
        }
        if (m_pMyChar.m_wflagAdBoat == false)
        {
            AdBoatTime += FHTimeServer.FHDeltatime;

            if (AdBoatTime >= 60.0f)
            {
                SetAdBoatTime(FHTimeServer.m_TimeServerDateTime);
                AdBoatTime = 0f;
            }

            m_pMyChar.SaveAdBoatTime();
            m_pMyChar.SaveFlagAdBoat();
        }

        // The lure effect is switched off here once its time reaches zero. The timestamp recompute
        // in SetLureEffectTime is what brings the time down to zero.
        if (m_pMyChar.m_wLureEffect == true)
        {
            if (m_pMyChar.m_wLureEffectTime > 0)
            {
                LureBuffTime += FHTimeServer.FHDeltatime;

                if (LureBuffTime >= 60.0f)
                {
                    SetLureEffectTime(FHTimeServer.m_TimeServerDateTime);
                    LureBuffTime = 0f;
                }
            }
            else
            {
                m_pMyChar.m_wLureEffect = false;
            }

            m_pMyChar.SaveLureEffectTime();
            m_pMyChar.SaveLureEffect();

        }
    }

    /// <summary>
    /// Forwards the quit to the MainBase given in SetUp.
    /// </summary>
    protected virtual void OnApplicationQuit()
    {
        m_pMain.Quit();
    }
    // 이벤트 처리
    public virtual void OnUIEventResult(GameObject pGameObject)
    {
        // Dispatch is by the clicked object's name, so renaming a button in the scene drops it out
        // of this switch. Screens override this method. Every name, handled or not, is logged at
        // the end.
        string szName = pGameObject.name;
        switch (szName)
        {
            // Both back buttons clear the menu flag. If effects sound is on, they also restart the
            // sea ambience loop before closing their panel.
            case "MenuBackBtn":
                GlobalData.g_IsOnMenu = false;
                if (GlobalData.g_flagFXSound == true)
                {
                    GlobalData.OnLoopFXAllStop();
                    GlobalData.OnLoopFXPlay((int)GlobalData.eLoopSound.Sea);
                }
                uiBaseOffMenu();
                break;
            case "DailyRewardBackBtn":
                GlobalData.g_IsOnMenu = false;
                if (GlobalData.g_flagFXSound == true)
                {
                    GlobalData.OnLoopFXAllStop();
                    GlobalData.OnLoopFXPlay((int)GlobalData.eLoopSound.Sea);
                }
                uiBaseOffDailyReward();
                break;
            // During a fishing phase (m_nPhase above 0), each navigation button records its
            // destination and shows confirm popup type 1 instead of leaving. Otherwise it changes
            // scene directly through MenuSceneChange.
            case "HomeBtn":
                uiBaseChangeSceneNumber = 5;
                if (m_nPhase > 0)
                {
                    this.uiBaseSelectPopup(GlobalData.g_MessageTemplateMgr.GetTemplate(8, m_pMyChar.m_wLanguage), 1);

                    GlobalData.g_IsLobbyMenu = false;
                }
                else
                {
                    // Going home from secret mode also clears the retry flag, and secret mode is
                    // always switched off before the Shop scene loads.
                    if (m_pMyChar.SecretMode == true)
                    {
                        m_pMyChar.m_flagRetry = false;
                    }
                    m_pMyChar.SecretMode = false;
                    
                    GlobalData.g_IsOnMenu = true;
                    GlobalData.g_IsLobbyMenu = false;
                    MenuSceneChange("Shop", SceneName_Value);
                }
                break;
            case "MapSelectBtn":
                uiBaseChangeSceneNumber = 1;
                if (m_nPhase > 0)
                {
                    this.uiBaseSelectPopup(GlobalData.g_MessageTemplateMgr.GetTemplate(8, m_pMyChar.m_wLanguage), 1);
                }
                else
                {
                    MenuSceneChange("MapSelect", SceneName_Value);
                }
                break;
            case "FishBookBtn":
                GlobalData.g_IsOnMenu = true;
                uiBaseChangeSceneNumber = 3;
                if (m_nPhase > 0)
                {
                    this.uiBaseSelectPopup(GlobalData.g_MessageTemplateMgr.GetTemplate(8, m_pMyChar.m_wLanguage), 1);
                }
                else
                {
                    MenuSceneChange("FishBook", SceneName_Value);
                }
                break;
            // The treasure book opens from level 10. Below that level, outside a fishing phase,
            // message 77 is shown with 10 as its first format argument.
            case "TreasureBookBtn":
                if (m_pMyChar.m_wLevel >= 10)
                {
                    uiBaseChangeSceneNumber = 6;
                    if (m_nPhase > 0)
                    {
                        this.uiBaseSelectPopup(GlobalData.g_MessageTemplateMgr.GetTemplate(8, m_pMyChar.m_wLanguage), 1);
                    }
                    else
                    {
                        GlobalData.g_IsOnMenu = false;
                        MenuSceneChange("Treasure_Book", SceneName_Value);
                    }
                }
                else
                {
                    if (m_nPhase > 0)
                    {
                        this.uiBaseSelectPopup(GlobalData.g_MessageTemplateMgr.GetTemplate(8, m_pMyChar.m_wLanguage), 1);
                    }
                    else
                    {
                        uiBasePopup(string.Format(GlobalData.g_MessageTemplateMgr.GetTemplate(77, m_pMyChar.m_wLanguage), 10), false, 0, false, false, false, false, false, false, false);
                    }
                }
                break;
            case "LanguageBtn":
                uiBaseChangeSceneNumber = 7;
                if (m_nPhase > 0)
                {
                    this.uiBaseSelectPopup(GlobalData.g_MessageTemplateMgr.GetTemplate(8, m_pMyChar.m_wLanguage), 1);
                }
                else
                {
                    MenuSceneChange("Language", SceneName_Value);
                }
                break;
            // Login is attempted only when online. The coroutine is started by name, so
            // StopCoroutine("GoogleLoginRealTime") can stop it.
            case "GoogleLoginBtn":
                if (Application.internetReachability != NetworkReachability.NotReachable)
                {
                    StartCoroutine("GoogleLoginRealTime");
                }
                else
                {
                    this.uiBasePopup(GlobalData.g_MessageTemplateMgr.GetTemplate(9, SingleTon.MyChar.m_wLanguage), false, 0, false, false, false, false, false, false, false);
                }
                break;
            case "SettingBtn":
                this.uiBaseSettingPopup(400);
                break;
            // The vibration, sound and push buttons pass their new value straight to the toggle
            // methods.
            case "VibrationOnBtn":
                VibrationOnOff(true);
                break;
            case "VibrationOffBtn":
                VibrationOnOff(false);
                break;
            // The unit buttons pass their value inverted: UnitOnBtn stores m_flagUSAUnit false,
            // and UnitOffBtn stores true.
            case "UnitOnBtn":
                UnitChange(false);
                break;
            case "UnitOffBtn":
                UnitChange(true);
                break;
            case "SoundOnBtn":
                SoundOnOff(true);
                break;
            case "SoundOffBtn":
                SoundOnOff(false);
                break;
            case "PushOnBtn":
                OnOffPush(true);
                break;
            case "PushOffBtn":
                OnOffPush(false);
                break;
            case "NightPushOnBtn":
                OnOffNightPush(true);
                break;
            case "NightPushOffBtn":
                OnOffNightPush(false);
                break;
            // Offline, the support and sync buttons set their notice flag along with showing
            // message 9.
            case "CsBtn":
                if (Application.internetReachability != NetworkReachability.NotReachable)
                {
                    GlobalData.OnFXSoundPlay(4, gameObject, 1.0f);
                    this.uiBaseCsPopup();
                }
                else
                {
                    uiBaseCsNoti = true;
                    this.uiBasePopup(GlobalData.g_MessageTemplateMgr.GetTemplate(9, SingleTon.MyChar.m_wLanguage), false, 0, false, false, false, false, false, false);
                }
                break;
            // Marks the purchase flag and uiBaseSyncSave before starting a cloud save through
            // AutoSave.
            case "SyncSaveBtn":
                if (Application.internetReachability != NetworkReachability.NotReachable)
                {
                    uiBaseSyncSave = true;
                    m_pMyChar.m_flagPurchase = true;
                    Singleton<FHPlatform>.Instance.AutoSave();
                }
                else
                {
                    uiBaseSyncNoti = true;
                    this.uiBasePopup(GlobalData.g_MessageTemplateMgr.GetTemplate(9, SingleTon.MyChar.m_wLanguage), false, 0, false, false, false, false, false, false);
                }
                break;
            // Loading from the cloud asks for confirmation first, through select popup type 4.
            case "SyncLoadBtn":
                if (Application.internetReachability != NetworkReachability.NotReachable)
                {
                    uiBaseSelectPopup(GlobalData.g_MessageTemplateMgr.GetTemplate(31, SingleTon.MyChar.m_wLanguage), 4);
                }
                else
                {
                    uiBaseSyncNoti = true;
                    this.uiBasePopup(GlobalData.g_MessageTemplateMgr.GetTemplate(9, SingleTon.MyChar.m_wLanguage), false, 0, false, false, false, false, false, false);
                }
                break;

            // Level Up Reward
            case "Button_CoinRewardBase":
                BaseLevelUpReward();
                break;


            // The video ad's bonus equals the current level-up template's coin reward. It is
            // stored in GlobalData before the ad is shown.
            case "Button_CoinAdsBase":
            
				if (Application.internetReachability != NetworkReachability.NotReachable)
                {
                    GlobalData.isCoinAdButtonClick = true;
                    GlobalData.g_AdBonusCoin = m_pMyChar.GetLevelUpTemplate().m_dwMoney;
                    Singleton<FHADs>.Instance.m_AdCombine.Combine_Show(AD_TYPE.VIDEO, ADMOB_TYPE.BAND);
                }
                else
                {
                    this.uiBasePopup(GlobalData.g_MessageTemplateMgr.GetTemplate(7).m_szDesc[m_pMyChar.m_wLanguage], false, 0, false, false, false, false, false, false, false);
                }
				
                break;

			// The hook button takes the check flag from the coin button and clears the shop-ad
			// flag. It sets an empty scene name to Fishing, then offers a video ad for two hooks.
			case "lure":
				m_pMyChar.m_flagCheckNeedle = true;//체크

                if (m_pMyChar.m_flagCheckCoin == true)
                {
                    m_pMyChar.m_flagCheckCoin = false;
                }

                if (m_pMyChar.m_flagViewShopAD == true)
                {
                    m_pMyChar.m_flagViewShopAD = false;
                }

                if (SingleTon.MyChar.m_szSceneName != "Shop")
                {
                    if (SingleTon.MyChar.m_szSceneName == string.Empty)
                    {
                        SingleTon.MyChar.m_szSceneName = "Fishing";
						
                    }
                }
				
				// Confirming plays a video and closes the offer. The two hooks are added, saved
				// and shown only in the video's completion callback. Declining just closes the
				// offer.
				AdPopup.Instance.Show("鱼钩", "是否通过观看视频获得2个鱼钩？", () => {
                    Debug.LogFormat("<color=#00FFFFFF>{0}</color>", "AD Video Five Hooks");
					CytarenSdk.PlayVideo(() => {
				                        	m_pMyChar.m_wNeedle += 2;
				                        	SingleTon.MyChar.SaveNeedle();
                                            SetTopUI();
				                        });
				                        AdPopup.Instance.Show(false);
				                    }, () => {
				                        AdPopup.Instance.Show(false);
				                    });
                break;
            // With the normal currency, the coin button opens the shop and passes the remembered
            // scene as the back target. Inside Shop it reloads Shop and makes Shop its own back
            // scene.
            case "coin":
                if (showMultiPopup == false)
                {
                    m_pMyChar.m_flagCheckCoin = true;

                    if (m_pMyChar.m_flagCheckNeedle == true)
                    {
                        m_pMyChar.m_flagCheckNeedle = false;
                    }

                    if (m_pMyChar.m_flagViewShopAD == true)
                    {
                        m_pMyChar.m_flagViewShopAD = false;
                    }

                    if (SingleTon.MyChar.m_szSceneName != "Shop")
                    {
                        if (SingleTon.MyChar.m_szSceneName == string.Empty)
                        {
                            SingleTon.MyChar.m_szSceneName = "Fishing";
                        }
                        GlobalData.OnNextScene("Shop", false, SingleTon.MyChar.m_szSceneName);
                        
                        Debug.Log(SingleTon.MyChar.m_szSceneName);
                    }
                    else
                    {
                        UnityEngine.SceneManagement.SceneManager.LoadScene("Shop");
                        SingleTon.MyChar.m_szBackSceneName = "Shop";

                    }
                }
                else
                {
                    // With the multiplayer currency, message 57 is shown instead, through the Shop
                    // or Multi_result screen's own global popup.
                    MessageTemplate pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(57);

                    if (SingleTon.MyChar.m_szSceneName == "Shop")
                    {
                        ShopUI pShopUI = (ShopUI)this;
                        pShopUI.OnGlobalPopup(pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], false, 0, false);

                    }

                    if (SceneName_Value == "Multi_result")
                    {
                        Debug.Log("Dwqjifwqjofigwqj");
                        MultiResultUI pMultiResultUI = (MultiResultUI)this;
                        pMultiResultUI.OnGlobalPopup(pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], false, 0);
                    }


                }
                    
                break;
        }

        Debug.Log(szName);
    }

    /// <summary>
    /// These are empty hooks for item, aqua, fish book and treasure book clicks, button press and
    /// release, and callbacks. Screens that have those controls override them.
    /// </summary>
    public virtual void OnUIItemEventResult(GameObject pGameObject)
    {

    }

    public virtual void OnUIAquaEventResult(GameObject pGameObject, eAquaSlotType _SlotType)
    {

    }

    public virtual void OnUIFishBookEventResult(GameObject pGameObject)
    {

    }

    public virtual void OnUITreasureBookEventResult(GameObject pGameObject)
    {

    }

    public virtual void OnButtonPress(GameObject pGameObject)
    {
    }

    public virtual void OnButtonRelease(GameObject pGameObject)
    {
    }

    public virtual void OnCallBackResult(int nValue, UnityEngine.Object pObject)
    {
    }

    /// <summary>
    /// Re-attaches the UI camera under the root when MainBase hides UI while loading and the camera
    /// was detached, then shows the root. This is the inverse of OnHideUIGameObject.
    /// </summary>
    public void OnShowUIGameObject()
    {
        if (m_pMain.m_flagLoadUIHide == true && m_pUICamera.transform.parent == null)
        {
            m_pUICamera.transform.parent = m_pUIGameObject.transform;
        }

        if (m_pUIGameObject.activeSelf == false)
        {
            m_pUIGameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Hides the root and detaches the UI camera from it. OnShowUIGameObject re-attaches the
    /// camera.
    /// </summary>
    public void OnHideUIGameObject()
    {
        m_pUIGameObject.SetActive(false);
        m_pUICamera.transform.parent = null;
    }

    /// <summary>
    /// Linear search that returns the first object with exactly this name, or null. Names must be
    /// unique under the root for a lookup to be reliable. Each call walks the whole index, so
    /// references used often are cached in fields.
    /// </summary>
    public GameObject GetUIGameObject(string szName)
    {
        for (int i = 0; i < m_listUIGameObject.Count; i++)
        {
            if ((m_listUIGameObject[i].name == szName) == true)
            {
                return m_listUIGameObject[i];
            }
        }

        return null;
    }

    // 메인 UI 셋팅
    public void SetTopUI()
    {
        // Returns at once on screens without a top bar. Elsewhere it redraws hooks, currency,
        // level and exp from MyChar.
        if (m_pTopUI == null)
        {
            return;
        }
        if (InfiniteFishHook.isInfinite == true)
        {
            if (m_pUILabelNeedle != null)
            {

                m_pUILabelNeedle.fontSize = 50;
                m_pUILabelNeedle.text = "∞";
            }

            if (m_pUILabelNeedleTime != null)
            {
                Transform pParent = m_pUILabelNeedleTime.transform.parent;
                if (pParent != null)
                {
                    pParent.gameObject.SetActive(false);
                }
            }

            if (m_pUIBoxColliderNeedle != null)
            {
                m_pUIBoxColliderNeedle.gameObject.SetActive(false);
            }
        }
        else
        {
            // The count shows current over cap. For example, 3 hooks at a cap of 10 read "3 / 10".
            if (m_pUIBoxColliderNeedle != null)
            {
                m_pUIBoxColliderNeedle.gameObject.SetActive(true);
            }
            // 바늘
            m_pUILabelNeedle.fontSize = 33;
            m_pUILabelNeedle.text = m_pMyChar.m_wNeedle.ToString() + " / " + GlobalData.Get_MaxNeedle(m_pMyChar.m_wLevel);

            if (m_pMyChar.m_isSpecialBuff == true && m_pMyChar.m_SpecialBuffType == eSpecialBuff.Hook && m_pMyChar.SecretMode == false)
            {
                m_pUILabelNeedleTime.fontSize = 60;
                m_pUILabelNeedleTime.text = "∞";
            }
            else if(m_pMyChar.m_wNeedle >= GlobalData.Get_MaxNeedle(m_pMyChar.m_wLevel))
            {
                // At the cap, the refill timer is reset to a full 600 and the refill accumulator
                // to zero. Refill therefore restarts from a full interval once a hook is spent.
                m_pUILabelNeedleTime.fontSize = 20;
                m_pUILabelNeedleTime.text = LocalizationText.GetLocalizeTextByKey("MAX"); ;
                m_fNeedleDeltaTime = 0.0f;
                m_pMyChar.m_wNeedleTime = 600;
            }
            else
            {
                m_pUILabelNeedleTime.fontSize = 20;
                m_pUILabelNeedleTime.text = ((m_pMyChar.m_wNeedleTime / 60) + ":" + (m_pMyChar.m_wNeedleTime % 60).ToString("00")).ToString();
            }
        }
        // 코인
        if (m_isShowBCoin == true)
        {
            // The icon, the button and the amount switch together with m_isShowBCoin. Amounts are
            // grouped by thousands, so 12345 prints with a group separator after the 12.
            m_pTopUI.transform.Find("coin").Find("icon").GetComponent<UISprite>().spriteName = "IC_bcoin";
            m_pTopUI.transform.Find("coin").Find("btn").GetComponent<UIButton>().enabled = true;
            showMultiPopup = true;
            m_pUILabelMoney.text = m_pMyChar.m_dwMultiMoney.ToString("#,0");
        }
        else
        {
            m_pTopUI.transform.Find("coin").Find("icon").GetComponent<UISprite>().spriteName = "IC_coin";
            m_pTopUI.transform.Find("coin").Find("btn").GetComponent<UIButton>().enabled = true;
            showMultiPopup = false;
            m_pUILabelMoney.text = m_pMyChar.m_dwMoney.ToString("#,0");
        }
        
        // 레벨
        m_pUILabelLevel.text = "LV." + m_pMyChar.m_wLevel;

        // 경험치
        if (m_pMyChar.m_wLevel == 1)
        {
            // Level 1 fills current exp over needed exp. Higher levels subtract the previous
            // level's exp first: current 1500, previous 1000 and needed 2000 give 0.25 and "25%".
            // A full or overfull bar wraps to empty.
            m_pUISpriteExp.fillAmount = (float)m_pMyChar.m_biCurrentExp / (float)m_pMyChar.m_biExp;
            if(m_pUISpriteExp.fillAmount >= 1.0f)
            {
                m_pUISpriteExp.fillAmount = 0;
            }
        }
        else
        {
            m_pUISpriteExp.fillAmount = (float)(m_pMyChar.m_biCurrentExp - m_pMyChar.m_biBeforeExp) / (float)m_pMyChar.m_biExp;
            if (m_pUISpriteExp.fillAmount >= 1.0f)
            {
                m_pUISpriteExp.fillAmount = 0;
            }
        }
        m_pUILabelExp.text = (m_pUISpriteExp.fillAmount * 100).ToString("0") + "%";
        // Rounding can print 100% for a bar that is not full (0.996 prints as "100"), so that text
        // is shown as 99% instead.
        if (m_pUILabelExp.text == "100%")
        {
            m_pUILabelExp.text = "99%";
        }

        // At the maximum level the bar is emptied and MAX is shown, overriding the figures set
        // above.
        if (m_pMyChar.m_wLevel == m_pMyChar.m_wMaxLevel)
        {
            m_pUISpriteExp.fillAmount = 0;
            m_pUILabelExp.text = LocalizationText.GetLocalizeTextByKey("MAX");

        }
    }

    /// <summary>
    /// Shows the new badge when the quest has no progress and is flagged new, and the finished
    /// badge when progress equals the template's Count. Otherwise it hides both. It needs the quest
    /// badges bound in Awake.
    /// </summary>
    public void QuestStateCheck()
    {
        m_pQuestTemplate = GlobalData.g_QuestTemplateMgr.GetTemplate(SingleTon.MyChar.m_QuestID);
        if (m_pMyChar.m_QuestCount == 0 && m_pMyChar.m_QuestNewCheck == true)
        {
            m_pQuestNew.SetActive(true);
            m_pQuestFin.SetActive(false);
        }
        else if (m_pMyChar.m_QuestCount == m_pQuestTemplate.Count)
        {
            m_pQuestNew.SetActive(false);
            m_pQuestFin.SetActive(true);
        }
        else
        {
            m_pQuestNew.SetActive(false);
            m_pQuestFin.SetActive(false);
        }
    }

    /// <summary>
    /// Creates or removes badges to match the map, fish book and treasure book new flags. Menu
    /// badges sit at y 72 under the buttons' parents; the map badge also goes beside
    /// "map_select_icon_img01" at y 40 with depth 300. Repeated calls add nothing, because each
    /// badge is made only when its field is null.
    /// </summary>
    public void SetNewMark()
    {

        //맵서치
        if (m_pMyChar.m_flagMapNew == true)
        {
            if (MenuMapNew == null)
            {
                MenuMapNew = (GameObject)Instantiate(m_pNewObject);
                MenuMapNew.transform.parent = MenuMapSelectBtn_Bg.transform.parent;
                MenuMapNew.transform.localPosition = new Vector3(0f, 72f, 0f);
                MenuMapNew.transform.localScale = Vector3.one;
            }
            if (MapNew == null)
            {
                MapNew = (GameObject)Instantiate(m_pNewObject);
                MapNew.transform.parent = GetUIGameObject("map_select_icon_img01").transform.parent;
                MapNew.transform.localPosition = new Vector3(0f, 40f, 0f);
                MapNew.GetComponent<UISprite>().depth = 300;
                MapNew.transform.localScale = Vector3.one;
            }
        }
        else
        {
            if (MenuMapNew != null)
            {
                Destroy(MenuMapNew);
                MenuMapNew = null;
            }
            if (MapNew != null)
            {
                Destroy(MapNew);
                MapNew = null;
            }
        }


        //임펙트(도감)
        if (m_pMyChar.m_flagBookNew == true)
        {
            if (MenuFishBookNew == null)
            {
                MenuFishBookNew = (GameObject)Instantiate(m_pNewObject);
                MenuFishBookNew.transform.parent = MenuFishBookBtn_Bg.transform.parent;
                MenuFishBookNew.transform.localPosition = new Vector3(0f, 72f, 0f);
                MenuFishBookNew.transform.localScale = Vector3.one;
            }
        }
        else
        {
            if (MenuFishBookNew != null)
            {
                Destroy(MenuFishBookNew);
                MenuFishBookNew = null;
            }
        }


        //보물도감
        if (m_pMyChar.m_flagTreasureNew == true)
        {
            if (MenuTreasureBookNew == null)
            {
                MenuTreasureBookNew = (GameObject)Instantiate(m_pNewObject);
                MenuTreasureBookNew.transform.parent = MenuTreasureBookBtn_Bg.transform.parent;
                MenuTreasureBookNew.transform.localPosition = new Vector3(0f, 72f, 0f);
                MenuTreasureBookNew.transform.localScale = Vector3.one;
            }
        }
        else
        {
            if (MenuTreasureBookNew != null)
            {
                Destroy(MenuTreasureBookNew);
                MenuTreasureBookNew = null;
            }
        }

        // Only Fishing has the direct fish book button, so only there does the fish book flag get
        // a second badge.
        if (SceneName_Value == "Fishing")
        {
            //물고기전체도감
            if (m_pMyChar.m_flagBookNew == true)
            {
                if (DirectFishBookNew == null)
                {
                    DirectFishBookNew = (GameObject)Instantiate(m_pNewObject);
                    DirectFishBookNew.transform.parent = GetUIGameObject("Fish_Book_btn").transform;
                    DirectFishBookNew.transform.localPosition = new Vector3(0f, 36f, 0f);
                    DirectFishBookNew.transform.localScale = Vector3.one;
                }
            }
            else
            {
                if (DirectFishBookNew != null)
                {
                    Destroy(DirectFishBookNew);
                    DirectFishBookNew = null;
                }
            }
        }
    }

    /// <summary>
    /// Adds the pause-button badge when any new flag is set, except in secret mode before phase 1.
    /// In that case no badge is created, or an existing one is destroyed.
    /// </summary>
    public void SetMenuNew()
    {
        if (m_pMyChar.m_flagMapNew == true || m_pMyChar.m_flagBookNew == true || m_pMyChar.m_flagTreasureNew == true)
        {
            if (m_pMenuNew == null)
            {
                if (m_pMyChar.SecretMode == true && m_nPhase < 1)
                {
                    return;
                }
                m_pMenuNew = (GameObject)Instantiate(m_pNewObject);
                m_pMenuNew.transform.parent = m_pPause.transform;
                m_pMenuNew.transform.localPosition = new Vector3(0f, 0f, 0f);
                m_pMenuNew.transform.localScale = Vector3.one;
            }
            else
            {
                if (m_pMyChar.SecretMode == true && m_nPhase < 1)
                {
                    Destroy(m_pMenuNew);
                }
            }
        }
    }

    public void SetShopNew()
    {
    }

    // Blur.
    public bool uiBaseGetBlurisActive()
    {
        // Needs the blur overlay looked up in Awake, which MapSelect does not have.
        return m_pUIBlur.activeSelf;
    }
    /// <summary>
    /// Empty here, and screens with a blur override both blur methods. uibaseBuffSelectPopup calls
    /// this with depth 2.
    /// </summary>
    public virtual void uiBaseOnBlur(int _depth)
    {

    }

    public virtual void uiBaseOffBlur()
    {

    }
    public bool isUiBaseMenuGroup()
    {
        return MenuGroup.activeSelf;
    }
    // Menu.
    public virtual void uiBaseOnMenu()
    {
        // Refreshes the treasure book button's lock state and the login state before the menu is
        // shown.
        TreasureBookCheck();
        GoogleLoginCheck();

        if (SceneName_Value == "Lobby")
        {
            // In Lobby, opening the menu freezes the game. Vibration stops, this object's audio is
            // paused with its playback position stored, every other source is disabled, time scale
            // drops to 0 and the banner is shown. uiBaseOffMenu reverses these steps.
            Vibration.Cancel();
            AudioSource[] sounds = m_pMain.transform.GetComponentsInChildren<AudioSource>();
            for (int i = 0; i < sounds.Length; ++i)
            {
                sounds[i].enabled = true;
                if (sounds[i].gameObject == this.gameObject)
                {
                    // The position is parked in localScale.x because uiBaseOffMenu and
                    // uiBaseOffDailyReward read it back from there. For example, paused at 12.5 s
                    // the scale becomes (12.5, 0, 0), and playback later resumes at 12.5 s.
                    sounds[i].transform.localScale = new Vector3(sounds[i].time, 0, 0);
                    sounds[i].Pause();
                }
                else
                {
                    sounds[i].enabled = false;
                }
            }
            Time.timeScale = 0;

            // 배너 광고 노출
            Singleton<FHADs>.Instance.m_AdCombine.Combine_Show(AD_TYPE.BANNER, ADMOB_TYPE.BAND, true);
        }
        // Every screen with the menu opens it here (FightingUI's pause button toggles it).
        MenuGroup.SetActive(true);
    }
    public void uiDailyReward()
    {
        DailyReward.singleton.Show(true);
    }

    /// <summary>
    /// Lobby only: re-enables every source, resumes this object's source from the parked position
    /// when music is on, restores time scale 1 and hides the banner. The menu panel itself is
    /// hidden on every screen.
    /// </summary>
    public virtual void uiBaseOffMenu()
    {
        if (SceneName_Value == "Lobby")
        {
            AudioSource[] sounds = m_pMain.transform.GetComponentsInChildren<AudioSource>();
            for (int i = 0; i < sounds.Length; ++i)
            {
                sounds[i].enabled = true;
                if (sounds[i].gameObject == this.gameObject && GlobalData.g_flagBGMSound == true)
                {
                    sounds[i].time = sounds[i].transform.localScale.x;
                    sounds[i].Play();
                }
            }
            Time.timeScale = 1;
            GlobalData.g_IsLobbyMenu = false;
			// 배너 광고
			Singleton<FHADs>.Instance.m_AdCombine.Combine_Show(AD_TYPE.BANNER, ADMOB_TYPE.BAND, false);
        }
        MenuGroup.SetActive(false);
    }
    /// <summary>
    /// Restores audio on every scene, not only Lobby, then hides the daily reward panel and the
    /// banner. Unlike uiBaseOffMenu, it does not change the time scale.
    /// </summary>
    public void uiBaseOffDailyReward()
    {
        AudioSource[] sounds = m_pMain.transform.GetComponentsInChildren<AudioSource>();
        for (int i = 0; i < sounds.Length; ++i)
        {
            sounds[i].enabled = true;
            if (sounds[i].gameObject == this.gameObject && GlobalData.g_flagBGMSound == true)
            {
                sounds[i].time = sounds[i].transform.localScale.x;
                sounds[i].Play();
            }
        }
        DailyReward.singleton.Show(false);
        GlobalData.g_IsLobbyMenu = false;

        Singleton<FHADs>.Instance.m_AdCombine.Combine_Show(AD_TYPE.BANNER, ADMOB_TYPE.BAND, false);
    }

    public void GoogleLoginCheck()
    {
    }

    /// <summary>
    /// Polls once per frame until MyChar.m_isPlatformLogin becomes 1, and keeps running for as long
    /// as it stays different. Only then is the login button greyed and its collider disabled, which
    /// requires the optional button to have been bound.
    /// </summary>
    public IEnumerator GoogleLoginRealTime()
    {
        Debug.Log("Corutine Start");
        Debug.Log(SingleTon.MyChar.m_szSceneName + "@@" + SingleTon.MyChar.m_isPlatformLogin.ToString());
        Singleton<FHPlatform>.Instance.Login();

        do
        {
            Debug.Log("@Corutine ing..." + SingleTon.MyChar.m_isPlatformLogin);
            yield return null;
        }
        while (SingleTon.MyChar.m_isPlatformLogin != 1);
        Debug.Log("@@Corutine true..." + SingleTon.MyChar.m_isPlatformLogin);
        GoogleLoginBtn_BoxCollider.enabled = false;
        GoogleLoginBtn_Label.color = Color.gray;
        GoogleLoginBtn_Bg.color = Color.gray;
        GoogleLoginBtn_Icon.color = Color.gray;
    }

    /// <summary>
    /// Level 10 unlocks the treasure book, matching the check in the TreasureBookBtn handler. Below
    /// that level the button is greyed and the limit label is shown.
    /// </summary>
    private void TreasureBookCheck()
    {
        if (m_pMyChar.m_wLevel >= 10)
        {
            MenuTreasureBookBtn_Bg.color = Color.white;
            MenuTreasureBookBtn_Icon.color = Color.white;
            MenuTreasureBookBtn_Label.color = Color.white;
            MenuTreasureBookBtn_LimiteIcon.gameObject.SetActive(false);
            MenuTreasureBookBtn_Limite_Label.gameObject.SetActive(false);
        }
        else
        {
            MenuTreasureBookBtn_Bg.color = Color.gray;
            MenuTreasureBookBtn_Icon.color = Color.gray;
            MenuTreasureBookBtn_Label.color = Color.gray;
            MenuTreasureBookBtn_LimiteIcon.gameObject.SetActive(false);
            MenuTreasureBookBtn_Limite_Label.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Stores 0 for on and 1 for off under "NightPushCheck", matching Awake's inverted read. The
    /// button for the current state is white with its collider off, so only the other button can be
    /// pressed.
    /// </summary>
    private void OnOffNightPush(bool _OnOff)
    {
        m_pMyChar.NightPushCheck = _OnOff;
        NightPushOnBtn_BoxCollider.enabled = !_OnOff;
        NightPushOffBtn_BoxCollider.enabled = _OnOff;
        if (_OnOff == true)
        {
            PlayerPrefs.SetInt("NightPushCheck", 0);
            NightPushOnBtn_Bg.color = Color.white;
            NightPushOffBtn_Bg.color = Color.gray;
            NightPushOnBtn_Label.color = Color.white;
            NightPushOffBtn_Label.color = Color.gray;
        }
        else
        {
            PlayerPrefs.SetInt("NightPushCheck", 1);
            NightPushOnBtn_Bg.color = Color.gray;
            NightPushOffBtn_Bg.color = Color.white;
            NightPushOnBtn_Label.color = Color.gray;
            NightPushOffBtn_Label.color = Color.white;
        }
        
    }

    /// <summary>
    /// Same scheme as OnOffNightPush, applied to "PushCheck" and the push group.
    /// </summary>
    private void OnOffPush(bool _OnOff)
    {
        m_pMyChar.PushCheck = _OnOff;
        PushOnBtn_BoxCollider.enabled = !_OnOff;
        PushOffBtn_BoxCollider.enabled = _OnOff;
        if (_OnOff == true)
        {
            PlayerPrefs.SetInt("PushCheck", 0);
            PushOnBtn_Bg.color = Color.white;
            PushOffBtn_Bg.color = Color.gray;
            PushOnBtn_Label.color = Color.white;
            PushOffBtn_Label.color = Color.gray;
        }
        else
        {
            PlayerPrefs.SetInt("PushCheck", 1);
            PushOnBtn_Bg.color = Color.gray;
            PushOffBtn_Bg.color = Color.white;
            PushOnBtn_Label.color = Color.gray;
            PushOffBtn_Label.color = Color.white;
        }
        
    }

    /// <summary>
    /// One switch drives both the music and effects flags and saves them. Turning sound on plays a
    /// click only while the settings popup is open, which keeps the Awake-time call silent.
    /// </summary>
    private void SoundOnOff(bool _Enable)
    {
        GlobalData.g_flagBGMSound = _Enable;
        GlobalData.g_flagFXSound = _Enable;
        SoundOnBtn_BoxCollider.enabled = !_Enable;
        SoundOffBtn_BoxCollider.enabled = _Enable;
        GlobalData.OnSaveLocalSoundOption();
        if (_Enable == true)
        {
            SoundOnBtn_Bg.color = Color.white;
            SoundOffBtn_Bg.color = Color.gray;
            SoundOnBtn_Label.color = Color.white;
            SoundOffBtn_Label.color = Color.gray;
            if (SettingGroup.activeSelf == true)
            {
                GlobalData.OnFXSoundPlay(4, gameObject, 1.0f);
            }
        }
        else
        {
            // Turning sound off also stops every looping effect.
            GlobalData.OnLoopFXAllStop();
            // Stops the screen's own music source (the one uiBaseOnMenu pauses), not a new one.
            if (m_pMain != null && m_pMain.gameObject.GetComponent<AudioSource>() != null)
            {
                m_pMain.gameObject.GetComponent<AudioSource>().Stop();
            }
            SoundOnBtn_Bg.color = Color.gray;
            SoundOffBtn_Bg.color = Color.white;
            SoundOnBtn_Label.color = Color.gray;
            SoundOffBtn_Label.color = Color.white;
        }
    }

    /// <summary>
    /// UnitChange(true) greys UnitOnBtn and leaves its collider enabled; false whitens UnitOnBtn
    /// and disables it. The white button is the current choice and cannot be pressed again.
    /// </summary>
    public virtual void UnitChange(bool _Enable)
    {
        SingleTon.MyChar.m_flagUSAUnit = _Enable;
        SingleTon.MyChar.SaveUnit();
        if (_Enable == true)
        {
            UnitOnBtn_Bg.color = Color.gray;
            UnitOffBtn_Bg.color = Color.white;
            UnitOnBtn_Label.color = Color.gray;
            UnitOffBtn_Label.color = Color.white;
        }
        else
        {
            UnitOnBtn_Bg.color = Color.white;
            UnitOffBtn_Bg.color = Color.gray;
            UnitOnBtn_Label.color = Color.white;
            UnitOffBtn_Label.color = Color.gray;
        }
        UnitOnBtn_BoxCollider.enabled = _Enable;
        UnitOffBtn_BoxCollider.enabled = !_Enable;
    }

    /// <summary>
    /// Saves the choice, then gives a feedback vibration when enabling or cancels vibration when
    /// disabling. Both happen only while the settings popup is open, so the Awake-time call stays
    /// silent.
    /// </summary>
    public void VibrationOnOff(bool _Enable)
    {
        SingleTon.MyChar.m_flagVibration = _Enable;
        SingleTon.MyChar.SaveVibration();
        VibrationOnBtn_BoxCollider.enabled = !_Enable;
        VibrationOffBtn_BoxCollider.enabled = _Enable;
        if (_Enable == true)
        {
            if (SettingGroup.activeSelf == true)
            {
                Vibration.Fail();
            }
            VibrationOnBtn_Bg.color = Color.white;
            VibrationOffBtn_Bg.color = Color.gray;
            VibrationOnBtn_Label.color = Color.white;
            VibrationOffBtn_Label.color = Color.gray;
        }
        else
        {
            if (SettingGroup.activeSelf == true)
            {
                Vibration.Cancel();
            }
            VibrationOnBtn_Bg.color = Color.gray;
            VibrationOffBtn_Bg.color = Color.white;
            VibrationOnBtn_Label.color = Color.gray;
            VibrationOffBtn_Label.color = Color.white;
        }
    }

    /// <summary>
    /// Plays the click sound, hides the banner, then calls GlobalData.OnNextScene with the current
    /// scene as the back target.
    /// </summary>
    private void MenuSceneChange(string _ChangeScene, string _BackScene)
    {
        GlobalData.OnFXSoundPlay(4, gameObject, 1.0f);

		// 광고 배너 숨기기
		Singleton<FHADs>.Instance.m_AdCombine.Combine_Show(AD_TYPE.BANNER, ADMOB_TYPE.BAND, false);

		GlobalData.OnNextScene(_ChangeScene, false, _BackScene);
    }

    /// <summary>
    /// Shows the global popup prefab as LogoUI.OnPopup does, under the UI camera's first child
    /// like the level-up popup. With flagMoney the amount is shown on "Sprite_Money". Update closes
    /// it on the next tap. Screens with their own popup handling override these.
    /// </summary>
    public virtual void uiBasePopup(string szMessage, bool flagMoney = false, int nFishMoney = 0, bool isFood = false, bool isMCoin = false, bool isNeedle = false, bool isXPCapsule = false, bool isCoinCapsule = false, bool isStrikingCapsule = false, bool _isTreasure = false)
    {
        // Only one global popup exists at a time, so an open one is replaced.
        if (m_pGlobalPopup != null)
        {
            Destroy(m_pGlobalPopup);
        }
        m_pGlobalPopup = (GameObject)Instantiate(Resources.Load("Prefabs/Panel_GlobalPopup"));
        // Parented under the UI camera's first child at z -1000, the same parent BaseLevelUpPopup
        // uses.
        m_pGlobalPopup.transform.parent = m_pUICamera.transform.GetChild(0);
        m_pGlobalPopup.transform.localPosition = new Vector3(0, 0, -1000);
        m_pGlobalPopup.transform.localScale = Vector3.one;

        // The message and button labels sit at fixed child paths in the prefab. Reordering the
        // prefab's children would point these lookups at other objects.
        m_pGlobalPopup.transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<UILabel>().text = szMessage;
        m_pGlobalPopup.transform.GetChild(0).GetChild(0).GetChild(1).GetComponent<UILabel>().text = GlobalData.g_UITemplateMgr.GetTemplate(172, m_pMyChar.m_wLanguage);
        GameObject pMoney = m_pGlobalPopup.transform.Find("general pop-up").Find("Sprite_Money").gameObject;
        pMoney.SetActive(flagMoney);
        if (flagMoney == true)
        {
            pMoney.GetComponentInChildren<UILabel>().text = nFishMoney.ToString("#,0");
        }
        // The prefab's secret reward panel is always hidden here.
        m_pGlobalPopup.transform.Find("Serect_reward_popup").gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the scene's "Select_Popup" as LogoUI.OnSelectPopup does. The OK and cancel buttons
    /// reach the screen's OnUIEventResult, which acts on the type it recorded.
    /// </summary>
    public virtual void uiBaseSelectPopup(string szMessage, ushort wType)
    {
        // Does nothing while a select popup is already open. Otherwise the popup scales in through
        // its TweenScale, is centred, and takes its OK and cancel labels from UI templates 44 and
        // 45.
        GameObject pSelectPopup = GetUIGameObject("Select_Popup");
        // Ignored while a select popup is already open.
        if (pSelectPopup.activeSelf)
            return;

        GetUIGameObject("Label_SelectPopup").GetComponent<UILabel>().text = szMessage;
        pSelectPopup.SetActive(true);

        GameObject pSelectPopupChild = GetUIGameObject("Popup");
        pSelectPopupChild.GetComponent<TweenScale>().PlayForward();
        pSelectPopupChild.transform.localPosition = Vector3.zero;
        GetUIGameObject("Label_OK").GetComponent<UILabel>().text = GlobalData.g_UITemplateMgr.GetTemplate(44).m_szDesc[m_pMyChar.m_wLanguage];
        GetUIGameObject("Label_Cancel").GetComponent<UILabel>().text = GlobalData.g_UITemplateMgr.GetTemplate(45).m_szDesc[m_pMyChar.m_wLanguage];
    }

    /// <summary>
    /// Shows the scene's "Select_Buff_Popup" for a capsule buff (101 strike time, 102 exp, 103
    /// coin). Type 500 offers buying 10 charges for 8 B-coins, so only then the price is shown,
    /// white when affordable. 501 and 502 switch the buff on and off.
    /// </summary>
    public virtual void uibaseBuffSelectPopup(string szMessage, string szTitle, ushort wBuffType, ushort wType)
    {
        GameObject pBuffSelectPopup = GetUIGameObject("Select_Buff_Popup");
        if (pBuffSelectPopup.activeSelf)
            return;

        GetUIGameObject("info_Label").GetComponent<UILabel>().text = szMessage;
        GetUIGameObject("buff_Label").GetComponent<UILabel>().text = szTitle;
        // Any other buff type leaves the count label as it was.
        if (wBuffType == 101)
            GetUIGameObject("buff_count_Label").GetComponent<UILabel>().text = m_pMyChar.CapsuleItemSTime.ToString();
        else if (wBuffType == 102)
            GetUIGameObject("buff_count_Label").GetComponent<UILabel>().text = m_pMyChar.CapsuleItemXP.ToString();
        else if (wBuffType == 103)
            GetUIGameObject("buff_count_Label").GetComponent<UILabel>().text = m_pMyChar.CapsuleItemCoin.ToString();

        // BuyGroup shows only for type 500. The price turns white when m_dwMultiMoney is at least
        // 8, so 7 shows grey and 8 shows white.
        GetUIGameObject("BuyGroup").SetActive(wType == 500);
        if (wType == 500)
        {
            UILabel pBuyPrice = GetUIGameObject("BuyPrice_Label").GetComponent<UILabel>();
            pBuyPrice.text = "8";
            pBuyPrice.color = (m_pMyChar.m_dwMultiMoney >= 8) ? Color.white : Color.gray;
        }
        GetUIGameObject("Buff_Label_OK").GetComponent<UILabel>().text = GlobalData.g_UITemplateMgr.GetTemplate(44, m_pMyChar.m_wLanguage);
        GetUIGameObject("Buff_Label_Cancel").GetComponent<UILabel>().text = GlobalData.g_UITemplateMgr.GetTemplate(45, m_pMyChar.m_wLanguage);

        // The popup is shown last, then blurred at depth 2 through the overridable uiBaseOnBlur.
        pBuffSelectPopup.SetActive(true);
        uiBaseOnBlur(2);
    }

    /// <summary>
    /// Opens the settings popup bound in Awake; its toggles are handled in OnUIEventResult.
    /// </summary>
    public virtual void uiBaseSettingPopup(ushort wType)
    {
        SettingGroup.SetActive(true);
    }
    /// <summary>
    /// uiBaseCsPopup and uiBaseCombinePopup are empty here. The CsBtn handler calls uiBaseCsPopup
    /// when online.
    /// </summary>
    public virtual void uiBaseCsPopup()
    {

    }
    public virtual void uiBaseCombinePopup()
    {

    }

    /// <summary>
    /// Unity calls this with true when the app goes to the background and false when it returns.
    /// The pause branch snapshots every timer against server time, and the resume branch recomputes
    /// them from their end timestamps.
    /// </summary>
    public void OnApplicationPause(bool flagPauseStatus)
    {
        if (flagPauseStatus == true)
        {
            Debug.Log("######### 내림");
            Vibration.Cancel();
            // Server time is fetched first, because each saved now-date below is stored as its
            // string form.
            FHTimeServer.m_TimeServerDateTime = FHTimeServer.GetTimeServer();

            // Adblix Session.
            Singleton<FHAdblix>.Instance.EndSession();

            GlobalData.g_AquaSlotTemplateMgr.OnDataSave();

            // Banner
			if (Singleton<FHADs>.Instance.m_AdCombine.m_isShowBandBanner == true)
				Singleton<FHADs>.Instance.m_AdCombine.Combine_Show(AD_TYPE.BANNER, ADMOB_TYPE.BAND, false);

			// Needle Time.
			m_pMyChar.m_szNowDate = FHTimeServer.m_TimeServerDateTime.ToString();
            m_pMyChar.SaveNeedleTime();
            m_pMyChar.SaveNowDate();

            // Secret Time.
            m_pMyChar.SaveSecretOpenTime();

            // AdBoat Time.
            m_pMyChar.SaveAdBoatTime();

            // LureEffect Time.
            m_pMyChar.SaveLureEffectTime();

            //Special Item
            m_pMyChar.SaveSpecialBuffAll();

            // Ad Free Coin Time
            m_pMyChar.m_szFreeCoinNowDate = FHTimeServer.m_TimeServerDateTime.ToString();
            m_pMyChar.SaveFreeCoinTime();
            m_pMyChar.SaveFreeCoinNowDate();


            // Ad Coin Time
            m_pMyChar.m_szAdCoinNowDate = FHTimeServer.m_TimeServerDateTime.ToString();
            m_pMyChar.SaveAdCoinTime();
            m_pMyChar.SaveAdCoinNowDate();

            // Ad Needle Time
            m_pMyChar.m_szAdNeedleNowDate = FHTimeServer.m_TimeServerDateTime.ToString();
            m_pMyChar.SaveAdNeedleTime();
            m_pMyChar.SaveAdNeedleNowDate();

            // Ad Feed Time
            m_pMyChar.m_szAdFeedNowDate = FHTimeServer.m_TimeServerDateTime.ToString();
            m_pMyChar.SaveAdFeedTime();
            m_pMyChar.SaveAdFeedNowDate();

            // Ad Stime Time
            m_pMyChar.m_szAdStimeCapsuleNowDate = FHTimeServer.m_TimeServerDateTime.ToString();
            m_pMyChar.SaveAdStimeCapsuleTime();
            m_pMyChar.SaveAdStimeCapsuleNowDate();

            // Ad XP  Time
            m_pMyChar.m_szAdXpCapsuleNowDate = FHTimeServer.m_TimeServerDateTime.ToString();
            m_pMyChar.SaveAdXpCapsuleTime();
            m_pMyChar.SaveAdXpCapsuleNowDate();

            // Ad Coin  Time
            m_pMyChar.m_szAdCoinCapsuleNowDate = FHTimeServer.m_TimeServerDateTime.ToString();
            m_pMyChar.SaveAdCoinCapsuleTime();
            m_pMyChar.SaveAdCoinCapsuleNowDate();

            // Ad Mcoin Time
            m_pMyChar.m_szAdMcoinNowDate = FHTimeServer.m_TimeServerDateTime.ToString();

            m_pMyChar.SaveAdMcoinTime();
            m_pMyChar.SaveAdMcoinNowDate();

            // An active flag that is set is dropped when fewer than 5 hooks remain at suspend.
            if (m_pMyChar.m_flagActive == true)
            {
                if (m_pMyChar.m_wNeedle < 5)
                {
                    m_pMyChar.m_flagActive = false;
                }
            }
        }

        else
        {
            Debug.Log("######### 올림");

            // Adblix Session.
            Singleton<FHAdblix>.Instance.StartSession();

            // Fresh server time is fetched first, because every recompute below reads it.
            // AdTimeCheck runs later through Invoke, which follows scaled time, so with the Lobby
            // menu's time scale of 0 it waits until the menu closes.
            FHTimeServer.m_TimeServerDateTime = FHTimeServer.GetTimeServer();
            Debug.Log("#########m_TimeServerDateTime" + FHTimeServer.m_TimeServerDateTime);

			// Needle
			SetNeedle(FHTimeServer.m_TimeServerDateTime);

            // Secret
            SetSecretModeTime(FHTimeServer.m_TimeServerDateTime);

            // AdBoat
            SetAdBoatTime(FHTimeServer.m_TimeServerDateTime);

            // LureEffect
            SetLureEffectTime(FHTimeServer.m_TimeServerDateTime);

            // Special Buff
            SetSpecialBuff(FHTimeServer.m_TimeServerDateTime);

            // FreeCoin
            SetFreeCoinAfterTime(FHTimeServer.m_TimeServerDateTime);

            // Check time for ad
            Invoke("AdTimeCheck", 0.3f);

            if (SceneName_Value == "Fishing")
            {
                // On Fishing, a middle banner pending at resume raises confirm popup type 2.
                // Otherwise, with no full banner and no ad start, the active flag is set, the menu
                // flag is cleared, and the screenshot logo is hidden.
                if (Singleton<FHADs>.Instance.m_AdCombine.m_isShowMiddleBanner == true)
                {
                    MessageTemplate pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(10);
                    this.uiBaseSelectPopup(pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], 2);
                }
                else if (Singleton<FHADs>.Instance.m_AdCombine.m_isShowFullBanner == false)
                {
                    if (GlobalData.ADStart == false)
                    {
                        m_pMyChar.m_flagActive = true;
                        if (GlobalData.g_IsOnMenu == false && GlobalData.g_OneChancePopup == false && m_pMyChar.SecretMode == false && m_pMyChar.m_flagTutorial == true)
                        {
                            if (((FightingUI)this).m_pTutorial.activeSelf == false)
                            {
                                Debug.Log("isis66");
                            }
                        }
                        GlobalData.g_IsOnMenu = false;
                        FightingUI pFightingUI = (FightingUI)this;
                        pFightingUI.HideScreenShotLogo();
                        pFightingUI.m_flagScreenShot = false;
                    }
                }
                
            }
            else if (SceneName_Value == "Aqua")
            {
                // Aqua and Multi_result clear their screenshot state in the same way, and
                // Fishing_multi pauses the match.
                AquaUI pAquaUI = (AquaUI)this;
                pAquaUI.HideScreenShotLogo();
                pAquaUI.m_flagScreenShot = false;
            }
            // result
            else if (SceneName_Value == "Multi_result")
            {
                MultiResultUI pResultUI = (MultiResultUI)this;
                pResultUI.HideScreenShotLogo();
                pResultUI.m_flagScreenShot = false;
            }
            else if (SceneName_Value == "Fishing_multi")
            {
                FightingMultiUI pFightingMultiUI = (FightingMultiUI)this;
                pFightingMultiUI.OnPause();
            }
        

            // 광고 갱신
            if (GlobalData.isAdRewarded == true)
            {
                // A reward earned while away is completed now, and an ad that was viewed without a
                // reward is reported as failed. All three banner flags are then cleared.
                Singleton<FHADs>.Instance.m_AdCombine.Combine_Reward_Complete();
                GlobalData.isAdRewarded = false;
            }
            else if(GlobalData.isADView == true)
            {
                Singleton<FHADs>.Instance.m_AdCombine.Combine_Show_Fail();
            }

            Singleton<FHADs>.Instance.m_AdCombine.m_isShowMiddleBanner = false;
            Singleton<FHADs>.Instance.m_AdCombine.m_isShowFullBanner = false;
            Singleton<FHADs>.Instance.m_AdCombine.m_isShowBandBanner = false;

        }
    }

    /// <summary>
    /// Recomputes the seven ad cooldowns in one pass. Each of them also refreshes its Shop label
    /// when on Shop.
    /// </summary>
    public void AdTimeCheck()
    {
        // AD Coin
        SetAdCoinAfterTime(FHTimeServer.m_TimeServerDateTime);

        // AD Needle
        SetAdNeedleAfterTime(FHTimeServer.m_TimeServerDateTime);

        // AD Feed
        SetAdFeedAfterTime(FHTimeServer.m_TimeServerDateTime);

        // AD Stime
        SetAdStimeCapsuleAfterTime(FHTimeServer.m_TimeServerDateTime);

        // AD XP
        SetAdXpCapsuleAfterTime(FHTimeServer.m_TimeServerDateTime);

        // AD Coin
        SetAdCoinCapsuleAfterTime(FHTimeServer.m_TimeServerDateTime);

        // AD Mcoin
        SetAdMcoinAfterTime(FHTimeServer.m_TimeServerDateTime);
    }
    /// <summary>
    /// The loaded time and date are overwritten by the timestamp recompute. A non-negative span
    /// from GetDeltaTime means the end has passed, leaving 0. A negative span gives the seconds
    /// left, truncated to a whole ushort, so -90.4 gives 90.
    /// </summary>
    public void SetAdBoatTime(System.DateTime _TimeNow)
    {
        m_pMyChar.m_wAdBoatTime = m_pMyChar.LoadAdBoatTime();
        m_pMyChar.m_szNowDate = m_pMyChar.LoadNowDate();

        var timeElapsed1 = FHTimeServer.GetDeltaTime(m_pMyChar.m_wAdBoatEndTimestamp);

        if (timeElapsed1.TotalSeconds >= 0)
        {
            m_pMyChar.m_wAdBoatTime = 0;
        }
        else
        {
            m_pMyChar.m_wAdBoatTime = (ushort)Mathf.Abs((float)timeElapsed1.TotalSeconds);
        }
        m_pMyChar.m_szNowDate = FHTimeServer.m_TimeServerDateTime.ToString();
        m_pMyChar.SaveAdBoatTime();
        m_pMyChar.SaveFlagAdBoat();

    }

    /// <summary>
    /// Same rule as SetAdBoatTime, applied to the lure effect. Update switches the effect off once
    /// this reaches 0.
    /// </summary>
    public void SetLureEffectTime(System.DateTime _TimeNow)
    {
        m_pMyChar.m_wLureEffectTime = m_pMyChar.LoadLureEffectTime();
        m_pMyChar.m_szNowDate = m_pMyChar.LoadNowDate();

        var timeElapsed1 = FHTimeServer.GetDeltaTime(m_pMyChar.m_wLureEffectEndTimestamp);

        if (timeElapsed1.TotalSeconds >= 0)
        {
            m_pMyChar.m_wLureEffectTime = 0;
        }
        else
        {
            m_pMyChar.m_wLureEffectTime = (ushort)Mathf.Abs((float)timeElapsed1.TotalSeconds);
        }
        m_pMyChar.m_szNowDate = FHTimeServer.m_TimeServerDateTime.ToString();
        m_pMyChar.SaveLureEffectTime();
        m_pMyChar.SaveLureEffect();
    }

    /// <summary>
    /// Only an open secret mode is recomputed. Once its end passes, secret mode closes, the reward
    /// counter resets and the time returns to a full 600. The state is saved either way.
    /// </summary>
    public void SetSecretModeTime(System.DateTime _TimeNow)
    {
        m_pMyChar.m_wSecretOpenTime = m_pMyChar.LoadSecretOpenTime();
        m_pMyChar.m_szNowDate = m_pMyChar.LoadNowDate();

        var timeElapsed1 = FHTimeServer.GetDeltaTime(m_pMyChar.m_wSecretOpenEndTimestamp);

        if (m_pMyChar.m_flagOpenSecret == true)
        {
            if (timeElapsed1.TotalSeconds >= 0)
            {
                m_pMyChar.m_flagOpenSecret = false;
                m_pMyChar.m_rewardGetNum = 0;
                m_pMyChar.m_wSecretOpenTime = 600;
            }
            else
            {
                m_pMyChar.m_wSecretOpenTime = (ushort)Mathf.Abs((float)timeElapsed1.TotalSeconds);
            }
        }

        m_pMyChar.m_szNowDate = FHTimeServer.m_TimeServerDateTime.ToString();
        m_pMyChar.SaveSecretOpenTime();
        m_pMyChar.SaveFlagOpenSecret();
        m_pMyChar.SaveRewardGetNum();
    }

    /// <summary>
    /// Refills hooks from the time since m_wNeedleEndTimestamp, one hook per 600 seconds, measured
    /// with UnbiasedTime rather than the server clock. For example, 1500 s elapsed below the cap
    /// gives 2 hooks and a remainder of 300, so the timer becomes 600 - 300 = 300 and the reference
    /// moves to 300 s ago. Past the cap, the count is clamped, the timer set to 600 and the
    /// reference moved to now.
    /// </summary>
    public void SetNeedle(System.DateTime _TimeNow, bool _bUpdate = false)
    {
        m_pMyChar.m_wNeedleTime = m_pMyChar.LoadNeedleTime();
        m_pMyChar.m_szNowDate = m_pMyChar.LoadNowDate();

        var timeElapsed1 = UnbiasedTime.Instance.Now() - m_pMyChar.m_wNeedleEndTimestamp;

        if (m_pMyChar.m_wNeedle < GlobalData.Get_MaxNeedle(SingleTon.MyChar.m_wLevel))
        {
            // The integer cast truncates, so 599 s give 0 hooks and 600 s give 1.
            ushort calculateNeedle = (ushort)(Mathf.Abs((float)timeElapsed1.TotalSeconds) / 600.0f);
            m_pMyChar.m_wNeedle += calculateNeedle;
            if (m_pMyChar.m_wNeedle > GlobalData.Get_MaxNeedle(SingleTon.MyChar.m_wLevel))
            {
                m_pMyChar.m_wNeedle = GlobalData.Get_MaxNeedle(SingleTon.MyChar.m_wLevel);
                m_pMyChar.m_wNeedleTime = 600;

                m_pMyChar.m_wNeedleEndTimestamp = UnbiasedTime.Instance.Now();
                timeElapsed1 = UnbiasedTime.Instance.Now() - m_pMyChar.m_wNeedleEndTimestamp;

            }
            else if (calculateNeedle >= 1)
            {
                m_pMyChar.m_wNeedleTime = (ushort)((Mathf.Abs((float)timeElapsed1.TotalSeconds)) % 600.0f);
                m_pMyChar.m_wNeedleTime = (ushort)(600.0f - m_pMyChar.m_wNeedleTime);

                // The reference point moves to the start of the running interval, so the seconds
                // already spent toward the next hook are kept for the next recompute.
                m_pMyChar.m_wNeedleEndTimestamp = UnbiasedTime.Instance.Now().AddSeconds(-(600 - m_pMyChar.m_wNeedleTime));
                timeElapsed1 = UnbiasedTime.Instance.Now() - m_pMyChar.m_wNeedleEndTimestamp;

            }
            else if (_bUpdate == false)
            {

                // Resume path without a whole interval: the timer is rebuilt from the elapsed
                // seconds, so 250 s give 600 - 250 = 350.
                m_pMyChar.m_wNeedleTime = (ushort)((Mathf.Abs((float)timeElapsed1.TotalSeconds)) % 600.0f);
                m_pMyChar.m_wNeedleTime = (ushort)(600.0f - m_pMyChar.m_wNeedleTime);
            }
            else
            {
                // Update path: one unit is taken per firing. When the timer reaches zero, a hook
                // is added, the timer is refilled to 600 and the reference is reset to now.
                m_pMyChar.m_wNeedleTime -= 1;
                if (m_pMyChar.m_wNeedleTime <= 0)
                {
                    m_pMyChar.m_wNeedle += 1;
                    m_pMyChar.m_wNeedleTime = 600;

                    m_pMyChar.m_wNeedleEndTimestamp = UnbiasedTime.Instance.Now();
                }
            }
        }

        m_pMyChar.m_szNowDate = FHTimeServer.m_TimeServerDateTime.ToString();
        m_pMyChar.SaveNeedleTime();
        m_pMyChar.SaveNeedle();
        // Ends by redrawing the top bar. At the cap, that redraw also resets the timer to 600.
        SetTopUI();
    }

    /// <summary>
    /// Ad cooldowns are recomputed only when FHTimeServer reports a server time (m_isGetTimeServer
    /// == 1); otherwise the loaded value stands. The Shop label refreshes either way.
    /// </summary>
    public void SetAdCoinAfterTime(System.DateTime _TimeNow)
    {
        m_pMyChar.m_wAdCoinTime = m_pMyChar.LoadAdCoinTime();
        m_pMyChar.m_szNowDate = m_pMyChar.LoadAdCoinNowDate();

        if (FHTimeServer.m_isGetTimeServer == 1)
        {
            var timeElapsed1 = FHTimeServer.GetDeltaTime(m_pMyChar.m_wAdCoinEndTimestamp);

            if (timeElapsed1.TotalSeconds >= 0)
            {
                m_pMyChar.m_wAdCoinTime = 0;
            }
            else
            {
                m_pMyChar.m_wAdCoinTime = (ushort)Mathf.Abs((float)timeElapsed1.TotalSeconds);
            }

            m_pMyChar.SaveAdCoinTime();
        }
        if (SceneName_Value == "Shop")
        {
            ((ShopUI)this).SetAdCoinTime();
        }
    }

    /// <summary>
    /// Same as SetAdCoinAfterTime, except that the remaining seconds are stored as uint rather than
    /// ushort.
    /// </summary>
    public void SetAdNeedleAfterTime(System.DateTime _TimeNow)
    {
        m_pMyChar.m_wAdNeedleTime = m_pMyChar.LoadAdNeedleTime();
        m_pMyChar.m_szNowDate = m_pMyChar.LoadAdNeedleNowDate();

        if (FHTimeServer.m_isGetTimeServer == 1)
        {
            var timeElapsed1 = FHTimeServer.GetDeltaTime(m_pMyChar.m_wAdNeedleEndTimestamp);

            if (timeElapsed1.TotalSeconds >= 0)
            {
                m_pMyChar.m_wAdNeedleTime = 0;
            }
            else
            {
                m_pMyChar.m_wAdNeedleTime = (uint)Mathf.Abs((float)timeElapsed1.TotalSeconds);
            }

            m_pMyChar.SaveAdNeedleTime();
        }
        if (SceneName_Value == "Shop")
        {
            ((ShopUI)this).SetAdNeedleTime();
        }
    }

    /// <summary>
    /// Same scheme for the feed ad cooldown, using its own end timestamp and saved date.
    /// </summary>
    public void SetAdFeedAfterTime(System.DateTime _TimeNow)
    {
        m_pMyChar.m_wAdFeedTime = m_pMyChar.LoadAdFeedTime();
        m_pMyChar.m_szNowDate = m_pMyChar.LoadAdFeedNowDate();

        if (FHTimeServer.m_isGetTimeServer == 1)
        {
            var timeElapsed1 = FHTimeServer.GetDeltaTime(m_pMyChar.m_wAdFeedEndTimestamp);

            if (timeElapsed1.TotalSeconds >= 0)
            {
                m_pMyChar.m_wAdFeedTime = 0;
            }
            else
            {
                m_pMyChar.m_wAdFeedTime = (ushort)Mathf.Abs((float)timeElapsed1.TotalSeconds);
            }

            m_pMyChar.SaveAdFeedTime();
        }

        if (SceneName_Value == "Shop")
        {
            ((ShopUI)this).SetAdFeedTime();
        }
    }

    /// <summary>
    /// Same scheme for the strike-time capsule ad cooldown.
    /// </summary>
    public void SetAdStimeCapsuleAfterTime(System.DateTime _TimeNow)
    {
        m_pMyChar.m_wAdStimeCapsuleTime = m_pMyChar.LoadAdStimeCapsuleTime();
        m_pMyChar.m_szNowDate = m_pMyChar.LoadAdStimeCapsuleNowDate();

        if (FHTimeServer.m_isGetTimeServer == 1)
        {
            var timeElapsed1 = FHTimeServer.GetDeltaTime(m_pMyChar.m_wAdStimeCapsuleEndTimestamp);

            if (timeElapsed1.TotalSeconds >= 0)
            {
                m_pMyChar.m_wAdStimeCapsuleTime = 0;
            }
            else
            {
                m_pMyChar.m_wAdStimeCapsuleTime = (ushort)Mathf.Abs((float)timeElapsed1.TotalSeconds);
            }

            m_pMyChar.SaveAdStimeCapsuleTime();
        }
        if (SceneName_Value == "Shop")
        {
            ((ShopUI)this).SetAdStimeCapsuleTime();
        }
    }

    /// <summary>
    /// Same scheme for the exp capsule ad cooldown.
    /// </summary>
    public void SetAdXpCapsuleAfterTime(System.DateTime _TimeNow)
    {
        m_pMyChar.m_wAdXpCapsuleTime = m_pMyChar.LoadAdXpCapsuleTime();
        m_pMyChar.m_szNowDate = m_pMyChar.LoadAdXpCapsuleNowDate();

        if (FHTimeServer.m_isGetTimeServer == 1)
        {
            var timeElapsed1 = FHTimeServer.GetDeltaTime(m_pMyChar.m_wAdXpCapsuleEndTimestamp);

            if (timeElapsed1.TotalSeconds >= 0)
            {
                m_pMyChar.m_wAdXpCapsuleTime = 0;
            }
            else
            {
                m_pMyChar.m_wAdXpCapsuleTime = (ushort)Mathf.Abs((float)timeElapsed1.TotalSeconds);
            }

            m_pMyChar.SaveAdXpCapsuleTime();
        }

        if (SceneName_Value == "Shop")
        {
            ((ShopUI)this).SetAdXpCapsuleTime();
        }
    }

    /// <summary>
    /// Same scheme for the coin capsule ad cooldown.
    /// </summary>
    public void SetAdCoinCapsuleAfterTime(System.DateTime _TimeNow)
    {
        m_pMyChar.m_wAdCoinCapsuleTime = m_pMyChar.LoadAdCoinCapsuleTime();
        m_pMyChar.m_szNowDate = m_pMyChar.LoadAdCoinCapsuleNowDate();

        if (FHTimeServer.m_isGetTimeServer == 1)
        {
            var timeElapsed1 = FHTimeServer.GetDeltaTime(m_pMyChar.m_wAdCoinCapsuleEndTimestamp);
            if (timeElapsed1.TotalSeconds >= 0)
            {
                m_pMyChar.m_wAdCoinCapsuleTime = 0;
            }
            else
            {
                m_pMyChar.m_wAdCoinCapsuleTime = (ushort)Mathf.Abs((float)timeElapsed1.TotalSeconds);
            }

            m_pMyChar.SaveAdCoinCapsuleTime();
        }
        if (SceneName_Value == "Shop")
        {
            ((ShopUI)this).SetAdCoinCapsuleTime();
        }
    }

    /// <summary>
    /// Same scheme for the multiplayer currency ad cooldown.
    /// </summary>
    public void SetAdMcoinAfterTime(System.DateTime _TimeNow)
    {
        m_pMyChar.m_wAdMcoinTime = m_pMyChar.LoadAdMcoinTime();
        m_pMyChar.m_szNowDate = m_pMyChar.LoadAdMcoinNowDate();

        if (FHTimeServer.m_isGetTimeServer == 1)
        {
            var timeElapsed1 = FHTimeServer.GetDeltaTime(m_pMyChar.m_wAdMcoinEndTimestamp);

            if (timeElapsed1.TotalSeconds >= 0)
            {
                m_pMyChar.m_wAdMcoinTime = 0;
            }
            else
            {
                m_pMyChar.m_wAdMcoinTime = (ushort)Mathf.Abs((float)timeElapsed1.TotalSeconds);
            }

            m_pMyChar.SaveAdMcoinTime();
        }

        if (SceneName_Value == "Shop")
        {
            ((ShopUI)this).SetAdMcoinTime();
        }
    }

    /// <summary>
    /// Here the stored date is the buff's end moment, parsed with DateTime.Parse. Once it has
    /// passed, the buff is cleared to type Max with a full 300. Otherwise the remaining seconds are
    /// kept and the buff item is reapplied.
    /// </summary>
    public void SetSpecialBuff(System.DateTime _TimeNow)
    {
        m_pMyChar.LoadSpecialBuffAll();
        if (m_pMyChar.m_isSpecialBuff == true)
        {

            var timeElapsed1 = FHTimeServer.GetDeltaTime(DateTime.Parse(m_pMyChar.m_szSpecialBuffNowDate));

            if (timeElapsed1.TotalSeconds >= 0)
            {
                m_pMyChar.m_isSpecialBuff = false;
                m_pMyChar.m_SpecialBuffType = eSpecialBuff.Max;
                m_pMyChar.m_wSpecialBuffTime = 300;

                m_pMyChar.SaveSpecialBuffTime();
            }
            else
            {
                m_pMyChar.m_wSpecialBuffTime = (ushort)Mathf.Abs((float)timeElapsed1.TotalSeconds);
                m_pMyChar.SetSpecialBuffItem(m_pMyChar.m_SpecialBuffType);
            }
        }
        
        m_pMyChar.SaveSpecialBuffAll();
    }

    /// <summary>
    /// Same timestamp rule as the ad cooldowns, using m_fFreeCoinEndTimestamp and gated on
    /// m_isGetTimeServer.
    /// </summary>
    public void SetFreeCoinAfterTime(System.DateTime _TimeNow)
    {
        m_pMyChar.m_wFreeCoinTime = m_pMyChar.LoadFreeCoinTime();
        m_pMyChar.m_szNowDate = m_pMyChar.LoadFreeCoinNowDate();

        if (FHTimeServer.m_isGetTimeServer == 1)
        {
            var timeElapsed1 = FHTimeServer.GetDeltaTime(m_pMyChar.m_fFreeCoinEndTimestamp);

            if (timeElapsed1.TotalSeconds >= 0)
            {
                m_pMyChar.m_wFreeCoinTime = 0;
            }
            else
            {
                m_pMyChar.m_wFreeCoinTime = (ushort)Mathf.Abs((float)timeElapsed1.TotalSeconds);
            }

            m_pMyChar.SaveFreeCoinTime();
        }

        if (SceneName_Value == "Shop")
        {
            ((ShopUI)this).SetFreeCoinTime();
        }
    }
    /// <summary>
    /// On Aqua, each firing recomputes the feed button cooldown from FeedBtnCoolTimeDate and the
    /// screen's m_wFeedCoolTime. With a cool time of 300 and 130 s elapsed, 130 / 300 = 0, so the
    /// remaining time is 300 - 130 % 300 = 170. 300 s or more give 0. The scene check keeps the
    /// AquaUI cast on the Aqua screen.
    /// </summary>
    private void UpdateFeedBtnTime()
    {
        if (SceneName_Value == "Aqua")
        {
            m_fFeedBtnDeltaTime += FHTimeServer.FHDeltatime;

            if (m_fFeedBtnDeltaTime >= 60.0f)
            {
                var timeElapsed1 = FHTimeServer.GetDeltaTime(DateTime.Parse(GlobalData.g_AquaSlotTemplateMgr.FeedBtnCoolTimeDate));

                if ((ushort)((uint)timeElapsed1.TotalSeconds / ((AquaUI)this).m_pAquaTemplate.m_wFeedCoolTime) >= 1)
                {
                    GlobalData.g_AquaSlotTemplateMgr.FeedBtnCoolTime = 0;
                }
                else
                {
                    GlobalData.g_AquaSlotTemplateMgr.FeedBtnCoolTime = (ushort)((uint)timeElapsed1.TotalSeconds % ((AquaUI)this).m_pAquaTemplate.m_wFeedCoolTime);
                    GlobalData.g_AquaSlotTemplateMgr.FeedBtnCoolTime = (ushort)(((AquaUI)this).m_pAquaTemplate.m_wFeedCoolTime - GlobalData.g_AquaSlotTemplateMgr.FeedBtnCoolTime);

                    if (GlobalData.g_AquaSlotTemplateMgr.FeedBtnCoolTime <= 0)
                    {
                        GlobalData.g_AquaSlotTemplateMgr.FeedBtnCoolTime = 0;
                    }
                }

                m_fFeedBtnDeltaTime = 0f;
            }
        }
    }

    /// <summary>
    /// For each aquarium slot type i, the growth time comes from aqua template i + 1. Each fish
    /// still growing is recomputed from its m_CatchTime: with a growth time of 3600, 1000 s elapsed
    /// leave 3600 - 1000 = 2600. 3600 s or more set the time to 0 and mark the fish max; fish
    /// already at 0 are only marked max.
    /// </summary>
    private void UpdateGrowTime()
    {
        m_fGrowDeltaTime += FHTimeServer.FHDeltatime;

        if (m_fGrowDeltaTime >= 60.0f)
        {
            for (int i = 0; i < (int)eAquaSlotType.Max; i++)
            {
                List<AquaSlotTemplate> pList = GlobalData.g_AquaSlotTemplateMgr.GetAquaList(i);
                AquaTemplate pTemplate = GlobalData.g_AquaTemplateMgr.GetTemplate((ushort)(i + 1));

                foreach (AquaSlotTemplate pMember in pList)
                {
                    if (pMember.GrowTime > 0)
                    {
                        var timeElapsed1 = FHTimeServer.GetDeltaTime(DateTime.Parse(pMember.m_CatchTime));

                        if ((ushort)((uint)timeElapsed1.TotalSeconds / pTemplate.m_wGrothTime) >= 1)
                        {
                            pMember.m_GrowTime = 0;
                            pMember.m_MaxMark = true;
                        }
                        else
                        {
                            pMember.m_GrowTime = (uint)timeElapsed1.TotalSeconds % pTemplate.m_wGrothTime;
                            pMember.m_GrowTime = (ushort)(pTemplate.m_wGrothTime - pMember.m_GrowTime);
                            if (pMember.m_GrowTime <= 0)
                            {
                                pMember.m_GrowTime = 0;
                            }
                        }
                    }
                    else if (pMember.GrowTime == 0)
                    {
                        pMember.m_MaxMark = true;
                    }
                }
            }

            m_fGrowDeltaTime = 0f;
        }
    }

    public virtual void DistanceFail()
    {

    }

    public virtual void OnDisplayLandingCamRTT()
    {

    }

    /// <summary>
    /// Marks the shared multiplayer state as ended and not started, and logs the new end flag.
    /// </summary>
    public virtual void OnMultiRoomExit()
    {
        FHMultiPlay.Instance.IsGameEnd = true;
        FHMultiPlay.Instance.IsGameStart = false;
        Debug.Log("&&& OnMultiRoomExit : Base &&& :" + FHMultiPlay.Instance.IsGameEnd);
    }
    /// <summary>
    /// Static coroutine that runs only on a local-area connection. It downloads the store page for
    /// the package, takes the text between the softwareVersion marker and the next "&lt;", trims
    /// it, and reads three dot-separated numbers, so "1.4.2" gives {1, 4, 2}. VersionCheck against
    /// m_CurrentVer then sets m_IsShowUpdate. With no marker, m_IsShowUpdate is left unchanged.
    /// </summary>
    public static IEnumerator GetMarketVersion(string _PackageName)
    {
        
        if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            string _appMarketUrl = "https://play.google.com/store/apps/details?id=" + _PackageName;

            WWW www = new WWW(_appMarketUrl);
            yield return www;

            string szResult = string.Empty;
            string strFrom = "softwareVersion\">";
            string strTo = "<";

            int nStart = www.text.IndexOf(strFrom);
            int nEnd;

            if (nStart == -1)
            {
                szResult = string.Empty;
            }
            else
            {
                nStart += strFrom.Length;
                // Exactly 100 characters after the marker are taken before searching for the
                // closing "<".
                szResult = www.text.Substring(nStart, 100);
                nEnd = szResult.IndexOf(strTo);
                szResult = szResult.Substring(0, nEnd).Trim();

                string[] strResultSplit = szResult.Split(new char[] { '.' });
                int[] nVersion = new int[3];
                nVersion[0] = System.Convert.ToInt32(strResultSplit[0]);
                nVersion[1] = System.Convert.ToInt32(strResultSplit[1]);
                nVersion[2] = System.Convert.ToInt32(strResultSplit[2]);

                if (SingleTon.MyChar.VersionCheck(nVersion, SingleTon.MyChar.m_CurrentVer) == true)
                {
                    m_IsShowUpdate = true;
                }
                else
                {
                    m_IsShowUpdate = false;
                }

                Debug.Log("!!!!!!!!!!!!!!!!!!!!! Server Ver : " +
                    nVersion[0] + "." + nVersion[1] + "." + nVersion[2] +
                    ", My Ver : " + SingleTon.MyChar.m_CurrentVer[0] + "." +
                    SingleTon.MyChar.m_CurrentVer[1] + "." +
                    SingleTon.MyChar.m_CurrentVer[2] + ", Update : " + m_IsShowUpdate);
            }
        }
    }

    /// <summary>
    /// mcs2 CS Confirm
    /// </summary>
    public void VelrovoCs2()
    {
        // Language 0 uses the _KR address and every other language the _GL one. The query carries
        // gameid and then idx, with an empty idx when USER_UUID is null.
        if (m_pMyChar.m_wLanguage == 0)
        {
            Application.OpenURL(VELROVO_SUPPORT_URL_KR + "?" + VELROVO_POST_FIELD_GAME_ID + "=" + VELROVO_GAME_ID + "&" + VELROVO_POST_FIELD_UUID + "=" + ((USER_UUID != null) ? USER_UUID : string.Empty));
        }
        else
        {
            Application.OpenURL(VELROVO_SUPPORT_URL_GL + "?" + VELROVO_POST_FIELD_GAME_ID + "=" + VELROVO_GAME_ID + "&" + VELROVO_POST_FIELD_UUID + "=" + ((USER_UUID != null) ? USER_UUID : string.Empty));
        }
    }

    /// <summary>
    /// mcs3 CS Confirm
    /// </summary>
    public void VelrovoCS(string _scene)
    {
        // Captured for the callbacks, which run later and cast this to FightingUI or LobbyUI
        // according to it.
        string from_scene = _scene;
        // When offline, message 9 is shown, but only for Fishing or Lobby.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            // The client lives on a child object of this screen, so it is destroyed with the
            // screen; later calls reuse it.
            if (null == _httpClient)
            {
                // get or create HttpClient
                GameObject httpObject = new GameObject();

                httpObject.name = "";

                // attach to t.manger
                httpObject.transform.SetParent(transform);

                _httpClient = httpObject.AddComponent<HttpClient>();
                _httpClient.SetClientID(httpObject.name);
            }

            WWWForm postForm = new WWWForm();

            postForm.AddField(VELROVO_POST_FIELD_GAME_ID, VELROVO_GAME_ID);
            postForm.AddField(VELROVO_POST_FIELD_UUID, USER_UUID);

            //--------------------
            // make send packet
            //--------------------
            HttpRequest req = new HttpRequest();

            req.PostForm("", postForm);
            // The reply body is trimmed and parsed as a whole number, and unparsable text leaves
            // 0. A positive value is added to coins, saved and shown with message 46 and the
            // amount. Zero or less shows message 45.
            req.OnComplete(delegate (WWW thatWWW, HttpRequest thatHttpRequest)
            {
                Debug.LogFormat("http text - {0}", thatWWW.text);
                string strResult = thatWWW.text.Trim();
                int ResultValue = 0;
                Int32.TryParse(strResult, out ResultValue);
                Debug.LogFormat("velrovo cs result : {0}", ResultValue);
                if (from_scene == "Fishing")
                {
                    FightingUI m_pFightingUI = (FightingUI)this;
                    m_pFightingUI.OnPurchase(false);
                }
                else if (from_scene == "Lobby")
                {
                    LobbyUI m_pLobbyUI = (LobbyUI)this;
                    m_pLobbyUI.OnPurchase(false);
                }

                if (0 >= ResultValue)
                {
                    MessageTemplate pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(45);
                    if (from_scene == "Fishing")
                    {
                        FightingUI m_pFightingUI = (FightingUI)this;
                        m_pFightingUI.CsPopup = true;
                        this.uiBasePopup(pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], false, 0, false, false, false, false, false, false, false);
                    }
                    else if (from_scene == "Lobby")
                    {
                        this.uiBasePopup(pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], false, 0, false, false, false, false, false, false, false);
                    }

                }
                else
                {
                    m_pMyChar.m_dwMoney += (uint)ResultValue;
                    m_pMyChar.SaveMoney();
                    SetTopUI();
                    MessageTemplate pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(46);
                    if (from_scene == "Fishing")
                    {
                        FightingUI m_pFightingUI = (FightingUI)this;
                        m_pFightingUI.CsPopup = true;
                        this.uiBasePopup(pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], true, ResultValue, false, false, false, false, false, false, false);
                    }
                    else if (from_scene == "Lobby")
                    {
                        this.uiBasePopup(pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], true, ResultValue, false, false, false, false, false, false, false);
                    }
                    
                }
            });
            // Errors and timeouts both end the purchase state and show message 43. On Fishing they
            // also set CsPopup.
            req.OnError(delegate (WWW thatWWW, HttpRequest thatHttpRequest)
            {
                if (from_scene == "Fishing")
                {
                    FightingUI m_pFightingUI = (FightingUI)this;
                    m_pFightingUI.OnPurchase(false);
                }
                else if (from_scene == "Lobby")
                {
                    LobbyUI m_pLobbyUI = (LobbyUI)this;
                    m_pLobbyUI.OnPurchase(false);
                }
                MessageTemplate pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(43);
                if (from_scene == "Fishing")
                {
                    FightingUI m_pFightingUI = (FightingUI)this;
                    m_pFightingUI.CsPopup = true;
                    this.uiBasePopup(pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], false, 0, false, false, false, false, false, false, false);
                }
                else if (from_scene == "Lobby")
                {
                    this.uiBasePopup(pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], false, 0, false, false, false, false, false, false, false);
                }
            });
            req.OnTimeOut(delegate (WWW thatWWW, HttpRequest thatHttpRequest)
            {
                if (from_scene == "Fishing")
                {
                    FightingUI m_pFightingUI = (FightingUI)this;
                    m_pFightingUI.OnPurchase(false);
                }
                else if (from_scene == "Lobby")
                {
                    LobbyUI m_pLobbyUI = (LobbyUI)this;
                    m_pLobbyUI.OnPurchase(false);
                }
                MessageTemplate pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(43);
                if (from_scene == "Fishing")
                {
                    FightingUI m_pFightingUI = (FightingUI)this;
                    m_pFightingUI.CsPopup = true;
                    this.uiBasePopup(pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], false, 0, false, false, false, false, false, false, false);
                }
                else if (from_scene == "Lobby")
                {
                    this.uiBasePopup(pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], false, 0, false, false, false, false, false, false, false);
                }
            });
            // OnFinish ends the purchase state again, as each of the other callbacks also does.
            req.OnFinish(delegate (WWW thatWWW, HttpRequest thatHttpRequest)
            {
                if (from_scene == "Fishing")
                {
                    FightingUI m_pFightingUI = (FightingUI)this;
                    m_pFightingUI.OnPurchase(false);
                }
                else if (from_scene == "Lobby")
                {
                    LobbyUI m_pLobbyUI = (LobbyUI)this;
                    m_pLobbyUI.OnPurchase(false);
                }
            });

            // add to http manger
            _httpClient.Request(req);
        }
        else
        {
            if (from_scene == "Fishing")
            {
                this.uiBasePopup(GlobalData.g_MessageTemplateMgr.GetTemplate(9, SingleTon.MyChar.m_wLanguage), false, 0, false, false, false, false, false, false, false);
            }
            else if (from_scene == "Lobby")
            {
                this.uiBasePopup(GlobalData.g_MessageTemplateMgr.GetTemplate(9, SingleTon.MyChar.m_wLanguage), false, 0, false, false, false, false, false, false, false);
            }
        }
    }

    /// <summary>
    /// The popup is created once and kept, so later calls reuse and refill it. Its buttons call
    /// OnUIEventResult with a GameObject parameter, and that method dispatches on names, so they
    /// are handled only if named "Button_CoinRewardBase" and "Button_CoinAdsBase".
    /// </summary>
    public void BaseLevelUpPopup()
    {
        //Level up global event handler.
        if (m_pLevelUpPopup == null)
        {
            UnityEngine.Object pItem = Resources.Load("Prefabs/Global_LevelUp");
            m_pLevelUpPopup = (GameObject)Instantiate(pItem);
            m_pLevelUpPopup.GetComponent<UIPanel>().depth = 1000;
        }

        // Text
        GameObject pText = m_pLevelUpPopup.transform.GetChild(0).GetChild(0).gameObject;
        UILabel pTextUILabel = pText.GetComponent<UILabel>();

        // Button
        GameObject pButton1 = m_pLevelUpPopup.transform.GetChild(0).GetChild(2).GetChild(0).gameObject;
        UIButton pUIButton1 = pButton1.GetComponent<UIButton>();
        // The coin amount is the current level-up template's money, the same value the reward and
        // the ad bonus use.
        UILabel pCoinUILabel = m_pLevelUpPopup.transform.GetChild(0).GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetComponent<UILabel>(); // coin

        pCoinUILabel.text = SingleTon.MyChar.GetLevelUpTemplate().m_dwMoney.ToString();
        
        GameObject pButton2 = m_pLevelUpPopup.transform.GetChild(0).GetChild(2).GetChild(1).gameObject;
        UIButton pUIButton2 = pButton2.GetComponent<UIButton>();
        UILabel pButtonTextUILabel = m_pLevelUpPopup.transform.GetChild(0).GetChild(2).GetChild(0).GetChild(2).GetComponent<UILabel>(); // text
        // Event Action
        pTextUILabel.text = GlobalData.g_TutorialTextTemplateMgr.GetTemplate(17).m_szDesc[m_pMyChar.m_wLanguage];
        pTextUILabel.SetDimensions(375, 118);
        pButtonTextUILabel.text = GlobalData.g_UITemplateMgr.GetTemplate(173, m_pMyChar.m_wLanguage);

        EventDelegate pAction = null;

        // AddEvent
        pAction = new EventDelegate(this, "OnUIEventResult");
        
        pAction.parameters[0] = MakeParameter(pButton1, typeof(GameObject));
        EventDelegate.Add(pUIButton1.onClick, pAction);
        pAction.parameters[0] = MakeParameter(pButton2, typeof(GameObject));
        EventDelegate.Add(pUIButton2.onClick, pAction);

        // Resume time
        Time.timeScale = 1.0f;
        //sound
        GlobalData.OnFXSoundPlay((int)GlobalData.eFXSound.LevelUp, this.gameObject, 1.0f);
        GlobalData.OnFXSoundPlay(33, this.gameObject, 1.0f);
        // size & position
        m_pLevelUpPopup.transform.parent = m_pUICamera.transform.GetChild(0);
        // Placed at z -2000 under the same parent as the global popup, which sits at -1000. Just
        // before this, time scale goes back to 1, undoing a frozen Lobby menu.
        m_pLevelUpPopup.transform.localPosition = new Vector3(0f, 0f, -2000f);

        m_pLevelUpPopup.transform.localScale = Vector3.one;

        m_bFlagLevelUpPopup = true;
    }

    /// <summary>
    /// Builds an EventDelegate argument that holds the object and the type the target method
    /// expects.
    /// </summary>
    private EventDelegate.Parameter MakeParameter(UnityEngine.Object _val, Type _type)
    {
        EventDelegate.Parameter _parameter = new EventDelegate.Parameter();
        _parameter.obj = _val;
        _parameter.expectedType = _type;
        return _parameter;
    }

    //Level up global event handler.
    public void BaseLevelUpReward()
    {
        Debug.Log("LevelUp");

        // Tops hooks up to the level's cap if below it, adds the level-up coins, and from level 5
        // resets the package popup counter.
        if (SingleTon.MyChar.m_wNeedle < GlobalData.Get_MaxNeedle(SingleTon.MyChar.m_wLevel))
        {
            SingleTon.MyChar.m_wNeedle = GlobalData.Get_MaxNeedle(SingleTon.MyChar.m_wLevel);
            SingleTon.MyChar.SaveNeedle();
        }
        SingleTon.MyChar.m_dwMoney += SingleTon.MyChar.GetLevelUpTemplate().m_dwMoney;
        SingleTon.MyChar.SaveMoney();
        SetTopUI();

        if (SingleTon.MyChar.m_wLevel >= 5)
        {
            SingleTon.MyChar.PackagePopupCount = 0;
        }

        Destroy(m_pLevelUpPopup);
        m_bFlagLevelUpPopup = false;
        // Also removes a "LevelUpDelegate" object if one exists in the scene.
        if (GameObject.Find("LevelUpDelegate") != null)
        {
            Destroy(GameObject.Find("LevelUpDelegate"));
        }
        // Reaching level 3 raises confirm popup type 3 with message 13.
        if (m_pMyChar.m_wLevel == 3)
        {
            uiBaseSelectPopup(GlobalData.g_MessageTemplateMgr.GetTemplate(13).m_szDesc[m_pMyChar.m_wLanguage], 3);
        }

        // Re-enables the blur overlay's collider.
        m_pUIBlur.GetComponent<BoxCollider>().enabled = true;
    }
}
