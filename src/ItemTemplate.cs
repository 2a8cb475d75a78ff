using System;
using UnityEngine;

/*
*********************************************************************************************************
*	함 수 명 : ItemTemplate
*	함수설명 : 아이템 테이블. Ids: rods 1000.., reels 2000.., lures 3000.., lines 4000.. (x000 is the
*	           starting gear), boats 5000.., treasures 6001.. (600N is eTreasure N - 1).
*********************************************************************************************************
*/
public class ItemTemplate
{
	//--------------------------------[[--[) IMPLEMENTATION (](--]]]---------------------------------
	//참조 ID
	public ushort		m_wRefID;
	//종류 (1 낚싯대, 2 릴, 3 루어, 4 낚싯줄, 5 배, 6 보물)
	public byte			m_bType;
	//이름
	public string		m_szName;
	//능력치: [0] 공격력 (낚싯대), [1] 릴 속도 (릴), [2] 스트라이크 데미지 (루어),
	//        [3] 낚싯줄 길이 m (낚싯줄)
	public ushort[]		m_wData;
	//텍스처 (Resources/Item/Texture/ 아래)
	public string		m_szItemTexturePath;
	//아이콘 (Resources/Item_Model/03_Treasure/ 아래)
	public string		m_szItemIconPath;

	//--------------------------------------[[--[) METHOD (](--]]]-------------------------------------
	public ItemTemplate()
	{
	}

	public ItemTemplate( string[] listValue )
	{
		SetUp( listValue );
	}

	//정보값 적용
	public void SetUp( string[] listValue )
	{
		ushort p = 0;

		m_wRefID         = System.Convert.ToUInt16( listValue[p++] );
		m_bType          = System.Convert.ToByte( listValue[p++] );
		m_szName         = listValue[p++];

		m_wData = new ushort[4];

		for (ushort i = 0; i < m_wData.Length; ++i)
		{
			m_wData[i] = System.Convert.ToUInt16( listValue[p++] );
		}

		m_szItemTexturePath = listValue[p++];
		m_szItemIconPath    = listValue[p++];
	}
}
