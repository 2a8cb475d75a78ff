// Stand-in for the Unity engine: Material, a shader with its property values (held, nothing drawn).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		Dictionary<string, float> m_floats = new Dictionary<string, float>();

		internal Material() { shader = Shader.Find("Standard"); }

		public Material(Shader shader) { this.shader = shader; }

		public Material(Material source)
		{
			name = source.name;
			shader = source.shader;
			color = source.color;
			mainTexture = source.mainTexture;
			renderQueue = source.renderQueue;
			m_floats = new Dictionary<string, float>(source.m_floats);
		}

		public Shader shader { get; set; }
		public Color color { get; set; } = Color.white;
		public Texture mainTexture { get; set; }
		// 2000 is the engine's queue for opaque geometry, the default of a shader.
		public int renderQueue { get; set; } = 2000;

		public void SetFloat(string name, float value) { m_floats[name] = value; }
	}
}
