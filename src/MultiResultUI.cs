using UnityEngine;

/*
*********************************************************************************************************
*	함 수 명 : MultiResultUI
*	함수설명 : 멀티 결과 UI (the Multi_result screen: its B-coin notice and the screenshot logo that
*	           UIBase hides on resume)
*********************************************************************************************************
*/
public class MultiResultUI : UIBase
{
	//--------------------------------[[--[) IMPLEMENTATION (](--]]]---------------------------------
	// Set while a screenshot is being shared; UIBase clears it on resume.
	[HideInInspector]
	public bool			m_flagScreenShot = false;
	private GameObject	m_pScreenShotLogo = null;		//스크린샷 로고

	//--------------------------------------[[--[) METHOD (](--]]]-------------------------------------
	protected override void Awake()
	{
		base.Awake();

		m_pScreenShotLogo = GetUIGameObject("ScreenShotLogo");
	}

	/// <summary>
	/// The logo stamped on a shared screenshot is hidden again.
	/// </summary>
	public void HideScreenShotLogo()
	{
		if (m_pScreenShotLogo != null)
		{
			m_pScreenShotLogo.SetActive(false);
		}
	}

	/// <summary>
	/// The screen's notice, shown with the shared global popup.
	/// </summary>
	public void OnGlobalPopup(string szMessage, bool flagMoney, int nMoney)
	{
		uiBasePopup(szMessage, flagMoney, nMoney);
	}
}
