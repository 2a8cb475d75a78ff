using System.Collections.Generic;
using System;
using UnityEngine;

/*
*********************************************************************************************************
*	함 수 명 : UITemplateMgr
*	함수설명 : UI 텍스트 테이블 관리자 (Data/UI)
*********************************************************************************************************
*/
public class UITemplateMgr : TemplateMgr<UITemplate>
{
	//--------------------------------------[[--[) METHOD (](--]]]-------------------------------------
	protected override UITemplate CreateTemplate(string[] listField)
	{
		return new UITemplate(listField);
	}

	//정보값 얻기 (null when no row has the id)
	public UITemplate GetTemplate(ushort wRefID)
	{
		List<UITemplate> pTemplate = GetTList();

		for (int i = 0; i < pTemplate.Count; ++i)
		{
			if (pTemplate[i].m_wRefID == wRefID)
			{
				return pTemplate[i];
			}
		}

		return null;
	}

	/// <summary>
	/// Returns "Empty" for an unknown id; wLanguage must be below 16.
	/// </summary>
	public string GetTemplate(ushort wRefID, ushort wLanguage)
	{
		UITemplate pTemplate = GetTemplate(wRefID);

		if (pTemplate == null)
		{
			return "Empty";
		}

		return pTemplate.m_szDesc[wLanguage];
	}
}
