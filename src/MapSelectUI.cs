/*
 * Builds the map selection screen. For each of the eleven map slots it fills the name and level
 * labels and decides whether the slot is open, either by level or by an ad-based unlock, and it
 * wires up the unlock popup. Clicking a slot stores the chosen map ID and resets challenge state
 * when the map changes; after a short delay it logs analytics and loads the fishing scene. The
 * back button and the back key both return to the main screen. Localized texts come from UI
 * templates indexed by the character's language.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/*
*********************************************************************************************************
*	함 수 명 : MapSelectUI
*	함수설명 : 맵 선택 UI
*********************************************************************************************************
*/
public class MapSelectUI : UIBase 
{
	/// <summary>
	/// The level needed to open each slot, indexed by slot number minus one. This initializer
	/// compiles only if MAX_MAP is a constant equal to its eleven values.
	/// </summary>
	private static int[] m_RequiredLevel    = new int[MyObject.MAX_MAP] { 1, 10, 20, 30, 40, 50, 60, 70, 5, 15, 80};
    /// <summary>
    /// Shown as the level on opened slots and used to pick the ad unlock tier; it holds the same
    /// values as the required levels.
    /// </summary>
    private static int[] m_RecommendLevel   = new int[MyObject.MAX_MAP] { 1, 10, 20, 30, 40, 50, 60, 70, 5, 15, 80};
    //맵 이름 인덱스
	public static int[] m_MapNameDescIndex = {2,3,4,5,6,54,80,134,163,164, 142};
	//게임 세이브 데이타	
	private MyObject	m_pMyChar;						
	private UIButtonScale [] m_pButtonScale;			//버튼 스케일
	private UIButton [] m_pUIButtonMap;					//맵 선택 버튼
    private GameObject[] m_pLock;					         //맵 잠금장치
    private RewardVideoTimes[] rewardVideoTimes;         //광고보고 해금하기
	private UILabel m_pUILabelMapSelect;				//맵 선택 유아이
	private UILabel[] m_pUILabelMapName;				//맵 이름
    private UILabel[] m_pUILabelMapLevel;				//맵 레벨
	/// <summary>
	/// Reused as scratch space for each template lookup in Awake.
	/// </summary>
	private UITemplate m_pUITemplate;					//UI 템플릿
	
