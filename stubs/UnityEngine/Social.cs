// Stand-in for the Unity engine: Social, the platform's game service (leaderboards, sign-in). Nobody is signed in here.
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		static readonly ISocialPlatform s_active = new LocalPlatform();

		public static ISocialPlatform Active { get { return s_active; } }
		public static ILocalUser localUser { get { return Active.localUser; } }
	}
}
