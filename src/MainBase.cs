/*
 * Provides two bases: a generic list holder whose add, remove, count and clear calls are virtual,
 * and a scene controller component that each scene extends. On Awake the controller records when
 * loading ends. It attaches a UI component unless a subclass already set one, and it finds a
 * camera. UI events, button presses and releases are then passed on to that UI component. On
 * application quit it saves many character timers and dates once, all stamped with one server
 * time, and it logs the first detection of each of four cheat kinds to analytics.
 */
using System.Collections.Generic;
using UnityEngine;

public class MUIBase<T>
{
	/// <summary>
	/// This is the live list that GetTList returns, so any caller holding it sees, and can change,
	/// every later add or removal.
	/// </summary>
	List<T>		m_BaseTlist = new List<T>();

	/// <summary>
	/// Clear is virtual and runs here during construction, so a subclass override executes before
	/// the subclass constructor body has run.
	/// </summary>
	public MUIBase()
	{
		Clear();
		InitModule();
	}

	void InitModule()
	{
		m_BaseTlist.Clear();
	}

	public virtual List<T>	GetTList()
	{
		return m_BaseTlist;
	}

	public virtual void		AddTItem(T obj)
	{
		m_BaseTlist.Add(obj);
	}

	public virtual void		DelTItem(T item)
	{
		// List.Remove drops only the first element equal to item, and does nothing when item is
		// absent.
		m_BaseTlist.Remove(item);
	}

	public virtual int		GetCount()
	{
		return m_BaseTlist.Count;
	}

	public virtual void		Clear()
	{
		m_BaseTlist.Clear();
	}
}

//--------------------------------------[[--[) OVERVIEW (](--]]]----------------------------------
/*
*********************************************************************************************************
*	함 수 명 : MaintBase
*	함수설명 : 메인 베이스
*********************************************************************************************************
*/
public class MainBase : MonoBehaviour 
{
	//--------------------------------[[--[) IMPLEMENTATION (](--]]]---------------------------------
	protected UIBase		m_pUI;
	/// <summary>
	/// If this is left unset, Awake fills it from an object named MainCamera, or else from
	/// Camera.main.
	/// </summary>
	public Camera			m_pMainCamera;	
	/// <summary>
	/// Awake adds these seconds to Time.time to get the loading end time.
	/// </summary>
	public float			m_fCheckLoadingTime = 0.34f;
	public bool				m_flagLoadUIHide;
	public bool				m_flagFps;
	protected float			m_fEndLoadingTime;
	protected byte			m_bStatus;
	protected bool			m_AlreadyQuit = false;

	//치트 체크
	public bool injectionDetected;
	public bool speedHackDetected;
	public bool obscuredTypeCheatDetected;
	public bool wallHackCheatDetected;

	//------------------------------------[[--[) GET/SET (](--]]]-------------------------------------
	protected virtual void Awake()
	{
		// For example, Awake at Time.time 2.0 with the default 0.34 gives an end time of 2.34,
		// which GetEndLoadingTime returns.
		m_fEndLoadingTime = Time.time + m_fCheckLoadingTime;

		//UI컴포넌트 붙이기
		if (m_pUI == null)
		{
			// Subclasses such as MapSelectMain assign their own UI before calling this Awake, so a
			// plain UIBase is added only when none was set.
			m_pUI = gameObject.AddComponent<UIBase>();
			if (m_pUI != null)
				m_pUI.SetUp(this);
		}

		//메인 카메라 설정
		if (m_pMainCamera == null)
		{
			// The lookup is by object name, not tag. If the object is found but has no Camera
			// component, the field stays null with no fallback to Camera.main.
			GameObject m_pObjMainCam = GameObject.Find("MainCamera");

			if (m_pObjMainCam != null)
			{
				m_pMainCamera = m_pObjMainCam.GetComponent<Camera>();
			}
			else
			{
				m_pMainCamera = Camera.main;
			}
		}

		//로딩이후에 UI는 끈다.
		if (m_flagLoadUIHide) m_pUI.OnHideUIGameObject();
	}

