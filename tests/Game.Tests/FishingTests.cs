/*
 * Drives the Fishing screen through the FishingTest helpers: each test loads the scene, sets
 * fields on the player object, then casts, hooks, fights or misses and checks widget texts and
 * saved player fields. The helpers read the screen's phase as they use it: 1 waits for the bite, 2
 * is the bite, 3 the fight, 5 the result and -1 the fail panel. Each test starts from a reset
 * engine and a new PlayerPrefs file.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The Fishing screen: the fight, the catch, the streaks and the fail panel.
// Fish 8 is a Bass (rarity 3, 80 coins, 42 XP), 10 a Golden Carp (rarity 4, 138, 72), 11 a Lake
// Sturgeon (rarity 5, 230, 120).
public class FishingTests : FishingTest
{
	[Fact]
	public void Perfect_cast_hook_fight_and_land_show_the_result()
	{
		LoadFishing();
		My.m_flagVibration = false;
		// A gap under 1 degree between pin and bar makes the cast Perfect.
		Hook(8, 0f, 0.4f);
		Assert.DoesNotContain("Handheld.Vibrate", Logs);
		Assert.True(Active("Casting_Perfect"));
		Assert.Equal("XP +20%", Text("Label_CastingBuff"));
		Assert.Equal(4, My.m_wNeedle);
		Assert.True(Active("Hook"));

		Fight();
		Assert.Equal(5, UI.m_nPhase);
		Run(60, Program.FrameStep);
		Assert.Equal("Bass", Text("Label_FishName"));
		Assert.EndsWith("cm", Text("Label_Length"));
		Assert.InRange(int.Parse(Text("Label_RankingPoint")), 60, 94);
		Assert.True(Active("Sprite_Star 3"));
		Assert.False(Active("Sprite_Star 4"));
		Assert.True(Active("Sprite_NewFish") && Active("Sprite_NewRecord"));
		Assert.False(Active("Sprite_Boss"));
		// 42 XP + 20% for Perfect; 80 coins + 50% for a new fish that is also a record.
		Assert.Equal("50", Text("Label_ExpValue"));
		Assert.Equal("120", Text("Label_CoinValue"));
	}

	[Fact]
	public void Cool_cast_xp_capsule_challenge_and_boss_mark_add_to_the_result()
	{
		My.m_flagChallenge = true;
		My.m_wChallengeCount = 2;
		LoadFishing();
		My.isShowCapsuleItemXP = true;
		My.CapsuleItemXP = 1;
		// A gap between 1 and 4.4 degrees makes the cast Cool rather than Perfect.
		Hook(11, 2f, 3.5f);
		Assert.True(Active("Casting_Cool"));
		Assert.Equal(3, My.m_wNeedle);
		// The one capsule is used up by this cast, taking the count from 1 to 0.
		Assert.Equal(0u, My.CapsuleItemXP);

		UI.OnCallBackResult(1105);
		// A challenge always brings fish 11: 120 XP + 10% Cool + 20% capsule;
		// 230 coins x 2^2, + 100% for new, record and boss.
		Assert.Equal("Lake Sturgeon", Text("Label_FishName"));
		// 120 x 1.3 = 156 XP; 230 x 4 = 920 coins, doubled to 1840.
		Assert.Equal("156", Text("Label_ExpValue"));
		Assert.Equal("1840", Text("Label_CoinValue"));
		Assert.True(Active("Sprite_Boss") && Active("Sprite_Star 5"));
	}

	[Fact]
	public void Treble_by_video_then_sell_pays_three_times_records_the_catch_and_completes_the_book()
	{
		// Every fish up to 11 but 8 is saved as caught, so landing 8 is the last one the book
		// lacks.
		for (ushort id = 1; id <= 11; id++)
			if (id != 8) My.SaveFishCount(id, true);
		LoadFishing();
		Land(8);
		// The default cast is neither Perfect nor Cool, so the 120 coins of a new record Bass are
		// tripled to 360.
		Program.Tap("Button_TrebleReward");
		Assert.Equal("360", Text("Label_CoinValue"));
		Assert.False(Active("Button_TrebleReward"));
		// A second tap leaves 360, so the reward is trebled once only.
		Program.Tap("Button_TrebleReward");
		Assert.Equal("360", Text("Label_CoinValue"));

		Result();
		Program.Tap("Button_Sell");
		Assert.Equal(360u, My.m_dwMoney);
		// The XP is the Bass's plain 42, with no cast bonus.
		Assert.Equal(42ul, My.m_biCurrentExp);
		Assert.Equal(1, My.m_wRewardFishCount);
		Assert.Equal(1, My.LoadFishCount(8));
		Assert.True(UI.ActivePopup());

		// Every fish of map 1 is in the book now: its reward comes with the next cast.
		Touch();
		Assert.True(Active("BookReward"));
		// The touch starts the next cast, which pays the book's 1200 coins on top of the 360 from
		// the sale.
		Assert.Equal(360u + 1200u, My.m_dwMoney);
	}

	[Fact]
	public void Rod_power_and_reel_speed_add_the_special_buff_treasures_and_aquarium_buffs()
	{
		LoadFishing();
		My.m_isSpecialBuff = true;
		My.SetSpecialBuffItem(eSpecialBuff.Rod);
		// Rod and reel treasures are each set to 2, so each adds 2 x 50 to power and speed.
		My.m_wTreasureBuff[(int)eTreasure.Rod] = My.m_wTreasureBuff[(int)eTreasure.Reel] = 2;
		GlobalData.g_AquaSlotTemplateMgr.m_AquaBuff[1] = GlobalData.g_AquaSlotTemplateMgr.m_AquaBuff[2] = 50;
		Hook(8);
		Reel(1, true);
		Assert.Equal(3, RunWhile(2, 3f));
		Reel(1, true);
		UISprite hp = W("Sprite_HP").GetComponent<UISprite>();
		float fill = hp.fillAmount, distance = float.Parse(Text("Label_Distance").TrimEnd('m'));
		Reel(6);
		// Power 10 + 100 + 2 x 50 + 50 hurts 10 + 26 a second (the Bass has 17.67 HP); speed
		// 10 + 2 x 50 + 50 reels 1.5 x 2.6 m a second.
		Assert.Equal(36f * 0.2f / 17.67f, fill - hp.fillAmount, 3);
		// 1.5 x 2.6 = 3.9 m a second, times 0.2 s gives about 0.78 m, inside 0.6 to 0.9.
		Assert.InRange(distance - float.Parse(Text("Label_Distance").TrimEnd('m')), 0.6f, 0.9f);
	}

	[Fact]
	public void A_full_aquarium_keeps_nothing_so_the_fish_is_released_and_the_challenge_goes_on()
	{
		LoadFishing();
		for (int i = 0; i < AquaSlotTemplateMgr.MAX_SLOT; i++)
		{
			AquaSlotTemplate slot = new AquaSlotTemplate();
			// Every slot up to MAX_SLOT is filled, so the catch has nowhere to go.
			slot.SetUp(i, false, 1, 1, 15.5f, 1, "2020/01/01", "2020/01/01", 23);
			GlobalData.g_AquaSlotTemplateMgr.AddTemplate(slot);
		}
		Land(10);
		Assert.True(My.m_flagChallenge);

		Program.Tap("Button_add");
		Assert.True(UI.m_isAquaSlotFullPopup);
		// The full-aquarium popup pays no XP until the fish is released.
		Assert.Equal(0ul, My.m_biCurrentExp);
		Program.Tap("Button_Release");
		// 72 x 1.2 = 86.4, cut to 86, the same number the popup shows.
		Assert.Equal((ulong)(int)(72 * 1.2f), My.m_biCurrentExp);
		Assert.Equal("You released the fish.\n\n86 XP", PopupText());
		Assert.Equal(2, My.m_wChallengeCount);
		Assert.True(My.m_flagChallenge);
	}

	[Fact]
	public void Keep_puts_the_fish_in_a_slot_ends_the_challenge_and_a_special_fish_starts_its_buff()
	{
		LoadFishing();
		My.m_isSpecialFish = true;
		Land(10);
		Assert.Equal("IC_mk_special", W("Sprite_Boss").GetComponent<UISprite>().spriteName);
		Program.Tap("Button_add");
		AquaSlotTemplate slot = GlobalData.g_AquaSlotTemplateMgr.GetSlot(0);
		Assert.Equal(10, slot.m_wFishID);
		Assert.Equal(1, slot.m_wMapID);
		// Keeping the fish pays the Carp's 72 XP with no factor.
		Assert.Equal(72ul, My.m_biCurrentExp);
		Assert.False(My.m_flagChallenge);
		Assert.True(My.m_isSpecialBuff && !My.m_isSpecialFish);
		Assert.Equal(300, My.m_wSpecialBuffTime);
		Assert.True(Active("Buff_icon"));
	}

	[Fact]
	public void Catches_in_a_row_pay_hooks_coins_and_bcoins_and_five_fish_fill_the_chest()
	{
		LoadFishing();
		// A streak of 3 and a chest count of 2 let three more catches reach a count of 5.
		My.m_wContinuityFishing = 3;
		My.m_wRewardFishCount = 2;
		Land(8);
		Run(120, Program.FrameStep);
		Assert.Equal(4, My.m_wContinuityFishing);
		Assert.Equal(4 + 2, My.m_wNeedle);
		Result();
		Program.Tap("Button_Sell");
		// 80 x 1.5 = 120 coins for the new record Bass.
		Assert.Equal(120u, My.m_dwMoney);

		Touch();
		Land(8);
		Run(120, Program.FrameStep);
		// The second catch brings the streak to 5 and pays 100 coins before any sale.
		Assert.Equal(120u + 100u, My.m_dwMoney);
		Result();
		Program.Tap("Button_Sell");
		Touch();
		Land(8);
		Run(120, Program.FrameStep);
		// The third catch, a streak of 6, pays 5 bcoins.
		Assert.Equal(5u, My.m_dwMultiMoney);
		Result();
		Program.Tap("Button_Sell");
		Touch();

		Assert.Equal(5, My.m_wRewardFishCount);
		int food = GlobalData.g_AquaSlotTemplateMgr.m_FishFood;
		uint money = My.m_dwMoney;
		Program.Tap("reward_btn");
		Assert.Equal(0, My.m_wRewardFishCount);
		// The chest may pay coins or fish food, so either change passes.
		Assert.True(My.m_dwMoney > money || GlobalData.g_AquaSlotTemplateMgr.m_FishFood > food);
	}

	[Fact]
	public void Rarity_score_rises_with_catches_falls_with_lost_rare_fish_and_resets()
	{
		LoadFishing();
		My.m_wMapWorkmanship[0] = 30;
		Land(8);
		// With workmanship 30, landing the Bass leaves a score of 7.
		Assert.Equal(7, My.m_wRarityScore[0]);
		UI.PlusRarityScore(1);
		UI.PlusRarityScore(2);
		UI.PlusRarityScore(4);
		// Rarities 1 and 2 add 4 each and rarity 4 adds 20, giving 35.
		Assert.Equal(7 + 4 + 4 + 20, My.m_wRarityScore[0]);
		UI.MinusRarityScore(4);
		UI.MinusRarityScore(1);
		// Losing a rarity-4 and a rarity-1 fish takes 35 down to 5.
		Assert.Equal(5, My.m_wRarityScore[0]);
		UI.MinusRarityScore(3);
		Assert.Equal(10, My.m_wRarityScore[0]);
		My.m_wRarityScore[0] = 90;
		UI.PlusRarityScore(4);
		// From 90 a rarity-4 catch leaves 10, not 110.
		Assert.Equal(10, My.m_wRarityScore[0]);
		My.m_wRarityScore[0] = 50;
		UI.PlusRarityScore(5);
		// From 50 a rarity-5 catch also leaves 10.
		Assert.Equal(10, My.m_wRarityScore[0]);

		// The score stays on the next screen, whose banner names map 6.
		My.m_wMapID = 6;
		My.SaveMapID();
		My.m_flagFightingCameraAni = true;
		LoadFishing();
		Assert.Equal(10, My.m_wRarityScore[0]);
		Assert.Equal("Coral Reef", Text("Label_MapName"));
	}

	[Fact]
	public void Fail_panel_give_up_casts_again_and_get_it_now_lands_the_lost_fish()
	{
		My.m_flagChallenge = true;
		LoadFishing();
		MissBite(8);
		Assert.True(Active("FailFish"));
		// A challenge brings fish 11; the missed bite ends the challenge.
		Assert.Equal("Lake Sturgeon", Text("Label_FailFishName"));
		// The missed bite shows tip text 12 in the player's language.
		Assert.Equal(GlobalData.g_TutorialTextTemplateMgr.GetTemplate(12).m_szDesc[My.m_wLanguage], Text("FailFishTipLabel"));
		Assert.True(Active("Star5"));
		Assert.False(My.m_flagChallenge);

		Program.Tap("Button_GiveUp");
		Assert.False(Active("FailFish"));
		Assert.Equal(0, UI.m_nPhase);

		// Hooked but never pulled, the tension falls away and the fish escapes.
		Hook(8);
		Reel(1);
		Assert.Equal(3, RunWhile(2, 3f));
		// Never pulling, the fight runs into phase -1 within four seconds.
		Assert.Equal(-1, RunWhile(3, 4f));
		Run(70, Program.FrameStep);
		// A fish lost in the fight shows tip text 14, not the missed bite's 12.
		Assert.Equal(GlobalData.g_TutorialTextTemplateMgr.GetTemplate(14).m_szDesc[My.m_wLanguage], Text("FailFishTipLabel"));
		Program.Tap("Button_GetItNow");
		Assert.False(Active("FailFish"));
		Assert.Equal(5, UI.m_nPhase);
		Assert.Equal("Bass", Text("Label_FishName"));
	}

	[Fact]
	public void Fail_panel_retry_brings_the_same_fish_and_the_trial_rod_lends_the_champion_gear()
	{
		LoadFishing();
		MissBite(10);
		Program.Tap("Button_Retry");
		Run(15, Program.FrameStep);
		Assert.False(Active("FailFish"));
		// Retry keeps fish 10 as the retry fish for the next cast.
		Assert.Equal(10, My.m_wRetryFishID);
		Assert.Equal(GlobalData.g_TutorialTextTemplateMgr.GetTemplate(20).m_szDesc[My.m_wLanguage], Text("Label_Tutorial"));

		Touch();
		MissBite(10);
		Program.Tap("Button_GetShiYong");
		// The trial rod sets rod, reel, lure and line at once.
		Assert.Equal(new ushort[] { 1026, 2026, 3026, 4026 }, new[] { My.m_wRod, My.m_wReel, My.m_wLure, My.m_wLine });
		Assert.Equal(1000, PlayerPrefs.GetInt("lastShiyongRod"));
		Run(1, Program.FrameStep);
		// One frame later the Fishing scene is active again.
		Assert.Equal("Fishing", SceneManager.GetActiveScene().name);
	}
}
