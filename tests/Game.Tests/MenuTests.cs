/*
 * Runs UIBase's menu and settings on a "Lobby" scene built from the widget paths below, with the
 * global popup prefab filled in and a bare MainBase as the start object. Load returns the scene's
 * UIBase with Select_Popup hidden, so a test can tell when a button asks before acting. The tests
 * cover opening the menu and pausing time, saving settings and reading them back, confirmation
 * during a fight, the treasure book's level gate, and login, support and cloud sync both offline
 * and online. PopupText reads the open global popup's message and is also used by MultiTests.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// UIBase's menu and settings, on a screen with the top bar, the menu and the settings popup
// (the lobby's layout: the lobby belongs to the larger game, so its start is a plain MainBase here).
public class MenuTests : GameTest
{
	static readonly string[] Layout = MenuWidgets();

	static string[] MenuWidgets()
	{
		List<string> paths = new List<string>
		{
			"Quest_btn/Sprite_Fin", "Quest_btn/Sprite_New", "Pause_btn", "UIBlur",
			"LCLP/lure/Label 1", "LCLP/lure/Sprite/Label 2", "LCLP/lure/btn", "LCLP/coin/Label", "LCLP/coin/btn",
			"LCLP/coin/icon", "LCLP/HP/Label_Level", "LCLP/HP/Label", "LCLP/HP/Sprite 1",
			"Select_Popup/Popup/Label_SelectPopup", "Select_Popup/Popup/Label_OK", "Select_Popup/Popup/Label_Cancel",
			"MenuGroup/MenuTitleBar_Label", "MenuGroup/MenuBackBtn_Icon", "MenuGroup/TreasureBookBtn",
			"MenuGroup/TreasureBookBtn_Limite_Icon", "MenuGroup/TreasureBookBtn_Limite_Label",
			"MenuGroup/UID_ID_Label", "MenuGroup/UID_Name_Label",
			"Camera/Popups",
		};
		// Adds 15 paths, three parts for each of five buttons, e.g. "MenuGroup/HomeBtn_Bg".
		foreach (string button in new[] { "Home", "MapSelect", "FishBook", "TreasureBook", "Setting" })
			foreach (string part in new[] { "_Bg", "_Icon", "_Label" })
				paths.Add("MenuGroup/" + button + "Btn" + part);
		foreach (string group in new[] { "Vibration", "Sound", "Unit", "Push2" })
		{
			// TrimEnd('2') turns the group "Push2" into the widget prefix "Push", giving
			// "Setting_Popup/Push2/PushOnBtn"; the other group names pass unchanged. Seven parts
			// for four groups add 28 paths, 67 in all.
			string name = group.TrimEnd('2');
			foreach (string part in new[] { "OnBtn", "OffBtn", "OnBtn_Bg", "OffBtn_Bg", "_Title_Label", "OnBtn_Label", "OffBtn_Label" })
				paths.Add("Setting_Popup/" + group + "/" + name + part);
		}
		return paths.ToArray();
	}

	// The global popup prefab's layout, as UIBase.uiBasePopup reads it.
	internal static void PopupPrefab()
	{
		Transform prefab = ((GameObject)Resources.Load("Prefabs/Panel_GlobalPopup")).transform;
		// Returns early if the prefab already has children, so repeated calls from each Load and
		// from MultiTests do not add a second set.
		if (prefab.childCount > 0) return;
		GameObject general = SceneWith.Child<UISprite>(prefab.gameObject, "general pop-up").gameObject;
		GameObject labels = SceneWith.Child<UISprite>(general, "Labels").gameObject;
		SceneWith.Child<UILabel>(labels, "Message");
		SceneWith.Child<UILabel>(labels, "Close");
		SceneWith.Child<UILabel>(SceneWith.Child<UISprite>(general, "Sprite_Money").gameObject, "Money");
		SceneWith.Child<UISprite>(prefab.gameObject, "Serect_reward_popup");
	}

	UIBase Load()
	{
		// The last argument creates LobbyMain with a MainBase, which stands as the scene's start
		// object.
		SceneWith.Load("Lobby", PopupPrefab, Layout, () => new GameObject("LobbyMain").AddComponent<MainBase>());
		UIBase ui = GlobalData.GetUIScene<UIBase>();
		// Hidden after loading, so later asserts that it is shown prove a button opened it.
		Widgets.Add("Select_Popup").SetActive(false);
		return ui;
	}

	static bool Shown(string name) { return Widgets.Add(name).activeSelf; }
	static string Text(string name) { return Widgets.Add(name).GetComponent<UILabel>().text; }
	/// <summary>
	/// Throws if no global popup is open, because GameObject.Find then returns null.
	/// </summary>
	internal static string PopupText() { return GameObject.Find("Panel_GlobalPopup(Clone)").transform.Find("general pop-up/Labels/Message").GetComponent<UILabel>().text; }

	[Fact]
	public void Menu_opens_and_closes_and_the_settings_are_saved()
	{
		UIBase ui = Load();
		Assert.False(Shown("MenuGroup"));
		Assert.Equal("Map Select", Text("MenuGroup/MapSelectBtn_Label"));
		// Opening the menu sets timeScale to 0 and MenuBackBtn sets it back to 1; at this point
		// the treasure book button's background is gray.
		ui.uiBaseOnMenu();
		Assert.True(Shown("MenuGroup"));
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(Color.gray, Widgets.Add("MenuGroup/TreasureBookBtn_Bg").GetComponent<UISprite>().color);
		Program.Tap("MenuBackBtn");
		Assert.False(Shown("MenuGroup"));
		Assert.Equal(1f, Time.timeScale);

		Program.Tap("SettingBtn");
		Assert.True(Shown("Setting_Popup"));
		// Switching each setting off saves it: vibration 0, BGMSound 0, and the unit choice 1.
		// Switching vibration off does not call Handheld.Vibrate.
		foreach (string button in new[] { "VibrationOffBtn", "SoundOffBtn", "UnitOffBtn" }) Program.Tap(button);
		Assert.DoesNotContain("Handheld.Vibrate", Logs);
		Assert.Equal(0, PlayerPrefs.GetInt("MyChar_Vibration"));
		Assert.Equal(0, PlayerPrefs.GetInt("BGMSound"));
		Assert.Equal(1, PlayerPrefs.GetInt("MyChar_Unit"));
		// The push switch is hidden on every language.
		Assert.False(Shown("Setting_Popup/Push2"));

		// Reloading reads the saved settings back, and the collider of the Unit off button is
		// disabled because that choice is already active.
		Load();
		Assert.False(SingleTon.MyChar.m_flagVibration);
		Assert.False(GlobalData.g_flagFXSound);
		Assert.True(SingleTon.MyChar.m_flagUSAUnit);
		Assert.False(Widgets.Add("Setting_Popup/Unit/UnitOffBtn").GetComponent<BoxCollider>().enabled);
		Program.Tap("SettingBtn");
		Program.Tap("SoundOnBtn");
		Assert.True(GlobalData.g_flagBGMSound);
		// Switched on, the phone shakes once to say so.
		Program.Tap("VibrationOnBtn");
		Assert.Single(Logs, "Handheld.Vibrate");
	}

	[Fact]
	public void Scene_buttons_ask_first_during_a_fight_and_otherwise_go_with_the_way_back()
	{
		UIBase ui = Load();
		ui.uiBaseOnMenu();
		// With phase 1, each scene button opens Select_Popup with the leave warning and stores its
		// scene number, e.g. MapSelectBtn gives 1 and LanguageBtn gives 7. The number is reset to
		// 0 before each tap, so the check proves the tap set it. Nothing is confirmed, so the
		// scene stays Lobby.
		ui.m_nPhase = 1;
		string[] buttons = { "HomeBtn", "MapSelectBtn", "FishBookBtn", "TreasureBookBtn", "LanguageBtn" };
		int[] numbers = { 5, 1, 3, 0, 7 };
		for (int i = 0; i < buttons.Length; i++)
		{
			ui.uiBaseChangeSceneNumber = 0;
			Program.Tap(buttons[i]);
			Assert.True(Shown("Select_Popup"));
			Assert.Equal("If you leave now, the fish will get away. Leave anyway?", Text("Select_Popup/Popup/Label_SelectPopup"));
			Assert.Equal(numbers[i], ui.uiBaseChangeSceneNumber);
			Widgets.Add("Select_Popup").SetActive(false);
		}
		Engine.Frame(Program.FrameStep);
		Assert.Equal("Lobby", SceneManager.GetActiveScene().name);

		// With phase 0 and a level below 10, the treasure book button only shows the level
		// message; at level 10 it loads Treasure_Book and records Lobby as the way back.
		ui.m_nPhase = 0;
		Program.Tap("TreasureBookBtn");
		Assert.Equal("The treasure book opens at level 10.", PopupText());
		SingleTon.MyChar.m_wLevel = 10;
		Program.Tap("TreasureBookBtn");
		Engine.Frame(Program.FrameStep);
		Assert.Equal("Treasure_Book", SceneManager.GetActiveScene().name);
		Assert.Equal("Lobby", SingleTon.MyChar.m_szBackSceneName);
	}

	[Fact]
	public void Login_support_and_cloud_sync_offline_show_the_offline_message()
	{
		// Sets reachability to NotReachable for this test, so each button should show the offline
		// message instead of starting a coroutine.
		Environment.SetEnvironmentVariable("UNITY_INTERNET_REACHABILITY", "NotReachable");
		UIBase ui = Load();
		foreach (string button in new[] { "GoogleLoginBtn", "CsBtn", "SyncSaveBtn", "SyncLoadBtn" })
		{
			Program.Tap(button);
			Assert.Equal("No network connection.", PopupText());
			Engine.Frame(Program.FrameStep);
			// After one frame there is exactly one popup under Camera/Popups, so repeated offline
			// messages do not pile up.
			Assert.Equal(1, Widgets.Add("Camera/Popups").transform.childCount);
		}
		Assert.True(ui.uiBaseCsNoti);
		Assert.True(ui.uiBaseSyncNoti);
		Assert.False(ui.uiBaseSyncSave);
		Assert.DoesNotContain("Corutine Start", Logs);
	}

	[Fact]
	public void Login_and_cloud_sync_online_go_to_the_platform()
	{
		// Online, login starts a coroutine, sync save sets uiBaseSyncSave, and sync load asks for
		// confirmation first.
		UIBase ui = Load();
		Program.Tap("GoogleLoginBtn");
		Assert.Contains("Corutine Start", Logs);
		Program.Tap("SyncSaveBtn");
		Assert.True(ui.uiBaseSyncSave);
		Program.Tap("SyncLoadBtn");
		Assert.Equal("Load your data from the cloud? Your current progress will be replaced.", Text("Select_Popup/Popup/Label_SelectPopup"));
	}
}
