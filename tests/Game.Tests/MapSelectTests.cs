/*
 * Drives the map select screen as a player would: each test saves a level and a map, loads
 * "MapSelect" through SceneWith.Load, then taps slots and checks locks, labels, saved values and
 * the next scene. Slots names the widgets created before the screen wakes. Prefabs adds the ad
 * popup and a RewardVideoTimes counter under slots 2 to 11. Load saves the level and map first, so
 * the screen reads them from storage, and a second Load in one test shows what the screen itself
 * saved.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The map select screen (MapSelectMain, MapSelectUI) loaded as the host loads it.
public class MapSelectTests : GameTest
{
	/// <summary>
	/// Holds 45 paths: the title label, then four per slot for slots 1 to 11 (lock, position
	/// marker, name label, level label).
	/// </summary>
	static readonly string[] Slots = MapWidgets();

	static string[] MapWidgets()
	{
		List<string> paths = new List<string> { "map select_text" };
		for (int i = 1; i <= 11; i++)
			paths.AddRange(new[] { "Map Select_Slot" + i + "/Map_lock", "Map Select_Slot" + i + "/Position", "Map_Name_Label_" + i, "Map_Level_Label_" + i });
		return paths.ToArray();
	}

	// The scene's ad popup, and the video unlock of the prefab on slots 2 to 11.
	static void Prefabs()
	{
		SceneWith.Popup<AdPopup>();
		for (int i = 2; i <= 11; i++)
		{
			GameObject go = new GameObject("RewardVideoTimes");
			go.SetActive(false);
			// GameObject.Find sees only active objects, so the slot must already exist and be
			// active when this runs.
			go.transform.SetParent(GameObject.Find("Map Select_Slot" + i).transform, false);
			RewardVideoTimes counter = go.AddComponent<RewardVideoTimes>();
			counter.adButton = SceneWith.Child<Button>(go, "AdButton");
			SceneWith.Child<UILabel>(go, "Label");
			go.SetActive(true);
		}
	}

	static void Load(ushort level, ushort map)
	{
		SingleTon.MyChar.m_wLevel = level;
		SingleTon.MyChar.SaveLevel();
		SingleTon.MyChar.m_wMapID = map;
		SingleTon.MyChar.SaveMapID();
		SceneWith.Load("MapSelect", Prefabs, Slots);
	}

	static GameObject Slot(int slot, string child = null) { return Widgets.Add("Map Select_Slot" + slot + (child == null ? "" : "/" + child)); }
	static string LevelText(int slot) { return Widgets.Add("Map_Level_Label_" + slot).GetComponent<UILabel>().text; }

	[Fact]
	public void Slots_open_by_level_show_the_current_map_and_back_returns()
	{
		SingleTon.MyChar.m_flagMapNew = true;
		SingleTon.MyChar.SaveMapNew();
		Load(20, 2);

		// At level 20 only these slots are open; each open slot hides its lock and enables its
		// button, and only slot 2 (map 2) shows the Position marker.
		int[] open = { 1, 2, 3, 9, 10 };
		for (int i = 1; i <= 11; i++)
		{
			bool isOpen = Array.IndexOf(open, i) >= 0;
			Assert.Equal(!isOpen, Slot(i, "Map_lock").activeSelf);
			Assert.Equal(isOpen, Slot(i).GetComponent<UIButton>().enabled);
			Assert.Equal(i == 2, Slot(i, "Position").activeSelf);
		}
		// Slot 4 is locked, so the tap leaves the scene unchanged; it shows a bare "Lv.30" while
		// open slot 3 reads "Recommended  Lv.20".
		Program.Tap("Map Select_Slot4");
		Assert.Equal("MapSelect", SceneManager.GetActiveScene().name);
		Assert.Equal("Recommended  Lv.20", LevelText(3));
		Assert.Equal("Lv.30", LevelText(4));
		Assert.Equal("Big River", Widgets.Add("Map_Name_Label_3").GetComponent<UILabel>().text);
		Assert.Equal("Map Select", Widgets.Add("map select_text").GetComponent<UILabel>().text);
		Assert.Equal(0, PlayerPrefs.GetInt("MyChar_MapNew"));

		SingleTon.MyChar.m_szBackSceneName = "Lobby";
		Program.Tap("back_btn");
		Engine.Frame(Program.FrameStep);
		Assert.Equal("Lobby", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void Another_map_ends_the_challenge_the_same_map_keeps_it_and_secret_mode_ends()
	{
		// Tapping slot 1 while on map 1 keeps the challenge and its count of 3 but clears retry;
		// tapping slot 3 instead clears the challenge, resets the count to 1, saves map 3, and
		// only reaches Fishing after four frames.
		Load(20, 1);
		MyObject me = SingleTon.MyChar;
		me.m_flagChallenge = true;
		me.m_wChallengeCount = 3;
		me.m_flagRetry = true;
		me.SecretMode = true;
		Program.Tap("Map Select_Slot1");
		Assert.True(me.m_flagChallenge);
		Assert.Equal(3, me.m_wChallengeCount);
		Assert.False(me.m_flagRetry);
		Run(4, Program.FrameStep);
		Assert.Equal("Fishing", SceneManager.GetActiveScene().name);
		Assert.False(me.SecretMode);

		Load(20, 1);
		me.m_flagChallenge = true;
		me.m_flagRetry = true;
		Program.Tap("Map Select_Slot3");
		Assert.False(me.m_flagChallenge);
		Assert.Equal(1, me.m_wChallengeCount);
		Assert.False(me.m_flagRetry);
		Assert.Equal(3, PlayerPrefs.GetInt("MyChar_MapID"));
		Assert.Equal("MapSelect", SceneManager.GetActiveScene().name);
		Run(4, Program.FrameStep);
		Assert.Equal("Fishing", SceneManager.GetActiveScene().name);
		Assert.True(me.m_flagFightingCameraAni);
	}

	[Fact]
	public void A_locked_map_opens_after_its_videos_and_stays_open()
	{
		// Slot 4 needs two videos at level 1: each OK adds one to the popup's count, and the
		// second opens the slot, hides the popup and counter, and leaves slot 5 locked.
		Load(1, 1);
		Assert.True(Slot(4, "Map_lock").activeSelf);
		RewardVideoTimes counter = Slot(4).GetComponentInChildren<RewardVideoTimes>();
		counter.adButton.onClick.Invoke();
		AdPopup popup = AdPopup.Instance;
		Assert.True(popup.gameObject.activeSelf);
		Assert.Equal("Seaside Pier", popup.title.text);
		Assert.Equal("观看0/2次获得", popup.content.text);

		EventDelegate.Execute(popup.okBtn.onClick);
		Assert.Equal("观看1/2次获得", popup.content.text);
		Assert.True(Slot(4, "Map_lock").activeSelf);
		Assert.False(Slot(4).GetComponent<UIButton>().enabled);

		EventDelegate.Execute(popup.okBtn.onClick);
		Assert.False(Slot(4, "Map_lock").activeSelf);
		Assert.True(Slot(4).GetComponent<UIButton>().enabled);
		Assert.Equal("Recommended  Lv.30", LevelText(4));
		Assert.False(popup.gameObject.activeSelf);
		Assert.False(counter.gameObject.activeSelf);
		Assert.True(Slot(5, "Map_lock").activeSelf);

		Load(1, 1);
		Assert.False(Slot(4, "Map_lock").activeSelf);
		Assert.True(Slot(3, "Map_lock").activeSelf);
	}
}
