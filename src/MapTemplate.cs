/*
 * Holds one map table row and fills it from split text fields.
 */
using System;
using UnityEngine;

/*
*********************************************************************************************************
*	함 수 명 : MapTemplate
*	함수설명 : 스테이지 테이블
*********************************************************************************************************
*/
public class MapTemplate
{
	//--------------------------------[[--[) IMPLEMENTATION (](--]]]---------------------------------
	//맵 ID
	public ushort	m_wMapID;                
	//이름
	public string	m_szName;                 
    //레벨
    public ushort   m_wLevel;
	//클리어 보상
	public uint     m_dwReward;

	//--------------------------------------[[--[) METHOD (](--]]]-------------------------------------
	public MapTemplate()
	{
	}

	public MapTemplate( string[] listValue )
	{
		SetUp( listValue );
	}

	//정보값 적용
	public void SetUp( string[] listValue )
	{
		// Fields are read in a fixed order: ID, name, level, reward. For example, 3, a name, 20,
		// 500 gives map 3 at level 20 with reward 500. Fewer than four fields throws
		// IndexOutOfRangeException, non-numeric or out-of-range numbers throw from Convert, and
		// extra fields are ignored.
		ushort p = 0;

		m_wMapID         = System.Convert.ToUInt16( listValue[p++] );
		m_szName         = listValue[p++];
        m_wLevel         = System.Convert.ToUInt16( listValue[p++] );
		m_dwReward       = System.Convert.ToUInt32( listValue[p++] );
	}
}
