using System.Collections.Generic;
using System;
using UnityEngine;

/*
*********************************************************************************************************
*	함 수 명 : FishTemplateMgr
*	함수설명 : 물고기 테이블 관리자 (Data/Fish)
*********************************************************************************************************
*/
public class FishTemplateMgr : TemplateMgr<FishTemplate>
{
	//--------------------------------------[[--[) METHOD (](--]]]-------------------------------------
	protected override FishTemplate CreateTemplate(string[] listField)
	{
		return new FishTemplate(listField);
	}

	//정보값 얻기 (null when no row has the id)
	public FishTemplate GetTemplate(ushort wFishID)
	{
		List<FishTemplate> pTemplate = GetTList();

		for (int i = 0; i < pTemplate.Count; ++i)
		{
			if (pTemplate[i].m_wFishID == wFishID)
			{
				return pTemplate[i];
			}
		}

		return null;
	}
}
