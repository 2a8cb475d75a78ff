// Stand-in for the Unity engine: UI.Text, a UI element that shows a text.
namespace UnityEngine.UI
{
	public class Text : Graphic
	{
	}
}
