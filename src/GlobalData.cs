using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/*
*********************************************************************************************************
*	함 수 명 : GlobalData
*	함수설명 : 공용 데이터 (the shared template managers, sound, scene changes, time schedules and the
*	           flags that outlive a scene)
*********************************************************************************************************
*/
public static class GlobalData
{
	//--------------------------------[[--[) ENUM (](--]]]-------------------------------------------
	//루프 사운드 ID (Data/Sound)
	public enum eLoopSound
	{
		Sea = 0,				//바다
		WaterRandom = 1,		//물결
		WaterMove = 2,			//물고기 이동
		ReelSpin = 3,			//릴 회전 (FightingMultiUI.ReelSpin에는 모드 3 = 대기)
		WaterReel = 5,			//릴 감기 물소리
	}

	//효과음 ID (Data/Sound)
	public enum eFXSound
	{
		HitDrugReel = 10,		//릴 등장
		CatchFish = 21,			//물고기 잡음
		WaterOut = 22,			//물 밖으로
		Cool = 26,				//캐스팅 Cool
		Perfect = 27,			//캐스팅 Perfect
		LevelUp = 29,			//레벨업
	}

	//--------------------------------[[--[) IMPLEMENTATION (](--]]]---------------------------------
	//템플릿 관리자
	public static SoundTemplateMgr			g_SoundTemplateMgr			= new SoundTemplateMgr();
	public static MessageTemplateMgr		g_MessageTemplateMgr		= new MessageTemplateMgr();
	public static UITemplateMgr				g_UITemplateMgr				= new UITemplateMgr();
	public static FishTemplateMgr			g_FishTemplateMgr			= new FishTemplateMgr();
	public static ItemTemplateMgr			g_ItemTemplateMgr			= new ItemTemplateMgr();
	public static AquaTemplateMgr			g_AquaTemplateMgr			= new AquaTemplateMgr();
	public static AquaSlotTemplateMgr		g_AquaSlotTemplateMgr		= new AquaSlotTemplateMgr();
	public static LevelUpTemplateMgr		g_LevelUpTemplateMgr		= new LevelUpTemplateMgr();
	public static FishBookTemplateMgr		g_FishBookTemplateMgr		= new FishBookTemplateMgr();
	public static MapTemplateMgr			g_MapTemplateMgr			= new MapTemplateMgr();
	public static TutorialTextTemplateMgr	g_TutorialTextTemplateMgr	= new TutorialTextTemplateMgr();
	public static QuestTemplateMgr			g_QuestTemplateMgr			= new QuestTemplateMgr();
	public static SmeltingTemplateMgr		g_SmeltingTemplateMgr		= new SmeltingTemplateMgr();

	//사운드 옵션 (saved by OnSaveLocalSoundOption, read back by LoadSoundTemplateData)
	public static bool		g_flagFXSound		= true;
	public static bool		g_flagBGMSound		= true;

	//메뉴
	public static bool		g_IsOnMenu			= false;
	public static bool		g_IsLobbyMenu		= false;
	public static bool		g_OneChancePopup	= false;

	//낚시 성공 수 (광고 간격)
	public static int		g_SuccessFish		= 0;

	//광고
	public static bool		isAdInit			= false;
	public static bool		ADStart				= false;
	public static bool		isADView			= false;
	public static bool		isAdRewarded		= false;
	public static bool		isCoinAdButtonClick	= false;
	public static uint		g_AdBonusCoin		= 0;
	public static bool		isAdShopNeedle		= false;
	public static bool		ADLureEffect		= false;
	public static bool		ADRetry				= false;
	public static bool		ADRetry_complete	= false;

	private static UIBase						g_pUIBase			= null;		//현재 화면 UI
	private static GameObject					g_pSoundObject		= null;		//사운드 오브젝트 (현재 씬)
	private static Dictionary<int, AudioSource>	g_mapLoopSound		= new Dictionary<int, AudioSource>();

