/*
 * Holds the RSUIMgr it is built with; SetUpUI visits every Transform under m_pGameObject, the root
 * included.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIObjectInfo
{
	private RSUIMgr m_pUIMgr;
	public UIObjectInfo(RSUIMgr pUIMgr)
	{
		m_pUIMgr = pUIMgr;
	}
	public void SetUpUI()
	{
		foreach(Transform tf in m_pUIMgr.m_pGameObject.GetComponentsInChildren<Transform>())
		{
		}
	}
}
