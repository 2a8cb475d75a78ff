// Stand-in for the maker's cross-promotion SDK ("more games"): there are no promoted games here,
// so the more-games view is never ready and the icon list comes back empty (no icon, no image
// file, no game installed).
using UnityEngine;

public class MoreManager
{
	public enum MOBI_EXIST
	{
		_not_exist,
		_exist,
	}

	public struct IconInfo
	{
		public string strPackage;
		public string strImgfile;
		public MOBI_EXIST nExist;
	}

	public class MoreEtcImgInfo
	{
		public string strBackgroundfile = string.Empty;
		public string strBtnbackfile = string.Empty;
		public string strGotitfile = string.Empty;
		public string strXbtnfile = string.Empty;
		public string strMorebtnfile = string.Empty;
		public string strStartbtnfile = string.Empty;
	}

	private static MoreManager s_pInstance;

	public static MoreManager Instance
	{
		get
		{
			if (s_pInstance == null)
				s_pInstance = new MoreManager();
			return s_pInstance;
		}
	}

	// Layout of the view: 0 for a landscape screen, 1 for a portrait one.
	public char m_cScreen;

	private MoreManager()
	{
		m_cScreen = Screen.width > Screen.height ? (char)0 : (char)1;
	}

	public bool isMoreViewOk()
	{
		return false;
	}

	public void getIconlist(ref IconInfo[] icons, ref MoreEtcImgInfo etc)
	{
		for (int i = 0; i < icons.Length; ++i)
		{
			icons[i].strPackage = string.Empty;
			icons[i].strImgfile = string.Empty;
			icons[i].nExist = MOBI_EXIST._not_exist;
		}
		etc = new MoreEtcImgInfo();
	}
}
