using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Test helper: the widgets a scene file would hold (the scenes are not in the repository). Each is a
/// plain object under "UI Root" carrying the NGUI parts the screens ask of their widgets.
/// </summary>
public static class Widgets
{
	static readonly Type[] Parts =
	{
		typeof(UILabel), typeof(UISprite), typeof(UITexture), typeof(UIButton), typeof(UIButtonScale),
		typeof(BoxCollider), typeof(TweenScale), typeof(TweenPosition), typeof(TweenAlpha), typeof(TweenColor),
		typeof(UIPanel), typeof(UIGrid), typeof(UIScrollView),
	};

	/// <summary>Makes the widget at PATH ("a/b/c") under "UI Root", each missing part on the way.</summary>
	public static GameObject Add(string path)
	{
		Transform parent = GameObject.Find("UI Root").transform;
		foreach (string name in path.Split('/'))
		{
			Transform child = parent.Find(name);
			if (child == null)
			{
				GameObject widget = new GameObject(name);
				foreach (Type part in Parts) widget.AddComponent(part);
				widget.transform.SetParent(parent, false);
				child = widget.transform;
			}
			parent = child;
		}
		return parent.gameObject;
	}

	/// <summary>
	/// Loads SCENE as the host does, with these widgets in place before its start objects wake, and
	/// runs the first frame.
	/// </summary>
	public static void Load(string scene, params string[] paths)
	{
		Action create = Program.Scenes[scene];
		Program.Scenes[scene] = () =>
		{
			foreach (string path in paths) Add(path);
			create();
		};
		try
		{
			SceneManager.LoadScene(scene);
			Engine.Frame(Program.FrameStep);
		}
		finally
		{
			Program.Scenes[scene] = create;
		}
	}
}
