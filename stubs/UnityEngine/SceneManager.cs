// Stand-in for the Unity engine: SceneManager, Scene and LoadSceneMode (a load takes effect at the end of the frame; the host answers sceneLoaded).
using System;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode
	{
		Single = 0,
		Additive = 1,
	}

	public struct Scene
	{
		string m_name;

		internal Scene(string name) { m_name = name; }

		public string name { get { return m_name ?? ""; } }
	}

	public static class SceneManager
	{
		static Scene s_active = new Scene("");
		static string s_pending;

		public static event Action<Scene, LoadSceneMode> sceneLoaded;

		public static Scene GetActiveScene() { return s_active; }

		public static void LoadScene(string sceneName) { s_pending = sceneName; }

		// End of frame: the old scene's objects go (except DontDestroyOnLoad ones), then sceneLoaded.
		internal static void RunPendingLoad()
		{
			if (s_pending == null) return;
			string name = s_pending;
			s_pending = null;
			Engine.DestroySceneObjects();
			s_active = new Scene(name);
			Action<Scene, LoadSceneMode> handler = sceneLoaded;
			if (handler == null) return;
			try { handler(s_active, LoadSceneMode.Single); }
			catch (Exception e) { Debug.LogException(e); }
		}

		internal static void Reset()
		{
			s_active = new Scene("");
			s_pending = null;
		}
	}
}
