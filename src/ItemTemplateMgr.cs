using System.Collections.Generic;
using System;
using UnityEngine;

/*
*********************************************************************************************************
*	함 수 명 : ItemTemplateMgr
*	함수설명 : 아이템 테이블 관리자 (Data/Item)
*********************************************************************************************************
*/
public class ItemTemplateMgr : TemplateMgr<ItemTemplate>
{
	//--------------------------------------[[--[) METHOD (](--]]]-------------------------------------
	protected override ItemTemplate CreateTemplate(string[] listField)
	{
		return new ItemTemplate(listField);
	}

	//정보값 얻기 (null when no row has the id)
	public ItemTemplate GetTemplate(ushort wRefID)
	{
		List<ItemTemplate> pTemplate = GetTList();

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
