// Stand-in for the Unity engine: Renderer, what draws an object with its materials (held, nothing drawn).
namespace UnityEngine
{
	public class Renderer : Component
	{
		Material[] m_materials = new Material[0];
		// The instance id this renderer had when it copied its materials; a clone has another id.
		int m_instancedFor;

		public bool enabled { get; set; } = true;

		public Material sharedMaterial
		{
			get { return m_materials.Length > 0 ? m_materials[0] : null; }
			set
			{
				if (m_materials.Length == 0) m_materials = new Material[1];
				m_materials[0] = value;
				m_instancedFor = 0;
			}
		}

		/// <summary>
		/// As in the engine, the first use copies the shared materials for this renderer alone, and
		/// setting one makes it this renderer's material.
		/// </summary>
		public Material material
		{
			get { InstanceMaterials(); return sharedMaterial; }
			set { sharedMaterial = value; m_instancedFor = m_instanceId; }
		}

		public Material[] materials
		{
			get { InstanceMaterials(); return (Material[])m_materials.Clone(); }
		}

		void InstanceMaterials()
		{
			if (m_instancedFor == m_instanceId) return;
			Material[] copies = new Material[m_materials.Length];
			for (int i = 0; i < copies.Length; i++)
			{
				if (m_materials[i] == null) continue;
				copies[i] = new Material(m_materials[i]);
				copies[i].name = m_materials[i].name + " (Instance)";
			}
			m_materials = copies;
			m_instancedFor = m_instanceId;
		}
	}
}
