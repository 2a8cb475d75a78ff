using System.Collections.Generic;
using System;
using UnityEngine;

/*
*********************************************************************************************************
*	함 수 명 : ItemTemplateMgr
*	함수설명 : 아이템 테이블 관리자 (Data/Item)
*********************************************************************************************************
*/
public class ItemTemplateMgr : MUIBase<ItemTemplate> 
{
	//--------------------------------[[--[) IMPLEMENTATION (](--]]]---------------------------------
	private string m_szTextResource;			//파일경로+이름
	private bool m_flagDataLoad;			//데이터 로딩 유무

	//------------------------------------[[--[) GET/SET (](--]]]-------------------------------------
	public ItemTemplateMgr()
	{
		//기본 적용
		m_flagDataLoad = false;
	}

	//--------------------------------------[[--[) METHOD (](--]]]-------------------------------------
	public void OnDataLoad(string szTextResource)
	{
		if (m_szTextResource == string.Empty && szTextResource == string.Empty)
		{
			return;
		}

		//현재 이름이 빈 값이라면
		if (m_szTextResource == string.Empty)
		{
			m_szTextResource = szTextResource;
		}

		//이름을 비교한다.
		if (m_szTextResource != szTextResource)
		{
			m_szTextResource = szTextResource;
		}
		else
		{		
			//이미 읽혀진 파일이면
			if (m_flagDataLoad)
			{
				return;
			}
		}

		string szData = GlobalData.ReadFile(szTextResource);

		if (szData != string.Empty)
		{
			//파싱
			string[] listRecord = szData.Split(new string[] { "\n" }, System.StringSplitOptions.RemoveEmptyEntries);

			// Starts at 1 to skip the header row.
			for (ushort i = 1; i < listRecord.Length; ++i)
			{
				string[] listField = listRecord[i].Split('\t');
				// Trims the '\r' left by CRLF line endings.
				listField[listField.Length - 1] = listField[listField.Length - 1].Trim('\r');

				ItemTemplate pData = new ItemTemplate(listField);

				//템플릿에 적용
				AddTItem(pData);
			}
		}

		//로딩 완료
		m_flagDataLoad = true;
	}
	
	//정보값 얻기 (null when no row has the id)
	public ItemTemplate GetTemplate(ushort wRefID)
	{
		List<ItemTemplate> pTemplate = GetTList();

		for (int i = 0; i < pTemplate.Count; ++i)
		{
			if (pTemplate[i].m_wRefID == wRefID)
			{
				return pTemplate[i];
			}
		}

		return null;
	}
}
