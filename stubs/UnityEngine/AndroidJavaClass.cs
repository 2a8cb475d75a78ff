// Stand-in for the Unity engine: AndroidJavaClass, a Java class on Android. This is not Android: calls are logged and give default values.
namespace UnityEngine
{
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className, false)
		{
		}

		public void CallStatic(string methodName, params object[] args)
		{
			Debug.Log("AndroidJavaClass " + m_className + "." + methodName + ": not on Android");
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			Debug.Log("AndroidJavaClass " + m_className + "." + methodName + ": not on Android");
			return default(T);
		}
	}
}
