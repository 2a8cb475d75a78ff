using System.Collections.Generic;
using System;
using UnityEngine;

/*
*********************************************************************************************************
*	함 수 명 : FishBookTemplateMgr
*	함수설명 : 도감 테이블 관리자 (Data/FishBook)
*********************************************************************************************************
*/
public class FishBookTemplateMgr : TemplateMgr<FishBookTemplate>
{
	//--------------------------------------[[--[) METHOD (](--]]]-------------------------------------
	protected override FishBookTemplate CreateTemplate(string[] listField)
	{
		return new FishBookTemplate(listField);
	}

	//정보값 얻기 (null when no row has the id)
	public FishBookTemplate GetTemplate(ushort wPageID)
	{
		List<FishBookTemplate> pTemplate = GetTList();

		for (int i = 0; i < pTemplate.Count; ++i)
		{
			if (pTemplate[i].m_wPageID == wPageID)
			{
				return pTemplate[i];
			}
		}

		return null;
	}
}
