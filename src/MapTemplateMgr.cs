using System.Collections.Generic;
using System;
using UnityEngine;

/*
*********************************************************************************************************
*	함 수 명 : MapTemplateMgr
*	함수설명 : 스테이지 테이블 관리자
*********************************************************************************************************
*/
public class MapTemplateMgr : MUIBase<MapTemplate> 
{
	//--------------------------------[[--[) IMPLEMENTATION (](--]]]---------------------------------
	private string m_szTextResource;			//파일경로+이름
	private bool m_flagDataLoad;			//데이터 로딩 유무

	//------------------------------------[[--[) GET/SET (](--]]]-------------------------------------
	public MapTemplateMgr()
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

		//파일 이름 설정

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

		// Rows are appended without clearing the list, so loading a second file keeps the first
		// file's entries. RemoveAll empties it.
		string szData = GlobalData.ReadFile(szTextResource);

		if (szData != string.Empty)
		{
			//파싱
			string[] listRecord = szData.Split(new string[] { "\n" }, System.StringSplitOptions.RemoveEmptyEntries);

            // Starts at 1 to skip the header row. Empty lines were already dropped by the split.
            for (ushort i = 1; i < listRecord.Length;++i )
			{
				string[] listField = listRecord[i].Split('\t');
                // Trims the '\r' left by CRLF line endings, which only the last field can carry.
                listField[listField.Length - 1] = listField[listField.Length - 1].Trim('\r');

				if (listField.Length != 0)
				{	
					//템플릿에 적용
					AddTItem(new MapTemplate(listField));
				}
			}
	    }

		//로딩 완료
		m_flagDataLoad = true;
	}
	
	//정보값 얻기
	public MapTemplate GetTemplate(ushort wMapID)
	{
		List<MapTemplate> pTemplate = GetTList();

		for (int i = 0; i < pTemplate.Count; ++i)
		{
			//아이템 번호를 파악한다.
			if (pTemplate[i].m_wMapID == wMapID)
			{
				// This is a linear search. The first match wins on duplicate IDs, and null is
				// returned when none match.
				return pTemplate[i];
			}
		}

		return null;
	}

	//메모리 반환
	public void RemoveAll()
	{
		Clear();
	}
}
