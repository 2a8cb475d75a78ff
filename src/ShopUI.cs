using UnityEngine;

/*
*********************************************************************************************************
*	함 수 명 : ShopUI
*	함수설명 : 상점 UI (the Shop screen: UIBase refreshes its cool-down labels as the ad timers tick,
*	           and sends the B-coin notice through OnGlobalPopup)
*********************************************************************************************************
*/
public class ShopUI : UIBase
{
	//--------------------------------[[--[) IMPLEMENTATION (](--]]]---------------------------------
	// Cool-down labels of the shop's free and video offers, set in the scene.
	public UILabel	m_pUILabelFreeCoinTime;				//무료 코인
	public UILabel	m_pUILabelAdCoinTime;				//코인 광고
	public UILabel	m_pUILabelAdNeedleTime;				//바늘 광고
	public UILabel	m_pUILabelAdFeedTime;				//먹이 광고
	public UILabel	m_pUILabelAdStimeCapsuleTime;		//시간 캡슐 광고
	public UILabel	m_pUILabelAdXpCapsuleTime;			//경험치 캡슐 광고
	public UILabel	m_pUILabelAdCoinCapsuleTime;		//코인 캡슐 광고
	public UILabel	m_pUILabelAdMcoinTime;				//엠코인 광고

	//--------------------------------------[[--[) METHOD (](--]]]-------------------------------------
	public void SetFreeCoinTime()
	{
		SetTimeLabel(m_pUILabelFreeCoinTime, SingleTon.MyChar.m_wFreeCoinTime);
	}

	public void SetAdCoinTime()
	{
		SetTimeLabel(m_pUILabelAdCoinTime, SingleTon.MyChar.m_wAdCoinTime);
	}

	public void SetAdNeedleTime()
	{
		SetTimeLabel(m_pUILabelAdNeedleTime, SingleTon.MyChar.m_wAdNeedleTime);
	}

	public void SetAdFeedTime()
	{
		SetTimeLabel(m_pUILabelAdFeedTime, SingleTon.MyChar.m_wAdFeedTime);
	}

	public void SetAdStimeCapsuleTime()
	{
		SetTimeLabel(m_pUILabelAdStimeCapsuleTime, SingleTon.MyChar.m_wAdStimeCapsuleTime);
	}

	public void SetAdXpCapsuleTime()
	{
		SetTimeLabel(m_pUILabelAdXpCapsuleTime, SingleTon.MyChar.m_wAdXpCapsuleTime);
	}

	public void SetAdCoinCapsuleTime()
	{
		SetTimeLabel(m_pUILabelAdCoinCapsuleTime, SingleTon.MyChar.m_wAdCoinCapsuleTime);
	}

	public void SetAdMcoinTime()
	{
		SetTimeLabel(m_pUILabelAdMcoinTime, SingleTon.MyChar.m_wAdMcoinTime);
	}

	/// <summary>
	/// The shop's notice, shown with the shared global popup.
	/// </summary>
	public void OnGlobalPopup(string szMessage, bool flagMoney, int nMoney, bool isFood)
	{
		uiBasePopup(szMessage, flagMoney, nMoney, isFood);
	}

	/// <summary>
	/// Seconds left as minutes:seconds, e.g. 65 shows "1:05". The label is shown only while the
	/// offer is cooling down.
	/// </summary>
	void SetTimeLabel(UILabel pLabel, uint nTime)
	{
		if (pLabel == null)
		{
			return;
		}

		pLabel.gameObject.SetActive(nTime > 0);
		pLabel.text = (nTime / 60) + ":" + (nTime % 60).ToString("00");
	}
}
