using System;
using UnityEngine;

/*
*********************************************************************************************************
*	함 수 명 : AquaSlotTemplate
*	함수설명 : 수족관 슬롯 (a kept fish; player data saved by AquaSlotTemplateMgr.OnDataSave)
*********************************************************************************************************
*/
public class AquaSlotTemplate
{
	//--------------------------------[[--[) IMPLEMENTATION (](--]]]---------------------------------
	//슬롯 번호
	public int			m_nSlot;
	//스페셜 물고기 유무 (스페셜 수족관)
	public bool			m_isSpecial;
	//물고기 ID
	public ushort		m_wFishID;
	//희귀도
	public byte			m_bRarity;
	//길이
	public float		m_fLength;
	//잡은 맵 ID
	public ushort		m_wMapID;
	//잡은 날짜 (yyyy/MM/dd, 표시용)
	public string		m_szDate;
	//잡은 시간 (서버 시간, DateTime 문자열)
	public string		m_CatchTime;
	//판매 코인
	public int			m_nCoin;
	//남은 성장 시간 (초, 0 = 다 자람)
	public uint			m_GrowTime;
	//다 자람 표시
	public bool			m_MaxMark;

	//------------------------------------[[--[) GET/SET (](--]]]-------------------------------------
	public uint GrowTime
	{
		get { return m_GrowTime; }
	}

	//수족관 종류
	public eAquaSlotType SlotType
	{
		get { return m_isSpecial ? eAquaSlotType.Special : eAquaSlotType.Normal; }
	}

	//--------------------------------------[[--[) METHOD (](--]]]-------------------------------------
	public AquaSlotTemplate()
	{
	}

	/// <summary>
	/// A new fish starts with its tank's whole growth time left (AquaTemplate id = tank + 1).
	/// </summary>
	public void SetUp(int nSlot, bool isSpecial, ushort wFishID, byte bRarity, float fLength, ushort wMapID, string szDate, string szCatchTime, int nCoin)
	{
		m_nSlot = nSlot;
		m_isSpecial = isSpecial;
		m_wFishID = wFishID;
		m_bRarity = bRarity;
		m_fLength = fLength;
		m_wMapID = wMapID;
		m_szDate = szDate;
		m_CatchTime = szCatchTime;
		m_nCoin = nCoin;

		m_GrowTime = GlobalData.g_AquaTemplateMgr.GetTemplate((ushort)((int)SlotType + 1)).m_wGrothTime;
		m_MaxMark = false;
	}

	//저장 문자열 ('|' 구분)
	public string ToSaveString()
	{
		return m_nSlot + "|" + (m_isSpecial ? 1 : 0) + "|" + m_wFishID + "|" + m_bRarity + "|"
			+ m_fLength.ToString(System.Globalization.CultureInfo.InvariantCulture) + "|" + m_wMapID + "|"
			+ m_szDate + "|" + m_CatchTime + "|" + m_nCoin + "|" + m_GrowTime + "|" + (m_MaxMark ? 1 : 0);
	}

	//저장 문자열에서 복원
	public void SetUpSaveString(string szData)
	{
		string[] listField = szData.Split('|');
		int p = 0;

		m_nSlot = System.Convert.ToInt32(listField[p++]);
		m_isSpecial = listField[p++] == "1";
		m_wFishID = System.Convert.ToUInt16(listField[p++]);
		m_bRarity = System.Convert.ToByte(listField[p++]);
		m_fLength = System.Convert.ToSingle(listField[p++], System.Globalization.CultureInfo.InvariantCulture);
		m_wMapID = System.Convert.ToUInt16(listField[p++]);
		m_szDate = listField[p++];
		m_CatchTime = listField[p++];
		m_nCoin = System.Convert.ToInt32(listField[p++]);
		m_GrowTime = System.Convert.ToUInt32(listField[p++]);
		m_MaxMark = listField[p++] == "1";
	}
}
