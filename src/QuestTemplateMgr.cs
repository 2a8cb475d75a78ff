using System.Collections.Generic;
using System;
using UnityEngine;

/*
*********************************************************************************************************
*	함 수 명 : QuestTemplateMgr
*	함수설명 : 퀘스트 테이블 관리자 (Data/Quest)
*********************************************************************************************************
*/
public class QuestTemplateMgr : TemplateMgr<QuestTemplate>
{
	//--------------------------------------[[--[) METHOD (](--]]]-------------------------------------
	protected override QuestTemplate CreateTemplate(string[] listField)
	{
		return new QuestTemplate(listField);
	}

	//정보값 얻기 (null when no row has the id)
	public QuestTemplate GetTemplate(ushort wQuestID)
	{
		List<QuestTemplate> pTemplate = GetTList();

		for (int i = 0; i < pTemplate.Count; ++i)
		{
			if (pTemplate[i].ID == wQuestID)
			{
				return pTemplate[i];
			}
		}

		return null;
	}
}
