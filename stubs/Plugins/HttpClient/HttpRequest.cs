// Stand-in for the maker's HTTP helper: one request (a form posted to a URL) with the callbacks
// that tell its end. HttpClient sends it over the engine's WWW; exactly one of complete, error or
// time-out runs, then finish.
using UnityEngine;

public delegate void HttpRequestCallback(WWW www, HttpRequest request);

public class HttpRequest
{
	public string m_szUrl;
	public WWWForm m_pForm;
	// Seconds (real time) before the request is given up.
	public float m_fTimeOut = 10f;

	public HttpRequestCallback m_pOnComplete;
	public HttpRequestCallback m_pOnError;
	public HttpRequestCallback m_pOnTimeOut;
	public HttpRequestCallback m_pOnFinish;

	public void PostForm(string szUrl, WWWForm pForm)
	{
		m_szUrl = szUrl;
		m_pForm = pForm;
	}

	public void OnComplete(HttpRequestCallback callback)
	{
		m_pOnComplete = callback;
	}

	public void OnError(HttpRequestCallback callback)
	{
		m_pOnError = callback;
	}

	public void OnTimeOut(HttpRequestCallback callback)
	{
		m_pOnTimeOut = callback;
	}

	public void OnFinish(HttpRequestCallback callback)
	{
		m_pOnFinish = callback;
	}
}
