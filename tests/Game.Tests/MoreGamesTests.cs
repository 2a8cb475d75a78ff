/*
 * Builds a UIMoregames page by hand on an inactive object, fills its private images and twelve
 * MoreButtons through reflection, then activates it so its start-up code finds everything in
 * place. The tests check the landscape grid, the store and "More" clicks, Escape going back, and
 * the start button loading Fishing.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The more-games page (UIMoregames) and its buttons (MoreButton), set up as the page's
// canvas holds them; the cross-promotion SDK here has no games to show.
public class MoreGamesTests : GameTest
{
	static void Set(object target, string field, object value)
	{
		// GetField returns null for an unknown name, and SetValue then throws. Enum fields get an
		// int converted with Enum.ToObject, which is what allows Set(button, "_type", 1).
		FieldInfo info = target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance);
		info.SetValue(target, info.FieldType.IsEnum ? Enum.ToObject(info.FieldType, value) : value);
	}

	static MoreButton[] Page()
	{
		GameObject go = new GameObject("UIMoregames");
		go.SetActive(false);
		UIMoregames page = go.AddComponent<UIMoregames>();
		page.scaler = go.AddComponent<CanvasScaler>();
		foreach (string image in new[] { "_imgBg", "_imgClose", "_imgMore", "_imgStart" })
			Set(page, image, SceneWith.Child<Image>(go, image));
		MoreButton[] buttons = new MoreButton[12];
		for (int i = 0; i < buttons.Length; i++)
		{
			buttons[i] = SceneWith.Child<MoreButton>(go, "Game" + i);
			buttons[i]._imgShadow = SceneWith.Child<Image>(buttons[i].gameObject, "Shadow");
			buttons[i]._imgIcon = SceneWith.Child<Image>(buttons[i].gameObject, "Icon");
			buttons[i]._imgGotIt = SceneWith.Child<Image>(buttons[i].gameObject, "GotIt");
		}
		Set(page, "_moreBtns", buttons);
		go.SetActive(true);
		// Checked after activation, so the page itself set 1280 by 720.
		Assert.Equal(new Vector2(1280f, 720f), page.scaler.referenceResolution);
		return buttons;
	}

	[Fact]
	public void Page_lays_out_twelve_games_a_game_opens_its_store_page_back_and_start_leave()
	{
		MoreButton[] buttons = Page();
		// Landscape: two rows of six, row by row from the bottom left.
		Vector2 second = buttons[7]._imgShadow.rectTransform.anchoredPosition;
		Assert.Equal(128f, buttons[0]._imgShadow.rectTransform.anchoredPosition.x, 2);
		Assert.Equal(270f, buttons[0]._imgShadow.rectTransform.anchoredPosition.y, 2);
		Assert.Equal(331.52f, second.x, 2);
		Assert.Equal(475.2f, second.y, 2);
		Assert.All(buttons, b => Assert.False(b._imgGotIt.enabled));

		// A button of the default type logs a market URL, type 1 logs "More", and type 2 below
		// loads Fishing and clears g_IsOnMenu.
		buttons[3].OnClick();
		Assert.Contains("OpenURL: market://details?id=", Logs);
		Set(buttons[1], "_type", 1);
		buttons[1].OnClick();
		Assert.Contains("More", Logs);

		SingleTon.MyChar.m_szBackSceneName = "Lobby";
		Engine.PressKey(KeyCode.Escape);
		Engine.Frame(Program.FrameStep);
		Assert.Equal("Lobby", SceneManager.GetActiveScene().name);

		buttons = Page();
		Set(buttons[0], "_type", 2);
		GlobalData.g_IsOnMenu = true;
		buttons[0].OnClick();
		Engine.Frame(Program.FrameStep);
		Assert.Equal("Fishing", SceneManager.GetActiveScene().name);
		Assert.False(GlobalData.g_IsOnMenu);
	}
}
