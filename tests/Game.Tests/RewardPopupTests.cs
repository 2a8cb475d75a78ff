/*
 * Drives the daily reward, newcomer package and infinite hook popups through their claims,
 * checking the labels, the shared player's money and gear, and the PlayerPrefs keys each claim
 * writes. Each popup's GameObject is built inactive, its fields are filled with child widgets, and
 * only then is it activated, so the component wakes with its references in place. Engine.Frame
 * steps between calls let each popup's per-frame code update its buttons and countdowns.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The daily reward, newcomer package and infinite hook popups, set up as their scene objects
// are, on a screen (its UIBase loads the tables and the save data, and takes the top-bar refresh).
public class RewardPopupTests : GameTest
{
	/// <summary>
	/// All three tests read and change SingleTon.MyChar, the same player object the popups pay
	/// into.
	/// </summary>
	static MyObject me { get { return SingleTon.MyChar; } }

	/// <summary>
	/// Builds what every test here needs before any popup wakes: the frame, the MainBase screen,
	/// and a TipsPopup whose content label the newcomer test reads through TipsPopup.Instance.
	/// </summary>
	public RewardPopupTests()
	{
		Program.CreateFrame();
		new GameObject("Main").AddComponent<MainBase>();
		SceneWith.Popup<TipsPopup>();
	}

	/// <summary>
	/// Components added to this object do not wake until SetActive(true), so each test can assign
	/// their fields first.
	/// </summary>
	static GameObject Inactive(string name)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// Used for fields typed GameObject, such as Main and the buttons; the sprite only makes the
	/// child a widget, and the test keeps the object.
	/// </summary>
	static GameObject Child(GameObject parent, string name) { return SceneWith.Child<UISprite>(parent, name).gameObject; }

	[Fact]
	public void Daily_reward_pays_three_tiers_then_counts_down_until_the_next_day()
	{
		GameObject go = Inactive("DailyReward");
		DailyReward daily = go.AddComponent<DailyReward>();
		daily.dailyRewardBtn = SceneWith.Child<UIButton>(go, "DailyReward_Btn");
		daily.dailyRewardBtn.gameObject.AddComponent<UITexture>();
		daily.durationLabel = SceneWith.Child<UILabel>(go, "Duration");
		daily.main = Child(go, "Main");
		daily.timesLabel = SceneWith.Child<UILabel>(daily.main, "Times");
		daily.moneyAmount = SceneWith.Child<UILabel>(daily.main, "Money");
		daily.diamondAmount = SceneWith.Child<UILabel>(daily.main, "Diamond");
		go.SetActive(true);

		string[] money = { "1000", "2000", "4000" };
		// Each round, a frame lets the popup show its button enabled and its countdown hidden.
		// Show(true) then fills the labels for claim i+1 of 3, and OnGet pays that tier and closes
		// the main panel. The money tiers are 1000, 2000 and 4000.
		for (int i = 0; i < 3; i++)
		{
			Engine.Frame(Program.FrameStep);
			Assert.True(daily.dailyRewardBtn.enabled);
			Assert.False(daily.durationLabel.gameObject.activeSelf);
			daily.Show(true);
			Assert.Equal("第" + (i + 1) + "/3次可获得：", daily.timesLabel.text);
			Assert.Equal(money[i], daily.moneyAmount.text);
			daily.OnGet();
			Assert.False(daily.main.activeSelf);
		}
		// Three claims pay 1000 + 2000 + 4000 = 7000 coins and 70 of the second currency in total.
		// Both also reach PlayerPrefs, so OnGet saves as well as pays.
		Assert.Equal(7000u, me.m_dwMoney);
		Assert.Equal(70u, me.m_dwMultiMoney);
		Assert.Equal(7000, PlayerPrefs.GetInt("MyChar_Money"));
		Assert.Equal(70, PlayerPrefs.GetInt("MyChar_MultiMoney"));

		// With all three tiers taken, the next frame disables the button and shows the wait. The
		// wait starts just under 24 hours and is counted from the time stored under
		// DailyReward_origTime.
		Engine.Frame(Program.FrameStep);
		Assert.False(daily.dailyRewardBtn.enabled);
		Assert.True(daily.durationLabel.gameObject.activeSelf);
		Assert.StartsWith("23:59:", daily.durationLabel.text);

		// A day after the first claim the count starts over (seen on the next fixed step).
		PlayerPrefs.SetString("DailyReward_origTime", DateTime.Now.AddDays(-1).AddSeconds(-1).ToString());
		// Moving that saved time back one day and one second ends the wait, so the button returns
		// and Show starts over at the 1000 tier.
		Run(2, Program.FrameStep);
		Assert.True(daily.dailyRewardBtn.enabled);
		Assert.False(daily.durationLabel.gameObject.activeSelf);
		daily.Show(true);
		Assert.Equal("1000", daily.moneyAmount.text);
	}

	[Fact]
	public void Newcomer_package_raises_gear_below_the_starter_set_once()
	{
		GameObject go = Inactive("NewcomerPackage");
		NewcomerPackage package = go.AddComponent<NewcomerPackage>();
		package.Main = Child(go, "Main");
		package.newcomerPackageBtns = new List<GameObject> { Child(go, "Btn0"), Child(go, "Btn1") };
		go.SetActive(true);
		Assert.True(package.newcomerPackageBtns.TrueForAll(b => b.activeSelf));

		// The reel is set before the claim. Afterwards it is still 2010, while rod, lure and line
		// become 1003, 3003 and 4003, so only pieces below the set are replaced.
		me.m_wReel = 2010;
		package.ShowMain();
		package.onOk();
		Assert.Equal(new[] { 1003, 2010, 3003, 4003 }, new int[] { me.m_wRod, me.m_wReel, me.m_wLure, me.m_wLine });
		// Rod and reel are already in PlayerPrefs, so the claim is saved at once.
		Assert.Equal(1003, PlayerPrefs.GetInt("MyChar_Rod"));
		Assert.Equal(2010, PlayerPrefs.GetInt("MyChar_Reel"));
		Assert.False(package.Main.activeSelf);
		// The claim closes the panel and writes its message into the shared tip popup.
		Assert.Equal("恭喜获得新手钓鱼套装!", TipsPopup.Instance.content.text);

		package.ShowButton(true);
		// After the claim, asking to show the button leaves both package buttons hidden, so the
		// package cannot be taken twice.
		Assert.False(package.newcomerPackageBtns.Exists(b => b.activeSelf));
	}

	[Fact]
	public void Infinite_hook_unlocks_after_two_videos_with_a_champion_trial_and_then_no_more()
	{
		GameObject go = Inactive("InfiniteFishHook");
		InfiniteFishHook hook = go.AddComponent<InfiniteFishHook>();
		hook.Main = Child(go, "Main");
		hook.infiniteFishHookBtn = Child(go, "Btn");
		hook.playTimesLabel = SceneWith.Child<UILabel>(hook.Main, "Times");
		go.SetActive(true);
		Assert.True(hook.infiniteFishHookBtn.activeSelf);

		// The count starts at 0 of 2 videos, and each onOk counts one.
		hook.ShowMain();
		Assert.Equal("已观看0/2次", hook.playTimesLabel.text);
		hook.onOk();
		Assert.Equal("已观看1/2次", hook.playTimesLabel.text);
		// One video is not enough: the infinite flag stays off and the rod is still 1000.
		Assert.False(InfiniteFishHook.isInfinite);
		Assert.Equal(1000, me.m_wRod);

		// The second video unlocks everything at once. The static isInfinite is set and the panel
		// and button close. All four pieces become the 1026-series gear and are saved. The rod in
		// use before (1000) is kept under lastShiyongRod, IsShiyong is set to 1, and a tip is
		// shown.
		hook.onOk();
		Assert.True(InfiniteFishHook.isInfinite);
		Assert.False(hook.Main.activeSelf);
		Assert.False(hook.infiniteFishHookBtn.activeSelf);
		Assert.Equal(new[] { 1026, 2026, 3026, 4026 }, new int[] { me.m_wRod, me.m_wReel, me.m_wLure, me.m_wLine });
		Assert.Equal(1026, PlayerPrefs.GetInt("MyChar_Rod"));
		Assert.Equal(1000, PlayerPrefs.GetInt("lastShiyongRod"));
		Assert.Equal(1, PlayerPrefs.GetInt("IsShiyong"));
		Assert.True(TipsPopup.Instance.gameObject.activeSelf);

		// Once unlocked, a further ShowMain and onOk leave the count at 2 of 2 and log no third
		// video. ShowButton(true) then keeps the button hidden.
		hook.ShowMain();
		hook.onOk();
		Assert.Equal("已观看2/2次", hook.playTimesLabel.text);
		Assert.Equal(2, Logs.FindAll(l => l.Contains("AD Video InfiniteFishHook")).Count);
		hook.ShowButton(true);
		Assert.False(hook.infiniteFishHookBtn.activeSelf);
	}
}
