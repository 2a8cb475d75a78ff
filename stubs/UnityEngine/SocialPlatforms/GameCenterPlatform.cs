// Stand-in for the Unity engine: SocialPlatforms.GameCenter, Apple's game service (not on this device; the game only names the namespace).
namespace UnityEngine.SocialPlatforms.GameCenter
{
	public class GameCenterPlatform
	{
	}
}
