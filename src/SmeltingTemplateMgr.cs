using System.Collections.Generic;
using System;
using UnityEngine;

/*
*********************************************************************************************************
*	함 수 명 : SmeltingTemplateMgr
*	함수설명 : 제련 테이블 관리자 (Data/Smelting)
*********************************************************************************************************
*/
public class SmeltingTemplateMgr : TemplateMgr<SmeltingTemplate>
{
	//--------------------------------------[[--[) METHOD (](--]]]-------------------------------------
	protected override SmeltingTemplate CreateTemplate(string[] listField)
	{
		return new SmeltingTemplate(listField);
	}

	//정보값 얻기 (null when no row has the id)
	public SmeltingTemplate GetTemplate(ushort wRefID)
	{
		List<SmeltingTemplate> pTemplate = GetTList();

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
