/*
 * Drives the start-up screen sequence: a fading company-logo page, then a terms page shown only on
 * Korean-language systems until agreed, then an animated logo with a shader sweep. After that,
 * platform login, an optional cloud load, an update prompt and version bookkeeping lead to the
 * "Fishing" scene. Awake looks up every widget by name and hides all pages, Start enters the chain
 * at the movie page, and each page's completion method opens the next one. LogoEffect_Complete
 * gates the later stages, which Update polls each frame through flags on FHPlatform and
 * SingleTon.MyChar. OnUIEventResult routes button taps and OnCallBackResult chains timed
 * schedules.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LogoUI : UIBase
{
    /// <summary>
    /// Names match Android permission constants: the name is appended to "android.permission.", so
    /// WRITE_EXTERNAL_STORAGE becomes "android.permission.WRITE_EXTERNAL_STORAGE". NONE has no such
    /// permission and only selects the follow-up text in Set_Permission_Discription.
    /// </summary>
    private enum ePermissionType
    {
        ACCESS_COARSE_LOCATION,     //    위치 정보 얻기 (네트워크)
        ACCESS_FINE_LOCATION,       //    위치 정보 얻기 (GPS)
        ADD_VOICEMAIL,              //    음성메일 추가
        BODY_SENSORS,               //    신체 센서 데이터 읽기
        CALL_PHONE,                 //    전화 걸기
        CAMERA,                     //    사진 및 동영성 촬영
        GET_ACCOUNTS,               //    주소록의 계정 목록 가져오기
        PROCESS_OUTGOING_CALLS,     //    발신 전화 내역 읽기/다시 connect 하기
        READ_CALENDAR,              //    일정 읽기
        READ_CALL_LOG,              //    전화 착신 기록 읽기
        READ_CONTACTS,              //    연락처(주소록) 읽기
        READ_EXTERNAL_STORAGE,      //    외부 저장소의 내용 읽기
        READ_PHONE_STATE,           //    딜레이 없이 전화번호 읽어오기
        READ_SMS,                   //    단문 메세지 읽기
        RECEIVE_MMS,                //    Wap push 수신 처리
        RECEIVE_SMS,                //    단문 메세지 수신 처리
        RECEIVE_WAP_PUSH,           //    Wap push 수신 처리
        RECORD_AUDIO,               //    녹음을 허락
        SEND_SMS,                   //    단문 메세지 보내기
        USE_SIP,                    //    sip 사용
        WRITE_CALENDAR,             //    일정 만들기 및 수정
        WRITE_CALL_LOG,             //    전화 송수신 기록 쓰기
        WRITE_CONTACTS,             //    주소록 정보 쓰기 (삭제 포함)
        WRITE_EXTERNAL_STORAGE,     //    외부 저장소 내용 쓰기 (사진 저장 시 필요)
        NONE,
    };

    /// <summary>
    /// Stored through SecurityPlayerPrefs, where 0 means the first-start cloud load has not been
    /// tried. Update writes 1 before trying it, so the load is attempted at most once.
    /// </summary>
    private const string FirstGameStartKey = "FirstGameStart";
    /// <summary>
    /// Stored through plain PlayerPrefs; a value of 1 skips the terms page on later runs.
    /// </summary>
    private const string AgreedKey = "agreed";

    //Permission

    private GameObject Page_Permission;
    /// <summary>
    /// Public, but Awake overwrites it with the "company_logo" object, the same object held in
    /// m_pGoogleLogo.
    /// </summary>
    public GameObject Page_Movie;

    private GameObject Page_Agree;

    private GameObject Page_Logo;

    private UILabel Loading_Label;

    /// <summary>
    /// Seconds since the loading label last changed; Update advances it only while the logo page is
    /// active.
    /// </summary>
    private float Loading_Time;

    GameObject FackBookAd_Handle_obj = null;

    private UILabel Permission_Title_Label;
    private UILabel Permission_Discription_Label;
    private UILabel Permission_Button_Label;

    //Agreed
    private UILabel Agreed_Title_Label;
    private UILabel Agreed_Discription_Label;
    private UIScrollView Agreed_ScrollView;


    GameObject m_pGameMark;
    GameObject m_pGoogleLogo;
    GameObject m_FishingHookLogo;
    GameObject m_title_bar_touch;
    GameObject m_Sprite_Loading;
    GameObject m_pPopup;
    GameObject m_pPushCheckPopup;
    GameObject m_pSelectPopup;
    GameObject m_pSelectPopupChild;

    UILabel m_pUILabelSelectPopup;
    UILabel m_pUILabelTouchScreen;
    UILabel m_pUILabelOk;
    UILabel m_pUILabelCancle;

    UIButton m_pUIButtonTitle;
    TweenScale m_pTweenScaleSelectPopup;

    TweenScale m_pTweenScaleLogo;

    MeshRenderer m_pDistort;

    /// <summary>
    /// True until Update has run the version check once.
    /// </summary>
    bool m_VerCheck = true;

    /// <summary>
    /// The package name GetMarketVersion looks up on the store.
    /// </summary>
    private string _appVersionUrl { get { return Application.identifier; } }

    /// <summary>
    /// Result of the storage permission check made after the first permission button press.
    /// </summary>
    private bool Permission_Storage = false;
    /// <summary>
    /// Set while a permission button press is being handled, so repeated taps are ignored until
    /// Permission_Check_Wait clears it.
    /// </summary>
    private bool Permission_Button = false;
    /// <summary>
    /// Counts permission button presses: 0 requests the permission, and 1 quits the app.
    /// </summary>
    private int Permission_Button_Index = 0;

    /// <summary>
    /// Set by Complete_Movie and read by OnApplicationPause on resume.
    /// </summary>
    public bool isShowMovie;

    /// <summary>
    /// At 0, a terms button press moves from the personal-data text to the usage text; any later
    /// press finishes the agreement.
    /// </summary>
    private int Agreed_Button_Index;

    bool m_flagpushcheck = false;
    /// <summary>
    /// True while a popup from OnPopup waits for a tap; it keeps Update from building another
    /// popup.
    /// </summary>
    bool m_flagPopup = false;
    bool m_flagDistort = false;
    /// <summary>
    /// Set when Background_Effect finishes. Until then Update skips everything after the loading
    /// label, and the audio-load callback returns early.
    /// </summary>
    bool LogoEffect_Complete = false;
    float m_fWaitTimer = 0.0f;
    float m_fSplashTimer = 0.0f;
    /// <summary>
    /// Which select popup is open, 5 or 6, as passed to OnSelectPopup and read by the OK and Cancel
    /// handlers.
    /// </summary>
    ushort m_wSelectType = 0;

    protected override void Awake()
    {
        Debug.Log("1004 + LogoAwake");
        base.Awake();
        // Registers the OnAwake callback that starts the timed schedule chain in OnCallBackResult.
        SetupNGuiMain();
        // Text template 175 is the first of the three loading messages Update rotates through.
        Loading_Label = GetUIGameObject("Label_LoadingText").GetComponent<UILabel>();
        Loading_Label.text = GlobalData.g_UITemplateMgr.GetTemplate(175, SingleTon.MyChar.m_wLanguage);

        Page_Permission = GetUIGameObject("Permission_Page");
        Page_Movie = GetUIGameObject("company_logo");
        Page_Agree = GetUIGameObject("Agreed_Page");
        Page_Logo = GetUIGameObject("Logo_Page");

        Permission_Title_Label = GetUIGameObject("Permission_title_label").GetComponent<UILabel>();
        Permission_Discription_Label = GetUIGameObject("Permission_discription_label").GetComponent<UILabel>();
        Permission_Button_Label = GetUIGameObject("Permission_button_ok").GetComponent<UILabel>();

        Agreed_Title_Label = GetUIGameObject("Agreed_title_label").GetComponent<UILabel>();
        Agreed_Discription_Label = GetUIGameObject("Agreed_discription_label").GetComponent<UILabel>();
        Agreed_ScrollView = GetUIGameObject("Agreed_scroll_view").GetComponent<UIScrollView>();
        m_pPushCheckPopup = GetUIGameObject("Agreed_popup");
        m_pDistort = GetUIGameObject("Distort").GetComponent<MeshRenderer>();
        m_pUIButtonTitle = GetUIGameObject("title_img").GetComponent<UIButton>();

        m_pGameMark = GetUIGameObject("game_mark");
        m_pGoogleLogo = GetUIGameObject("company_logo");
        m_pSelectPopup = GetUIGameObject("Select_Popup");
        m_pSelectPopupChild = GetUIGameObject("Popup");
        m_title_bar_touch = GetUIGameObject("title_bar_touch");
        m_Sprite_Loading = GetUIGameObject("Sprite_Loading");
        m_FishingHookLogo = GetUIGameObject("logo");

        m_pTweenScaleLogo = m_FishingHookLogo.GetComponent<TweenScale>();

        
        m_pTweenScaleSelectPopup = m_pSelectPopupChild.GetComponent<TweenScale>();
        m_pUILabelSelectPopup = GetUIGameObject("Label_SelectPopup").GetComponent<UILabel>();
        m_pUILabelOk = GetUIGameObject("Label_OK").GetComponent<UILabel>();
        m_pUILabelCancle = GetUIGameObject("Label_Cancel").GetComponent<UILabel>();
        
        // m_pGoogleLogo is the same object as Page_Movie, so this also hides the movie page.
        m_pGoogleLogo.SetActive(false);
        // The disabled title button doubles as a flag: Update enables it for returning players,
        // and the update and version checks wait for it.
        m_pUIButtonTitle.enabled = false;

        LogoEffect_Complete = false;

        GetUIGameObject("Tocuh Screen_text").GetComponent<UILabel>().text = GlobalData.g_UITemplateMgr.GetTemplate(133, SingleTon.MyChar.m_wLanguage);
                
        m_pDistort.gameObject.SetActive(true);
        m_pSelectPopup.SetActive(false);
        m_pTweenScaleLogo.gameObject.SetActive(false);
        m_title_bar_touch.SetActive(false);
        m_Sprite_Loading.SetActive(false);

        SingleTon.MyChar.m_pUI = this;
        Singleton<FHPlatform>.Instance.Init();

        // Every page starts hidden; Start opens the first one.
        Page_Permission.SetActive(false);
        Page_Movie.SetActive(false);
        Page_Agree.SetActive(false);
        Page_Logo.SetActive(false);

        m_pPushCheckPopup.SetActive(false);
        Singleton<FHAdblix>.Instance.Init();

        Debug.Log("1004 + LogoAwakeEnd");
    }

    private void SetupNGuiMain()
    {
        // Adds NGuiMain only if it is absent, so the component is never duplicated. Without
        // m_pUIGameObject, no OnAwake callback is registered here.
        if (m_pUIGameObject != null)
        {
            NGuiMain pNGuiMain = m_pUIGameObject.GetComponent<NGuiMain>();
            if (pNGuiMain == null)
            {
                pNGuiMain = m_pUIGameObject.AddComponent<NGuiMain>();
            }
            pNGuiMain.SetUpCallBack((int)eCallBack.CallBack_OnAwake, new OnCallBack(this.OnCallBackResult));
        }
    }

    //게임 스타트
    protected override void Start()
    {
        base.Start();

        Debug.unityLogger.logEnabled = true;

        Singleton<FHIPA>.Instance.Init();

        Singleton<FHPlatform>.Instance.AnalyticsLogScreen("LogoUI");
        Singleton<FHAdblix>.Instance.ActivityUserRetentionScene("Logo");

        // Runs alongside the page sequence; Set_PermissionPage continues in the same frame.
        StartCoroutine(GetMarketVersion(_appVersionUrl));

        Set_PermissionPage();
    }

    /// <summary>
    /// Reloading the "Logo" scene reruns Awake and Start, so the whole start-up sequence begins
    /// again.
    /// </summary>
    private void Reload_Scene()
    {
        SceneManager.LoadScene("Logo");
    }

    private void Set_PermissionPage()
    {
        // The permission page is bypassed, and the sequence starts at the movie page.
        Set_MoviePage();
    }

    /// <summary>
    /// Works only on Android, where AndroidJavaClass reaches the Java plugin class; the permission
    /// string is built from the enum name.
    /// </summary>
    private bool isPermission(ePermissionType _Type)
    {
        AndroidJavaClass unityClass = new AndroidJavaClass("net.sanukin.PermissionManager");
        return unityClass.CallStatic<bool>("hasPermission", "android.permission." + _Type.ToString());
    }

    private void requestPermission(ePermissionType _Type)
    {
        AndroidJavaClass unityClass = new AndroidJavaClass("net.sanukin.PermissionManager");
        unityClass.CallStatic("requestPermission", "android.permission." + _Type.ToString());
    }

    /// <summary>
    /// WRITE_EXTERNAL_STORAGE shows the request text (messages 64 and 65, UI text 44). Any other
    /// type shows the denied text (message 66, UI text 90) if storage was not granted, or closes
    /// the page and opens the movie page if it was.
    /// </summary>
    private void Set_Permission_Discription(ePermissionType _Type)
    {
        if (_Type == ePermissionType.WRITE_EXTERNAL_STORAGE)
        {
            Permission_Title_Label.text = GlobalData.g_MessageTemplateMgr.GetTemplate(64, SingleTon.MyChar.m_wLanguage);
            Permission_Discription_Label.text = GlobalData.g_MessageTemplateMgr.GetTemplate(65, SingleTon.MyChar.m_wLanguage);
            Permission_Button_Label.text = GlobalData.g_UITemplateMgr.GetTemplate(44, SingleTon.MyChar.m_wLanguage);
        }
        else if (Permission_Storage == false)
        {
            Permission_Title_Label.text = string.Empty;
            Permission_Discription_Label.text = GlobalData.g_MessageTemplateMgr.GetTemplate(66, SingleTon.MyChar.m_wLanguage);
            Permission_Button_Label.text = GlobalData.g_UITemplateMgr.GetTemplate(90, SingleTon.MyChar.m_wLanguage);
        }
        else
        {
            Page_Permission.SetActive(false);
            Set_MoviePage();
        }
    }

    /// <summary>
    /// Runs after the first button press: after 0.5 s it reads whether storage was granted and lets
    /// Set_Permission_Discription pick the next step.
    /// </summary>
    private IEnumerator Permission_Check_Wait()
    {
        yield return new WaitForSeconds(0.5f);

        if (Permission_Button_Index == 0)
        {
            Permission_Storage = isPermission(ePermissionType.WRITE_EXTERNAL_STORAGE);
            Set_Permission_Discription(ePermissionType.NONE);
        }

        // Clearing the guard and raising the index makes the next press take the quit branch.
        Permission_Button = false;
        Permission_Button_Index++;
    }

    //Movie
    public void Set_MoviePage()
    {
        // The fade tween is rewound so every call replays it from the start. isShowMovie stays
        // false until Complete_Movie runs.
        // The page is still inactive here (Awake hid it), so inactive children are searched too.
        Page_Movie.GetComponentInChildren<TweenAlpha>(true).ResetToBeginning();
        Page_Movie.GetComponentInChildren<TweenAlpha>(true).enabled = true;
        isShowMovie = false;
        Page_Movie.SetActive(true);
    }

    /// <summary>
    /// Only resuming acts: if Complete_Movie has already run, it runs again and repeats the
    /// agreement step.
    /// </summary>
    private void OnApplicationPause(bool pause)
    {
        if (pause == false)
        {
            if (isShowMovie == true)
            {
                isShowMovie = false;
                Complete_Movie();
            }
        }
    }

    /// <summary>
    /// Hides the movie page if it is still showing, marks the movie as done and moves on to the
    /// agreement step.
    /// </summary>
    public void Complete_Movie()
    {
        Debug.Log("dsarfjioqwjfoiqjfoi");
        if (Page_Movie.activeSelf == true)
        {
            Debug.Log("dsarfjioqwjfoiqjfoi213");
            Page_Movie.SetActive(false);
        }

        isShowMovie = true;
        Debug.Log("dsarfjioqwjfoiqjfoi32131");

        Debug.Log("dsarfjioqwjfoiqjfoi421313213");
        Set_AgreedPage();
    }

    /// <summary>
    /// Only Korean-language systems that have not yet agreed see the text. Everyone else passes
    /// straight to Complete_Agreed, which stores the agreement and opens the logo page.
    /// </summary>
    private void Set_AgreedPage(bool _Ready = false)
    {
        Debug.Log("agree1");
        Page_Agree.SetActive(true);
        if (Application.systemLanguage == SystemLanguage.Korean)
        {
            if (PlayerPrefs.GetInt(AgreedKey, 0) == 0)
            {
                Set_AgreedText("Agreed/string_agreed_person");
            }
            else
            {
                Complete_Agreed();
            }
        }
        else
        {
            Complete_Agreed();
        }
    }

    /// <summary>
    /// An empty path ends the agreement. Otherwise the XML asset under Resources must have a
    /// "resources" root whose first child is the title and whose fourth child is the body. A
    /// missing asset or too few children throws.
    /// </summary>
    private void Set_AgreedText(string _Path)
    {
        if (_Path == string.Empty)
        {
            Complete_Agreed();
        }
        else
        {
            TextAsset _Text = Resources.Load(_Path) as TextAsset;
            XmlDocument _XMLDoc = new XmlDocument();
            // A null XmlResolver stops the parser from resolving external entities or DTD
            // references.
            _XMLDoc.XmlResolver = null;
            _XMLDoc.LoadXml(_Text.text);

            XmlNode _Root = _XMLDoc.SelectSingleNode("resources");
            XmlNode _Title = _Root.FirstChild;
            // The second and third child nodes are skipped; comment nodes count among them.
            XmlNode _Body = _Title.NextSibling.NextSibling.NextSibling;

            Agreed_Title_Label.text = _Title.InnerText;
            Agreed_Discription_Label.text = _Body.InnerText;

            // Scrolls back to the top for the new text, since the same scroll view shows both
            // documents.
            Agreed_ScrollView.ResetPosition();
        }
    }

    private void Complete_Agreed()
    {
        // Written as well when the page was skipped, so non-Korean systems are also marked as
        // agreed.
        PlayerPrefs.SetInt(AgreedKey, 1);
        if(Page_Agree.activeSelf == true)
        {
            Page_Agree.SetActive(false);
        }
        Set_LogoPage();
    }

    /// <summary>
    /// Shows the push-agreement popup with the time server's date as year/month/day, without zero
    /// padding, then a line break and the message. The popup's OK button opens the logo page.
    /// </summary>
    public void uiagreedpopup(string szMessage)
    {
        
        m_pPushCheckPopup.SetActive(true);
        string _message = FHTimeServer.m_TimeServerDateTime.Year + "/" + FHTimeServer.m_TimeServerDateTime.Month + "/" + FHTimeServer.m_TimeServerDateTime.Day + "\n" + szMessage;
        m_pPushCheckPopup.transform.GetChild(0).GetComponent<UILabel>().text = _message;
    }

    //Logo
    private void Set_LogoPage()
    {
        Debug.Log("tt");
        Page_Logo.SetActive(true);
        Debug.Log("tt2");
        // Rewinding before PlayForward replays the scale animation from the start each time the
        // page opens.
        m_pTweenScaleLogo.gameObject.SetActive(true);
        Debug.Log("tt3");
        m_pTweenScaleLogo.ResetToBeginning();
        Debug.Log("tt4");
        m_pTweenScaleLogo.PlayForward();
        Debug.Log("tt5");
        // The loading sprite stays on until a logo tap hides it.
        m_Sprite_Loading.SetActive(true);
        Debug.Log("tt6");
    }

    /// <summary>
    /// Plays sound 15. Only while GlobalData.isAdInit is false, which this class never resets, it
    /// creates the ad handler object and initialises the ads; then the distortion sweep starts.
    /// </summary>
    public void Complete_LogoAni()
    {

        Debug.Log("mm");
        GlobalData.OnFXSoundPlay(15, this.gameObject, 1.0f);
        
        if (GlobalData.isAdInit == false)
        {
            GlobalData.isAdInit = true;
            FackBookAd_Handle_obj = new GameObject("FaceBookAdHandler");
            Singleton<FHADs>.Instance.m_AdCombine.Combine_Init(FackBookAd_Handle_obj);
            Singleton<FHADs>.Instance.m_AdCombine.onVideoRewarded = GlobalData.OnVideoRewarded;
        }
        StartCoroutine(Background_Effect());
    }

    /// <summary>
    /// Advances the "_Timer" shader value from 0.06 until it passes 0.8, adding each frame's
    /// deltaTime and waiting 0.02 s per step. At 50 frames per second that is about (0.8 - 0.06) /
    /// 0.02 = 37 steps. It then opens the later stages and schedules the server-info request.
    /// </summary>
    IEnumerator Background_Effect()
    {
        m_fSplashTimer = 0.06f;

        while(m_fSplashTimer <= 0.8f )
        {
            m_fSplashTimer += Time.deltaTime;

            // Renderer.material returns this renderer's own material instance, so only its copy
            // changes.
            m_pDistort.material.SetFloat("_Timer", m_fSplashTimer);

            yield return new WaitForSeconds(0.02f); ;
        }
        
        LogoEffect_Complete = true;
        GlobalData.CreateTimeSchedule((int)DELEGATE_SCHEDULE.DELEGATE_SCHEDULE_REQ_SERVER_INFO, null, this.OnCallBackResult, 0.2f, "TimeScheduleDelegate");
    }
    protected override void Update()
    {

        base.Update();

        
        // While the logo page shows, the loading text changes every 1.5 s. Random.Range with ints
        // excludes the upper bound, so it picks template 175, 176 or 177. The timer resets to 0,
        // dropping any time past 1.5 s.
        if (Page_Logo.activeSelf == true)
        {
            Loading_Time += Time.deltaTime;
            if (Loading_Time >= 1.5f)
            {
                Loading_Time = 0;
                Loading_Label.text = GlobalData.g_UITemplateMgr.GetTemplate((ushort)UnityEngine.Random.Range(175, 178), SingleTon.MyChar.m_wLanguage);
            }
        }
        
        if (LogoEffect_Complete == false)
        {
            return;
        }

        // Handled once per login signal, because isNowLogin is cleared at the end of the block.
        if (Singleton<FHPlatform>.Instance.isNowLogin == true)
        {
            int _fistgamestart = 0;
            // On first start, the key is written before the load is tried, so a later run never
            // retries it. The load needs a network and an authenticated social user, and
            // m_flagPurchase makes the block below wait for its result.
            if (SecurityPlayerPrefs.GetInt(FirstGameStartKey, _fistgamestart) == 0)
            {
                SecurityPlayerPrefs.SetInt(FirstGameStartKey, 1);

                if (Application.internetReachability != NetworkReachability.NotReachable && Social.localUser.authenticated)
                {
                    Debug.Log("!!!!!!!!!!!!! Start Cloud Load !!!!!!!!!!!!!!!!");
                    SingleTon.MyChar.m_flagPurchase = true;
                    Singleton<FHPlatform>.Instance.AutoLoad();
                }
                else
                {
                    SingleTon.MyChar.m_isauthenticated = false;
                    NextScene();
                }


            }
            else
            {
                // For a returning player, enabling the title button lets the update and version
                // checks below run. With an update pending, the scene change waits for the update
                // popup's answer.
                m_pUIButtonTitle.enabled = true;

                if (m_IsShowUpdate == false)
                {
                    NextScene();
                }
            }

            Singleton<FHPlatform>.Instance.isNowLogin = false;
        }
    
        

        // Waits on the cloud flags set on FHPlatform. The first result builds a popup, or goes
        // straight on when both fail and load are set. m_flagPopup then blocks a second popup
        // until a tap closes it.
        if (SingleTon.MyChar.m_flagPurchase == true)
        {
            if (m_flagPopup == true)
            {
                // Any mouse or touch press dismisses the popup, not only its button.
                if (Input.GetMouseButtonDown(0))
                {
                
                    if (m_pPopup != null)
                    {
                        SingleTon.MyChar.m_flagPurchase = false;
                        m_flagPopup = false;

                        Destroy(m_pPopup);
                        GlobalData.OnFXSoundPlay((ushort)SOUND_TYPE.T_fish_clickopen, this.gameObject, 1.0f);
                        // A successful load reloads the Logo scene so startup runs again. After a
                        // failure, OnStartTouch goes on to the next scene after 0.3 s.
                        if (Singleton<FHPlatform>.Instance.mCloudLoad == true && Singleton<FHPlatform>.Instance.mCloudFail == false)
                        {
                            Singleton<FHPlatform>.Instance.mCloudLoad = false;
                            Reload_Scene();
                        }
                        else
                        {
                            Singleton<FHPlatform>.Instance.mCloudFail = false;
                            Singleton<FHPlatform>.Instance.mCloudLoad = false;
                            StartCoroutine("OnStartTouch", 0.3f);
                        }
                    }
                }

            }
            else
            {
                // Fail with load also set clears every flag and leaves; fail alone shows message
                // 34.
                if (Singleton<FHPlatform>.Instance.mCloudFail == true)
                {
                    OnPurchase(false);
                    if (Singleton<FHPlatform>.Instance.mCloudLoad)
                    {
                        Singleton<FHPlatform>.Instance.mCloudFail = false;
                        Singleton<FHPlatform>.Instance.mCloudLoad = false;
                        SingleTon.MyChar.m_flagPurchase = false;
                        NextScene();
                    }
                    else
                    {
                        OnPopup(GlobalData.g_MessageTemplateMgr.GetTemplate(34, SingleTon.MyChar.m_wLanguage));
                    }
                }
                else if (Singleton<FHPlatform>.Instance.mCloudLoad == true)
                {
                    OnPurchase(false);
                    // A successful load is recorded as finished and saved before message 32 is
                    // shown.
                    SingleTon.MyChar.m_wLoadFinish = true;
                    SingleTon.MyChar.SaveLoadFinish();
                    OnPopup(GlobalData.g_MessageTemplateMgr.GetTemplate(32, SingleTon.MyChar.m_wLanguage));
                }


            }

        }

        // The update prompt opens once per pending update: the title button is disabled here, and
        // the popup is skipped while already open.
        if (m_pUIButtonTitle.enabled == true && m_IsShowUpdate == true)
        {
            if (m_pSelectPopup.activeSelf == false)
            {
                m_pUIButtonTitle.enabled = false;
                m_title_bar_touch.SetActive(false);
                m_FishingHookLogo.SetActive(false);
                OnSelectPopup(GlobalData.g_MessageTemplateMgr.GetTemplate(11, SingleTon.MyChar.m_wLanguage), 6);
            }
        }

        // Runs once per scene load. When VersionCheck returns true, the hot-item purchase amount
        // is reset, the new version is saved and a cloud save starts, with m_flagPurchase set as
        // for a load. m_flagOnePunch also resets the amount.
        if (m_pUIButtonTitle.enabled == true && m_VerCheck == true)
        {
            if (SingleTon.MyChar.VersionCheck(SingleTon.MyChar.m_NowVer, SingleTon.MyChar.m_CurrentVer) == true)
            {
                SingleTon.MyChar.m_dwHotItemPurchaseAmount = 0;
                SingleTon.MyChar.m_NowVer = SingleTon.MyChar.m_CurrentVer;
                SingleTon.MyChar.SaveHotItemAmount();
                SingleTon.MyChar.SaveCurrentVersion();
                SingleTon.MyChar.m_flagVersionSave = true;
                SingleTon.MyChar.m_flagPurchase = true;
                Singleton<FHPlatform>.Instance.AutoSave();
            }

            if (SingleTon.MyChar.m_flagOnePunch == true)
            {
                SingleTon.MyChar.m_dwHotItemPurchaseAmount = 0;
                SingleTon.MyChar.SaveHotItemAmount();
            }

            m_VerCheck = false;
        }
    }

    public override void OnUIEventResult(GameObject pGameObject)
    {
        // A null sender returns before the click sound and before the base handler.
        if (pGameObject == null)
        {
            return;
        }

        GlobalData.OnFXSoundPlay(4, this.gameObject, 1.0f);

        switch (pGameObject.name)
        {
            case "Permission_button_ok":
                {
                    // A press while the previous one is being handled returns without calling the
                    // base handler.
                    if (Permission_Button == true)
                    {
                        return;
                    }
                    else
                    {
                        Permission_Button = true;
                        if (Permission_Button_Index == 0)
                        {
                            Set_Permission_Discription(ePermissionType.WRITE_EXTERNAL_STORAGE);
                            requestPermission(ePermissionType.WRITE_EXTERNAL_STORAGE);
                            StartCoroutine(Permission_Check_Wait());
                        }
                        else if (Permission_Button_Index == 1)
                        {
                            // Both branches quit; only the analytics screen name distinguishes a
                            // denied permission from a granted one.
                            if (Permission_Storage == false)
                            {
                                Singleton<FHPlatform>.Instance.AnalyticsLogScreen("Permission_Cancle_Quit");
                                Application.Quit();
                            }
                            else
                            {
                                Singleton<FHPlatform>.Instance.AnalyticsLogScreen("Error_Quit");
                                Application.Quit();
                            }
                        }
                    }

                    break;
                }
            case "Agreed_popup_ok":

                // Closing the push-agreement popup goes on to the logo page.
                m_pPushCheckPopup.SetActive(false);
                GlobalData.OnFXSoundPlay((ushort)SOUND_TYPE.T_fish_clickopen, this.gameObject, 1.0f);

                Set_LogoPage();
                break;
            case "Agreed_button_ok":
                {
                    // Terms are shown in order: personal data (opened by Set_AgreedPage), then
                    // usage. The press after that passes an empty path, which completes the
                    // agreement.
                    if (Agreed_Button_Index == 0)
                    {
                        Set_AgreedText("Agreed/string_agreed_use");
                    }
                    else
                    {
                        Set_AgreedText(string.Empty);
                    }

                    Agreed_Button_Index++;
                    break;
                }

            // Tapping either logo hides the loading sprite and the logo, and schedules the
            // server-info request again after 0.2 s, as Background_Effect does.
            case "company_logo_img":
            case "google_logo_img":
                {
                    m_Sprite_Loading.SetActive(false);
                    m_pGoogleLogo.SetActive(false);
                    GlobalData.CreateTimeSchedule((int)DELEGATE_SCHEDULE.DELEGATE_SCHEDULE_REQ_SERVER_INFO, null, this.OnCallBackResult, 0.2f, "TimeScheduleDelegate");
                }
                break;
            case "Select_OK_btn":
                {
                    
                    // Type 5 stores the social user's id and name and restarts the scene. Type 6
                    // shows the logo again, clears the pending update and opens the store page.
                    // Other types do nothing on OK.
                    if (m_wSelectType == 5)
                    {
                        CloseSelectPopup();
                        SecurityPlayerPrefs.UserID = Social.Active.localUser.id;
                        SecurityPlayerPrefs.UserName = Social.Active.localUser.userName;
                        SingleTon.MyChar.SaveUserID();
                        Reload_Scene();
                    }
                    else if (m_wSelectType == 6)
                    {
                        m_FishingHookLogo.SetActive(true);
                        CloseSelectPopup();
                        m_IsShowUpdate = false;

                        Application.OpenURL(_appMarketUrl);
                    }
                }
                break;
            case "Select_Cancel_btn":
                {
                    
                    // Cancel always closes the popup. Type 5 signs out and type 6 drops the
                    // update, and both then leave for the next scene.
                    CloseSelectPopup();
                    GlobalData.OnFXSoundPlay((ushort)SOUND_TYPE.T_fish_clickopen, this.gameObject, 1.0f);
                    if (m_wSelectType == 5)
                    {
                        Singleton<FHPlatform>.Instance.SignOut();
                        Debug.Log("!!!!!!!!!! Log out !!!!!!!!!!!!!!!!!");
                        NextScene();
                    }
                    else if (m_wSelectType == 6)
                    {
                        m_FishingHookLogo.SetActive(true);	
                        m_IsShowUpdate = false;

                        NextScene();
                    }
                }

                break;
            case "title_img":
                break;

            default:
                Debug.Log(pGameObject.name);
                break;
        }


        base.OnUIEventResult(pGameObject);
    }



    /// <summary>
    /// The OnAwake and OnPurchase cases schedule DELEGATE_SCHEDULE_AUDIO_LOAD after 0.1 s and 3 s
    /// respectively. The audio-load case logs in or leaves for the next scene, then schedules
    /// REVIVE_RIDE after 0.12 s.
    /// </summary>
    public override void OnCallBackResult(int nValue, Object pObject)
    {
        switch (nValue)
        {
            case (int)eCallBack.CallBack_Update_Notice_Message_Image:
                {
                    m_flagDistort = true;
                    break;
                }
            case (int)eCallBack.CallBack_TimeSchedule_Audio_Load:
                {


                    // Before the logo effect finishes, this case returns without reaching the base
                    // handler.
                    if (LogoEffect_Complete == false )
                    {
                        return;
                    }
                    
                    if (Application.internetReachability != NetworkReachability.NotReachable)
                    {
                        // A nonzero stored login value starts the platform login; Update takes the
                        // next step once FHPlatform's isNowLogin is true.
                        SingleTon.MyChar.m_isPlatformLogin = SingleTon.MyChar.LoadGoogleLogin();

                        if (SingleTon.MyChar.m_isPlatformLogin != 0)
                        {
                            Singleton<FHPlatform>.Instance.Login();
                        }
                        else
                        {
                            NextScene();
                        }
                    }
                    else
                    {
                        NextScene();
                    }

                    


                    GlobalData.CreateTimeSchedule((int)DELEGATE_SCHEDULE.DELEGATE_SCHEDULE_REVIVE_RIDE, null, this.OnCallBackResult, 0.12f, "TimeScheduleDelegate");

                    break;
                }

            case (int)eCallBack.CallBack_TimeSchedule_OnPurchase:
                {
                    GlobalData.CreateTimeSchedule((int)DELEGATE_SCHEDULE.DELEGATE_SCHEDULE_AUDIO_LOAD, null, this.OnCallBackResult, 3.0f, "TimeScheduleDelegate");

                    break;
                }
            
            case (int)eCallBack.CallBack_OnAwake:
                {
                    GlobalData.CreateTimeSchedule((int)DELEGATE_SCHEDULE.DELEGATE_SCHEDULE_AUDIO_LOAD, null, this.OnCallBackResult, 0.1f, "TimeScheduleDelegate");
                    break;
                }

        }
        base.OnCallBackResult(nValue, pObject);

    }

    /// <summary>
    /// Only true does anything, showing the loading sprite; false leaves it as it is.
    /// </summary>
    public void OnPurchase(bool flag)
    {
        if (flag == true)
        {
            m_Sprite_Loading.SetActive(true);
        }
    }

    /// <summary>
    /// Builds the popup from the prefab under the "touch screen" object at z -1000. The message and
    /// button labels are found by child position, so the prefab must keep that hierarchy. Setting
    /// m_flagPopup hands control to Update, which destroys the popup on the next press.
    /// </summary>
    public void OnPopup(string szMessage)
    {
        m_pPopup = (GameObject)Instantiate(Resources.Load("Prefabs/Panel_GlobalPopup"));
        m_pPopup.transform.parent = GameObject.Find("touch screen").transform;
        m_pPopup.transform.localPosition = new Vector3(0, 0, -1000);
        m_pPopup.transform.localScale = Vector3.one;
        
        m_pPopup.transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<UILabel>().text = szMessage;
        m_pPopup.transform.GetChild(0).GetChild(0).GetChild(1).GetComponent<UILabel>().text = GlobalData.g_UITemplateMgr.GetTemplate(172, SingleTon.MyChar.m_wLanguage);
        m_pPopup.transform.Find("general pop-up").Find("Sprite_Money").gameObject.SetActive(false);
        m_pPopup.transform.Find("Serect_reward_popup").gameObject.SetActive(false);
        
        m_flagPopup = true;
    }

    /// <summary>
    /// Returns while a select popup is open, so a second request is dropped and m_wSelectType keeps
    /// the first type.
    /// </summary>
    public void OnSelectPopup(string szMessage, ushort wType)
    {
        if (m_pSelectPopup.activeSelf)
            return;

        m_wSelectType = wType;

        m_pUILabelSelectPopup.text = szMessage;

        m_pSelectPopup.SetActive(true);

        m_pTweenScaleSelectPopup.PlayForward();
        // The popup is recentred each time it opens.
        m_pSelectPopupChild.transform.localPosition = Vector3.zero;
        m_pUILabelOk.text = GlobalData.g_UITemplateMgr.GetTemplate(44).m_szDesc[SingleTon.MyChar.m_wLanguage];
        m_pUILabelCancle.text = GlobalData.g_UITemplateMgr.GetTemplate(45).m_szDesc[SingleTon.MyChar.m_wLanguage];

    }

    /// <summary>
    /// Rewinding the tween lets the next OnSelectPopup play the opening scale again.
    /// </summary>
    public void CloseSelectPopup()
    {
        m_pSelectPopup.SetActive(false);
        m_pTweenScaleSelectPopup.ResetToBeginning();
    }

    /// <summary>
    /// Started by name with StartCoroutine, which passes its single argument as _Time.
    /// </summary>
    IEnumerator OnStartTouch(float _Time)
    {        
        yield return new WaitForSeconds(_Time);
        // After the failed cloud load's popup, start-up goes on to the game.
        NextScene();
    }

    /// <summary>
    /// Public entry to NextScene for callers outside this class.
    /// </summary>
    public void NextSceneLoad()
    {
        NextScene();
    }

    /// <summary>
    /// Every branch loads "Fishing" the same way. With m_flagTutorial set, m_isCrossPromotion
    /// records whether MoreManager reports its view as ready.
    /// </summary>
    private void NextScene()
    {
        if (SingleTon.MyChar.m_flagTutorial)
        {
            if (MoreManager.Instance.isMoreViewOk() == true)
            {
                SingleTon.MyChar.m_isCrossPromotion = true;
                GlobalData.OnNextScene("Fishing", false, string.Empty);
            }
            else
            {
                SingleTon.MyChar.m_isCrossPromotion = false;
                GlobalData.OnNextScene("Fishing", false, string.Empty);
            }
        }
        else
        {
            GlobalData.OnNextScene("Fishing", false, string.Empty);
        }
    }

    /// <summary>
    /// Pressing back on the terms page ends the app. Preferences are saved first because killing
    /// the process skips Unity's normal quit handling.
    /// </summary>
    protected override void BackButtonInput()
    {
        base.BackButtonInput();

        if(Page_Agree.activeSelf == true)
        {
            OnApplicationQuit();
            PlayerPrefs.Save();
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }
    }
}
