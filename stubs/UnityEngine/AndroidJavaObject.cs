// Stand-in for the Unity engine: AndroidJavaObject, a Java object on Android. This is not Android: calls are logged and give default values (a Java object field: an object like this one).
namespace UnityEngine
{
	public class AndroidJavaObject
	{
		internal readonly string m_className;

		internal AndroidJavaObject(string className, bool unused)
		{
			m_className = className;
		}

		public void Call(string methodName, params object[] args)
		{
			Debug.Log("AndroidJavaObject " + m_className + "." + methodName + ": not on Android");
		}

		// A Java object field comes back as an object whose calls are logged too.
		public T GetStatic<T>(string fieldName)
		{
			Debug.Log("AndroidJavaObject " + m_className + "." + fieldName + ": not on Android");
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(m_className + "." + fieldName, false) : default(T);
		}
	}
}
