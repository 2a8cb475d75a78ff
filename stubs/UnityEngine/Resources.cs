// Stand-in for the Unity engine: Resources (files under Resources/ beside the program load as TextAssets; anything else is a blank placeholder of the asked type; FindObjectsOfTypeAll finds the scene's objects, inactive ones too).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> s_loaded = new Dictionary<string, Object>();
		static Dictionary<string, string> s_files;

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

		public static Object Load(string path, Type systemTypeInstance)
		{
			string key = path + "|" + systemTypeInstance.FullName;
			Object found;
			if (s_loaded.TryGetValue(key, out found) && found != null) return found;
			found = Make(path, systemTypeInstance);
			s_loaded[key] = found;
			return found;
		}

		// The objects of the scene (and those kept by DontDestroyOnLoad), inactive ones too.
		public static T[] FindObjectsOfTypeAll<T>() where T : Object
		{
			Object[] found = Engine.FindLive(typeof(T), false, true);
			T[] result = new T[found.Length];
			for (int i = 0; i < found.Length; i++) result[i] = (T)found[i];
			return result;
		}

		static Object Make(string path, Type type)
		{
			string name = path.Substring(path.LastIndexOf('/') + 1);
			string file = FindFile(path);
			if (file != null && type.IsAssignableFrom(typeof(TextAsset)))
			{
				TextAsset text = new TextAsset(File.ReadAllText(file), File.ReadAllBytes(file));
				text.name = name;
				return text;
			}
			if (type == typeof(Object) || type == typeof(GameObject))
				return GameObject.CreateAsset(name);
			if (typeof(Component).IsAssignableFrom(type))
				return GameObject.CreateAsset(name).AddComponent(type);
			Object blank = (Object)Activator.CreateInstance(type, true);
			blank.name = name;
			return blank;
		}

		// The file for a resource path: any extension, letter case ignored as the engine does.
		static string FindFile(string path)
		{
			if (s_files == null)
			{
				s_files = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
				string root = Path.Combine(AppContext.BaseDirectory, "Resources");
				if (Directory.Exists(root))
				{
					foreach (string f in Directory.GetFiles(root, "*", SearchOption.AllDirectories))
					{
						string rel = Path.GetRelativePath(root, f).Replace('\\', '/');
						int dot = rel.LastIndexOf('.');
						if (dot > rel.LastIndexOf('/')) rel = rel.Substring(0, dot);
						if (!s_files.ContainsKey(rel)) s_files[rel] = f;
					}
				}
			}
			string file;
			return s_files.TryGetValue(path, out file) ? file : null;
		}

		public static void UnloadAsset(Object assetToUnload)
		{
			foreach (KeyValuePair<string, Object> p in new List<KeyValuePair<string, Object>>(s_loaded))
				if (p.Value == (object)assetToUnload) s_loaded.Remove(p.Key);
		}

		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }

		internal static void Reset()
		{
			s_loaded.Clear();
			s_files = null;
		}
	}

	public class AsyncOperation : YieldInstruction
	{
	}
}
