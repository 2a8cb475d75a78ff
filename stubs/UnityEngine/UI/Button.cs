// Stand-in for the Unity engine: UI.Button, a UI element that runs its onClick callbacks when clicked.
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Button : MonoBehaviour
	{
		[System.Serializable]
		public class ButtonClickedEvent : UnityEvent
		{
		}

		ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
		// The instance id the callbacks belong to; a copy made by Instantiate starts with none of its own.
		int m_OnClickFor;

		public ButtonClickedEvent onClick
		{
			get
			{
				if (m_OnClickFor != m_instanceId)
				{
					m_OnClick = new ButtonClickedEvent();
					m_OnClickFor = m_instanceId;
				}
				return m_OnClick;
			}
			set
			{
				m_OnClick = value;
				m_OnClickFor = m_instanceId;
			}
		}
	}
}
