using System.Collections.Generic;

/*
*********************************************************************************************************
*	함 수 명 : LocalizationText
*	함수설명 : 고정 문구 (texts the screens show by key, the same in every language)
*********************************************************************************************************
*/
public static class LocalizationText
{
	//--------------------------------[[--[) IMPLEMENTATION (](--]]]---------------------------------
	// "MAX" labels the hook countdown and the exp bar once their cap is reached.
	private static Dictionary<string, string> m_dicText = new Dictionary<string, string>()
	{
		{ "MAX", "MAX" },
	};

	//--------------------------------------[[--[) METHOD (](--]]]-------------------------------------
	// A key not in the table is shown as it is.
	public static string GetLocalizeTextByKey(string szKey)
	{
		string szText;

		if (m_dicText.TryGetValue(szKey, out szText) == true)
		{
			return szText;
		}

		return szKey;
	}
}
