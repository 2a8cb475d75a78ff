using System;
using UnityEngine;

/*
*********************************************************************************************************
*	함 수 명 : SmeltingTemplate
*	함수설명 : 제련 테이블 (the gear item smelted, the item made from it, the cost)
*********************************************************************************************************
*/
public class SmeltingTemplate
{
	//--------------------------------[[--[) IMPLEMENTATION (](--]]]---------------------------------
	//참조 ID
	public ushort		m_wRefID;
	//재료 아이템 ID
	public ushort		m_wNeedItemID;
	//결과 아이템 ID
	public ushort		m_wItemID;
	//비용 (코인)
	public uint			m_dwMoney;

	//--------------------------------------[[--[) METHOD (](--]]]-------------------------------------
	public SmeltingTemplate()
	{
	}

	public SmeltingTemplate( string[] listValue )
	{
		SetUp( listValue );
	}

	//정보값 적용
	public void SetUp( string[] listValue )
	{
		ushort p = 0;

		m_wRefID         = System.Convert.ToUInt16( listValue[p++] );
		m_wNeedItemID    = System.Convert.ToUInt16( listValue[p++] );
		m_wItemID        = System.Convert.ToUInt16( listValue[p++] );
		m_dwMoney        = System.Convert.ToUInt32( listValue[p++] );
	}
}
