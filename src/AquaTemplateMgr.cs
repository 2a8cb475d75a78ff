using System.Collections.Generic;
using System;
using UnityEngine;

/*
*********************************************************************************************************
*	함 수 명 : AquaTemplateMgr
*	함수설명 : 수족관 테이블 관리자 (Data/Aqua)
*********************************************************************************************************
*/
public class AquaTemplateMgr : TemplateMgr<AquaTemplate>
{
	//--------------------------------------[[--[) METHOD (](--]]]-------------------------------------
	protected override AquaTemplate CreateTemplate(string[] listField)
	{
		return new AquaTemplate(listField);
	}

	//정보값 얻기 (null when no row has the id)
	public AquaTemplate GetTemplate(ushort wAquaID)
	{
		List<AquaTemplate> pTemplate = GetTList();

		for (int i = 0; i < pTemplate.Count; ++i)
		{
			if (pTemplate[i].m_wAquaID == wAquaID)
			{
				return pTemplate[i];
			}
		}

		return null;
	}
}
