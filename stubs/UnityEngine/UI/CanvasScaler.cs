// Stand-in for the Unity engine: UI.CanvasScaler, how a UI canvas is scaled to the screen.
namespace UnityEngine.UI
{
	public class CanvasScaler : MonoBehaviour
	{
		public Vector2 referenceResolution { get; set; } = new Vector2(800f, 600f);
	}
}