	//--------------------------------[[--[) IMPLEMENTATION (](--]]]---------------------------------
	protected override void Awake() 
	{
		base.Awake();
		//메인 UI 설정
		SetupNGuiMain();

		//게임 세이브 데이타
		m_pMyChar = SingleTon.MyChar;

		//맵 버튼 사이즈
		m_pButtonScale = new UIButtonScale[MyObject.MAX_MAP];
		//맵 버튼
		m_pUIButtonMap = new UIButton[MyObject.MAX_MAP];
		//맵 잠금장치 게임 오브젝트
		m_pLock = new GameObject[MyObject.MAX_MAP];
        //광고보고 해금하기
        rewardVideoTimes = new RewardVideoTimes[MyObject.MAX_MAP];
		//맵 이름 유아이
		m_pUILabelMapName = new UILabel[MyObject.MAX_MAP];
		//맵 레벨 유아이
		m_pUILabelMapLevel = new UILabel[MyObject.MAX_MAP];

		//데이터 초기화
		for (int i = 0; i < MyObject.MAX_MAP; ++i)
		{
			//UI 데이터 얻기
			GameObject pMapButton = GetUIGameObject("Map Select_Slot" + (i + 1));
			Debug.Log(pMapButton.name);
			m_pButtonScale[i] = pMapButton.GetComponent<UIButtonScale>();
			// Every slot starts with its button and scale effect disabled, and they are enabled
			// only when the slot opens or after the reward is granted.
			m_pButtonScale[i].enabled = false;
			m_pUIButtonMap[i] = pMapButton.GetComponent<UIButton>();
			m_pUIButtonMap[i].enabled = false;
			m_pLock[i] = pMapButton.transform.Find("Map_lock").gameObject;
            //광고보고 해금하기
            rewardVideoTimes[i] = pMapButton.GetComponentInChildren<RewardVideoTimes>();

			//맵 이름
			m_pUILabelMapName[i] = GetUIGameObject("Map_Name_Label_" + (i + 1)).GetComponent<UILabel>();
			// The slot's name is the template's description at the character's language index.
			m_pUITemplate = GlobalData.g_UITemplateMgr.GetTemplate((ushort)m_MapNameDescIndex[i]);
			m_pUILabelMapName[i].text = m_pUITemplate.m_szDesc[m_pMyChar.m_wLanguage];

            // 맵 12가 추가되었음으로 맨뒤에 11번에 12번 레벨을 가져와야함 +1을 해주면안됨
            if (i < 10)
            {
                //레벨
                // Only slots 1 to 10 get level text here. Slot 11 (i == 10) has its label fetched
                // only once it opens.
                m_pUILabelMapLevel[i] = GetUIGameObject("Map_Level_Label_" + (i + 1)).GetComponent<UILabel>();
                // Locked slots show only the required level, and the open branch below replaces
                // this text with the recommended level.
                m_pUILabelMapLevel[i].text = "Lv." + m_RequiredLevel[i];
            }

            //광고시청후 해금
            //광고보고 해금하기 임시처리
            if(rewardVideoTimes[i] != null)
            {
                // Group IDs are zero-based, so slot 1 uses Map_0.
                var groupId = "Map_" + i;
                //5 ~ 20, 30 ~ 60, 70~80
                if(m_RecommendLevel[i] >= 5  && m_RecommendLevel[i] <= 20)
                {
                    // The tier comes from the recommended level: 5 to 20 gives 1, 30 to 60 gives
                    // 2, and 70 to 80 gives 3. For example, slot 9 (level 5) gets 1 and slot 11
                    // (level 80) gets 3, while slot 1 (level 1) gets no SetInfo call.
                    rewardVideoTimes[i].SetInfo(groupId, 1);
                }
                else if(m_RecommendLevel[i] >= 30 && m_RecommendLevel[i] <= 60)
                {
                    rewardVideoTimes[i].SetInfo(groupId, 2);
                }
                else if(m_RecommendLevel[i] >= 70 && m_RecommendLevel[i] <= 80)
                {
                    rewardVideoTimes[i].SetInfo(groupId, 3);
                }
                // Overrides the label text on the reward video object with a fixed string.
                rewardVideoTimes[i].GetComponentInChildren<UILabel>(true).text = "提前解锁"; //RewardVideoTimes prefab에 하드코딩되어 있었음.
                {
                    // A C# for loop shares one i across all iterations, so without this copy every
                    // delegate would read i after the loop ends and index past the arrays.
                    var index = i; //캡쳐문제시 delegate가 같이 동작함.
                    // Refreshes the popup body with this slot's reward text.
                    rewardVideoTimes[i].onRefresh = delegate
                    {
                        AdPopup.Instance.content.text = rewardVideoTimes[index].GetText();
                    };

                    // Shows the popup titled with the slot's map name; the first callback grants
                    // the reward and the second closes the popup.
                    rewardVideoTimes[i].onClick = delegate
                    {
                        AdPopup.Instance.Show(m_pUILabelMapName[index].text, rewardVideoTimes[index].GetText(),
                        delegate
                        {
                            rewardVideoTimes[index].OnReward();                        
                        },
                        delegate {
                            AdPopup.Instance.Show(false);
                        });
                    };
                
                    // Granting the reward mirrors the open branch below: the lock is hidden, the
                    // button is enabled, and the level label is fetched and set (slot 11 has none
                    // until this point). The popup then closes and the reward object is hidden so
                    // it does not reappear.
                    rewardVideoTimes[i].onReward.AddListener(() =>
                    {
                        m_pLock[index].SetActive(false);
                        m_pButtonScale[index].enabled = true;
                        m_pUIButtonMap[index].enabled = true;
                        m_pUILabelMapLevel[index] = GetUIGameObject("Map_Level_Label_" + (index + 1)).GetComponent<UILabel>();
                        m_pUILabelMapLevel[index].text = GlobalData.g_UITemplateMgr.GetTemplate(171, m_pMyChar.m_wLanguage) + "  "+
                            "Lv." + m_RecommendLevel[index];
                        AdPopup.Instance.Show(false);
                        if(rewardVideoTimes[index] != null)
                            rewardVideoTimes[index].gameObject.SetActive(false); //한번 언락되면 다시 안뜨게.
                    });
                }
            }


			//맵이 열렸으면
			if (m_pMyChar.m_wLevel >= m_RequiredLevel[i] 
                || !(rewardVideoTimes[i] != null ? rewardVideoTimes[i].needWatchVideo : false))
            {
				// The slot counts as open when the character's level reaches the requirement, or
				// when its reward video object does not report needWatchVideo.
				m_pLock[i].SetActive(false);
				m_pButtonScale[i].enabled = true;
				m_pUIButtonMap[i].enabled = true;
                // The label is fetched again here because slot 11 gets no level label in the code
                // above.
                m_pUILabelMapLevel[i] = GetUIGameObject("Map_Level_Label_" + (i + 1)).GetComponent<UILabel>();
                m_pUILabelMapLevel[i].text = GlobalData.g_UITemplateMgr.GetTemplate(171, m_pMyChar.m_wLanguage) + "  " + 
												"Lv." + m_RecommendLevel[i];
                //광고영상 어떠한 사유로 해금하기를 생각해야함
                if (rewardVideoTimes[i] != null)
                    rewardVideoTimes[i].gameObject.SetActive(false);
			}

			//현재 맵인지 파악
			if (m_pMyChar.m_wMapID == (i + 1))
			{
				// Map IDs are one-based, so slot i+1 shows the position marker when it matches the
				// stored map ID.
				pMapButton.transform.Find("Position").gameObject.SetActive(true);
			}
			else
			{
				pMapButton.transform.Find("Position").gameObject.SetActive(false);
			}
		}

		//맵 선택
		{
			m_pUILabelMapSelect = GetUIGameObject("map select_text").GetComponent<UILabel>();
			// The title text comes from template 1 at the character's language index.
			m_pUITemplate = GlobalData.g_UITemplateMgr.GetTemplate(1);
			m_pUILabelMapSelect.text = m_pUITemplate.m_szDesc[m_pMyChar.m_wLanguage];
		}

		//맵 new 표시 삭제
		m_pMyChar.m_flagMapNew = false;
		// The map new flag is cleared and saved as soon as this screen opens.
		m_pMyChar.SaveMapNew();

        Debug.LogFormat("<color=#00FFFFFF>{0}</color>", "AD Banner Show");
        // A bottom banner is shown once all slots are built.
        CytarenSdk.Instance.ShowBannerBottom();
    }

