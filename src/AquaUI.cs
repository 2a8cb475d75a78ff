using UnityEngine;

/*
*********************************************************************************************************
*	함 수 명 : AquaUI
*	함수설명 : 수족관 UI (the Aqua screen: the aquarium whose feed cool-down UIBase counts, and the
*	           screenshot logo that UIBase hides on resume)
*********************************************************************************************************
*/
public class AquaUI : UIBase
{
	//--------------------------------[[--[) IMPLEMENTATION (](--]]]---------------------------------
	// The aquarium shown. UIBase reads its feed cool-down for the feed button timer.
	[HideInInspector]
	public AquaTemplate	m_pAquaTemplate = null;
	// Set while a screenshot is being shared; UIBase clears it on resume.
	[HideInInspector]
	public bool			m_flagScreenShot = false;
	private GameObject	m_pScreenShotLogo = null;		//스크린샷 로고

	//--------------------------------------[[--[) METHOD (](--]]]-------------------------------------
	protected override void Awake()
	{
		base.Awake();

		// The first aquarium (template 1, slot list 0 in UIBase.UpdateGrowTime).
		m_pAquaTemplate = GlobalData.g_AquaTemplateMgr.GetTemplate(1);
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
}
