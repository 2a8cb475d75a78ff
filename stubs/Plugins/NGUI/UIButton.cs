// Replacement for the NGUI plug-in: UIButton. A click (the "OnClick" message the UI camera sends
// to the pressed object) runs the button's onClick list while the button is enabled. The normal
// sprite is shown on the object's UISprite.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();

	private string m_szNormalSprite;

	public string normalSprite
	{
		get { return m_szNormalSprite; }
		set
		{
			m_szNormalSprite = value;
			UISprite pSprite = GetComponent<UISprite>();
			if (pSprite != null)
				pSprite.spriteName = value;
		}
	}

	private void OnClick()
	{
		if (enabled)
			EventDelegate.Execute(onClick);
	}
}
