using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The game keeps static state (singletons, instances, the engine's objects), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty engine and a new PlayerPrefs file, with the host's scene table
/// answering scene loads; log lines are collected.
/// </summary>
public abstract class GameTest : IDisposable
{
	static bool s_installed;
	readonly string m_prefsPath = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");
	protected readonly List<string> Logs = new List<string>();

	protected GameTest()
	{
		if (!s_installed)
		{
			Program.Install();
			s_installed = true;
		}
		Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", m_prefsPath);
		Environment.SetEnvironmentVariable("UNITY_INTERNET_REACHABILITY", null);
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		Clean();
		Application.logMessageReceived += OnLog;
	}

	void OnLog(string condition, string stackTrace, LogType type) { Logs.Add(condition); }

	/// <summary>Runs frames of the given length; returns the seconds run.</summary>
	protected static float Run(int frames, float step)
	{
		for (int i = 0; i < frames; i++) Engine.Frame(step);
		return frames * step;
	}

	/// <summary>A touch on the screen (mouse button 0) in one frame.</summary>
	protected static void Touch()
	{
		Engine.PressKey(KeyCode.Mouse0);
		Engine.Frame(Program.FrameStep);
	}

	public virtual void Dispose()
	{
		Application.logMessageReceived -= OnLog;
		Engine.Reset();
		Clean();
		File.Delete(m_prefsPath);
	}

	// The player's data and the statics the screen and its popups keep start and end fresh, as on
	// a new install, so other tests find them untouched.
	static void Clean()
	{
		const BindingFlags Static = BindingFlags.NonPublic | BindingFlags.Static;
		typeof(SingleTon).GetField("m_pMyChar", Static).SetValue(null, null);
		typeof(ShortcutPopup).GetField("last_appear_time", Static).SetValue(null, -360f);
		ShortcutPopup.Instance = null;
		SharePopup.Instance = null;
		NewcomerPackage.Instance = null;
		InfiniteFishHook.Instance = null;
		FightingUI.IsEndOfShiyong = false;
		FHIPA.TestAnswersPaid = false;
		GlobalData.g_SuccessFish = 0;
		GlobalData.ADRetry = GlobalData.ADRetry_complete = GlobalData.ADLureEffect = false;
		// The ad SDK is set up again by the next run's logo.
		GlobalData.isAdInit = GlobalData.isAdRewarded = GlobalData.isCoinAdButtonClick = GlobalData.isAdShopNeedle = false;
		Singleton<FHADs>.Instance.m_AdCombine.onVideoRewarded = null;
		GlobalData.g_OneChancePopup = GlobalData.g_IsOnMenu = false;
		// The platform's login and cloud answers start fresh with the run.
		typeof(Singleton<FHPlatform>).GetField("s_pInstance", Static).SetValue(null, null);
		GlobalData.g_AquaSlotTemplateMgr.RemoveAll();
	}
}
