using System;
using UnityEngine;

/// <summary>Scene set-up shared by the tests: widgets and the objects the scene file holds.</summary>
static class SceneWith
{
	/// <summary>
	/// Loads SCENE as the host does with these widgets; SETUP makes the scene's other objects before
	/// its start objects wake. A scene the host does not have gets START as its start object.
	/// </summary>
	public static void Load(string scene, Action setup, string[] paths, Action start = null)
	{
		Program.Scenes.TryGetValue(scene, out Action create);
		Program.Scenes[scene] = () => { setup?.Invoke(); (start ?? create)(); };
		try { Widgets.Load(scene, paths); }
		finally
		{
			if (create != null) Program.Scenes[scene] = create;
			else Program.Scenes.Remove(scene);
		}
	}

	public static T Child<T>(GameObject parent, string name) where T : Component
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent.transform, false);
		return go.AddComponent<T>();
	}

	/// <summary>A popup as its scene object is: labels and buttons filled in before it wakes.</summary>
	public static T Popup<T>() where T : Component
	{
		GameObject go = new GameObject(typeof(T).Name);
		go.SetActive(false);
		T popup = go.AddComponent<T>();
		foreach (string label in new[] { "title", "content" })
			typeof(T).GetField(label)?.SetValue(popup, Child<UILabel>(go, label));
		foreach (string button in new[] { "okBtn", "cancelBtn" })
			typeof(T).GetField(button)?.SetValue(popup, Child<UIButton>(go, button));
		go.SetActive(true);
		return popup;
	}
}