	//--------------------------------------[[--[) METHOD (](--]]]-------------------------------------
	protected virtual void Start()
	{
		//FPS표기
		if (m_flagFps)
		{
			// The FPS display is attached to the UI's own camera, so it is skipped when there is
			// no UI component.
			if (m_pUI != null)
				GlobalData.OnDisplayFPS(m_pUI.m_pUICamera);
		}
	}
	
	protected virtual void OnApplicationQuit()
	{
		Debug.Log("Quit");
		// A band banner that is showing is hidden before the save sequence in Quit.
		if(Singleton<FHADs>.Instance.m_AdCombine.m_isShowBandBanner)
		{
			Singleton<FHADs>.Instance.m_AdCombine.Combine_Show(AD_TYPE.BANNER, ADMOB_TYPE.BAND, false);
		}
		Quit();
	}
	
	public void Quit()
	{
		// Quit is public and is also reached from OnApplicationQuit, and this flag makes any
		// repeat call do nothing. The flag is set only after every save, so if a save throws, a
		// later call reruns the whole sequence.
		if (m_AlreadyQuit == false)
		{
			//플레이타임 저장
			FHTimeServer.m_TimeServerDateTime = FHTimeServer.GetTimeServer();

			// 슬롯 데이터 저장
			GlobalData.g_AquaSlotTemplateMgr.OnDataSave();
			Singleton<FHADs>.Instance.m_AdCombine.DestroyBanner();				
			//광고관련 저장
			//낚시 시간 저장
			SingleTon.MyChar.m_szNowDate = FHTimeServer.m_TimeServerDateTime.ToString();
			SingleTon.MyChar.SaveNeedleTime();
			SingleTon.MyChar.SaveNowDate();
			SingleTon.MyChar.SaveNeedle();
			//맵 저장
			SingleTon.MyChar.SaveMapID();
			//비밀모드 오픈 저장
			SingleTon.MyChar.SaveSecretOpenTime();
			//광고선
			SingleTon.MyChar.SaveAdBoatTime();
			//광고 미끼 효과 광고
			SingleTon.MyChar.SaveLureEffectTime();
			//광고 스킬 중첩 광고
			SingleTon.MyChar.SaveSpecialBuffAll();
			//광고 무료 코인 시간저장
			SingleTon.MyChar.m_szFreeCoinNowDate = FHTimeServer.m_TimeServerDateTime.ToString();
			// Each ad timer follows the same pattern: its date string is set from the shared
			// server time, then its time and its date are saved.
			SingleTon.MyChar.SaveFreeCoinTime();
			SingleTon.MyChar.SaveFreeCoinNowDate();
			//코인 광고 저장
			SingleTon.MyChar.m_szAdCoinNowDate = FHTimeServer.m_TimeServerDateTime.ToString();
			SingleTon.MyChar.SaveAdCoinTime();
			SingleTon.MyChar.SaveAdCoinNowDate();
			//오락실 영상광고 저장((내 낚시대 물고기 덫 체크)	
			SingleTon.MyChar.m_szAdNeedleNowDate = FHTimeServer.m_TimeServerDateTime.ToString();
			SingleTon.MyChar.SaveAdNeedleTime();
			SingleTon.MyChar.SaveAdNeedleNowDate();            
			//오락실 영상광고 먹이 던지기
            SingleTon.MyChar.m_szAdFeedNowDate = FHTimeServer.m_TimeServerDateTime.ToString();
            SingleTon.MyChar.SaveAdFeedTime();
            SingleTon.MyChar.SaveAdFeedNowDate();
			//상점 광고 저장 캡슐 계열 획득 시간조절 캡슐
            SingleTon.MyChar.m_szAdStimeCapsuleNowDate = FHTimeServer.m_TimeServerDateTime.ToString();
            SingleTon.MyChar.SaveAdStimeCapsuleTime();
            SingleTon.MyChar.SaveAdStimeCapsuleNowDate();
			//상점 광고 저장 캡슐 계열 획득 경험치 캡슐
            SingleTon.MyChar.m_szAdXpCapsuleNowDate = FHTimeServer.m_TimeServerDateTime.ToString();
            SingleTon.MyChar.SaveAdXpCapsuleTime();
            SingleTon.MyChar.SaveAdXpCapsuleNowDate();
			//상점 광고 저장 코인 계열 획득 코인 캡슐
			SingleTon.MyChar.m_szAdCoinCapsuleNowDate = FHTimeServer.m_TimeServerDateTime.ToString();
			SingleTon.MyChar.SaveAdCoinCapsuleTime();
			SingleTon.MyChar.SaveAdCoinCapsuleNowDate();
			//상점 광고 저장 엠코인 계열 획득 엠코인 캡슐
			SingleTon.MyChar.m_szAdMcoinNowDate = FHTimeServer.m_TimeServerDateTime.ToString();
			SingleTon.MyChar.SaveAdMcoinTime();
			SingleTon.MyChar.SaveAdMcoinNowDate();

			//끝처리 1회만 처리하기 위한 플래그 체크
			m_AlreadyQuit = true;
		}
	}

