// Stand-in for the Unity engine: Handheld, the phone's device calls. There is no device here: each call is logged.
namespace UnityEngine
{
	public static class Handheld
	{
		public static void Vibrate() { Debug.Log("Handheld.Vibrate"); }
	}
}
