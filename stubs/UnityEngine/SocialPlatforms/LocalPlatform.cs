// Stand-in for the Unity engine: the game service when there is none: its local user is not signed in and has no id or name.
namespace UnityEngine.SocialPlatforms
{
	internal class LocalPlatform : ISocialPlatform
	{
		readonly ILocalUser m_localUser = new LocalUser();

		public ILocalUser localUser { get { return m_localUser; } }

		class LocalUser : ILocalUser
		{
			public bool authenticated { get { return false; } }
			public string id { get { return ""; } }
			public string userName { get { return ""; } }
		}
	}
}
