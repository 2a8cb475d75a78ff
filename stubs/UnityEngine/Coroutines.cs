// Stand-in for the Unity engine: the coroutine scheduler behind MonoBehaviour.StartCoroutine.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	internal static class Coroutines
	{
		static readonly List<Coroutine> s_all = new List<Coroutine>();
		static int s_pass;

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			Coroutine co = new Coroutine();
			co.m_owner = owner;
			co.m_routine = routine;
			co.m_methodName = methodName;
			s_all.Add(co);
			Step(co);
			return co;
		}

		// Runs the routine up to its next yield and records what it waits for.
		static void Step(Coroutine co)
		{
			while (!co.m_done)
			{
				bool moved;
				try { moved = co.m_routine.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); moved = false; }
				if (co.m_done) return;
				if (!moved) { Finish(co); return; }

				object y = co.m_routine.Current;
				co.m_waitFrame = Time.frameCount;
				co.m_waitPass = s_pass;
				co.m_waitKind = 0;
				if (y is WaitForSeconds)
				{
					co.m_waitKind = 1;
					co.m_waitUntil = Time.time + ((WaitForSeconds)y).m_seconds;
					return;
				}
				if (y is WaitForEndOfFrame) { co.m_waitKind = 3; return; }
				Coroutine child = y as Coroutine;
				if (child == null && y is IEnumerator)
				{
					child = Start(co.m_owner, (IEnumerator)y, null);
					co.m_nested = child;
				}
				// Any other yielded value, such as WaitForFixedUpdate or an AsyncOperation, keeps
				// wait kind 0 and resumes after the next frame's Update as null does, whereas
				// Unity waits for the fixed step or for the operation to finish.
				if (child == null) return;
				if (child.m_done) continue;
				co.m_waitKind = 4;
				child.m_waiters.Add(co);
				return;
			}
		}

		static void Finish(Coroutine co)
		{
			co.m_done = true;
			s_all.Remove(co);
			Coroutine[] waiters = co.m_waiters.ToArray();
			co.m_waiters.Clear();
			foreach (Coroutine w in waiters)
				if (!w.m_done) Step(w);
		}

		static void Kill(Coroutine co)
		{
			if (co.m_done) return;
			co.m_done = true;
			s_all.Remove(co);
			if (co.m_nested != null) Kill(co.m_nested);
		}

		internal static void Stop(MonoBehaviour owner, Predicate<Coroutine> which)
		{
			foreach (Coroutine co in s_all.ToArray())
				if (co.m_owner == (object)owner && which(co)) Kill(co);
		}

		// After Update: routines waiting for the next frame or for their seconds to pass.
		internal static void RunFrame()
		{
			s_pass++;
			foreach (Coroutine co in s_all.ToArray())
			{
				if (co.m_done || co.m_waitFrame >= Time.frameCount) continue;
				if (co.m_waitKind == 0 || (co.m_waitKind == 1 && Time.time >= co.m_waitUntil))
					Step(co);
			}
		}

		// After LateUpdate: routines waiting for the end of the frame.
		internal static void RunEndOfFrame()
		{
			s_pass++;
			foreach (Coroutine co in s_all.ToArray())
				if (!co.m_done && co.m_waitKind == 3 && co.m_waitPass < s_pass) Step(co);
		}

		internal static void Clear()
		{
			foreach (Coroutine co in s_all) co.m_done = true;
			s_all.Clear();
		}
	}
}
