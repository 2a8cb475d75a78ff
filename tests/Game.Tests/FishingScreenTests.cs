/*
 * Each test saves the values it needs, loads Fishing, taps widgets by name, lands or casts fish
 * and steps frames. It then asserts saved values, widget texts, popups and the active scene.
 * Expected popup and tutorial texts are mostly read from the message and tutorial templates at the
 * saved language index, so those checks hold in any language.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The Fishing screen: the secret ground, the boosts, and quests, tutorial, trial
// rod, player info, sky, menu and the buttons to other scenes. Fish 8 is a Bass (rarity 3).
public class FishingScreenTests : FishingTest
{
	/// <summary>
	/// With the count at 20 the label reads 20/21, and landing fish 8 opens the ground, whose timer
	/// reads 9:59 after one frame step.
	/// </summary>
	[Fact]
	public void Secret_ground_entered_timed_drops_a_treasure_and_is_left_by_pause()
	{
		My.m_wLevel = 10;
		My.SaveLevel();
		My.SecretOpenCount = 20;
		My.SaveSecretOpenCount();
		LoadFishing();
		Assert.True(Active("Secret_off_btn"));
		Assert.Equal("20/21", Text("Secret_off_btn"));

		Land(8);
		Run(1, Program.FrameStep);
		Assert.True(My.m_flagOpenSecret);
		Assert.True(Active("Secret_btn"));
		Assert.Equal("9:59", Text("Secret_btn"));
		Assert.Equal("9:59", Text("Secret_stage_time"));

		WithScene(() => Program.Tap("Secret_btn"));
		Run(30, Program.FrameStep);
		Assert.True(My.SecretMode);
		Assert.True(Active("Secret_stage_time") && Active("Secret_back_bg_b"));
		Assert.False(Active("MultiBtn"));

		Land(8);
		Run(90, Program.FrameStep);
		Assert.True(Active("Drop_item"));
		My.m_wRewardTreasureNum[0] = (ushort)My.m_rewardGetNum;
		Program.Tap("Drop_item");
		// Which treasure drops is not fixed, so the check sums all four slots.
		Assert.Equal(1, My.m_wTreasureCount[0] + My.m_wTreasureCount[1] + My.m_wTreasureCount[2] + My.m_wTreasureCount[3]);
		Assert.Equal(GlobalData.g_MessageTemplateMgr.GetTemplate(85).m_szDesc[My.m_wLanguage], PopupText());

		Touch();
		Touch();
		// Pause leaves secret mode but keeps the ground open: after 15 frames the scene is still
		// Fishing and Secret_btn shows.
		Program.Tap("Pause_btn");
		Assert.False(My.SecretMode);
		WithScene(() => Run(15, Program.FrameStep));
		Assert.Equal("Fishing", SceneManager.GetActiveScene().name);
		Assert.True(Active("Secret_btn"));
	}

	[Fact]
	public void Chest_opens_the_ground_whose_catch_pays_drops_a_treasure_that_can_grow_and_closing_tells_so()
	{
		My.m_wLevel = 10;
		My.SaveLevel();
		My.m_wLanguage = 0;
		My.SaveLanguage();
		LoadFishing();
		// The third chest opening always opens the ground; "Go there now?" is cancelled.
		My.m_wRewardFishCount = 5;
		My.m_rewardClickNum = 2;
		Program.Tap("reward_btn");
		Program.Tap("Select_Cancel_btn");
		Assert.True(Active("Secret_btn"));
		Assert.False(Active("Secret_off_btn"));

		WithScene(() => Program.Tap("Secret_btn"));
		Run(30, Program.FrameStep);
		// With slots 0, 2 and 3 at 5, the drop is asserted to land in slot 1, and the treble
		// reward then shows 240 coins.
		My.m_wTreasureCount[0] = My.m_wTreasureCount[2] = My.m_wTreasureCount[3] = 5;
		Land(8);
		Run(90, Program.FrameStep);
		My.m_wRewardTreasureNum[0] = (ushort)My.m_rewardGetNum;
		Program.Tap("Drop_item");
		Assert.Equal(1, My.m_wTreasureCount[1]);
		Program.Tap("Button_TrebleReward");
		Assert.Equal("240", Text("Label_CoinValue"));

		// The ground's time runs out during the catch: closing the result pays and goes back.
		uint coins = My.m_dwMoney;
		My.m_wSecretOpenEndTimestamp = UnbiasedTime.Instance.Now();
		Engine.Pause(true);
		Engine.Pause(false);
		Touch();
		WithScene(Touch);
		Assert.Equal(coins + 240, My.m_dwMoney);
		Assert.False(My.SecretMode);
		// Language 0 was saved at the start, so the closing popup is the language-0 text and
		// MyChar_Language still holds 0.
		Assert.Equal("비밀 낚시터가 닫혔습니다.", PopupText());
		Assert.Equal(0, PlayerPrefs.GetInt("MyChar_Language"));
	}

	[Fact]
	public void Capsules_bought_with_bcoins_or_a_video_switched_on_and_spent_by_a_cast()
	{
		// The 8 in m_dwMultiMoney pay for the strike capsules: OK leaves 0, gives 10 and closes
		// the popup.
		My.m_dwMultiMoney = 8;
		My.SaveMultiMoney();
		LoadFishing();
		Program.Tap("stk_buff");
		Assert.True(Active("BuyGroup"));
		Program.Tap("Select_OK_btn");
		Assert.Equal(0u, My.m_dwMultiMoney);
		Assert.Equal(10u, My.CapsuleItemSTime);
		Assert.False(Active("Select_Buff_Popup"));

		// The XP capsules come through the video path: the first OK gives 10, and the second tap
		// and OK switch them on.
		Program.Tap("xp_buff");
		Assert.True(Active("Buff_Label_AD"));
		Program.Tap("Select_OK_btn");
		Assert.Equal(10u, My.CapsuleItemXP);
		Program.Tap("xp_buff");
		Program.Tap("Select_OK_btn");
		Assert.True(My.isShowCapsuleItemXP);
		Assert.True(Active("ui_ef_multi_xp_buff01"));

		// A cast spends one switched-on XP capsule, 10 to 9, while the strike capsules, never
		// switched on, stay at 10.
		Cast(8);
		Assert.Equal(9u, My.CapsuleItemXP);
		Assert.Equal("9", Text("xp_buff_counter_Label"));
		Assert.True(My.isApplyCapsuleItemXP);
		Assert.Equal(10u, My.CapsuleItemSTime);
	}

	[Fact]
	public void A_package_bought_unpaid_grants_nothing_and_paid_grants_its_goods()
	{
		// Until TestAnswersPaid is set, the purchase grants nothing and the shop stays open;
		// afterwards one tap grants coins, multi money and 15 hooks on top of the 5 held.
		LoadFishing();
		Program.Tap("Pack_item_btn");
		Assert.True(Active("PackageShop_Popup"));
		Program.Tap("Package_01_Buy");
		Assert.Equal(0u, My.m_dwMoney);
		Assert.Equal(0u, My.m_dwMultiMoney);
		Assert.Equal(5, My.m_wNeedle);
		Assert.True(Active("PackageShop_Popup"));
		Assert.False(Active("Purchase_Back"));
		Assert.Equal(GlobalData.g_MessageTemplateMgr.GetTemplate(82).m_szDesc[My.m_wLanguage], PopupText());

		FHIPA.TestAnswersPaid = true;
		Program.Tap("Package_02_Buy");
		Assert.Equal(15000u, My.m_dwMoney);
		Assert.Equal(30u, My.m_dwMultiMoney);
		Assert.Equal(5 + 15, My.m_wNeedle);
		Assert.False(Active("PackageShop_Popup"));
		Assert.Equal(GlobalData.g_MessageTemplateMgr.GetTemplate(81).m_szDesc[My.m_wLanguage], PopupText());
	}

	[Fact]
	public void One_chance_upgrade_opens_at_level_10_and_is_bought_with_coins_or_sends_to_the_shop()
	{
		My.m_wLevel = 10;
		My.SaveLevel();
		My.m_dwMoney = 100000;
		My.SaveMoney();
		LoadFishing();
		Assert.True(Active("OneChancePopup"));
		Assert.Equal("1/5", Text("OneChanceLimiteCount"));
		// Prices are shown with thousands commas, which are stripped before parsing; the sale
		// price is 70% of the total with integer division, so a total of 12,345 gives 8,641.
		uint price = uint.Parse(Text("OneChanceSalePrice").Replace(",", ""));
		Assert.Equal(uint.Parse(Text("OneChanceTotalPrice").Replace(",", "")) * 7 / 10, price);

		Program.Tap("PopupUpgradeBtn");
		Assert.Equal(100000u - price, My.m_dwMoney);
		Assert.InRange(My.m_wRod, 1001, 1003);
		Assert.Equal("Lv." + (My.m_wLine - 4000), Text("OneChanceUpgradeLine"));
		Assert.False(Active("OneChancePopup"));

		// With no coins at level 11, the buy sets OneChanceBuyCoin and goes to Shop; the five
		// offer labels are compared before and after, so the same offer must come back on the next
		// load.
		My.m_dwMoney = 0;
		My.SaveMoney();
		My.m_wLevel = 11;
		My.SaveLevel();
		LoadFishing();
		string offer = Text("OneChanceUpgradeRod") + Text("OneChanceUpgradeReel") + Text("OneChanceUpgradeLure") + Text("OneChanceUpgradeLine") + Text("OneChanceSalePrice");
		Program.Tap("PopupUpgradeBtn");
		Program.Tap("Select_OK_btn");
		Run(1, Program.FrameStep);
		Assert.True(My.OneChanceBuyCoin);
		Assert.Equal("Shop", SceneManager.GetActiveScene().name);
		LoadFishing();
		Assert.True(Active("OneChancePopup"));
		Assert.Equal(offer, Text("OneChanceUpgradeRod") + Text("OneChanceUpgradeReel") + Text("OneChanceUpgradeLure") + Text("OneChanceUpgradeLine") + Text("OneChanceSalePrice"));
	}

	[Fact]
	public void Level_up_reward_refills_hooks_and_pays_coins_and_videos_give_hooks_boat_gold_and_the_lure()
	{
		My.m_wLevel = 2;
		My.SaveLevel();
		My.m_wNeedle = 1;
		My.SaveNeedle();
		My.m_flagLevelUp = true;
		// The pending level-up shows 400 coins; the coin video pays 800, refills hooks from 1 to 5
		// and closes the popup, and the hook video then adds 3.
		LoadFishing();
		Assert.True(Active("LevelUp"));
		Assert.Equal("400", Text("Label_Coin"));
		Program.Tap("Button_CoinAds");
		Assert.Equal(800u, My.m_dwMoney);
		Assert.Equal(5, My.m_wNeedle);
		Assert.False(Active("LevelUp"));
		Program.Tap("Button_HookAds");
		Assert.Equal(5 + 3, My.m_wNeedle);

		Run(1, Program.FrameStep);
		// The boat video adds 200 coins and sets a boat time of 1800; the lure flag then gives a
		// lure effect with the same 1800.
		Program.Tap("AdBoat_Btn");
		Assert.Equal(800u + 200u, My.m_dwMoney);
		Assert.Equal(1800, My.m_wAdBoatTime);
		GlobalData.ADLureEffect = true;
		Run(1, Program.FrameStep);
		Assert.True(My.m_wLureEffect);
		Assert.Equal(1800, My.m_wLureEffectTime);
		Assert.True(Active("AD_buff"));
	}

	[Fact]
	public void Videos_of_the_ad_SDK_set_up_by_the_logo_pay_the_level_bonus_and_start_the_hook_cool_down_once()
	{
		// Every run sets the SDK up at the logo's end before it fishes.
		SceneWith.Logo();
		Run(61, Program.FrameStep);
		My.m_wLevel = 2;
		My.SaveLevel();
		My.m_wNeedle = 0;
		My.SaveNeedle();
		LoadFishing();

		// The base coin video pays the level's 400, and the coin label updates at once.
		Program.Tap("Button_CoinAdsBase");
		Assert.Equal(400u, My.m_dwMoney);
		Assert.Equal("400", Widgets.Add("LCLP/coin/Label").GetComponent<UILabel>().text);

		// Out of hooks, a drag of the reel offers the hook video.
		Reel(2);
		Assert.True(Active("HookAds"));
		Assert.Equal("+3", Text("HookAds"));
		Program.Tap("Button_HookAds");
		Assert.Equal(3, My.m_wNeedle);
		// The hook video starts a 600 s cool-down, which the next offer shows as 10:00 (600 / 60 =
		// 10 minutes); a tap during it gives no hooks.
		Assert.Equal(600u, My.LoadAdNeedleTime());
		My.m_wNeedle = 0;
		Reel(2);
		Assert.Equal("10:00", Text("HookAds"));
		Program.Tap("Button_HookAds");
		Assert.Equal(0, My.m_wNeedle);

		// Back from the videos, the rewards are completed once.
		for (int i = 0; i < 2; i++)
		{
			Engine.Pause(true);
			Engine.Pause(false);
		}
		// Two pause and resume cycles must complete the reward only once, leaving the coins at
		// 400.
		Assert.Single(Logs.FindAll(l => l == "FHADs: reward complete"));
		Assert.Equal(400u, My.m_dwMoney);
	}

	[Fact]
	public void Share_counts_the_quest_whose_button_then_shows_it_done()
	{
		My.m_QuestID = 4;
		My.SaveQuest();
		LoadFishing();
		// Quest 4 counts shares: the label reads 0/1 before the share, and the quest popup reads
		// 1/1 after the result is released.
		Assert.Equal("Share your catch (0/1)", Text("Quest_UIText"));
		Assert.True(Active("Quest_btn") && Active("Sprite_New"));
		Land(8);
		Result();
		Program.Tap("Button_Share");
		Assert.True(Active("ScreenShotLogo"));
		Assert.True(My.m_finishQuest);
		Assert.True(W("Sprite_Fin").activeSelf);

		Program.Tap("Button_Release");
		Touch();
		Assert.True(Active("Quest_btn"));
		Program.Tap("Quest_btn");
		Assert.Equal("Share your catch (1/1)", PopupText());
	}

	[Fact]
	public void A_new_player_gets_the_tutorial_whose_reward_pays_1000_coins()
	{
		My.m_flagTutorial = false;
		My.SaveTutorial();
		LoadFishing();
		// With the tutorial flag off, the screen opens on tutorial text 1; its reward pays 1000
		// coins and sets the flag.
		Assert.True(Active("Tutorial"));
		Assert.Equal(GlobalData.g_TutorialTextTemplateMgr.GetTemplate(1).m_szDesc[My.m_wLanguage], Text("Label_Tutorial"));
		Program.Tap("Button_TutorialReward");
		Assert.Equal(1000u, My.m_dwMoney);
		Assert.True(My.m_flagTutorial);
		Assert.False(Active("Tutorial"));

		// The first catch that brings a challenge explains the catch, a touch a page.
		Land(10);
		Run(150, Program.FrameStep);
		Assert.Equal(GlobalData.g_TutorialTextTemplateMgr.GetTemplate(15).m_szDesc[My.m_wLanguage], Text("Label_Tutorial"));
		Touch();
		Touch();
		Assert.False(Active("Tutorial"));

		// With no base part left, the next start explains smelting; its arrow goes on to the smelting.
		My.m_wRod = 1005; My.m_wReel = 2003; My.m_wLure = 3002; My.m_wLine = 4003;
		My.SaveRod(); My.SaveReel(); My.SaveLure(); My.SaveLine();
		// These four ids bring tutorial text 23 on this start; the arrow saves 3 in
		// MyChar_FlagSmelting, and Smelting opens one frame later.
		LoadFishing();
		Assert.Equal(GlobalData.g_TutorialTextTemplateMgr.GetTemplate(23).m_szDesc[My.m_wLanguage], Text("Label_Tutorial"));
		Program.Tap("Smelting_Tutorial");
		Assert.False(Active("Smelting_Tutorial"));
		Assert.Equal(3, PlayerPrefs.GetInt("MyChar_FlagSmelting"));
		Run(1, Program.FrameStep);
		Assert.Equal("Smelting", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void Trial_rod_lends_the_champion_gear_and_ShiyongEnd_gives_the_own_gear_back()
	{
		LoadFishing();
		My.m_wRod = 1005;
		My.m_wLine = 4003;
		Program.Tap("Probation_use");
		Program.Tap("Probation_use");
		Assert.Equal(new ushort[] { 1026, 2026, 3026, 4026 }, new[] { My.m_wRod, My.m_wReel, My.m_wLure, My.m_wLine });
		Land(8);
		Assert.True(FightingUI.IsEndOfShiyong);

		// Quit and start again: the save file is read again and the statics start fresh.
		SaveTests.NextRun();
		// FightingUI's static fields outlive the simulated restart, so every static field that is
		// neither const nor readonly is set back to its default (0, false or null), as a fresh
		// process would have them.
		foreach (FieldInfo f in typeof(FightingUI).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
		LoadFishing();
		Assert.True(Active("ProbationEnd"));
		Program.Tap("Probation_Close");
		Assert.Equal(new ushort[] { 1005, 2000, 3000, 4003 }, new[] { My.m_wRod, My.m_wReel, My.m_wLure, My.m_wLine });
		Assert.Equal(0, PlayerPrefs.GetInt("IsShiyong"));
	}

	[Fact]
	public void Cloud_save_and_load_from_the_menu_and_the_new_versions_save_show_their_failure_once()
	{
		LoadFishing();
		Program.Tap("Pause_btn");
		// Each array holds the taps followed by the expected popup text: [..^1] takes all but the
		// last, [^1] the last; after a touch the global popup must be gone.
		foreach (string[] taps in new[] { new[] { "SyncSaveBtn", "Cloud save failed." }, new[] { "SyncLoadBtn", "Select_OK_btn", "Cloud load failed." } })
		{
			foreach (string tap in taps[..^1]) Program.Tap(tap);
			Run(3, Program.FrameStep);
			Assert.Equal(taps[^1], PopupText());
			Touch();
			Run(3, Program.FrameStep);
			Assert.Null(GameObject.Find("Panel_GlobalPopup(Clone)"));
		}
		Assert.Equal("Fishing", SceneManager.GetActiveScene().name);

		// A later start saves the new version to the cloud as it leaves the logo; Fishing tells the failure.
		SecurityPlayerPrefs.SetInt("FirstGameStart", 1);
		SceneWith.Logo();
		Run(100, Program.FrameStep);
		WithScene(() => Singleton<FHPlatform>.Instance.Login());
		Run(90, Program.FrameStep);
		Assert.Equal("A cloud error occurred. Please try again later.", PopupText());
	}

	[Fact]
	public void Player_info_sky_change_and_the_menus_scene_button()
	{
		LoadFishing();
		Program.Tap("My_info_btn");
		Assert.True(Active("My_info"));
		Assert.Equal("Lv.1", Text("MyInfo_Level_Label"));
		Assert.Equal(Text("Label_MaxDistance"), Text("MyInfo_Line_Label"));

		Assert.Null(GameObject.Find("Sky_02(Clone)"));
		// Space swaps the sky: after 100 frames Sky_02 exists and Sky_01 is gone.
		Engine.PressKey(KeyCode.Space);
		Run(100, Program.FrameStep);
		Assert.NotNull(GameObject.Find("Sky_02(Clone)"));
		Assert.Null(GameObject.Find("Sky_01(Clone)"));

		Program.Tap("Pause_btn");
		Assert.True(Active("MenuGroup"));
		Program.Tap("Treasure");
		Run(1, Program.FrameStep);
		Assert.Equal("Treasure_Book", SceneManager.GetActiveScene().name);
	}
}
