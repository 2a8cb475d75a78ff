// Stand-in for the Unity engine: LayerMask, the named layers of the project.
namespace UnityEngine
{
	public struct LayerMask
	{
		// The engine's built-in layers; the project adds none that the code asks for.
		private static readonly string[] s_Names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

		/// <summary>The layer's index, or -1 for a name that is no layer.</summary>
		public static int NameToLayer(string layerName)
		{
			if (string.IsNullOrEmpty(layerName)) return -1;
			return System.Array.IndexOf(s_Names, layerName);
		}
	}
}
