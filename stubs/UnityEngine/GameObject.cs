// Stand-in for the Unity engine: GameObject, a named, taggable, activatable holder of components.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		// Set while a component's constructor runs, so Component picks up its owner.
		[ThreadStatic] internal static GameObject s_constructingOwner;

		internal readonly List<Component> m_components = new List<Component>();
		internal bool m_activeSelf = true;
		internal bool m_inScene;
		internal bool m_building;
		internal bool m_dontDestroyOnLoad;
		Transform m_transform;

		/// <summary>
		/// Any string is accepted as a tag here, whereas Unity throws when the tag is not defined
		/// in the project's tag list.
		/// </summary>
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true, false) { }
		public GameObject(string name, params Type[] components) : this(name, true, false)
		{
			foreach (Type t in components) AddComponent(t);
		}

		internal GameObject(string name, bool inScene, bool building)
		{
			this.name = name;
			m_inScene = inScene;
			m_building = building;
			m_transform = (Transform)AddComponentRaw(typeof(Transform));
			if (inScene) Engine.Register(this);
		}

		// An object kept out of the scene, as a prefab asset is.
		internal static GameObject CreateAsset(string name) { return new GameObject(name, false, false); }

		public Transform transform { get { return m_transform; } }
		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return m_activeSelf; } }
		public bool activeInHierarchy
		{
			get
			{
				Transform p = m_transform.m_parent;
				return m_activeSelf && (p == null || p.gameObject.activeInHierarchy);
			}
		}

		// Lifecycle runs only for objects in the scene, active in the hierarchy and not destroyed.
		internal bool IsLive { get { return m_inScene && !m_building && !m_destroyed && activeInHierarchy; } }

		public void SetActive(bool value)
		{
			if (m_activeSelf == value) return;
			m_activeSelf = value;
			Engine.Refresh(this);
		}

		// ---- Components ----

		internal Component AddComponentRaw(Type type)
		{
			GameObject previous = s_constructingOwner;
			s_constructingOwner = this;
			Component c;
			try { c = (Component)Activator.CreateInstance(type, true); }
			finally { s_constructingOwner = previous; }
			c.m_gameObject = this;
			// As the engine's serializer does for a new component: a serialized field of a serializable
			// class (a UnityEvent, a list) starts as a new instance and a string as "", not null.
			foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				if ((f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && !f.IsInitOnly && f.FieldType.IsSerializable && f.GetValue(c) == null)
				{
					if (f.FieldType == typeof(string)) f.SetValue(c, "");
					else if (f.FieldType.IsClass && f.FieldType.GetConstructor(Type.EmptyTypes) != null) f.SetValue(c, Activator.CreateInstance(f.FieldType));
				}
			m_components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type componentType)
		{
			Component c = AddComponentRaw(componentType);
			if (IsLive) Engine.Sync(c);
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in m_components)
				if (!c.m_destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T[] GetComponents<T>() { return Cast<T>(Collect(typeof(T), false, true, false)); }

		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool includeInactive) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }
		public Component GetComponentInChildren(Type type, bool includeInactive)
		{
			List<Component> found = Collect(type, true, includeInactive, true);
			return found.Count > 0 ? found[0] : null;
		}

		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return Cast<T>(Collect(typeof(T), true, includeInactive, false)); }

		List<Component> Collect(Type type, bool children, bool includeInactive, bool firstOnly)
		{
			List<Component> found = new List<Component>();
			CollectInto(this, type, children, includeInactive, firstOnly, found);
			return found;
		}

		static void CollectInto(GameObject go, Type type, bool children, bool includeInactive, bool firstOnly, List<Component> found)
		{
			if (!includeInactive && !go.activeInHierarchy) return;
			foreach (Component c in go.m_components)
			{
				if (c.m_destroyed || !type.IsInstanceOfType(c)) continue;
				found.Add(c);
				if (firstOnly) return;
			}
			if (!children) return;
			foreach (Transform child in go.m_transform.m_children)
			{
				CollectInto(child.gameObject, type, true, includeInactive, firstOnly, found);
				if (firstOnly && found.Count > 0) return;
			}
		}

		static T[] Cast<T>(List<Component> list)
		{
			T[] result = new T[list.Count];
			for (int i = 0; i < result.Length; i++) result[i] = (T)(object)list[i];
			return result;
		}

		// ---- Find ----

		public static GameObject Find(string name) { return Engine.FindByPath(name); }

		/// <summary>
		/// A tag that no live object has gives an empty array here, as in Unity when the tag
		/// exists, but Unity throws for a tag the project never defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in Engine.LiveObjects())
				if (go.tag == tag) found.Add(go);
			return found.ToArray();
		}
	}
}
