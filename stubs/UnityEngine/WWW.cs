// Stand-in for the Unity engine: WWW, a web request. There is no network here, so every request ends at once in an error.
namespace UnityEngine
{
	public class WWW : CustomYieldInstruction
	{
		public WWW(string url)
		{
		}

		public WWW(string url, WWWForm form) : this(url)
		{
		}

		public bool isDone { get { return true; } }
		public string error { get { return "Cannot resolve destination host"; } }
		public string text { get { return ""; } }

		public override bool keepWaiting { get { return !isDone; } }
	}
}
