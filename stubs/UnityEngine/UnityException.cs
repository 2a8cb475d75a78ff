// Stand-in for the Unity engine: UnityException, the error the engine throws on misuse.
using System;

namespace UnityEngine
{
	public class UnityException : Exception
	{
		public UnityException(string message) : base(message) { }
	}
}
