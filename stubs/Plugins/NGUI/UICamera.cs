// Replacement for the NGUI plug-in: the UI camera's event path. When a widget is tapped, the UI
// camera sends the tapped object a message ("OnClick", ...): every behaviour on it that has a
// method of that name gets the call. Here a tap comes from whoever drives the frames (the host,
// a test) through Notify.
using System;
using System.Reflection;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	/// <summary>
	/// Sends the message to every behaviour of an active object, as the UI camera does for a tap.
	/// A method without parameters is called as it is; one with a parameter gets obj.
	/// </summary>
	public static void Notify(GameObject go, string funcName, object obj)
	{
		if (go == null || !go.activeInHierarchy)
			return;

		foreach (MonoBehaviour pBehaviour in go.GetComponents<MonoBehaviour>())
		{
			MethodInfo pMethod = FindMethod(pBehaviour.GetType(), funcName);
			if (pMethod == null)
				continue;
			object[] args = pMethod.GetParameters().Length == 0 ? null : new object[] { obj };
			try
			{
				pMethod.Invoke(pBehaviour, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
			}
		}
	}

	private static MethodInfo FindMethod(Type type, string name)
	{
		for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
		{
			foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition)
					return m;
			}
		}
		return null;
	}
}
