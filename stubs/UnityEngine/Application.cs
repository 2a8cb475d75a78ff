// Stand-in for the Unity engine: Application (platform, language and network state from settings, paths, log event, OpenURL, Quit) with RuntimePlatform, SystemLanguage and NetworkReachability.
using System;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0,
		OSXPlayer = 1,
		WindowsPlayer = 2,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		XBOX360 = 10,
		PS3 = 9,
		Android = 11,
		LinuxPlayer = 13,
		LinuxEditor = 16,
	}

	public enum SystemLanguage
	{
		Afrikaans = 0,
		Arabic = 1,
		Basque = 2,
		Belarusian = 3,
		Bulgarian = 4,
		Catalan = 5,
		Chinese = 6,
		Czech = 7,
		Danish = 8,
		Dutch = 9,
		English = 10,
		Estonian = 11,
		Faroese = 12,
		Finnish = 13,
		French = 14,
		German = 15,
		Greek = 16,
		Hebrew = 17,
		Hungarian = 18,
		Icelandic = 19,
		Indonesian = 20,
		Italian = 21,
		Japanese = 22,
		Korean = 23,
		Latvian = 24,
		Lithuanian = 25,
		Norwegian = 26,
		Polish = 27,
		Portuguese = 28,
		Romanian = 29,
		Russian = 30,
		SerboCroatian = 31,
		Slovak = 32,
		Slovenian = 33,
		Spanish = 34,
		Swedish = 35,
		Thai = 36,
		Turkish = 37,
		Ukrainian = 38,
		Vietnamese = 39,
		ChineseSimplified = 40,
		ChineseTraditional = 41,
		Unknown = 42,
	}

	public enum NetworkReachability
	{
		NotReachable = 0,
		ReachableViaCarrierDataNetwork = 1,
		ReachableViaLocalAreaNetwork = 2,
	}

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		public static event LogCallback logMessageReceived;

		// True if someone listened; otherwise Debug writes the line to the console.
		internal static bool RaiseLog(string condition, string stackTrace, LogType type)
		{
			LogCallback handler = logMessageReceived;
			if (handler == null) return false;
			handler(condition, stackTrace, type);
			return true;
		}

		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static string unityVersion { get { return "2017.4.40f1"; } }
		public static string identifier { get { return "com.Company.ProductName"; } }

		// From the UNITY_INTERNET_REACHABILITY setting (a NetworkReachability name); a phone on Wi-Fi if unset.
		public static NetworkReachability internetReachability { get { return Setting("UNITY_INTERNET_REACHABILITY", NetworkReachability.ReachableViaLocalAreaNetwork); } }

		// From the UNITY_SYSTEM_LANGUAGE setting (a SystemLanguage name); English if unset.
		public static SystemLanguage systemLanguage { get { return Setting("UNITY_SYSTEM_LANGUAGE", SystemLanguage.English); } }

		static T Setting<T>(string name, T defaultValue) where T : struct
		{
			string s = Environment.GetEnvironmentVariable(name);
			T value;
			return !string.IsNullOrEmpty(s) && Enum.TryParse(s, true, out value) ? value : defaultValue;
		}

		public static int targetFrameRate { get; set; } = -1;

		public static string dataPath { get { return Path.Combine(Directory.GetCurrentDirectory(), "Data"); } }

		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }

		// The player quits at the end of the frame.
		public static void Quit() { Engine.RequestQuit(); }
	}
}
