using System.Collections.Generic;
using System;
using UnityEngine;

/*
*********************************************************************************************************
*	함 수 명 : AquaSlotTemplateMgr
*	함수설명 : 수족관 슬롯 관리자. The kept fish, the fish food, the aquarium buffs and the feed-button
*	           cool-down are player data: OnDataSave writes them to PlayerPrefs and OnDataLoad reads
*	           them back.
*********************************************************************************************************
*/
public class AquaSlotTemplateMgr : MUIBase<AquaSlotTemplate>
{
	//--------------------------------[[--[) IMPLEMENTATION (](--]]]---------------------------------
	//전체 슬롯 수 (두 수족관이 함께 쓴다)
	public const int MAX_SLOT = 20;

	//물고기 먹이
	public int			m_FishFood;
	//수족관 버프 (eSpecialBuff 순서, [3] = 낚싯줄 길이)
	public int[]		m_AquaBuff;
	//수족관이 가득 찼음 (낚시 화면의 Full 표시)
	public bool			m_FishingSceneFullMark;

	private ushort		m_wFeedBtnCoolTime;			//먹이 버튼 남은 쿨타임 (초)
	private string		m_szFeedBtnCoolTimeDate;	//먹이 준 시간 (DateTime 문자열)
	private bool		m_flagDataLoad;				//데이터 로딩 유무

	//------------------------------------[[--[) GET/SET (](--]]]-------------------------------------
	public AquaSlotTemplateMgr()
	{
		m_FishFood = 0;
		m_AquaBuff = new int[(int)eSpecialBuff.Max];
		m_FishingSceneFullMark = false;
		m_wFeedBtnCoolTime = 0;
		// A date long past, so a player who never fed has no cool-down left.
		m_szFeedBtnCoolTimeDate = new DateTime(2000, 1, 1).ToString();
		m_flagDataLoad = false;
	}

	public ushort FeedBtnCoolTime
	{
		get { return m_wFeedBtnCoolTime; }
		set { m_wFeedBtnCoolTime = value; }
	}

	public string FeedBtnCoolTimeDate
	{
		get { return m_szFeedBtnCoolTimeDate; }
		set { m_szFeedBtnCoolTimeDate = value; }
	}

	//--------------------------------------[[--[) METHOD (](--]]]-------------------------------------
	/// <summary>
	/// Reads the saved aquarium once; later calls do nothing until RemoveAll.
	/// </summary>
	public void OnDataLoad()
	{
		if (m_flagDataLoad)
		{
			return;
		}

		Clear();

		for (int i = 0; i < MAX_SLOT; ++i)
		{
			string szData = PlayerPrefs.GetString("AquaSlot_" + i, string.Empty);

			if (szData != string.Empty)
			{
				AquaSlotTemplate pData = new AquaSlotTemplate();
				pData.SetUpSaveString(szData);
				AddTItem(pData);
			}
		}

		m_FishFood = PlayerPrefs.GetInt("AquaFishFood", 0);

		for (int i = 0; i < m_AquaBuff.Length; ++i)
		{
			m_AquaBuff[i] = PlayerPrefs.GetInt("AquaBuff_" + i, 0);
		}

		m_wFeedBtnCoolTime = (ushort)PlayerPrefs.GetInt("AquaFeedBtnCoolTime", 0);
		m_szFeedBtnCoolTimeDate = PlayerPrefs.GetString("AquaFeedBtnCoolTimeDate", m_szFeedBtnCoolTimeDate);

		m_FishingSceneFullMark = (SelectEmptySlot() == -1);

		//로딩 완료
		m_flagDataLoad = true;
	}

	//슬롯 데이터 저장 (every slot, empty ones as "")
	public void OnDataSave()
	{
		for (int i = 0; i < MAX_SLOT; ++i)
		{
			AquaSlotTemplate pData = GetSlot(i);

			PlayerPrefs.SetString("AquaSlot_" + i, (pData != null) ? pData.ToSaveString() : string.Empty);
		}

		PlayerPrefs.SetInt("AquaFishFood", m_FishFood);

		for (int i = 0; i < m_AquaBuff.Length; ++i)
		{
			PlayerPrefs.SetInt("AquaBuff_" + i, m_AquaBuff[i]);
		}

		PlayerPrefs.SetInt("AquaFeedBtnCoolTime", m_wFeedBtnCoolTime);
		PlayerPrefs.SetString("AquaFeedBtnCoolTimeDate", m_szFeedBtnCoolTimeDate);

		PlayerPrefs.Save();
	}

	//수족관 종류별 물고기 (eAquaSlotType 값)
	public List<AquaSlotTemplate> GetAquaList(int nSlotType)
	{
		List<AquaSlotTemplate> pList = new List<AquaSlotTemplate>();
		List<AquaSlotTemplate> pTemplate = GetTList();

		for (int i = 0; i < pTemplate.Count; ++i)
		{
			if ((int)pTemplate[i].SlotType == nSlotType)
			{
				pList.Add(pTemplate[i]);
			}
		}

		return pList;
	}

	//슬롯 번호로 얻기 (null = 빈 슬롯)
	public AquaSlotTemplate GetSlot(int nSlot)
	{
		List<AquaSlotTemplate> pTemplate = GetTList();

		for (int i = 0; i < pTemplate.Count; ++i)
		{
			if (pTemplate[i].m_nSlot == nSlot)
			{
				return pTemplate[i];
			}
		}

		return null;
	}

	//물고기 넣기 (the slot comes from SelectEmptySlot)
	public void AddTemplate(AquaSlotTemplate pData)
	{
		AddTItem(pData);

		m_FishingSceneFullMark = (SelectEmptySlot() == -1);
	}

	//빈 슬롯 번호, 가득 찼으면 -1
	public int SelectEmptySlot()
	{
		for (int i = 0; i < MAX_SLOT; ++i)
		{
			if (GetSlot(i) == null)
			{
				return i;
			}
		}

		return -1;
	}

	//다 자란 물고기가 있는지
	public bool ChackMaxMark()
	{
		List<AquaSlotTemplate> pTemplate = GetTList();

		for (int i = 0; i < pTemplate.Count; ++i)
		{
			if (pTemplate[i].m_MaxMark)
			{
				return true;
			}
		}

		return false;
	}

	//메모리 반환 (the next OnDataLoad reads the saved data again)
	public void RemoveAll()
	{
		Clear();
		m_flagDataLoad = false;
	}
}
