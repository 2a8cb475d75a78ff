// Stand-in for the Unity engine: PlayerPrefs, kept in a plain text file (path from the UNITY_PLAYERPREFS setting, default PlayerPrefs.txt in the working folder).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		// Each value is kept as its kind ('i', 'f' or 's') followed by its text.
		static readonly Dictionary<string, string> s_values = new Dictionary<string, string>();
		static string s_loadedPath;

		static string FilePath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS");
				return string.IsNullOrEmpty(path) ? "PlayerPrefs.txt" : path;
			}
		}

		// Loads on first use, and again whenever the setting names another file.
		static void EnsureLoaded()
		{
			string path = FilePath;
			if (path == s_loadedPath) return;
			s_loadedPath = path;
			s_values.Clear();
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
			{
				int tab = line.IndexOf('\t');
				if (tab < 0) continue;
				s_values[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
			}
		}

		/// <summary>
		/// The file is written only here; Unity also saves PlayerPrefs when the application quits.
		/// </summary>
		public static void Save()
		{
			EnsureLoaded();
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, string> p in s_values)
				sb.Append(Escape(p.Key)).Append('\t').Append(Escape(p.Value)).Append('\n');
			string dir = Path.GetDirectoryName(Path.GetFullPath(s_loadedPath));
			Directory.CreateDirectory(dir);
			File.WriteAllText(s_loadedPath, sb.ToString(), new UTF8Encoding(false));
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

		static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder(s.Length);
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length)
				{
					char n = s[++i];
					sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
				}
				else sb.Append(c);
			}
			return sb.ToString();
		}

		static string Get(string key, char kind)
		{
			EnsureLoaded();
			string v;
			return s_values.TryGetValue(key, out v) && v.Length > 0 && v[0] == kind ? v.Substring(1) : null;
		}

		static void Set(string key, char kind, string text)
		{
			EnsureLoaded();
			s_values[key] = kind + text;
		}

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			string v = Get(key, 'i');
			return v != null ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
		}
		public static void SetInt(string key, int value) { Set(key, 'i', value.ToString(CultureInfo.InvariantCulture)); }

		public static float GetFloat(string key, float defaultValue)
		{
			string v = Get(key, 'f');
			return v != null ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
		}
		public static void SetFloat(string key, float value) { Set(key, 'f', value.ToString("R", CultureInfo.InvariantCulture)); }

		public static string GetString(string key, string defaultValue)
		{
			string v = Get(key, 's');
			return v ?? defaultValue;
		}
		public static void SetString(string key, string value) { Set(key, 's', value ?? ""); }

		public static bool HasKey(string key)
		{
			EnsureLoaded();
			return s_values.ContainsKey(key);
		}

		public static void DeleteAll()
		{
			EnsureLoaded();
			s_values.Clear();
		}
	}
}
