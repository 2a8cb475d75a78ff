using System.Collections.Generic;
using System;
using UnityEngine;

/*
*********************************************************************************************************
*	함 수 명 : LevelUpTemplateMgr
*	함수설명 : 레벨업 테이블 관리자 (Data/LevelUp)
*********************************************************************************************************
*/
public class LevelUpTemplateMgr : TemplateMgr<LevelUpTemplate>
{
	//--------------------------------------[[--[) METHOD (](--]]]-------------------------------------
	protected override LevelUpTemplate CreateTemplate(string[] listField)
	{
		return new LevelUpTemplate(listField);
	}

	//정보값 얻기 (null when no row has the id)
	public LevelUpTemplate GetTemplate(ushort wLevel)
	{
		List<LevelUpTemplate> pTemplate = GetTList();

		for (int i = 0; i < pTemplate.Count; ++i)
		{
			if (pTemplate[i].m_wLevel == wLevel)
			{
				return pTemplate[i];
			}
		}

		return null;
	}
}
