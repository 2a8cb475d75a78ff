// Replacement for the NGUI plug-in: UISpriteAnimation, which plays the atlas sprites whose names
// start with a prefix on the object's UISprite. There is no atlas here, so it has no frames to
// play; it holds the prefix it is given.
using UnityEngine;

public class UISpriteAnimation : MonoBehaviour
{
	private string m_szNamePrefix = "";

	public string namePrefix
	{
		get { return m_szNamePrefix; }
		set { m_szNamePrefix = value ?? ""; }
	}
}
