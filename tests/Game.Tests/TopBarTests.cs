/*
 * Loads the lobby's layout with a fresh player and checks what UIBase does each frame and on
 * pause, resume and quit. Each test first writes and saves the player's values where needed, then
 * loads the scene, because UIBase reads the save when it wakes. Later changes are made on the
 * shared SingleTon.MyChar and shown by a frame, a SetTopUI call or a pause event. Labels are read
 * back through Widgets by their path under LCLP.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// UIBase's top bar, its timers, the level-up popup, the hook video and the coin
// button, and what pause, resume and quit save; on the lobby's layout (the lobby belongs to the
// larger game, so its start is a plain MainBase, which gives it a plain UIBase).
public class TopBarTests : GameTest
{
	/// <summary>
	/// These are the widget paths the lobby's UIBase looks up; Load builds them before its start
	/// object wakes.
	/// </summary>
	static readonly string[] Layout =
	{
		"Quest_btn/Sprite_Fin", "Quest_btn/Sprite_New", "Setting_Popup", "UIBlur", "Camera/Popups",
		"LCLP/lure/Label 1", "LCLP/lure/Sprite/Label 2", "LCLP/lure/btn", "LCLP/coin/Label", "LCLP/coin/btn",
		"LCLP/coin/icon", "LCLP/HP/Label_Level", "LCLP/HP/Label", "LCLP/HP/Sprite 1",
	};

	UIBase m_ui;
	static MyObject My { get { return SingleTon.MyChar; } }

	public TopBarTests()
	{
		// A new install: the player's data starts fresh.
		typeof(SingleTon).GetField("m_pMyChar", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
	}

	/// <summary>
	/// The frame after loading lets the UIBase fill the top bar, so each test's asserts see the
	/// loaded values.
	/// </summary>
	void Load()
	{
		SceneWith.Load("Lobby", null, Layout, () => new GameObject("LobbyMain").AddComponent<MainBase>());
		m_ui = UnityEngine.Object.FindObjectOfType<UIBase>();
		Run(1, Program.FrameStep);
	}

	static string Text(string path) { return Widgets.Add("LCLP/" + path).GetComponent<UILabel>().text; }

	// Hooks saved with the time they count from.
	static void SaveHooks(ushort wNeedle, ushort wNeedleTime, double secondsAgo)
	{
		My.m_wNeedle = wNeedle;
		My.SaveNeedle();
		My.m_wNeedleTime = wNeedleTime;
		// The end timestamp is put secondsAgo in the past; a timer tick or a resume counts from
		// it.
		My.m_wNeedleEndTimestamp = DateTime.Now.AddSeconds(-secondsAgo);
		My.SaveNeedleTime();
	}

	[Fact]
	public void Top_bar_shows_hooks_coins_level_and_counts_the_next_hook_down()
	{
		// Level 2's exp bar runs from 100 to 400, since level 1 ends at 100 and level 3 starts at
		// 400. So 175 exp shows (175 - 100) / 300 = 25%.
		My.m_wLevel = 2;
		My.SaveLevel();
		My.m_biCurrentExp = 175;
		My.SaveExp();
		My.m_dwMoney = 12345;
		My.SaveMoney();
		// 3 hooks of a cap of 5 at level 2, with 65 s left of the current interval, shown as 1:05.
		SaveHooks(3, 65, 535);
		Load();

		Assert.Equal("3 / 5", Text("lure/Label 1"));
		Assert.Equal("1:05", Text("lure/Sprite/Label 2"));
		Assert.Equal(12345.ToString("#,0"), Text("coin/Label"));
		Assert.Equal("LV.2", Text("HP/Label_Level"));
		Assert.Equal("25%", Text("HP/Label"));

		// One second ticks the countdown to 64 and saves it.
		Run(1, 1f);
		Assert.Equal("1:04", Text("lure/Sprite/Label 2"));
		Assert.Equal(64, My.LoadNeedleTime());

		// The last second of the interval gives the hook and starts a full one.
		SaveHooks(3, 1, 599);
		// With 1 s left, the tick adds the hook and saves 4, then restarts at the full 600 s,
		// shown as 10:00.
		Run(1, 1f);
		Assert.Equal("4 / 5", Text("lure/Label 1"));
		Assert.Equal("10:00", Text("lure/Sprite/Label 2"));
		Assert.Equal(4, PlayerPrefs.GetInt("MyChar_Needle"));
	}

	[Fact]
	public void Hook_label_shows_MAX_at_the_cap_and_infinity_for_infinite_hooks_or_the_hook_buff()
	{
		SaveHooks(5, 600, 0);
		Load();
		// At the cap the countdown reads MAX.
		Assert.Equal("MAX", Text("lure/Sprite/Label 2"));

		My.m_wNeedle = 2;
		My.m_isSpecialBuff = true;
		My.m_SpecialBuffType = eSpecialBuff.Hook;
		// The hook buff leaves the count as it is and shows infinity on the countdown; SetTopUI
		// redraws at once.
		m_ui.SetTopUI();
		Assert.Equal("2 / 5", Text("lure/Label 1"));
		Assert.Equal("∞", Text("lure/Sprite/Label 2"));

		InfiniteFishHook.isInfinite = true;
		Run(1, Program.FrameStep);
		// Infinite hooks replace the count itself and hide both the countdown sprite and the video
		// button.
		Assert.Equal("∞", Text("lure/Label 1"));
		Assert.False(Widgets.Add("LCLP/lure/Sprite").activeSelf);
		Assert.False(Widgets.Add("LCLP/lure/btn").activeSelf);
	}

	[Fact]
	public void Timers_tick_each_second_from_their_end_times()
	{
		Load();
		DateTime now = DateTime.Now;
		My.m_wFreeCoinTime = 500;
		My.m_fFreeCoinEndTimestamp = now.AddSeconds(100);
		My.SaveFreeCoinTime();
		My.m_wAdCoinTime = 500;
		My.m_wAdCoinEndTimestamp = now.AddSeconds(-1);
		My.SaveAdCoinTime();
		My.m_wAdBoatEndTimestamp = now.AddSeconds(200);
		My.m_wLureEffect = true;
		My.m_wLureEffectTime = 30;
		My.m_wLureEffectEndTimestamp = now.AddSeconds(-1);
		My.SaveLureEffectTime();
		My.m_flagOpenSecret = true;
		My.m_rewardGetNum = 2;
		My.m_wSecretOpenEndTimestamp = now.AddSeconds(-1);
		My.m_isSpecialBuff = true;
		My.m_SpecialBuffType = eSpecialBuff.Rod;
		My.m_wSpecialBuffTime = 2;
		My.m_flagChallenge = true;
		My.m_wChallengeTime = 10;

		// Two 1 s frames, with each timer read against its end time. Free coin, 100 s ahead, lands
		// between 97 and 100, and ad coin, already past, is 0. Ad boat, 200 s ahead, is set and
		// saved. The lure effect and the secret open are both past, so they end and reset: the
		// secret time is saved as 600 and the reward count goes to 0. The 2 s buff runs out to
		// Max, and the challenge loses 2 s.
		Run(2, 1f);
		Assert.InRange(My.m_wFreeCoinTime, 97, 100);
		Assert.Equal(0, My.m_wAdCoinTime);
		Assert.InRange(My.m_wAdBoatTime, 197, 200);
		Assert.InRange(My.LoadAdBoatTime(), 197, 200);
		Assert.Equal(0, My.m_wLureEffectTime);
		Assert.False(My.m_wLureEffect);
		Assert.False(My.m_flagOpenSecret);
		Assert.Equal(0, My.m_rewardGetNum);
		Assert.Equal(600, My.LoadSecretOpenTime());
		Assert.False(My.m_isSpecialBuff);
		Assert.Equal(eSpecialBuff.Max, My.m_SpecialBuffType);
		Assert.Equal(8, My.m_wChallengeTime);

		// The challenge clock stands still while casting.
		My.m_flagCasting = true;
		// While m_flagCasting is set, two more seconds leave the challenge at 8.
		Run(2, 1f);
		Assert.Equal(8, My.m_wChallengeTime);
	}

	[Fact]
	public void Resume_regains_a_hook_per_600_seconds_and_keeps_the_part_spent()
	{
		Load();
		// Resume trace: 1500 s away on a 600 s interval is 2 hooks (1200 s) with 300 s spent. That
		// gives 1 + 2 = 3 hooks and 600 - 300 = 300 s left, shown as 5:00 and saved.
		SaveHooks(1, 600, 1500);
		Engine.Pause(true);
		Engine.Pause(false);
		Assert.Equal(3, My.m_wNeedle);
		Assert.Equal(300, My.m_wNeedleTime);
		Assert.Equal("5:00", Text("lure/Sprite/Label 2"));
		Assert.Equal(3, PlayerPrefs.GetInt("MyChar_Needle"));

		// A second resume soon after counts nothing twice and keeps the running interval.
		Engine.Pause(true);
		Engine.Pause(false);
		Assert.Equal(3, My.m_wNeedle);
		Assert.InRange(My.m_wNeedleTime, 299, 300);

		// Less than a whole hook: only the countdown comes from the time away.
		SaveHooks(3, 600, 450);
		// 450 s on a full 600 s interval gives no hook and leaves 150 s.
		Engine.Pause(false);
		Assert.Equal(3, My.m_wNeedle);
		Assert.InRange(My.m_wNeedleTime, 149, 150);

		// Long away: filled to the cap, no more, and a full interval at the cap.
		SaveHooks(1, 600, 6000);
		// 6000 s would be 10 hooks, but the count stops at the cap of 5 and the countdown resets
		// to the full 600 s.
		Engine.Pause(false);
		Assert.Equal(5, My.m_wNeedle);
		Assert.Equal(600, My.m_wNeedleTime);
		Assert.Equal("MAX", Text("lure/Sprite/Label 2"));
	}

	[Fact]
	public void Resume_recomputes_the_ad_cooldowns_from_their_end_times()
	{
		Load();
		My.m_wAdCoinTime = 500;
		My.m_wAdCoinEndTimestamp = DateTime.Now.AddSeconds(100);
		My.m_wAdMcoinTime = 500;
		My.m_wAdMcoinEndTimestamp = DateTime.Now.AddSeconds(-5);
		Engine.Pause(true);
		// After resuming, ad coin, ending 100 s ahead, counts from that end time. Ad Mcoin,
		// already past, is 0 and is saved as 0.
		Engine.Pause(false);
		Run(10, Program.FrameStep);
		Assert.InRange(My.m_wAdCoinTime, 98, 100);
		Assert.Equal(0, My.m_wAdMcoinTime);
		Assert.Equal(0, My.LoadAdMcoinTime());
	}

	[Fact]
	public void Pause_and_quit_save_every_timer_and_value()
	{
		Load();
		My.m_wNeedleTime = 123;
		My.m_wSecretOpenTime = 45;
		My.m_wAdBoatTime = 67;
		My.m_wLureEffectTime = 89;
		My.m_wFreeCoinTime = 11;
		My.m_wAdCoinTime = 12;
		My.m_wAdNeedleTime = 13;
		My.m_wAdFeedTime = 14;
		My.m_wAdStimeCapsuleTime = 15;
		My.m_wAdXpCapsuleTime = 16;
		My.m_wAdCoinCapsuleTime = 17;
		My.m_wAdMcoinTime = 18;
		My.m_isSpecialBuff = true;
		My.m_SpecialBuffType = eSpecialBuff.Reel;
		// Pausing saves every timer, the buff flag as 1 and the current dates.
		Engine.Pause(true);
		Assert.Equal(123, My.LoadNeedleTime());
		Assert.Equal(45, My.LoadSecretOpenTime());
		Assert.Equal(67, My.LoadAdBoatTime());
		Assert.Equal(89, My.LoadLureEffectTime());
		Assert.Equal(new uint[] { 11, 12, 13, 14, 15, 16, 17, 18 }, AdTimes());
		Assert.True(PlayerPrefs.GetInt("MyChar_SpecialBuff") == 1);
		Assert.NotEqual(string.Empty, My.LoadNowDate());
		Assert.NotEqual(string.Empty, My.LoadAdMcoinNowDate());

		My.m_wNeedle = 4;
		My.m_wMapID = 7;
		My.m_wNeedleTime = 321;
		My.m_wAdCoinTime = 21;
		My.m_wAdMcoinTime = 28;
		// Quit saves again. Hooks, map and the timers changed since the pause take their new
		// values; the rest keep what the pause saved.
		Engine.Quit();
		Assert.Equal(4, PlayerPrefs.GetInt("MyChar_Needle"));
		Assert.Equal(7, PlayerPrefs.GetInt("MyChar_MapID"));
		Assert.Equal(321, My.LoadNeedleTime());
		Assert.Equal(new uint[] { 11, 21, 13, 14, 15, 16, 17, 28 }, AdTimes());
	}

	/// <summary>
	/// The order is free coin first, then the seven ad timers in the order SaveTests lists them.
	/// </summary>
	static uint[] AdTimes()
	{
		return new uint[] { My.LoadFreeCoinTime(), My.LoadAdCoinTime(), My.LoadAdNeedleTime(), My.LoadAdFeedTime(),
			My.LoadAdStimeCapsuleTime(), My.LoadAdXpCapsuleTime(), My.LoadAdCoinCapsuleTime(), My.LoadAdMcoinTime() };
	}

	// The level-up popup prefab's layout, as UIBase.BaseLevelUpPopup reads it by child index.
	static void LevelUpPrefab()
	{
		// Children are added to the loaded prefab asset in the order they are read by index. Panel
		// holds Label, Bg and Buttons, and the reward button holds Bg, Coin with its Label, and
		// Text.
		GameObject prefab = (GameObject)Resources.Load("Prefabs/Global_LevelUp");
		prefab.AddComponent<UIPanel>();
		GameObject panel = SceneWith.Child<UISprite>(prefab, "Panel").gameObject;
		SceneWith.Child<UILabel>(panel, "Label");
		SceneWith.Child<UISprite>(panel, "Bg");
		GameObject buttons = SceneWith.Child<UIGrid>(panel, "Buttons").gameObject;
		GameObject reward = SceneWith.Child<UIButton>(buttons, "Button_CoinRewardBase").gameObject;
		SceneWith.Child<UISprite>(reward, "Bg");
		SceneWith.Child<UILabel>(SceneWith.Child<UISprite>(reward, "Coin").gameObject, "Label");
		SceneWith.Child<UILabel>(reward, "Text");
		SceneWith.Child<UIButton>(buttons, "Button_CoinAdsBase");
	}

	[Fact]
	public void Level_up_popup_reward_fills_hooks_to_the_cap_and_adds_the_levels_coins()
	{
		// Level 12 has a hook cap of 6, which is why the label reads 6 / 6 after the reward.
		My.m_wLevel = 12;
		My.SaveLevel();
		My.m_dwMoney = 100;
		My.SaveMoney();
		SaveHooks(2, 600, 0);
		Load();
		LevelUpPrefab();

		m_ui.BaseLevelUpPopup();
		Assert.True(m_ui.m_bFlagLevelUpPopup);
		GameObject popup = GameObject.Find("Popups/Global_LevelUp(Clone)");
		// The reward button shows 1400 coins for level 12. Its onClick fills hooks from 2 to 6,
		// adds 1400 to 100 for 1500 and saves it, then clears the popup flag. The popup object is
		// gone within a frame.
		Assert.Equal("1400", popup.transform.Find("Panel/Buttons/Button_CoinRewardBase/Coin/Label").GetComponent<UILabel>().text);
		EventDelegate.Execute(popup.transform.Find("Panel/Buttons/Button_CoinRewardBase").GetComponent<UIButton>().onClick);
		Assert.Equal(6, My.m_wNeedle);
		Assert.Equal(1500u, My.m_dwMoney);
		Assert.Equal(1500, PlayerPrefs.GetInt("MyChar_Money"));
		Assert.Equal("6 / 6", Text("lure/Label 1"));
		Assert.False(m_ui.m_bFlagLevelUpPopup);
		Run(1, Program.FrameStep);
		Assert.Null(GameObject.Find("Popups/Global_LevelUp(Clone)"));

		// Hooks above the cap (from videos) are kept; the popup is made again.
		My.m_wNeedle = 8;
		// With 8 hooks, above the cap of 6, the reward leaves 8 and adds another 1400: 1500 + 1400
		// = 2900.
		m_ui.BaseLevelUpPopup();
		EventDelegate.Execute(GameObject.Find("Global_LevelUp(Clone)/Panel/Buttons/Button_CoinRewardBase").GetComponent<UIButton>().onClick);
		Assert.Equal(8, My.m_wNeedle);
		Assert.Equal(2900u, My.m_dwMoney);
	}

	[Fact]
	public void Hook_video_adds_two_hooks_and_the_coin_button_opens_the_shop()
	{
		SaveHooks(5, 600, 0);
		Load();
		AdPopup ad = SceneWith.Popup<AdPopup>();
		// Tapping the hook button at the cap opens the AdPopup. Its ok adds 2 hooks, 5 to 7, and
		// saves them; the count may exceed the cap.
		Program.Tap("lure");
		Assert.True(ad.gameObject.activeSelf);
		EventDelegate.Execute(ad.okBtn.onClick);
		Assert.False(ad.gameObject.activeSelf);
		Assert.Equal(7, My.m_wNeedle);
		Assert.Equal(7, PlayerPrefs.GetInt("MyChar_Needle"));
		Assert.Equal("7 / 5", Text("lure/Label 1"));

		// The coin button loads the Shop scene and records Fishing as the scene to go back to.
		Program.Tap("coin");
		Run(1, Program.FrameStep);
		Assert.Equal("Shop", SceneManager.GetActiveScene().name);
		Assert.Equal("Fishing", My.m_szBackSceneName);
	}
}
