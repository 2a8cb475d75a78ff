// Stand-in for the Unity engine: the timer list behind MonoBehaviour.Invoke and InvokeRepeating (scaled time).
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Invokes
	{
		sealed class Entry
		{
			public MonoBehaviour target;
			public string methodName;
			public float due;
			public float rate;
		}

		static readonly List<Entry> s_all = new List<Entry>();

		internal static void Add(MonoBehaviour target, string methodName, float time, float repeatRate)
		{
			Entry e = new Entry();
			e.target = target;
			e.methodName = methodName;
			e.due = Time.time + time;
			e.rate = repeatRate;
			s_all.Add(e);
		}

		internal static void Cancel(MonoBehaviour target, string methodName)
		{
			s_all.RemoveAll(e => e.target == (object)target && (methodName == null || e.methodName == methodName));
		}

		internal static void Run()
		{
			foreach (Entry e in s_all.ToArray())
			{
				while (s_all.Contains(e))
				{
					if (e.target.m_destroyed) { s_all.Remove(e); break; }
					if (e.due > Time.time) break;
					if (e.rate < 0f) s_all.Remove(e);
					else e.due = e.rate > 0f ? e.due + e.rate : float.MaxValue;
					Call(e);
					if (e.rate == 0f) { e.due = Time.time; break; }
				}
			}
		}

		static void Call(Entry e)
		{
			MethodInfo m = Engine.FindMethod(e.target.GetType(), e.methodName, 0);
			if (m == null)
			{
				Debug.LogError("Trying to Invoke method: " + e.target.GetType().Name + "." + e.methodName + " couldn't be called.");
				return;
			}
			Engine.Invoke(e.target, m, null);
		}

		internal static void Clear() { s_all.Clear(); }
	}
}
