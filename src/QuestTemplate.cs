using System;
using UnityEngine;

/*
*********************************************************************************************************
*	함 수 명 : QuestTemplate
*	함수설명 : 퀘스트 테이블
*********************************************************************************************************
*/
public class QuestTemplate
{
	//--------------------------------[[--[) IMPLEMENTATION (](--]]]---------------------------------
	//퀘스트 ID
	public ushort		ID;
	//퀘스트 종류 (QuestType)
	public ushort		Type;
	//목표 횟수
	public int			Count;
	//보상 종류 (0 코인, 1 멀티코인, 2 먹이, 3 바늘, 4 XP캡슐, 5 코인캡슐, 6 STK캡슐)
	public int			RewardType;
	//보상 수량
	public int			Amount;
	//완료 후 열리는 퀘스트 ID
	public ushort		OpenQuestID;
	//퀘스트 이름 (언어 번호로 참조)
	public string[]		szName;

	//--------------------------------------[[--[) METHOD (](--]]]-------------------------------------
	public QuestTemplate()
	{
	}

	public QuestTemplate( string[] listValue )
	{
		SetUp( listValue );
	}

	//정보값 적용
	public void SetUp( string[] listValue )
	{
		ushort p = 0;

		ID               = System.Convert.ToUInt16( listValue[p++] );
		Type             = System.Convert.ToUInt16( listValue[p++] );
		Count            = System.Convert.ToInt32( listValue[p++] );
		RewardType       = System.Convert.ToInt32( listValue[p++] );
		Amount           = System.Convert.ToInt32( listValue[p++] );
		OpenQuestID      = System.Convert.ToUInt16( listValue[p++] );

		szName = new string[16];

		for (ushort i = 0; i < szName.Length; ++i)
		{
			szName[i] = listValue[p++];
		}
	}
}
