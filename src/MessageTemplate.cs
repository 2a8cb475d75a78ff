/*
 * Holds one message table row: an ID, a type and sixteen text columns.
 */
using System;
using UnityEngine;

/*
*********************************************************************************************************
*	함 수 명 : MessageTemplate
*	함수설명 : 메세지 테이블
*********************************************************************************************************
*/
public class MessageTemplate
{
	//--------------------------------[[--[) IMPLEMENTATION (](--]]]---------------------------------
	//참조 ID
	public ushort	m_wRefID;	
	//타입
	public ushort	m_wType;
	//메세지 버튼 텍스트       
	public string []	m_szDesc;
	
	//--------------------------------------[[--[) METHOD (](--]]]-------------------------------------
	public MessageTemplate()
	{
	}

	public MessageTemplate( string[] listValue )
	{
		SetUp( listValue );
	}

	//정보값 적용
	public void SetUp( string[] listValue )
	{
		ushort p = 0;

		// Both numbers must parse to a value from 0 to 65535, or Convert throws.
		m_wRefID         = System.Convert.ToUInt16( listValue[p++] );
		m_wType          = System.Convert.ToUInt16( listValue[p++] );

		// The array always has sixteen slots, filled from the fields after ID and type. A row
		// therefore needs at least 18 fields or IndexOutOfRangeException is thrown, and extra
		// fields are ignored.
		m_szDesc = new string[16];

		for (ushort i = 0; i < m_szDesc.Length; ++i)
		{
			m_szDesc[i] = listValue[p++];
		}	
	}
}