	protected override void Start() 
	{
		base.Start();

		//리소스 로드
		OnLoadResource();

		//적용
		OnLoadSetUp();
	}

	protected override void Update() 
	{
		base.Update();

		//입력 관리자
		OnInputManager();
	}


	//------------------------------------[[--[) GET/SET (](--]]]-------------------------------------
	private void SetupNGuiMain()
	{
		// Registers OnCallBackResult with the NGuiMain component on the UI object, adding that
		// component if it is missing; nothing happens when the UI object is null.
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

	//--------------------------------------[[--[) METHOD (](--]]]-------------------------------------
	public override void OnUIEventResult(GameObject pGameObject)
	{
		if (pGameObject == null)
		{
			return;
		}

		//입력 사운드
		GlobalData.OnFXSoundPlay(4, gameObject, 1.0f);

		// Slot names map to map IDs 1 to 11. back_btn returns to the main screen, and any other
		// name is only logged.
		switch (pGameObject.name)
		{
		case "Map Select_Slot1":
            {
            //맵 1
            MapSelect_Event(1); 
					break;
			}
		case "Map Select_Slot2":
            {
            //맵 2
            MapSelect_Event(2);
					break;
			}
		case "Map Select_Slot3":
            {
			//맵 3
			MapSelect_Event(3);
					break;
			}
		case "Map Select_Slot4":
            {
			//맵 4
			MapSelect_Event(4);
					break;
			}
		case "Map Select_Slot5":
            {
			//맵 5
			MapSelect_Event(5);
					break;
			}
		case "Map Select_Slot6":
            {
			//맵 6
			MapSelect_Event(6);
					break;
			}
		case "Map Select_Slot7":
            {
			//맵 7
			MapSelect_Event(7);
					break;
			}
		case "Map Select_Slot8":
            {
			//맵 8
			MapSelect_Event(8);
					break;
			}
		case "Map Select_Slot9":
            {
			//맵 9
			MapSelect_Event(9);
					break;
			}

            case "Map Select_Slot10":
                {
                //맵 10
                MapSelect_Event(10);
                    break;
                }
            case "Map Select_Slot11":
                {
                //맵 11
                MapSelect_Event(11);
                    break;
                }
            case "back_btn":
            {
			//메인 화면으로 돌아가기
			GlobalData.OnNextScene(string.Empty, false, string.Empty);
					break;
			}
		default:
			{
				Debug.Log(pGameObject.name);
				break;
			}
		}

		//맵 ID 저장
		m_pMyChar.SaveMapID();

		// Before this base call, the map ID has already been saved for every click, including back
		// and unknown names; after a slot click it holds the new ID set by MapSelect_Event.
		base.OnUIEventResult(pGameObject);
	}

	/// <summary>
	/// Choosing a map other than the stored one clears the challenge and retry flags and resets the
	/// challenge count to 1, while choosing the same map keeps them. Secret mode only clears retry
	/// here; SecretMode itself is cleared later in AdMapSelect_Event.
	/// </summary>
	private void MapSelect_Event(ushort _MapIndex)
	{
		//분석 이벤트 로그
		Singleton<FHPlatform>.Instance.AnalyticsLogScreen("AdMob_MapSelect");
        Singleton<FHAdblix>.Instance.ActivityUserRetentionAdView("AdMob_MapSelect");

        //광고 코드 입력
        Singleton<FHADs>.Instance.m_AdCombine.Combine_Show(AD_TYPE.BANNER, ADMOB_TYPE.FULL, true);


        //새로운 맵을 선택했다면 챌린지 모드를 해제
        if(m_pMyChar.m_wMapID != _MapIndex)
		{
            m_pMyChar.m_flagChallenge = false;
            m_pMyChar.m_wChallengeCount = 1;
            m_pMyChar.m_flagRetry = false;
        }
		//비밀모드라고 컨테인을 시키면 챌린지 모드를 해제
        if (m_pMyChar.SecretMode)
		{
            m_pMyChar.m_flagRetry = false;
        }
        
		//맵 ID
        m_pMyChar.m_wMapID = _MapIndex;
		//잡화점 으로 이동 영상 효과
		m_pMyChar.m_flagFightingCameraAni = true;
        // Invoke finds the method by its name string, so renaming AdMapSelect_Event breaks this
        // call without a compile error. The call runs 0.1 seconds after the full-screen ad call
        // above.
        Invoke("AdMapSelect_Event", 0.1f);	
	}

    /// <summary>
    /// Runs after the delay, so the logged map ID is the one MapSelect_Event stored, for example
    /// MapSelect_3 for slot 3. It then loads the Fishing scene and clears secret mode.
    /// </summary>
    private void AdMapSelect_Event()
    {
        //분석 이벤트 로그
        Singleton<FHPlatform>.Instance.AnalyticsLogScreen("MapSelect_" + m_pMyChar.m_wMapID.ToString());
        Singleton<FHAdblix>.Instance.ActivityUserRetentionScene("MapSelect_" + m_pMyChar.m_wMapID.ToString());

        //다음 스테이지로 이동
        GlobalData.OnNextScene("Fishing", false, string.Empty);

		//비밀모드 초기화
        m_pMyChar.SecretMode = false;
    }

	public override void OnCallBackResult(int nValue, UnityEngine.Object pObject)
	{
		base.OnCallBackResult(nValue, pObject);
	}

	//-------------------------------[[--[) KEYBOARD INPUT (](--]]]-----------------------------------
	protected override void BackButtonInput()
	{
		// Runs the base back handling first, then returns to the main screen, the same target as
		// back_btn.
		base.BackButtonInput();
		//메인 화면으로 돌아가기
		GlobalData.OnNextScene(string.Empty, false, string.Empty);
	}

	//--------------------------------------[[--[) LOAD (](--]]]-------------------------------------
	void OnLoadSetUp()
	{
	}

	void OnInputManager()
	{
	}

	void OnLoadResource()
	{

	}

	//리소스 비동기 로딩
	void OnAsyncResourceLoad(int nCallBackValue, byte bKind, string szName, string szResourcePath)
	{
	}
}
