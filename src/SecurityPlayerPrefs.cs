using UnityEngine;

/*
*********************************************************************************************************
*	함 수 명 : SecurityPlayerPrefs
*	함수설명 : 계정 정보 저장 (plain PlayerPrefs: the platform user and the start-up flags)
*********************************************************************************************************
*/
public static class SecurityPlayerPrefs
{
	//--------------------------------[[--[) IMPLEMENTATION (](--]]]---------------------------------
	private const string KEY_USER_ID = "UserID";				//플랫폼 유저 ID
	private const string KEY_USER_NAME = "UserName";			//플랫폼 유저 이름

	//------------------------------------[[--[) GET/SET (](--]]]-------------------------------------
	// Empty until a signed-in platform user has been stored.
	public static string UserID
	{
		get { return PlayerPrefs.GetString(KEY_USER_ID, string.Empty); }
		set { PlayerPrefs.SetString(KEY_USER_ID, value); }
	}

	public static string UserName
	{
		get { return PlayerPrefs.GetString(KEY_USER_NAME, string.Empty); }
		set { PlayerPrefs.SetString(KEY_USER_NAME, value); }
	}

	//--------------------------------------[[--[) METHOD (](--]]]-------------------------------------
	public static int GetInt(string szKey, int nDefaultValue)
	{
		return PlayerPrefs.GetInt(szKey, nDefaultValue);
	}

	public static void SetInt(string szKey, int nValue)
	{
		PlayerPrefs.SetInt(szKey, nValue);
	}
}
