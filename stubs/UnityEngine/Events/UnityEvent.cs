// Stand-in for the Unity engine: Events.UnityEvent, a list of callbacks run by Invoke.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	[System.Serializable]
	public class UnityEvent
	{
		readonly List<UnityAction> m_listeners = new List<UnityAction>();

		public void AddListener(UnityAction call) { m_listeners.Add(call); }
		public void RemoveAllListeners() { m_listeners.Clear(); }

		/// <summary>Runs the callbacks in the order they were added.</summary>
		public void Invoke()
		{
			foreach (UnityAction call in m_listeners.ToArray()) call();
		}
	}
}
