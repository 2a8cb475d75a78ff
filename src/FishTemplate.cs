using System;
using UnityEngine;

/*
*********************************************************************************************************
*	함 수 명 : FishTemplate
*	함수설명 : 물고기 테이블. Map m has fish (m - 1) * 11 + 1 .. m * 11; the 11th is the map's boss,
*	           the challenge fish.
*********************************************************************************************************
*/
public class FishTemplate
{
	//--------------------------------[[--[) IMPLEMENTATION (](--]]]---------------------------------
	//물고기 ID
	public ushort		m_wFishID;
	//서식 맵 ID
	public ushort		m_wMapID;
	//희귀도 (1 ~ 5)
	public byte			m_bRarity;
	//기본 길이 (1/100 cm)
	public float		m_fLength;
	//판매 코인
	public int			m_nCoin;
	//경험치
	public int			m_nExp;
	//리소스 (Resources/Fish/ 아래 프리팹 이름, 메시 자식 이름)
	public string		m_szResourcePath;
	//이름 (언어 번호로 참조)
	public string[]		m_szName;

	//--------------------------------------[[--[) METHOD (](--]]]-------------------------------------
	public FishTemplate()
	{
	}

	public FishTemplate( string[] listValue )
	{
		SetUp( listValue );
	}

	//정보값 적용
	public void SetUp( string[] listValue )
	{
		ushort p = 0;

		m_wFishID        = System.Convert.ToUInt16( listValue[p++] );
		m_wMapID         = System.Convert.ToUInt16( listValue[p++] );
		m_bRarity        = System.Convert.ToByte( listValue[p++] );
		m_fLength        = System.Convert.ToSingle( listValue[p++], System.Globalization.CultureInfo.InvariantCulture );
		m_nCoin          = System.Convert.ToInt32( listValue[p++] );
		m_nExp           = System.Convert.ToInt32( listValue[p++] );
		m_szResourcePath = listValue[p++];

		m_szName = new string[16];

		for (ushort i = 0; i < m_szName.Length; ++i)
		{
			m_szName[i] = listValue[p++];
		}
	}
}
