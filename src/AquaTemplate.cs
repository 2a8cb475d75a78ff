using System;
using UnityEngine;

/*
*********************************************************************************************************
*	함 수 명 : AquaTemplate
*	함수설명 : 수족관 테이블 (one row per tank; id = eAquaSlotType + 1)
*********************************************************************************************************
*/
public class AquaTemplate
{
	//--------------------------------[[--[) IMPLEMENTATION (](--]]]---------------------------------
	//수족관 ID
	public ushort		m_wAquaID;
	//이름
	public string		m_szName;
	//성장 시간 (초)
	public ushort		m_wGrothTime;
	//먹이 버튼 쿨타임 (초)
	public ushort		m_wFeedCoolTime;

	//--------------------------------------[[--[) METHOD (](--]]]-------------------------------------
	public AquaTemplate()
	{
	}

	public AquaTemplate( string[] listValue )
	{
		SetUp( listValue );
	}

	//정보값 적용
	public void SetUp( string[] listValue )
	{
		ushort p = 0;

		m_wAquaID        = System.Convert.ToUInt16( listValue[p++] );
		m_szName         = listValue[p++];
		m_wGrothTime     = System.Convert.ToUInt16( listValue[p++] );
		m_wFeedCoolTime  = System.Convert.ToUInt16( listValue[p++] );
	}
}