	/// <summary>
	/// Null objects are ignored; otherwise the event goes to the UI component when one exists.
	/// </summary>
	public virtual void OnUIEventResult( GameObject pGameObject )
	{
		if ( pGameObject == null )
		{
			return;
		}
		
		//UI처리		
		if( m_pUI != null )
		{
			m_pUI.OnUIEventResult(pGameObject);
		}
	}

	/// <summary>
	/// Uses the same null check and forwarding as OnUIEventResult, for presses; OnButtonRelease
	/// below does the same for releases.
	/// </summary>
	public virtual void OnButtonPress( GameObject pGameObject )
	{
		if ( pGameObject == null )
		{
			return;
		}

		//UI처리		
		if( m_pUI != null )
		{
			m_pUI.OnButtonPress(pGameObject);
		}
	}

	public virtual void OnButtonRelease( GameObject pGameObject )
	{
		if ( pGameObject == null )
		{
			return;
		}
		
		//UI처리		
		if( m_pUI != null )
		{
			m_pUI.OnButtonRelease(pGameObject);
		}
	}


	/// <summary>
	/// This hook is empty, and MapSelectMain overrides it only to call this base, so it does
	/// nothing there either.
	/// </summary>
	public virtual void OnCallBackResult( int nValue, UnityEngine.Object pObject )
	{
	}


	public float GetEndLoadingTime()
	{
		return m_fEndLoadingTime;
	}

	/// <summary>
	/// Any byte is stored without a range check, and GetStatus returns the last value set.
	/// </summary>
	public void OnChangeStatus(byte bStatus)
	{
		m_bStatus = bStatus;
	}

	public byte GetStatus()
	{
		return m_bStatus;
	}

	/// <summary>
	/// Loads the named scene through the scene manager, which replaces the current scene.
	/// </summary>
	public void OnNextScene(string szSceneName)
	{
		//로그
		Debug.Log("Next Scene:" + szSceneName);

		//신으로 이동
		UnityEngine.SceneManagement.SceneManager.LoadScene(szSceneName);
	}


	#region anti hack
	/// <summary>
	/// Each detector logs its analytics event only on the first detection. The flag then stays
	/// true, so repeats are not logged again, and the other three handlers follow the same pattern.
	/// </summary>
	public void OnSpeedHackDetected()
	{
		if(speedHackDetected == false)
		{
			Singleton<FHPlatform>.Instance.AnalyticsLogScreen( "AntiCheat_SpeedHackDetected" );
		}
		speedHackDetected = true;
		
	}
	
	public void OnInjectionDetected()
	{
		if(injectionDetected == false)
		{
			Singleton<FHPlatform>.Instance.AnalyticsLogScreen( "AntiCheat_InjectionDetected" );
		}
		injectionDetected = true;
	}
	
	public void OnObscuredTypeCheatingDetected()
	{
		if(obscuredTypeCheatDetected == false)
		{
			Singleton<FHPlatform>.Instance.AnalyticsLogScreen( "AntiCheat_ObscuredTypeCheatingDetected" );
		}
		obscuredTypeCheatDetected = true;
	}
	public void OnWallHackDetected()
	{
		if(wallHackCheatDetected == false)
		{
			Singleton<FHPlatform>.Instance.AnalyticsLogScreen( "AntiCheat_WallHackDetected" );
		}
		wallHackCheatDetected = true;
		
	}

	#endregion anti hack
}
