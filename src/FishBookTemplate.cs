using System;
using UnityEngine;

/*
*********************************************************************************************************
*	함 수 명 : FishBookTemplate
*	함수설명 : 도감 테이블 (one page per map: its first fish id and how many fish it lists)
*********************************************************************************************************
*/
public class FishBookTemplate
{
	//--------------------------------[[--[) IMPLEMENTATION (](--]]]---------------------------------
	//페이지 ID
	public ushort		m_wPageID;
	//맵 ID
	public ushort		m_wMapID;
	//첫 물고기 ID
	public ushort		m_wStartFishID;
	//물고기 수
	public ushort		m_wFishCount;

	//--------------------------------------[[--[) METHOD (](--]]]-------------------------------------
	public FishBookTemplate()
	{
	}

	public FishBookTemplate( string[] listValue )
	{
		SetUp( listValue );
	}

	//정보값 적용
	public void SetUp( string[] listValue )
	{
		ushort p = 0;

		m_wPageID        = System.Convert.ToUInt16( listValue[p++] );
		m_wMapID         = System.Convert.ToUInt16( listValue[p++] );
		m_wStartFishID   = System.Convert.ToUInt16( listValue[p++] );
		m_wFishCount     = System.Convert.ToUInt16( listValue[p++] );
	}
}
