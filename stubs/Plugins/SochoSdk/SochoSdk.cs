// Stand-in for the Socho ad SDK: closing its banner is logged.
using UnityEngine;

public class SochoSdk
{
	private static SochoSdk s_pInstance;

	public static SochoSdk Instance
	{
		get
		{
			if (s_pInstance == null)
				s_pInstance = new SochoSdk();
			return s_pInstance;
		}
	}

	public void CloseBanner()
	{
		Debug.Log("SochoSdk: banner closed");
	}
}