	//--------------------------------------[[--[) LOAD (](--]]]-------------------------------------
	/// <summary>
	/// The text of a TextAsset under Resources, or "" when there is none.
	/// </summary>
	public static string ReadFile(string szPath)
	{
		TextAsset pTextAsset = Resources.Load(szPath, typeof(TextAsset)) as TextAsset;

		if (pTextAsset == null || pTextAsset.text == null)
		{
			return string.Empty;
		}

		return pTextAsset.text;
	}

	public static void OnLoadMessageTemplateMgr()
	{
		g_MessageTemplateMgr.OnDataLoad("Data/Message");
	}

	public static void OnLoadUITemplateMgr()
	{
		g_UITemplateMgr.OnDataLoad("Data/UI");
	}

	public static void OnLoadFishTemplateMgr()
	{
		g_FishTemplateMgr.OnDataLoad("Data/Fish");
	}

	public static void OnLoadItemTemplateMgr()
	{
		g_ItemTemplateMgr.OnDataLoad("Data/Item");
	}

	//수족관 테이블과 수족관 슬롯 (저장된 플레이어 데이터)
	public static void OnLoadAquaTemplateMgr()
	{
		g_AquaTemplateMgr.OnDataLoad("Data/Aqua");
		g_AquaSlotTemplateMgr.OnDataLoad();
	}

	public static void OnLoadLevelUpTemplateMgr()
	{
		g_LevelUpTemplateMgr.OnDataLoad("Data/LevelUp");
	}

	public static void OnLoadFishBookTemplateMgr()
	{
		g_FishBookTemplateMgr.OnDataLoad("Data/FishBook");
	}

	public static void OnLoadMapTemplateMgr()
	{
		g_MapTemplateMgr.OnDataLoad("Data/Map");
	}

	public static void OnLoadTutorialTextTemplateMgr()
	{
		g_TutorialTextTemplateMgr.OnDataLoad("Data/TutorialText");
	}

	public static void OnLoadQuestTemplateMgr()
	{
		g_QuestTemplateMgr.OnDataLoad("Data/Quest");
	}

	public static void OnLoadSmeltingTemplateMgr()
	{
		g_SmeltingTemplateMgr.OnDataLoad("Data/Smelting");
	}

