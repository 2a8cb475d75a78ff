// Stand-in for the Unity engine: SocialPlatforms.ISocialPlatform, a game service.
namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
	}
}
