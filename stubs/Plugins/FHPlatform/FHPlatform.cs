// Stand-in for the maker's platform SDK: sign-in, cloud save, analytics, achievements and
// leaderboards. Nobody signs in here: a login attempt ends unauthenticated (isNowLogin tells the
// game it has ended), cloud saves and loads end failed through the flags the game polls
// (mCloudSave/mCloudLoad say which operation ended, mCloudFail that it failed), progress reports
// answer false, and the rest is logged.
using System;
using UnityEngine;

public class FHPlatform : Singleton<FHPlatform>
{
	/// <summary>
	/// The signed-in player's saved progress.
	/// </summary>
	public class Progress
	{
		public void SaveToDisk()
		{
			Debug.Log("FHPlatform: progress saved to disk");
		}
	}

	public bool isNowLogin = false;
	public bool mCloudLoad = false;
	public bool mCloudSave = false;
	public bool mCloudFail = false;
	public Progress mProgress = new Progress();

	private bool m_flagAuthenticated = false;

	public bool Authenticated
	{
		get { return m_flagAuthenticated; }
	}

	public void Init()
	{
		Debug.Log("FHPlatform: Init");
	}

	public void Login()
	{
		Debug.Log("FHPlatform: Login - no account signs in here");
		m_flagAuthenticated = false;
		isNowLogin = true;
	}

	public void SignOut()
	{
		Debug.Log("FHPlatform: SignOut");
		m_flagAuthenticated = false;
	}

	public void AutoSave()
	{
		Debug.Log("FHPlatform: cloud save failed (not signed in)");
		mCloudSave = true;
		mCloudFail = true;
	}

	public void AutoLoad()
	{
		Debug.Log("FHPlatform: cloud load failed (not signed in)");
		mCloudLoad = true;
		mCloudFail = true;
	}

	public void AnalyticsLogScreen(string szScreen)
	{
		Debug.Log("FHPlatform: analytics screen " + szScreen);
	}

	public void ReportProgress(string szID, double dPercent, Action<bool> callback)
	{
		Debug.Log("FHPlatform: achievement " + szID + " " + dPercent + "% not reported (not signed in)");
		if (callback != null)
			callback(false);
	}

	public void ShowLeaderboard()
	{
		Debug.Log("FHPlatform: ShowLeaderboard (not signed in)");
	}

	public void ShowAchievements()
	{
		Debug.Log("FHPlatform: ShowAchievements (not signed in)");
	}
}
