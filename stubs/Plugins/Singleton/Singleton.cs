// Stand-in for the maker's SDK base: Singleton<T>, one shared instance of T made on first use.
// A behaviour type gets its own object that survives scene loads; any other type is constructed.
using System;
using UnityEngine;

public class Singleton<T> where T : class
{
	private static T s_pInstance;

	public static T Instance
	{
		get
		{
			if (s_pInstance == null)
			{
				if (typeof(MonoBehaviour).IsAssignableFrom(typeof(T)))
				{
					GameObject pObject = new GameObject(typeof(T).Name);
					UnityEngine.Object.DontDestroyOnLoad(pObject);
					s_pInstance = pObject.AddComponent(typeof(T)) as T;
				}
				else
				{
					s_pInstance = (T)Activator.CreateInstance(typeof(T), true);
				}
			}
			return s_pInstance;
		}
	}
}
