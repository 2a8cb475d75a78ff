using UnityEngine;

/*
*********************************************************************************************************
*	함 수 명 : Cam_RTT
*	함수설명 : 카메라 렌더 텍스쳐 (while it lives the main camera draws into a texture shown full screen
*	           on the UI, which shakes like a splash on the lens and settles; OnDestroy gives the camera
*	           back to the screen)
*********************************************************************************************************
*/
public class Cam_RTT
{
	//--------------------------------[[--[) IMPLEMENTATION (](--]]]---------------------------------
	private const float	SPLASH_TIME		= 1.0f;		//흔들림 시간 (초)
	private const float	SPLASH_POWER	= 12.0f;	//흔들림 폭 (UI 픽셀)

	private Camera			m_pCamera;			//찍는 카메라
	private RenderTexture	m_pRenderTexture;	//렌더 텍스쳐
	private GameObject		m_pScreen;			//화면 (UI)
	private UITexture		m_pUITexture;
	private float			m_fSplashTime;		//흐른 시간

	//--------------------------------------[[--[) METHOD (](--]]]-------------------------------------
	public Cam_RTT(Camera pCamera, Transform pUIParent)
	{
		m_pCamera = pCamera;

		m_pRenderTexture = new RenderTexture(Screen.width, Screen.height, 24);
		m_pCamera.targetTexture = m_pRenderTexture;

		m_pScreen = new GameObject("Cam_RTT");
		m_pScreen.transform.parent = pUIParent;
		m_pScreen.transform.localPosition = Vector3.zero;
		m_pScreen.transform.localScale = Vector3.one;

		m_pUITexture = m_pScreen.AddComponent<UITexture>();
		m_pUITexture.mainTexture = m_pRenderTexture;
		m_pUITexture.SetDimensions(Screen.width, Screen.height);

		m_fSplashTime = 0.0f;
	}

	//물 튐 흔들림: strong at first, fading to rest after SPLASH_TIME
	public void OnSplashUpdate(float fDeltaTime)
	{
		m_fSplashTime += fDeltaTime;

		float fPower = SPLASH_POWER * Mathf.Clamp01(1.0f - m_fSplashTime / SPLASH_TIME);

		m_pScreen.transform.localPosition = new Vector3(Random.Range(-fPower, fPower), Random.Range(-fPower, fPower), 0.0f);
	}

	//카메라 돌려주기
	public void OnDestroy()
	{
		m_pCamera.targetTexture = null;

		Object.Destroy(m_pScreen);
		Object.Destroy(m_pRenderTexture);
	}
}