	//--------------------------------------[[--[) SOUND (](--]]]------------------------------------
	/// <summary>
	/// Reads the sound options back and, the first time, the sound table Data/Sound
	/// (ID, Type 0 effect / 1 loop, Resources path).
	/// </summary>
	public static void LoadSoundTemplateData()
	{
		g_flagBGMSound = (PlayerPrefs.GetInt("BGMSound", 1) == 1);
		g_flagFXSound = (PlayerPrefs.GetInt("FXSound", 1) == 1);

		if (g_SoundTemplateMgr.GetCount() != 0)
		{
			return;
		}

		string szData = ReadFile("Data/Sound");

		if (szData != string.Empty)
		{
			string[] listRecord = szData.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);

			// Starts at 1 to skip the header row.
			for (int i = 1; i < listRecord.Length; ++i)
			{
				string[] listField = listRecord[i].Trim('\r').Split('\t');

				g_SoundTemplateMgr.CreateSoundTemplate(Convert.ToUInt16(listField[0]), Convert.ToByte(listField[1]), listField[2]);
			}
		}
	}

	public static void OnSaveLocalSoundOption()
	{
		PlayerPrefs.SetInt("BGMSound", g_flagBGMSound ? 1 : 0);
		PlayerPrefs.SetInt("FXSound", g_flagFXSound ? 1 : 0);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Plays effect nID once on the AudioSource of pObj (added if it has none), or on the shared sound
	/// object when pObj is null. Nothing plays while effects are off or the id is unknown.
	/// </summary>
	public static void OnFXSoundPlay(int nID, GameObject pObj = null, float fVolume = 1f)
	{
		if (g_flagFXSound == false)
		{
			return;
		}

		AudioClip pClip = GetSoundClip(nID);

		if (pClip == null)
		{
			return;
		}

		if (pObj == null)
		{
			pObj = GetSoundObject();
		}

		AudioSource pAudioSource = pObj.GetComponent<AudioSource>();

		if (pAudioSource == null)
		{
			pAudioSource = pObj.AddComponent<AudioSource>();
		}

		pAudioSource.PlayOneShot(pClip, fVolume);
	}

	/// <summary>
	/// Loops sound nID on an AudioSource of its own; a loop already playing goes on.
	/// </summary>
	public static void OnLoopFXPlay(int nID)
	{
		if (g_flagFXSound == false)
		{
			return;
		}

		AudioClip pClip = GetSoundClip(nID);

		if (pClip == null)
		{
			return;
		}

		AudioSource pAudioSource = GetLoopSource(nID);

		if (pAudioSource.isPlaying && pAudioSource.clip == pClip)
		{
			return;
		}

		pAudioSource.clip = pClip;
		pAudioSource.loop = true;
		pAudioSource.Play();
	}

	public static void OnLoopFXStop(int nID)
	{
		AudioSource pAudioSource;

		if (g_mapLoopSound.TryGetValue(nID, out pAudioSource) && pAudioSource != null)
		{
			pAudioSource.Stop();
		}
	}

	public static void OnLoopFXAllStop()
	{
		foreach (KeyValuePair<int, AudioSource> pData in g_mapLoopSound)
		{
			if (pData.Value != null)
			{
				pData.Value.Stop();
			}
		}
	}

	//사운드 클립 (null when the id is not in the table)
	private static AudioClip GetSoundClip(int nID)
	{
		SoundTemplate pSoundTemplate = g_SoundTemplateMgr.GetSoundTemplate((ushort)nID);

		if (pSoundTemplate == null)
		{
			return null;
		}

		return pSoundTemplate.OnLoad();
	}

	// The sound object belongs to the current scene: a scene change destroys it with its loops, and
	// the next sound makes a new one.
	private static GameObject GetSoundObject()
	{
		if (g_pSoundObject == null)
		{
			g_pSoundObject = new GameObject("GlobalSound");
			g_mapLoopSound.Clear();
		}

		return g_pSoundObject;
	}

	private static AudioSource GetLoopSource(int nID)
	{
		GameObject pSoundObject = GetSoundObject();
		AudioSource pAudioSource;

		if (g_mapLoopSound.TryGetValue(nID, out pAudioSource) == false || pAudioSource == null)
		{
			pAudioSource = pSoundObject.AddComponent<AudioSource>();
			g_mapLoopSound[nID] = pAudioSource;
		}

		return pAudioSource;
	}

	//--------------------------------------[[--[) SCENE (](--]]]------------------------------------
	/// <summary>
	/// Loads szSceneName. A non-empty szBackSceneName is kept as the back scene first; an empty
	/// szSceneName goes back to the kept back scene ("Fishing" when none is kept). Every caller passes
	/// false for flagLoading, and the scene loads directly.
	/// </summary>
	public static void OnNextScene(string szSceneName, bool flagLoading, string szBackSceneName = "")
	{
		MyObject pMyChar = SingleTon.MyChar;

		if (string.IsNullOrEmpty(szBackSceneName) == false)
		{
			pMyChar.m_szBackSceneName = szBackSceneName;
		}

		if (string.IsNullOrEmpty(szSceneName))
		{
			szSceneName = pMyChar.m_szBackSceneName;

			if (string.IsNullOrEmpty(szSceneName))
			{
				szSceneName = "Fishing";
			}
		}

		//로그
		Debug.Log("Next Scene:" + szSceneName);

		SceneManager.LoadScene(szSceneName);
	}

	//현재 화면 UI
	public static void SetUIBase(UIBase pUIBase)
	{
		g_pUIBase = pUIBase;
	}

	public static T GetUIScene<T>() where T : UIBase
	{
		return g_pUIBase as T;
	}

	//보물 도감 셀 클릭 -> 현재 화면
	public static void SendUITreasureBookEventReseult(GameObject pGameObject)
	{
		if (g_pUIBase != null)
		{
			g_pUIBase.OnUITreasureBookEventResult(pGameObject);
		}
	}

	//------------------------------------[[--[) SCHEDULE (](--]]]-----------------------------------
	/// <summary>
	/// After fTime seconds (scaled time) pCallBack(nValue, pObject) runs once, from a GameObject named
	/// szName carrying a TimeCallBackObject; the object then removes itself.
	/// </summary>
	public static void CreateTimeSchedule(int nValue, UnityEngine.Object pObject, OnCallBack pCallBack, float fTime, string szName = "TimeScheduleDelegate")
	{
		GameObject pGameObject = new GameObject(szName);
		TimeCallBackObject pTimeCallBack = pGameObject.AddComponent<TimeCallBackObject>();

		pTimeCallBack.SetUp(nValue, pObject, pCallBack, fTime);
	}

	//착지(랜딩) 연출용 스케줄
	public static void CreateTimeScheduleLanding(int nValue, UnityEngine.Object pObject, OnCallBack pCallBack, float fTime)
	{
		CreateTimeSchedule(nValue, pObject, pCallBack, fTime, "TimeScheduleLandingDelegate");
	}

	//-------------------------------------[[--[) GAME (](--]]]--------------------------------------
	//레벨별 최대 바늘 수: 5개, 10레벨마다 1개 추가
	public static ushort Get_MaxNeedle(ushort wLevel)
	{
		return (ushort)(5 + wLevel / 10);
	}

	/// <summary>
	/// Counts the current quest up by nCount (1 when 0) if its type is wType, up to its Count; reaching
	/// it marks the quest finished. The progress is saved.
	/// </summary>
	public static void QuestCountUp(ushort wType, int nCount = 0)
	{
		MyObject pMyChar = SingleTon.MyChar;
		QuestTemplate pQuestTemplate = g_QuestTemplateMgr.GetTemplate(pMyChar.m_QuestID);

		if (pQuestTemplate == null || pQuestTemplate.Type != wType || pMyChar.m_finishQuest)
		{
			return;
		}

		long nQuestCount = (long)pMyChar.m_QuestCount + ((nCount > 0) ? nCount : 1);

		if (nQuestCount >= pQuestTemplate.Count)
		{
			nQuestCount = pQuestTemplate.Count;
			pMyChar.m_finishQuest = true;
			pMyChar.SaveFinishQuest();
		}

		pMyChar.m_QuestCount = (uint)nQuestCount;
		pMyChar.SaveQuestCount();
	}

	//--------------------------------------[[--[) AD (](--]]]---------------------------------------
	/// <summary>
	/// A rewarded video shown through the ad SDK was watched (FHAdCombine.onVideoRewarded, joined in
	/// LogoUI.Complete_LogoAni): pays what the button set up before it and clears its flag; the next
	/// resume completes the reward (isAdRewarded).
	/// </summary>
	public static void OnVideoRewarded()
	{
		MyObject pMyChar = SingleTon.MyChar;

		isAdRewarded = true;

		//레벨업 팝업 광고 보너스 코인
		if (isCoinAdButtonClick)
		{
			isCoinAdButtonClick = false;
			pMyChar.m_dwMoney += g_AdBonusCoin;
			pMyChar.SaveMoney();
			g_pUIBase.SetTopUI();
		}

		//광고 바늘 쿨타임 (바늘 충전 시간 600초)
		if (isAdShopNeedle)
		{
			isAdShopNeedle = false;
			pMyChar.m_wAdNeedleTime = 600;
			pMyChar.m_wAdNeedleEndTimestamp = UnbiasedTime.Instance.Now().AddSeconds(600);
			pMyChar.SaveAdNeedleTime();
		}
	}

	//FPS 표시
	public static void OnDisplayFPS(Camera pCamera)
	{
		GameObject pGameObject = new GameObject("FPS");
		pGameObject.transform.parent = pCamera.transform;
		pGameObject.AddComponent<FPSDisplay>();
	}
}
