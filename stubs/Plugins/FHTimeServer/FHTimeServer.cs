// Stand-in for the maker's time-server SDK: the time server is the machine's clock, so server
// time is always at hand. FHDeltatime is the last frame's real time in sixtieths of a second
// (60 a second), refreshed by GetDeltaTime() each frame.
using System;
using UnityEngine;

public static class FHTimeServer
{
	public static DateTime m_TimeServerDateTime = DateTime.Now;
	// 1 once server time has been had.
	public static int m_isGetTimeServer = 1;
	public static float FHDeltatime = 0f;

	public static DateTime GetTimeServer()
	{
		m_isGetTimeServer = 1;
		return DateTime.Now;
	}

	public static float GetDeltaTime()
	{
		FHDeltatime = Time.unscaledDeltaTime * 60f;
		return FHDeltatime;
	}

	/// <summary>
	/// Time from the given moment to now; negative while that moment is still ahead.
	/// </summary>
	public static TimeSpan GetDeltaTime(DateTime end)
	{
		return DateTime.Now - end;
	}
}
