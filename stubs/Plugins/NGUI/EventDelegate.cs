// Replacement for the NGUI plug-in: EventDelegate, one entry of a widget's event list. It runs
// either a plain callback or a named method of a behaviour with the parameters set on it.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();

	/// <summary>
	/// One argument of a named-method delegate: the object passed and the type the method expects.
	/// </summary>
	public class Parameter
	{
		public UnityEngine.Object obj;
		public Type expectedType = typeof(void);
	}

	private Callback m_pCallback;
	private MonoBehaviour m_pTarget;
	private string m_szMethodName;
	private MethodInfo m_pMethod;
	private Parameter[] m_pParameters = new Parameter[0];

	public EventDelegate(Callback call)
	{
		m_pCallback = call;
	}

	/// <summary>
	/// Names a method of the target. The parameter list gets one empty entry per argument of that
	/// method, to be filled by the caller.
	/// </summary>
	public EventDelegate(MonoBehaviour target, string methodName)
	{
		m_pTarget = target;
		m_szMethodName = methodName;
		if (target != null && !string.IsNullOrEmpty(methodName))
		{
			for (Type t = target.GetType(); t != null && m_pMethod == null; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == methodName) { m_pMethod = m; break; }
				}
			}
		}
		if (m_pMethod != null)
		{
			ParameterInfo[] infos = m_pMethod.GetParameters();
			m_pParameters = new Parameter[infos.Length];
			for (int i = 0; i < infos.Length; ++i)
			{
				m_pParameters[i] = new Parameter();
				m_pParameters[i].expectedType = infos[i].ParameterType;
			}
		}
	}

	public Parameter[] parameters
	{
		get { return m_pParameters; }
	}

	/// <summary>
	/// Runs the callback, or calls the named method with the parameters' objects. False when there
	/// is nothing to call (no method of that name, or the target is gone).
	/// </summary>
	public bool Execute()
	{
		if (m_pCallback != null)
		{
			m_pCallback();
			return true;
		}
		if (m_pMethod == null || m_pTarget == null)
		{
			if (m_szMethodName != null)
				Debug.LogWarning("EventDelegate: nothing to call for " + m_szMethodName);
			return false;
		}
		object[] args = new object[m_pParameters.Length];
		for (int i = 0; i < args.Length; ++i)
		{
			args[i] = m_pParameters[i] != null ? m_pParameters[i].obj : null;
		}
		try
		{
			m_pMethod.Invoke(m_pTarget, args);
		}
		catch (TargetInvocationException e)
		{
			System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
		}
		return true;
	}

	public static void Add(List<EventDelegate> list, EventDelegate ev)
	{
		if (list == null || ev == null)
			return;
		// The list gets a copy holding the parameters as they are now, so the caller may reuse the
		// delegate with other parameters for another widget.
		EventDelegate copy = (EventDelegate)ev.MemberwiseClone();
		copy.m_pParameters = (Parameter[])ev.m_pParameters.Clone();
		list.Add(copy);
	}

	/// <summary>
	/// Runs every delegate of the list in order. The list is copied first, so a delegate may
	/// change it.
	/// </summary>
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null)
			return;
		foreach (EventDelegate ev in new List<EventDelegate>(list))
		{
			if (ev != null)
				ev.Execute();
		}
	}
}
