// Stand-in for the maker's HTTP helper: HttpClient sends requests over the engine's WWW and, frame
// by frame, waits for each to end. A request that ends with an error runs its error callback, one
// that ends well its complete callback, one that outlasts its time-out its time-out callback; then
// its finish callback. There is no network here, so requests end in their error path.
using System.Collections.Generic;
using UnityEngine;

public class HttpClient : MonoBehaviour
{
	private class Sending
	{
		public HttpRequest m_pRequest;
		public WWW m_pWWW;
		public float m_fElapsed;
	}

	private string m_szClientID;
	private List<Sending> m_listSending = new List<Sending>();

	public void SetClientID(string szClientID)
	{
		m_szClientID = szClientID;
	}

	public void Request(HttpRequest pRequest)
	{
		Sending pSending = new Sending();
		pSending.m_pRequest = pRequest;
		pSending.m_pWWW = new WWW(pRequest.m_szUrl, pRequest.m_pForm);
		m_listSending.Add(pSending);
	}

	private void Update()
	{
		foreach (Sending pSending in new List<Sending>(m_listSending))
		{
			HttpRequest pRequest = pSending.m_pRequest;
			WWW pWWW = pSending.m_pWWW;
			HttpRequestCallback pEnd;

			pSending.m_fElapsed += Time.unscaledDeltaTime;
			if (pWWW.isDone)
				pEnd = string.IsNullOrEmpty(pWWW.error) ? pRequest.m_pOnComplete : pRequest.m_pOnError;
			else if (pSending.m_fElapsed >= pRequest.m_fTimeOut)
				pEnd = pRequest.m_pOnTimeOut;
			else
				continue;

			m_listSending.Remove(pSending);
			if (!pWWW.isDone)
				Debug.Log("HttpClient " + m_szClientID + ": " + pRequest.m_szUrl + " timed out");
			else if (!string.IsNullOrEmpty(pWWW.error))
				Debug.Log("HttpClient " + m_szClientID + ": " + pRequest.m_szUrl + " failed: " + pWWW.error);
			if (pEnd != null)
				pEnd(pWWW, pRequest);
			if (pRequest.m_pOnFinish != null)
				pRequest.m_pOnFinish(pWWW, pRequest);
		}
	}
}
