using System;
using UnityEngine;

/*
*********************************************************************************************************
*	함 수 명 : LevelUpTemplate
*	함수설명 : 레벨업 테이블 (one row per level; the last row is the maximum level)
*********************************************************************************************************
*/
public class LevelUpTemplate
{
	//--------------------------------[[--[) IMPLEMENTATION (](--]]]---------------------------------
	//레벨
	public ushort		m_wLevel;
	//이 레벨에서 다음 레벨까지 필요한 경험치
	public uint			m_dwExp;
	//레벨업 보상 코인
	public uint			m_dwMoney;

	//--------------------------------------[[--[) METHOD (](--]]]-------------------------------------
	public LevelUpTemplate()
	{
	}

	public LevelUpTemplate( string[] listValue )
	{
		SetUp( listValue );
	}

	//정보값 적용
	public void SetUp( string[] listValue )
	{
		ushort p = 0;

		m_wLevel         = System.Convert.ToUInt16( listValue[p++] );
		m_dwExp          = System.Convert.ToUInt32( listValue[p++] );
		m_dwMoney        = System.Convert.ToUInt32( listValue[p++] );
	}
}
