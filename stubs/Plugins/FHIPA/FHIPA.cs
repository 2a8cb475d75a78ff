// Stand-in for the maker's in-app billing SDK: no store is reached, so every purchase answers
// unpaid. Only a test may switch TestAnswersPaid on, to try the game's paid path.
using System;
using UnityEngine;

public class FHIPA : Singleton<FHIPA>
{
	// Set by tests only: purchases then answer paid.
	public static bool TestAnswersPaid = false;

	public void Init()
	{
		Debug.Log("FHIPA: Init");
	}

	/// <summary>
	/// Buys the product with this store key; onResult gets true when it was paid for.
	/// </summary>
	public void Purchase(string szProductID, Action<bool> onResult)
	{
		bool flagPaid = TestAnswersPaid;
		Debug.Log("FHIPA: purchase " + szProductID + (flagPaid ? " paid" : " not paid"));
		if (onResult != null)
			onResult(flagPaid);
	}
}
