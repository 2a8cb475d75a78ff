using System;
using UnityEngine;

/*
*********************************************************************************************************
*	함 수 명 : TutorialTextTemplate
*	함수설명 : 튜토리얼 텍스트 테이블 (the guide's lines in the fishing tutorial)
*********************************************************************************************************
*/
public class TutorialTextTemplate
{
	//--------------------------------[[--[) IMPLEMENTATION (](--]]]---------------------------------
	//참조 ID
	public ushort		m_wRefID;
	//텍스트 (언어 번호로 참조)
	public string[]		m_szDesc;

	//--------------------------------------[[--[) METHOD (](--]]]-------------------------------------
	public TutorialTextTemplate()
	{
	}

	public TutorialTextTemplate( string[] listValue )
	{
		SetUp( listValue );
	}

	//정보값 적용
	public void SetUp( string[] listValue )
	{
		ushort p = 0;

		// Columns: ID, then 16 texts indexed by language number.
		m_wRefID         = System.Convert.ToUInt16( listValue[p++] );

		m_szDesc = new string[16];

		for (ushort i = 0; i < m_szDesc.Length; ++i)
		{
			m_szDesc[i] = listValue[p++];
		}
	}
}
