using UnityEngine;

/*
*********************************************************************************************************
*	함 수 명 : SingleTon
*	함수설명 : 플레이어 정보 보관 (the one MyObject every screen shares)
*********************************************************************************************************
*/
public static class SingleTon
{
	//--------------------------------[[--[) IMPLEMENTATION (](--]]]---------------------------------
	private static MyObject		m_pMyChar = null;			//플레이어 정보

	//------------------------------------[[--[) GET/SET (](--]]]-------------------------------------
	// Made on first use. Its saved values are read by MyObject.Init, which UIBase.Awake calls on
	// every screen.
	public static MyObject MyChar
	{
		get
		{
			if (m_pMyChar == null)
			{
				m_pMyChar = new MyObject();
			}

			return m_pMyChar;
		}
	}
}
