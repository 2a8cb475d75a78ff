// Stand-in for the Cytaren ad SDK: a rewarded video counts as watched to the end, so its
// reward callback runs at once; the bottom banner and interstitials are logged.
using System;
using UnityEngine;

public class CytarenSdk
{
	private static CytarenSdk s_pInstance;

	public static CytarenSdk Instance
	{
		get
		{
			if (s_pInstance == null)
				s_pInstance = new CytarenSdk();
			return s_pInstance;
		}
	}

	public static void PlayVideo(Action onRewarded)
	{
		Debug.Log("CytarenSdk: rewarded video watched");
		if (onRewarded != null)
			onRewarded();
	}

	public void ShowBannerBottom()
	{
		Debug.Log("CytarenSdk: bottom banner shown");
	}

	public void ShowInterstitial()
	{
		Debug.Log("CytarenSdk: interstitial shown");
	}
}
