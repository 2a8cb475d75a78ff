// Stand-in for the maker's ad SDK: the ad combiner. No ad network is reached here. A band banner
// shown or hidden is logged and its flag (m_isShowBandBanner) follows it; interstitials and middle
// ads are logged and no ad screen opens over the game, so their flags stay as the game sets them.
// A rewarded video counts as watched to the end: it is logged and onVideoRewarded runs.
using System;
using UnityEngine;

public class FHAdCombine
{
	public bool m_isShowBandBanner = false;
	public bool m_isShowFullBanner = false;
	public bool m_isShowMiddleBanner = false;

	/// <summary>
	/// Runs when a rewarded video shown through Combine_Show(AD_TYPE.VIDEO, ...) has been watched.
	/// The game's side sets it; nobody is told when it is null.
	/// </summary>
	public Action onVideoRewarded;

	/// <summary>
	/// Sets the SDK up (logged).
	/// </summary>
	public void Combine_Init(GameObject pHandler)
	{
		Debug.Log("FHADs: Combine_Init");
	}

	public void Combine_Show(AD_TYPE eType, ADMOB_TYPE eAdmobType, bool flagShow = true)
	{
		if (eType == AD_TYPE.VIDEO)
		{
			Debug.Log("FHADs: rewarded video watched");
			if (onVideoRewarded != null)
				onVideoRewarded();
			return;
		}

		if (eAdmobType == ADMOB_TYPE.BAND)
		{
			m_isShowBandBanner = flagShow;
			Debug.Log(flagShow ? "FHADs: band banner shown" : "FHADs: band banner hidden");
		}
		else if (flagShow)
		{
			Debug.Log("FHADs: " + (eAdmobType == ADMOB_TYPE.FULL ? "interstitial" : "middle ad") + " shown");
		}
	}

	public void Combine_Reward_Complete()
	{
		Debug.Log("FHADs: reward complete");
	}

	public void Combine_Show_Fail()
	{
		Debug.Log("FHADs: ad show failed");
	}

	public void DestroyBanner()
	{
		m_isShowBandBanner = false;
		Debug.Log("FHADs: banner destroyed");
	}
}
