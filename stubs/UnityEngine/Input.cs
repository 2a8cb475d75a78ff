// Stand-in for the Unity engine: Input (keys pressed through Engine.PressKey; mouse button 0 is KeyCode.Mouse0, as a touch on the phone counts; no multi-touch) with Touch.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Touch
	{
		public Vector2 position { get; set; }
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> s_pressed = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> s_thisFrame = new HashSet<KeyCode>();

		// A pressed key goes down and comes up within the next frame.
		public static bool GetKeyDown(KeyCode key) { return s_thisFrame.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return s_thisFrame.Contains(key); }

		// Mouse button N is KeyCode.Mouse0 + N: down in its frame, up as the key is.
		public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }
		// The touch is at the screen's lower left corner.
		public static Vector3 mousePosition { get { return Vector3.zero; } }

		public static int touchCount { get { return 0; } }
		public static Touch GetTouch(int index) { throw new ArgumentException("Index out of bounds."); }

		internal static void Press(KeyCode key) { s_pressed.Add(key); }

		internal static void BeginFrame()
		{
			s_thisFrame.Clear();
			s_thisFrame.UnionWith(s_pressed);
			s_pressed.Clear();
		}

		internal static void EndFrame() { s_thisFrame.Clear(); }

		internal static void Reset()
		{
			s_pressed.Clear();
			s_thisFrame.Clear();
		}
	}
}
