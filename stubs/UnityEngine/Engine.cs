// Stand-in for the Unity engine: Engine, the player loop that the host and tests drive (frames, pause, quit, reset, keys), and the lifecycle calls by method name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly List<GameObject> s_objects = new List<GameObject>();
		static readonly List<KeyValuePair<Object, float>> s_destroyQueue = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<(Type, string, int), MethodInfo> s_methods = new Dictionary<(Type, string, int), MethodInfo>();
		static bool s_quitRequested;

		public static bool HasQuit { get; private set; }

		// ---- The public entry ----

		/// <summary>Runs one frame of the given length.</summary>
		public static void Frame(float seconds)
		{
			Time.BeginFrame(seconds);
			Input.BeginFrame();

			foreach (Component c in LiveComponents())
			{
				if (c.m_destroyed || !c.m_enabledState || c.m_started || !c.m_gameObject.IsLive) continue;
				c.m_started = true;
				MethodInfo m = FindMethod(c.GetType(), "Start", 0);
				if (m == null) continue;
				IEnumerator routine = Invoke(c, m, null) as IEnumerator;
				if (routine != null && c is MonoBehaviour) Coroutines.Start((MonoBehaviour)c, routine, null);
			}
			while (Time.BeginFixedStep())
				RunAll("FixedUpdate");
			Time.EndFixedStep();
			RunAll("Update");
			Invokes.Run();
			Coroutines.RunFrame();
			RunAll("LateUpdate");
			Coroutines.RunEndOfFrame();

			RunDestroyQueue();
			UnityEngine.SceneManagement.SceneManager.RunPendingLoad();
			if (s_quitRequested)
			{
				s_quitRequested = false;
				Quit();
			}
			Input.EndFrame();
		}

		/// <summary>Sends OnApplicationPause(paused) to every behaviour.</summary>
		public static void Pause(bool paused)
		{
			foreach (Component c in LiveComponents())
			{
				MethodInfo m = FindMethod(c.GetType(), "OnApplicationPause", 1);
				if (m != null && !c.m_destroyed) Invoke(c, m, new object[] { paused });
			}
		}

		/// <summary>Sends OnApplicationQuit to every behaviour and saves PlayerPrefs.</summary>
		public static void Quit()
		{
			foreach (Component c in LiveComponents())
				if (!c.m_destroyed) Call(c, "OnApplicationQuit");
			PlayerPrefs.Save();
			HasQuit = true;
		}

		/// <summary>Destroys every object at once and resets time, random numbers, scene and pending work (sceneLoaded subscribers stay).</summary>
		public static void Reset()
		{
			foreach (GameObject go in s_objects.ToArray())
				if (!go.m_destroyed && go.transform.m_parent == null) DestroyNow(go);
			s_objects.Clear();
			s_destroyQueue.Clear();
			Coroutines.Clear();
			Invokes.Clear();
			Time.Reset();
			Random.Reset();
			Input.Reset();
			UnityEngine.SceneManagement.SceneManager.Reset();
			Resources.Reset();
			s_quitRequested = false;
			HasQuit = false;
		}

		/// <summary>Makes Input.GetKeyDown/GetKey/GetKeyUp answer true for the key in the next frame.</summary>
		public static void PressKey(KeyCode key) { Input.Press(key); }

		// ---- Objects ----

		internal static void Register(GameObject go) { s_objects.Add(go); }

		internal static void RequestQuit() { s_quitRequested = true; }

		internal static GameObject[] LiveObjects()
		{
			return s_objects.FindAll(go => go.IsLive).ToArray();
		}

		static List<Component> LiveComponents()
		{
			List<Component> list = new List<Component>();
			foreach (GameObject go in s_objects.ToArray())
				if (go.IsLive) list.AddRange(go.m_components);
			return list;
		}

		static void RunAll(string method)
		{
			foreach (Component c in LiveComponents())
				if (c.m_started && c.m_enabledState && !c.m_destroyed) Call(c, method);
		}

		internal static Object[] FindLive(Type type, bool firstOnly, bool includeInactive = false)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in includeInactive ? s_objects.FindAll(go => !go.m_destroyed).ToArray() : LiveObjects())
			{
				if (type.IsInstanceOfType(go)) found.Add(go);
				else foreach (Component c in go.m_components)
					if (!c.m_destroyed && type.IsInstanceOfType(c)) found.Add(c);
				if (firstOnly && found.Count > 0) break;
			}
			return found.ToArray();
		}

		// GameObject.Find: a name, or a path "a/b/c" (a leading '/' means from a root).
		internal static GameObject FindByPath(string path)
		{
			bool rooted = path.StartsWith("/");
			string[] parts = path.Trim('/').Split('/');
			foreach (GameObject go in LiveObjects())
			{
				if (go.name != parts[parts.Length - 1]) continue;
				Transform t = go.transform;
				bool ok = true;
				for (int i = parts.Length - 2; i >= 0 && ok; i--)
				{
					t = t.m_parent;
					ok = t != null && t.name == parts[i];
				}
				if (ok && (!rooted || t.m_parent == null)) return go;
			}
			return null;
		}

		// ---- Lifecycle ----

		// Brings one component in line with its object's state: Awake once live, then OnEnable/OnDisable.
		internal static void Sync(Component c)
		{
			if (c.m_destroyed) return;
			GameObject go = c.m_gameObject;
			if (go.IsLive && !c.m_awoken)
			{
				c.m_awoken = true;
				Call(c, "Awake");
			}
			bool want = !c.m_destroyed && go.IsLive && (!(c is Behaviour) || ((Behaviour)c).m_enabled);
			if (want && !c.m_enabledState)
			{
				c.m_enabledState = true;
				Call(c, "OnEnable");
			}
			else if (!want && c.m_enabledState)
			{
				c.m_enabledState = false;
				Call(c, "OnDisable");
			}
			if (!go.IsLive && c is MonoBehaviour) Coroutines.Stop((MonoBehaviour)c, co => true);
		}

		// Syncs every component of an object and its children (after SetActive, SetParent, Instantiate).
		internal static void Refresh(GameObject go)
		{
			foreach (Component c in go.m_components.ToArray()) Sync(c);
			foreach (Transform child in go.transform.m_children.ToArray()) Refresh(child.gameObject);
		}

		internal static void QueueDestroy(Object obj, float delay)
		{
			s_destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		static void RunDestroyQueue()
		{
			for (int round = 0; round < 100; round++)
			{
				List<Object> due = new List<Object>();
				s_destroyQueue.RemoveAll(p =>
				{
					if (p.Value > Time.time) return false;
					due.Add(p.Key);
					return true;
				});
				if (due.Count == 0) return;
				foreach (Object o in due) DestroyNow(o);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.m_destroyed) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				go.transform.Detach();
				DestroyTree(go);
				return;
			}
			if (obj is Transform)
			{
				Debug.LogError("Destroying the transform component is not allowed.");
				return;
			}
			Component c = obj as Component;
			if (c != null)
			{
				TearDown(c);
				c.m_gameObject.m_components.Remove(c);
				return;
			}
			obj.m_destroyed = true;
		}

		static void DestroyTree(GameObject go)
		{
			foreach (Component c in go.m_components.ToArray()) TearDown(c);
			foreach (Transform child in go.transform.m_children.ToArray()) DestroyTree(child.gameObject);
			go.m_destroyed = true;
			s_objects.Remove(go);
		}

		static void TearDown(Component c)
		{
			if (c.m_destroyed) return;
			if (c.m_enabledState)
			{
				c.m_enabledState = false;
				Call(c, "OnDisable");
			}
			if (c.m_awoken) Call(c, "OnDestroy");
			c.m_destroyed = true;
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				Coroutines.Stop(mb, co => true);
				Invokes.Cancel(mb, null);
			}
		}

		// Destroys the scene's objects except those kept by DontDestroyOnLoad (scene load).
		internal static void DestroySceneObjects()
		{
			foreach (GameObject go in s_objects.ToArray())
				if (!go.m_destroyed && go.transform.m_parent == null && !go.m_dontDestroyOnLoad) DestroyNow(go);
		}

		// ---- Calls by method name ----

		// A method declared on the component's own class or its script base classes, private too.
		internal static MethodInfo FindMethod(Type type, string name, int parameterCount)
		{
			var key = (type, name, parameterCount);
			MethodInfo found;
			if (s_methods.TryGetValue(key, out found)) return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == name && m.GetParameters().Length == parameterCount && !m.IsGenericMethodDefinition)
					{
						found = m;
						break;
					}
				}
			}
			s_methods[key] = found;
			return found;
		}

		// Calls the method; an exception is logged and the caller goes on, as in the engine.
		internal static object Invoke(object target, MethodInfo method, object[] args)
		{
			try { return method.Invoke(target, args); }
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
				return null;
			}
		}

		internal static void Call(Component c, string method)
		{
			MethodInfo m = FindMethod(c.GetType(), method, 0);
			if (m != null) Invoke(c, m, null);
		}
	}
}
