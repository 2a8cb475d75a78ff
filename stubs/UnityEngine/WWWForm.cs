// Stand-in for the Unity engine: WWWForm, the fields of a web form to post.
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
	public class WWWForm
	{
		readonly List<string> m_fields = new List<string>();

		public void AddField(string fieldName, string value)
		{
			m_fields.Add(System.Uri.EscapeDataString(fieldName) + "=" + System.Uri.EscapeDataString(value ?? ""));
		}

		/// <summary>The form as it would be posted (url-encoded).</summary>
		public byte[] data { get { return Encoding.UTF8.GetBytes(string.Join("&", m_fields)); } }
	}
}
