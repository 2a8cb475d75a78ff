// Stand-in for the Unity engine: WWW, a web request. There is no network here, so every request ends at once in an error.
namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, System.IDisposable
	{
		public WWW(string url)
		{
			this.url = url;
		}

		public WWW(string url, WWWForm form) : this(url)
		{
		}

		public string url { get; private set; }
		public bool isDone { get { return true; } }
		public string error { get { return "Cannot resolve destination host"; } }
		public string text { get { return ""; } }

		public override bool keepWaiting { get { return !isDone; } }

		public void Dispose() { }
	}
}
