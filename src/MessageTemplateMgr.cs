/*
 * Loads a tab-separated text resource into a list of MessageTemplate rows and looks rows up by
 * reference ID. OnDataLoad reads the file, skips its first line and builds a MessageTemplate from
 * each later line's fields through AddTItem; both GetTemplate overloads then scan GetTList in
 * order and return the first row whose ID matches.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class MessageTemplateMgr : MUIBase<MessageTemplate>
{
	private string			m_szTextResource;
	private bool			m_flagDataLoad;

	public MessageTemplateMgr()
		:
		base()
	{
		m_flagDataLoad			= false;
	}
	
	public void OnDataLoad(string szTextResource)
	{
		if (m_szTextResource == string.Empty && szTextResource == string.Empty)
		{
			return;
		}
		
		if(m_szTextResource == string.Empty)
		{
			m_szTextResource			= szTextResource;
		}
		// A new resource name is stored and loaded; the same name loads again only if no earlier
		// load has finished.
		if(m_szTextResource != szTextResource)
		{
			m_szTextResource			= szTextResource;
		}
		else
		{
			if(m_flagDataLoad)
			{
				return;
			}
		}
		
		
		string			szData			= GlobalData.ReadFile(szTextResource);
		
		if(szData != String.Empty)
		{
			string[]		ppszData		= szData.Split(new string[]{"\n"}, StringSplitOptions.RemoveEmptyEntries);
			
			// Starting at 1 means the first line never becomes a template.
			for(UInt16 i=1;i<ppszData.Length;++i)
			{
				string[]	pszData			= ppszData[i].Split('\t');
				UInt16		wPos			= 0;
				
				
				wPos		= (UInt16)(pszData.Length-1);
				pszData[wPos]				= pszData[wPos].Trim('\r');
				
				if(pszData.Length == 0 )
				{
					continue;
				}
				
				AddTItem(new MessageTemplate(pszData));
			}
		}
		
		m_flagDataLoad				= true;
	}	
	

	public MessageTemplate GetTemplate(UInt16 wRefID)
	{
		List<MessageTemplate> 	_list		= GetTList();
		
		for(int i=0;i<_list.Count;++i)
		{
			if(_list[i].m_wRefID == wRefID)
			{
				return _list[i];
			}
		}
		return null;
	}
	
	public string GetTemplate(UInt16 wRefID, ushort _lang)
	{
		List<MessageTemplate> 	_list		= GetTList();
		
		for(int i=0;i<_list.Count;++i)
		{
			if(_list[i].m_wRefID == wRefID)
			{
				// Returns "Empty" below when no row has the ID.
				return _list[i].m_szDesc[_lang];
			}
		}
		return "Empty";
	}
	
	public void	RemoveAll()
	{
		base.Clear();
	}

}
