using System.Collections.Generic;
using System;
using UnityEngine;

/*
*********************************************************************************************************
*	함 수 명 : TemplateMgr
*	함수설명 : 테이블 관리자 공통 (the loader of the data tables: a tab-separated text, header row
*	           first, one template per row; each manager makes its own template from a row)
*********************************************************************************************************
*/
public abstract class TemplateMgr<T> : MUIBase<T>
{
	//--------------------------------[[--[) IMPLEMENTATION (](--]]]---------------------------------
	private string m_szTextResource;			//파일경로+이름
	private bool m_flagDataLoad;			//데이터 로딩 유무

	//------------------------------------[[--[) GET/SET (](--]]]-------------------------------------
	public TemplateMgr()
	{
		//기본 적용
		m_flagDataLoad = false;
	}

	//한 줄로 템플릿 만들기
	protected abstract T CreateTemplate(string[] listField);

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

				//템플릿에 적용
				AddTItem(CreateTemplate(listField));
			}
		}

		//로딩 완료
		m_flagDataLoad = true;
	}
}
