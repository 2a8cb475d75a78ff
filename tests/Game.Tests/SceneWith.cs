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

	/// <summary>Loads "Logo" with its widgets and its two tween-finished events.</summary>
	public static LogoUI Logo()
	{
		// "Distort" is the distortion mesh with its material, not an NGUI widget.
		Load("Logo", () => Widgets.Add("Distort").AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Distort")),
			new[] { "Label_LoadingText", "Permission_Page/Permission_title_label",
				"Permission_Page/Permission_discription_label", "Permission_Page/Permission_button_ok",
				"company_logo", "Agreed_Page/Agreed_title_label", "Agreed_Page/Agreed_discription_label",
				"Agreed_Page/Agreed_scroll_view", "Agreed_Page/Agreed_button_ok", "Agreed_popup/Label",
				"Logo_Page/logo", "Logo_Page/title_img", "Logo_Page/game_mark", "Logo_Page/title_bar_touch",
				"Logo_Page/Sprite_Loading", "Logo_Page/Tocuh Screen_text", "Select_Popup/Popup",
				"Select_Popup/Label_SelectPopup", "Select_Popup/Label_OK", "Select_Popup/Label_Cancel" });
		LogoUI ui = UnityEngine.Object.FindObjectOfType<LogoUI>();
		// The scene's tweens call these when they finish.
		EventDelegate.Add(ui.GetUIGameObject("company_logo").GetComponent<TweenAlpha>().onFinished, new EventDelegate(ui, "Complete_Movie"));
		EventDelegate.Add(ui.GetUIGameObject("logo").GetComponent<TweenScale>().onFinished, new EventDelegate(ui, "Complete_LogoAni"));
		return ui;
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
