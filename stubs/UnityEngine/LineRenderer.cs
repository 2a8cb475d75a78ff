// Stand-in for the Unity engine: LineRenderer, a line through points (held, nothing drawn).
namespace UnityEngine
{
	public class LineRenderer : Renderer
	{
		// A new line renderer has two points, as in the engine.
		Vector3[] m_positions = { Vector3.zero, new Vector3(0f, 0f, 1f) };
		Color m_startColor = Color.white;
		Color m_endColor = Color.white;

		public float startWidth { get; set; } = 1f;
		public float endWidth { get; set; } = 1f;

		/// <summary>The number of points; a new count keeps the points it still has and adds points at the origin.</summary>
		public int positionCount
		{
			get { return m_positions.Length; }
			set { System.Array.Resize(ref m_positions, System.Math.Max(value, 0)); }
		}

		public void SetPosition(int index, Vector3 position)
		{
			if (index < 0 || index >= m_positions.Length)
			{
				Debug.LogError("LineRenderer.SetPosition index out of bounds!");
				return;
			}
			m_positions[index] = position;
		}

		public void SetColors(Color start, Color end)
		{
			m_startColor = start;
			m_endColor = end;
		}
	}
}
