/*
 * Loads every template table through GlobalData and checks sample rows, the answer for an unknown
 * id, row counts that stay put on a second load, and the cross-table ids the screens follow.
 * GlobalDataTests then drives GlobalData's scene change and its timed callbacks through engine
 * frames. Language-indexed texts are read at index 2, which holds the English strings asserted
 * here.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Every template manager loads its table from Resources/Data through GlobalData, as
// UIBase.Awake does on each screen, and answers the ids the game asks for; a missing id gives null.
public class DataTests : GameTest
{
	/// <summary>
	/// Loads all twelve tables; Loading_again calls it twice to show that a reload keeps each
	/// table's count.
	/// </summary>
	static void LoadAll()
	{
		GlobalData.LoadSoundTemplateData();
		GlobalData.OnLoadFishTemplateMgr();
		GlobalData.OnLoadItemTemplateMgr();
		GlobalData.OnLoadAquaTemplateMgr();
		GlobalData.OnLoadLevelUpTemplateMgr();
		GlobalData.OnLoadFishBookTemplateMgr();
		GlobalData.OnLoadMapTemplateMgr();
		GlobalData.OnLoadTutorialTextTemplateMgr();
		GlobalData.OnLoadMessageTemplateMgr();
		GlobalData.OnLoadUITemplateMgr();
		GlobalData.OnLoadQuestTemplateMgr();
		GlobalData.OnLoadSmeltingTemplateMgr();
	}

	[Fact]
	public void Each_table_answers_its_ids_and_null_for_a_missing_one()
	{
		LoadAll();
		Assert.Equal((ushort)20, GlobalData.g_MapTemplateMgr.GetTemplate(3).m_wLevel);
		Assert.Equal("No network connection.", GlobalData.g_MessageTemplateMgr.GetTemplate(9).m_szDesc[2]);
		Assert.Equal("OK", GlobalData.g_UITemplateMgr.GetTemplate(44, 2));
		// The BUFF_STRIKE text is a format string: 30 fills its placeholder to give Strike +30%.
		Assert.Equal("Strike +30%", string.Format(GlobalData.g_UITemplateMgr.GetTemplate((ushort)TEXT_TYPE.BUFF_STRIKE).m_szDesc[2], 30));
		Assert.Equal("Lake Sturgeon", GlobalData.g_FishTemplateMgr.GetTemplate(11).m_szName[2]);
		Assert.Equal(5, GlobalData.g_FishTemplateMgr.GetTemplate(11).m_bRarity);
		Assert.Equal((ushort)10, GlobalData.g_ItemTemplateMgr.GetTemplate(1000).m_wData[0]);
		Assert.Equal((ushort)3600, GlobalData.g_AquaTemplateMgr.GetTemplate(1).m_wGrothTime);
		Assert.Equal(300u, GlobalData.g_LevelUpTemplateMgr.GetTemplate(1).m_dwMoney);
		Assert.Equal((ushort)12, GlobalData.g_FishBookTemplateMgr.GetTemplate(2).m_wStartFishID);
		Assert.Equal("Level up! Here is your reward.", GlobalData.g_TutorialTextTemplateMgr.GetTemplate(17).m_szDesc[2]);
		Assert.Equal((ushort)2, GlobalData.g_QuestTemplateMgr.GetTemplate(1).OpenQuestID);
		Assert.Equal((ushort)1026, GlobalData.g_SmeltingTemplateMgr.GetTemplate(1).m_wItemID);
		Assert.Equal(1, GlobalData.g_SoundTemplateMgr.GetSoundTemplate((ushort)GlobalData.eLoopSound.Sea).m_bType);
		Assert.Equal(0, GlobalData.g_SoundTemplateMgr.GetSoundTemplate((ushort)GlobalData.eFXSound.CatchFish).m_bType);

		// A missing id gives null from the one-argument lookups, but the string Empty from the
		// message and UI lookups that take a language index.
		const ushort missing = 999;
		Assert.Null(GlobalData.g_MapTemplateMgr.GetTemplate(missing));
		Assert.Null(GlobalData.g_MessageTemplateMgr.GetTemplate(missing));
		Assert.Equal("Empty", GlobalData.g_MessageTemplateMgr.GetTemplate(missing, 2));
		Assert.Null(GlobalData.g_UITemplateMgr.GetTemplate(missing));
		Assert.Equal("Empty", GlobalData.g_UITemplateMgr.GetTemplate(missing, 2));
		Assert.Null(GlobalData.g_FishTemplateMgr.GetTemplate(missing));
		Assert.Null(GlobalData.g_ItemTemplateMgr.GetTemplate(missing));
		Assert.Null(GlobalData.g_AquaTemplateMgr.GetTemplate(missing));
		Assert.Null(GlobalData.g_LevelUpTemplateMgr.GetTemplate(missing));
		Assert.Null(GlobalData.g_FishBookTemplateMgr.GetTemplate(missing));
		Assert.Null(GlobalData.g_TutorialTextTemplateMgr.GetTemplate(missing));
		Assert.Null(GlobalData.g_QuestTemplateMgr.GetTemplate(missing));
		Assert.Null(GlobalData.g_SmeltingTemplateMgr.GetTemplate(missing));
		Assert.Null(GlobalData.g_SoundTemplateMgr.GetSoundTemplate(missing));
	}

	[Fact]
	public void Loading_again_on_the_next_screen_adds_no_rows()
	{
		LoadAll();
		int[] counts = Counts();
		LoadAll();
		Assert.Equal(counts, Counts());
		// Counts come in the order Counts lists them: 11 maps, 121 fish (11 per map, as The_tables
		// checks), 11 fish-book pages, 4 smelting rows and so on.
		Assert.Equal(new[] { 11, 44, 55, 121, 113, 2, 100, 11, 22, 61, 4, 33 }, counts);
	}

	static int[] Counts()
	{
		return new[]
		{
			GlobalData.g_MapTemplateMgr.GetCount(), GlobalData.g_MessageTemplateMgr.GetCount(), GlobalData.g_UITemplateMgr.GetCount(),
			GlobalData.g_FishTemplateMgr.GetCount(), GlobalData.g_ItemTemplateMgr.GetCount(), GlobalData.g_AquaTemplateMgr.GetCount(),
			GlobalData.g_LevelUpTemplateMgr.GetCount(), GlobalData.g_FishBookTemplateMgr.GetCount(), GlobalData.g_TutorialTextTemplateMgr.GetCount(),
			GlobalData.g_QuestTemplateMgr.GetCount(), GlobalData.g_SmeltingTemplateMgr.GetCount(), GlobalData.g_SoundTemplateMgr.GetCount(),
		};
	}

	// The links between tables that the screens follow without a null check.
	[Fact]
	public void The_tables_point_only_at_rows_that_exist()
	{
		LoadAll();
		// Fish ids run in blocks of 11 per map: fish 11 gives 10/11+1 = map 1, and fish 12 gives
		// 11/11+1 = map 2.
		foreach (FishTemplate fish in GlobalData.g_FishTemplateMgr.GetTList())
			Assert.Equal((fish.m_wFishID - 1) / 11 + 1, fish.m_wMapID);
		foreach (FishBookTemplate page in GlobalData.g_FishBookTemplateMgr.GetTList())
			Assert.Equal(page.m_wMapID, GlobalData.g_FishTemplateMgr.GetTemplate(page.m_wStartFishID).m_wMapID);
		// Each map needs a UI row at its id plus one, and its last fish, id map×11, must have
		// rarity 5, as fish 11 does for map 1.
		foreach (MapTemplate map in GlobalData.g_MapTemplateMgr.GetTList())
		{
			Assert.NotNull(GlobalData.g_UITemplateMgr.GetTemplate((ushort)(map.m_wMapID + 1)));
			Assert.Equal(5, GlobalData.g_FishTemplateMgr.GetTemplate((ushort)(map.m_wMapID * 11)).m_bRarity);
		}
		foreach (QuestTemplate quest in GlobalData.g_QuestTemplateMgr.GetTList())
			Assert.NotNull(GlobalData.g_QuestTemplateMgr.GetTemplate(quest.OpenQuestID));
		foreach (SmeltingTemplate smelt in GlobalData.g_SmeltingTemplateMgr.GetTList())
			Assert.All(new[] { smelt.m_wNeedItemID, smelt.m_wItemID }, id => Assert.NotNull(GlobalData.g_ItemTemplateMgr.GetTemplate(id)));
		// Every eTreasure value but Max must be an item at 6001 plus the value, with type 6, so
		// value 0 is item 6001.
		foreach (string treasure in System.Enum.GetNames(typeof(eTreasure)).Where(n => n != "Max"))
			Assert.Equal(6, GlobalData.g_ItemTemplateMgr.GetTemplate((ushort)(6001 + (int)System.Enum.Parse(typeof(eTreasure), treasure))).m_bType);
		// The Fishing tests hand back reel 2000 and lure 3000 after the trial rod, so these rows
		// must exist.
		foreach (ushort id in new ushort[] { 1000, 2000, 3000, 4000 })
			Assert.NotNull(GlobalData.g_ItemTemplateMgr.GetTemplate(id));
	}
}

// GlobalData's scene change with its back scene, and its timed callbacks.
public class GlobalDataTests : GameTest
{
	/// <summary>
	/// xUnit makes a new instance per test, so each test starts with an empty call list.
	/// </summary>
	readonly List<int> m_calls = new List<int>();

	void OnCallBack(int nValue, Object pObject) { m_calls.Add(nValue); }

	/// <summary>
	/// The third argument keeps a back scene: an empty scene name then goes to it and leaves
	/// m_szBackSceneName set, and once that is cleared the empty name falls to Fishing.
	/// </summary>
	[Fact]
	public void An_empty_scene_goes_back_to_the_kept_back_scene_or_else_Fishing()
	{
		GlobalData.OnNextScene("Shop", false, "Aqua_select");
		Engine.Frame(0.1f);
		Assert.Equal("Shop", SceneManager.GetActiveScene().name);

		GlobalData.OnNextScene(string.Empty, false, string.Empty);
		Engine.Frame(0.1f);
		Assert.Equal("Aqua_select", SceneManager.GetActiveScene().name);
		Assert.Equal("Aqua_select", SingleTon.MyChar.m_szBackSceneName);

		SingleTon.MyChar.m_szBackSceneName = string.Empty;
		GlobalData.OnNextScene(string.Empty, false);
		Engine.Frame(0.1f);
		Assert.Equal("Fishing", SceneManager.GetActiveScene().name);
	}

	/// <summary>
	/// The schedules show up as GameObjects, the named one under its name, and each calls back
	/// once: at 0.3 s only the 0.2 s landing one has fired; by 0.7 s the 0.5 s one follows and the
	/// landing object is gone.
	/// </summary>
	[Fact]
	public void Schedules_call_back_once_by_their_time_and_a_named_one_can_be_cancelled()
	{
		GlobalData.CreateTimeSchedule(1300, null, OnCallBack, 2f, "LevelUpDelegate");
		GlobalData.CreateTimeSchedule(7, null, OnCallBack, 0.5f);
		GlobalData.CreateTimeScheduleLanding(11, null, OnCallBack, 0.2f);
		Assert.NotNull(GameObject.Find("TimeScheduleDelegate"));
		Assert.NotNull(GameObject.Find("TimeScheduleLandingDelegate"));

		Run(3, 0.1f);
		Assert.Equal(new[] { 11 }, m_calls);
		Run(4, 0.1f);
		Assert.Equal(new[] { 11, 7 }, m_calls);
		Assert.Null(GameObject.Find("TimeScheduleLandingDelegate"));

		// As the level-up tap ends the level-up sound loop.
		Object.Destroy(GameObject.Find("LevelUpDelegate"));
		// Destroying the named object before its 2 s mark cancels it: by 3.7 s its value 1300 has
		// not come.
		Run(30, 0.1f);
		Assert.Equal(new[] { 11, 7 }, m_calls);
	}
}
