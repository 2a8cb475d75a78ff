using System.Collections.Generic;
using System;
using UnityEngine;

/*
*********************************************************************************************************
*	함 수 명 : TutorialTextTemplateMgr
*	함수설명 : 튜토리얼 텍스트 테이블 관리자 (Data/TutorialText)
*********************************************************************************************************
*/
public class TutorialTextTemplateMgr : TemplateMgr<TutorialTextTemplate>
{
	//--------------------------------------[[--[) METHOD (](--]]]-------------------------------------
	protected override TutorialTextTemplate CreateTemplate(string[] listField)
	{
		return new TutorialTextTemplate(listField);
	}

	//정보값 얻기 (null when no row has the id)
	public TutorialTextTemplate GetTemplate(ushort wRefID)
	{
		List<TutorialTextTemplate> pTemplate = GetTList();

		for (int i = 0; i < pTemplate.Count; ++i)
		{
			if (pTemplate[i].m_wRefID == wRefID)
			{
				return pTemplate[i];
			}
		}

		return null;
	}
}
