// Stand-in for the maker's multiplayer game-server SDK: there is no server and no opponent, so
// what is sent goes nowhere (it is logged). The game marks a match started or ended on it.
using UnityEngine;

public class FHMultiPlay
{
	private static FHMultiPlay s_pInstance;

	public static FHMultiPlay Instance
	{
		get
		{
			if (s_pInstance == null)
				s_pInstance = new FHMultiPlay();
			return s_pInstance;
		}
	}

	public bool IsGameStart = false;
	public bool IsGameEnd = false;

	public void SendMessageEmoticon(int nPlayerSlotIndex, int nEmoticonType)
	{
		Debug.Log("FHMultiPlay: emoticon " + nEmoticonType + " from slot " + nPlayerSlotIndex + " not sent (no server)");
	}
}
