// Stand-in for the Unity engine: SocialPlatforms.IUserProfile, a player of the game service.
namespace UnityEngine.SocialPlatforms
{
	public interface IUserProfile
	{
		string id { get; }
		string userName { get; }
	}
}
