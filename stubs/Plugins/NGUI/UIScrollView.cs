// Replacement for the NGUI plug-in: UIScrollView. Dragging moves the view's object; nothing drags
// here. ResetPosition puts the view back where it started.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	private Vector3 m_vStartPosition;

	private void Awake()
	{
		m_vStartPosition = transform.localPosition;
	}

	public void ResetPosition()
	{
		transform.localPosition = m_vStartPosition;
	}
}
