// Stand-in for the maker's user-retention analytics SDK (sessions, scenes and ad views): every
// call is logged.
using UnityEngine;

public class FHAdblix : Singleton<FHAdblix>
{
	public void Init()
	{
		Debug.Log("FHAdblix: Init");
	}

	public void StartSession()
	{
		Debug.Log("FHAdblix: session started");
	}

	public void EndSession()
	{
		Debug.Log("FHAdblix: session ended");
	}

	public void ActivityUserRetentionScene(string szScene)
	{
		Debug.Log("FHAdblix: scene " + szScene);
	}

	public void ActivityUserRetentionAdView(string szAd)
	{
		Debug.Log("FHAdblix: ad view " + szAd);
	}
}
