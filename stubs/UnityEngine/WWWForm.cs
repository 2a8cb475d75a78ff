// Stand-in for the Unity engine: WWWForm, the fields of a web form to post.
using System.Collections.Generic;

namespace UnityEngine
{
	public class WWWForm
	{
		readonly List<string> m_fields = new List<string>();

		public void AddField(string fieldName, string value)
		{
			m_fields.Add(System.Uri.EscapeDataString(fieldName) + "=" + System.Uri.EscapeDataString(value ?? ""));
		}
	}
}
