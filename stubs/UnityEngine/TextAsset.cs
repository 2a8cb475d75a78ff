// Stand-in for the Unity engine: TextAsset, a text file loaded from Resources.
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		readonly byte[] m_bytes;
		readonly string m_text;

		public TextAsset() : this("") { }
		public TextAsset(string text)
		{
			m_text = text;
			m_bytes = Encoding.UTF8.GetBytes(text);
		}
		internal TextAsset(string text, byte[] bytes)
		{
			m_text = text;
			m_bytes = bytes;
		}

		public string text { get { return m_text; } }

		public override string ToString() { return m_text; }
	}
}
