// The host: does the engine's part for this build (no Unity here). It answers each scene load by
// creating that scene's start objects, runs frames at a fixed step, and passes on typed commands.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
	public const float FrameStep = 1f / 30f;

	// The scenes this program has: each creates its start objects.
	public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>
	{
		{ "Title", () => new GameObject("TitleLogo").AddComponent<TitleLogo>() },
		{ "Logo", CreateLogo },
		{ "MapSelect", () => new GameObject("MapSelectMain").AddComponent<MapSelectMain>() },
		{ "Treasure_Book", () => new GameObject("TreasureBookMain").AddComponent<TreasureBookMain>() },
		{ "Fishing", () => new GameObject("FightingMain").AddComponent<FightingMain>() },
		{ "Fishing_multi", () => new GameObject("FightingMultiMain").AddComponent<FightingMultiMain>() },
	};

	static string s_lastLog;
	static int s_repeat;

	public static void Main(string[] args)
	{
		string scene = args.Length > 0 ? args[0] : "Title";
		Application.logMessageReceived += OnLog;
		Install();
		SceneManager.LoadScene(scene);
		Engine.Frame(FrameStep);

		var lines = new BlockingCollection<string>();
		var reader = new Thread(() =>
		{
			string line;
			while ((line = Console.In.ReadLine()) != null) lines.Add(line);
			lines.CompleteAdding();
		}) { IsBackground = true };
		reader.Start();

		while (!Engine.HasQuit)
		{
			// Between commands the game keeps running in real time, as on the phone.
			if (lines.TryTake(out string line, (int)(FrameStep * 1000)))
			{
				Command(line);
			}
			else if (lines.IsCompleted)
			{
				break;
			}
			else
			{
				Engine.Frame(FrameStep);
			}
		}
		if (!Engine.HasQuit) Engine.Quit();
		FlushLog();
	}

	// Answers every scene load with that scene's start objects and the empty NGUI frame.
	public static void Install()
	{
		SceneManager.sceneLoaded += (loaded, mode) =>
		{
			if (Scenes.TryGetValue(loaded.name, out Action create))
			{
				CreateFrame();
				create();
			}
			else
			{
				Debug.Log("Scene '" + loaded.name + "' belongs to the larger game, not this build: loaded empty.");
			}
		};
	}

	// LogoMain with its UIScript, a LogoUI, on the same object; the screen wakes before its main.
	static void CreateLogo()
	{
		GameObject logo = new GameObject("LogoMain");
		logo.SetActive(false);
		LogoUI ui = logo.AddComponent<LogoUI>();
		logo.AddComponent<LogoMain>().UIScript = ui;
		logo.SetActive(true);
	}

	// The empty NGUI frame every screen looks for: "UI Root" holding the UI camera, and "MainCamera".
	public static void CreateFrame()
	{
		GameObject root = new GameObject("UI Root");
		GameObject uiCamera = new GameObject("Camera");
		uiCamera.transform.SetParent(root.transform, false);
		uiCamera.AddComponent<Camera>();
		GameObject mainCamera = new GameObject("MainCamera");
		mainCamera.tag = "MainCamera";
		mainCamera.AddComponent<Camera>();
	}

	public static void Command(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		string arg = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0].ToLowerInvariant())
		{
			case "tap":
				Tap(arg);
				Engine.Frame(FrameStep);
				break;
			case "key":
				Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg, true));
				Engine.Frame(FrameStep);
				break;
			case "wait":
				float seconds = float.Parse(arg, CultureInfo.InvariantCulture);
				for (float t = 0f; t < seconds && !Engine.HasQuit; t += FrameStep) Engine.Frame(FrameStep);
				break;
			case "pause":
				Engine.Pause(true);
				Engine.Frame(FrameStep);
				break;
			case "resume":
				Engine.Pause(false);
				Engine.Frame(FrameStep);
				break;
			case "quit":
				Engine.Quit();
				break;
			default:
				Console.WriteLine("commands: tap NAME, key NAME, wait SECONDS, pause, resume, quit");
				break;
		}
	}

	// As the scene's button would: the scene's main object gets OnUIEventResult for the object so named.
	// A button of the scene that is not shown or is disabled sends nothing.
	public static void Tap(string name)
	{
		GameObject target = GameObject.Find(name);
		if (target == null)
		{
			foreach (GameObject go in Resources.FindObjectsOfTypeAll<GameObject>())
				if (IsAt(go.transform, name)) { target = go; break; }
		}
		if (target == null)
		{
			target = new GameObject(name);
		}
		else if (!target.activeInHierarchy)
		{
			Debug.Log("tap " + name + ": not shown, nothing sent.");
			return;
		}
		else if ((target.GetComponent<UIButton>() != null && !target.GetComponent<UIButton>().enabled) || (target.GetComponent<Collider>() != null && !target.GetComponent<Collider>().enabled))
		{
			Debug.Log("tap " + name + ": the button is disabled, nothing sent.");
			return;
		}
		foreach (MonoBehaviour behaviour in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
		{
			if (IsMain(behaviour.GetType()))
			{
				try
				{
					behaviour.GetType().GetMethod("OnUIEventResult", new[] { typeof(GameObject) }).Invoke(behaviour, new object[] { target });
				}
				catch (System.Reflection.TargetInvocationException e)
				{
					// As the engine does for a button's handler: logged, and the frames go on.
					Debug.LogException(e.InnerException);
				}
				return;
			}
		}
		Debug.Log("tap " + name + ": this scene has no main object.");
	}

	// The object's name, or its path "a/b/c" up its parents.
	static bool IsAt(Transform t, string path)
	{
		string[] parts = path.Split('/');
		for (int i = parts.Length - 1; i >= 0; i--, t = t.parent)
			if (t == null || t.name != parts[i]) return false;
		return true;
	}

	static bool IsMain(Type type)
	{
		for (; type != null; type = type.BaseType)
		{
			if (type.Name == "MainBase") return true;
		}
		return false;
	}

	// A log line repeated frame after frame is printed once with a count, as the engine's console does.
	static void OnLog(string condition, string stackTrace, LogType type)
	{
		string text = type == LogType.Exception || type == LogType.Error ? type + ": " + condition : condition;
		if (type == LogType.Exception && stackTrace.Length > 0)
		{
			// Where the game stopped: the innermost frame, as the engine's console shows it.
			string frame = stackTrace.Split('\n')[0].Trim();
			int file = frame.LastIndexOfAny(new[] { '/', '\\' });
			text += " " + (file >= 0 && frame.Contains(" in ") ? frame.Substring(0, frame.IndexOf(" in ")) + " (" + frame.Substring(file + 1) + ")" : frame);
		}
		if (text == s_lastLog)
		{
			s_repeat++;
			return;
		}
		FlushLog();
		s_lastLog = text;
		Console.WriteLine(text);
	}

	static void FlushLog()
	{
		if (s_repeat > 0) Console.WriteLine("  (the line above " + (s_repeat + 1) + " times)");
		s_repeat = 0;
	}
}
