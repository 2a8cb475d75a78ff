using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The Fishing scene as the host loads it, with the widgets FightingUI and UIBase look up and the
/// scene's other objects and prefabs (the art is not in the repository) carrying the parts the code uses.
/// </summary>
public abstract class FishingTest : GameTest
{
	const string Names = "AD_buff|AD_buff_Label|AdBoat_Banner|AdBoat_Btn|Aqua_btn|Arc_Casting|Arc_CastingBar|Arc_Strike|Arc_StrikeEndArrow|BookReward|Box|Buff_Label_AD|Buff_Label_Cancel|Buff_Label_OK|Buff_hook|Buff_icon|Buff_line|Buff_power|Buff_speed|Button|Button_CoinAds|Button_RandomAds|Button_Reel|Button_Release|Button_Sell|Button_Share|Button_TrebleReward|Button_add|BuyGroup|BuyPrice_Label|Casting_Buff|Casting_Cool|Casting_Perfect|Close_Label_Buy|CoinReward_Label|CoolingOff_Btn|CrossPromotion_Img|CrossPromotion_Popup|CsBtn_Popup|Danger_img|Drop_item|EventMark|EventMark_Sprite_Boss|EventMark_Sprite_Challenge|EventMark_Sprite_Special|FailFish|FailFishPos|FailFishTip|FailFishTipLabel|Fish Book|FishBookBtn_Bg|FishBookBtn_Icon|FishBookBtn_Label|FishIcon|Fish_Book_btn|GiveItemItemName_Label|GiveItemPopup|GiveItem_ItemImg|GiveItem_Label|GoogleLoginBtn|GoogleLoginBtn_Bg|GoogleLoginBtn_Icon|GoogleLoginBtn_Label|Grid|HomeBtn_Bg|HomeBtn_Icon|HomeBtn_Label|Hook|HookAds|Hook_Event|Hot_icon|Label_Add|Label_Arrow|Label_BookRewardCoin|Label_Boss|Label_Cancel|Label_CastingBuff|Label_CastingBuff2|Label_Challenge|Label_ChallengeCount|Label_ChallengeTime|Label_Challenge_coin|Label_Challenge_hook|Label_Coin|Label_CoinValue|Label_Cool|Label_CsCancel|Label_Damage|Label_Danger|Label_Distance|Label_ExpValue|Label_FailFishLength|Label_FailFishName|Label_FishName|Label_GiveUp|Label_High|Label_Hook|Label_Length|Label_Low|Label_MapName|Label_MaxDistance|Label_OK|Label_Perfect|Label_RankingPoint|Label_Release|Label_Retry|Label_RewardCount|Label_SelectPopup|Label_Sell|Label_Special|Label_Strike|Label_StrikeBuff|Label_Touch|Label_Tutorial|Label_TutorialEndCoin|Label_cm|LandingUI|Leaderboard_Label|LeftArrow|LeftGroup|LevelUp|Main|MapSelectBtn_Bg|MapSelectBtn_Icon|MapSelectBtn_Label|MenuBackBtn_Icon|MenuGroup|MenuTitleBar_Label|Moregame_btn|MultiBtn|MultiBtnIcon|MultiBtnLockIcon|Multi_icon|MyInfo_ATK_Label|MyInfo_Label|MyInfo_Level_Label|MyInfo_Line_Label|MyInfo_Point_Label|My_info|My_info_btn|Name|NightPush|NightPushOffBtn|NightPushOffBtn_Bg|NightPushOffBtn_Label|NightPushOnBtn|NightPushOnBtn_Bg|NightPushOnBtn_Label|NightPush_Title_Label|OneChanceLimiteCount|OneChanceNowLine|OneChanceNowLure|OneChanceNowReel|OneChanceNowRod|OneChancePopup|OneChanceSalePrice|OneChanceSubTitle|OneChanceTotalPrice|OneChanceUpgradeLine|OneChanceUpgradeLineGap|OneChanceUpgradeLure|OneChanceUpgradeLureGap|OneChanceUpgradeReel|OneChanceUpgradeReelGap|OneChanceUpgradeRod|OneChanceUpgradeRodGap|Package01_Label_Buy|Package02_Label_Buy|Package03_Label_Buy|PackageShop_Popup|Pause_btn|Popup|Probation|ProbationEnd|Purchase_Back|Push2|PushOffBtn|PushOffBtn_Bg|PushOffBtn_Label|PushOnBtn|PushOnBtn_Bg|PushOnBtn_Label|Push_Title_Label|Quest_UILabel|Quest_UIText|Reward|RewardBG|RightArrow|RightGroup|ScreenShotLogo|Secret_back_bg_b|Secret_btn|Secret_off_btn|Secret_stage_time|Select_Buff_Popup|Select_Label_OK|Select_Popup|SettingBtn_Bg|SettingBtn_Icon|SettingBtn_Label|Setting_Popup|Shop|Shop_btn|Smelting_Btn|Smelting_Tutorial|Sound|SoundOffBtn|SoundOffBtn_Bg|SoundOffBtn_Label|SoundOnBtn|SoundOnBtn_Bg|SoundOnBtn_Label|Sound_Title_Label|Sprite_Boss|Sprite_Buff|Sprite_CatchAlpha|Sprite_Challenge|Sprite_ChallengeTime|Sprite_Coin_02|Sprite_FishIcon|Sprite_Full|Sprite_HP|Sprite_Info<|Sprite_Info>|Sprite_Max|Sprite_NPC|Sprite_NewFish|Sprite_NewRecord|Sprite_OnReel|Sprite_Reel|Sprite_ReelArrow|Sprite_ReelBackground|Sprite_ReelSpin/Blur1|Sprite_ReelSpin/Blur2|Sprite_RewardIcon|Sprite_Secret|Sprite_StrikeLight|Sprite_StrikeStartArrow|Sprite_StrikingPoint|Sprite_TensionCasting|Sprite_addFull|Strike|Strike_Buff|Strike_back_img01|TensionGauge|TensionUI|TextPopup|TextPopup_Label|Treasure|TreasureBookBtn|TreasureBookBtn_Bg|TreasureBookBtn_Icon|TreasureBookBtn_Label|TreasureBookBtn_Limite_Icon|TreasureBookBtn_Limite_Label|Tutorial|TutorialEnd|TutorialReward_Label|TweenSprite|UIBlur|UID_ID_Label|UID_Name_Label|Unit|UnitOffBtn|UnitOffBtn_Bg|UnitOffBtn_Label|UnitOnBtn|UnitOnBtn_Bg|UnitOnBtn_Label|Unit_Title_Label|Vibration|VibrationOffBtn|VibrationOffBtn_Bg|VibrationOffBtn_Label|VibrationOnBtn|VibrationOnBtn_Bg|VibrationOnBtn_Label|Vibration_Title_Label|a_Coin_buff|adboat_time|b_Xp_buff|buff_Label|buff_count_Label|buff_img|c_Stk_buff|coin_buff|coin_buff_counter_Label|coin_buff_off|continue_Label|continuity_reward|d_Special_buff|e_AD_buff|google_achievements_btn|google_rank_btn|info_Label|map|map_select|map_select_icon_img01|multi_time_Label|number_label|reward_btn|reward_off|stk_buff|stk_buff_counter_Label|stk_buff_off|ui_ef_multi_coin_buff01|ui_ef_multi_stk_buff01|ui_ef_multi_xp_buff01|xp_buff|xp_buff_counter_Label|xp_buff_off"
		+ "|LCLP/lure/Label 1|LCLP/lure/Sprite/Label 2|LCLP/lure/btn|LCLP/coin/Label|LCLP/coin/btn|LCLP/coin/icon|LCLP/HP/Label_Level|LCLP/HP/Label|LCLP/HP/Sprite 1|Quest_btn/Sprite_Fin|Quest_btn/Sprite_New|Camera/Anchor|Sprite_Star 1|Sprite_Star 2|Sprite_Star 3|Sprite_Star 4|Sprite_Star 5|Star1|Star2|Star3|Star4|Star5"
		+ "|reward_01/a|reward_01/b|reward_02/a|reward_02/b|reward_03/a|reward_03/b|reward_04/a|reward_04/b|reward_05/a|reward_05/b|reward_06/a|reward_06/b";

	protected FightingUI UI;
	protected MyObject My { get { return SingleTon.MyChar; } }

	protected FishingTest()
	{
		My.m_flagTutorial = true;
		My.SaveTutorial();
	}



	static GameObject Child(GameObject parent, string name, params Type[] parts)
	{
		GameObject go = new GameObject(name, parts);
		go.transform.SetParent(parent.transform, false);
		return go;
	}

	static GameObject Prefab(string path) { return (GameObject)Resources.Load(path); }

	static Material Mat() { return new Material(Shader.Find("Standard")); }

	// The scene's objects outside the UI and the prefabs the screen loads.
	static void SceneObjects()
	{
		Widgets.Add("Pause_btn").AddComponent<UIButton>();
		Widgets.Add("Sprite_ReelSpin").AddComponent<TweenRotation>();
		Widgets.Add("Sprite_FishIcon").AddComponent<UISpriteAnimation>();
		foreach (string name in new[] { "Label_RankingPoint", "xp_buff", "coin_buff", "stk_buff" })
			Widgets.Add(name).AddComponent<Animator>();
		new GameObject("MainCameraAni", typeof(Animation));
		new GameObject("aurora 1");
		new GameObject("LandingLine", typeof(LineRenderer));
		Camera.main.gameObject.AddComponent<SmoothLookAt>();

		GameObject daily = new GameObject("DailyReward");
		daily.SetActive(false);
		DailyReward reward = daily.AddComponent<DailyReward>();
		reward.dailyRewardBtn = Child(daily, "DailyReward_Btn", typeof(UIButton), typeof(UITexture)).GetComponent<UIButton>();
		reward.durationLabel = Child(daily, "Duration", typeof(UILabel)).GetComponent<UILabel>();
		daily.SetActive(true);
		GameObject infinite = new GameObject("InfiniteFishHook");
		infinite.SetActive(false);
		infinite.AddComponent<InfiniteFishHook>().infiniteFishHookBtn = Child(infinite, "InfiniteBtn");
		infinite.SetActive(true);
		new GameObject("NewcomerPackage", typeof(NewcomerPackage));
		new GameObject("SharePopup", typeof(SharePopup));
		new GameObject("ShortcutPopup", typeof(ShortcutPopup));

		// The prefabs stay loaded for the whole test, so they are made once.
		GameObject rod = Prefab("Prefabs/Rod");
		if (rod.GetComponent<RodObject>() != null) return;
		rod.AddComponent<Animation>();
		rod.AddComponent<TweenPosition>().enabled = false;
		RodObject parts = rod.AddComponent<RodObject>();
		GameObject tip = Child(rod, "Lure_Dummy");
		tip.transform.localPosition = new Vector3(0f, 1f, 0f);
		parts.m_pLureDummy = tip.transform;
		parts.m_pReadyLure = Child(rod, "ReadyLure");
		parts.m_pReel = Child(rod, "Reel", typeof(Animation));
		parts.m_pRodMaterial = Mat();
		parts.m_pReelMaterial = Mat();
		parts.m_pLureMaterial = Mat();
		for (int i = 1; i <= 4; i++)
			Prefab("Sky/Sky_0" + i).AddComponent<MeshRenderer>().sharedMaterial = Mat();
		for (int i = 1; i <= 11; i++)
			Prefab("Map/Light/MapLight_" + i.ToString("00")).AddComponent<MeshRenderer>().sharedMaterial = Mat();
		for (int i = 1; i <= 121; i++)
			Prefab("Fish/F" + i.ToString("000")).AddComponent<Animation>();
		GameObject popup = Prefab("Prefabs/Panel_GlobalPopup");
		GameObject general = Child(popup, "general pop-up");
		GameObject texts = Child(general, "Texts");
		Child(texts, "Label_Message", typeof(UILabel));
		Child(texts, "Label_Touch", typeof(UILabel));
		Child(Child(general, "Sprite_Money", typeof(UISprite)), "Label_Money", typeof(UILabel));
		Child(popup, "Serect_reward_popup");
	}

	/// <summary>Loads "Fishing" with its widgets and runs until the screen waits for a cast.</summary>
	protected void LoadFishing()
	{
		WithScene(() => SceneManager.LoadScene("Fishing"));
		Run(90, Program.FrameStep);
	}

	/// <summary>Runs a frame in which ACT (a load or a tap) loads "Fishing" with its widgets.</summary>
	protected void WithScene(Action act)
	{
		Action create = Program.Scenes["Fishing"];
		Program.Scenes["Fishing"] = () =>
		{
			foreach (string path in Names.Split('|')) Widgets.Add(path);
			SceneObjects();
			create();
		};
		try
		{
			act();
			Engine.Frame(Program.FrameStep);
		}
		finally
		{
			Program.Scenes["Fishing"] = create;
		}
		UI = UnityEngine.Object.FindObjectOfType<FightingUI>();
	}

	/// <summary>The text of the global popup that is open.</summary>
	protected string PopupText()
	{
		Transform anchor = W("Anchor").transform;
		for (int i = anchor.childCount - 1; ; i--)
			if (anchor.GetChild(i).name == "Panel_GlobalPopup(Clone)")
				return anchor.GetChild(i).Find("general pop-up/Texts/Label_Message").GetComponent<UILabel>().text;
	}

	protected GameObject W(string name) { return UI.GetUIGameObject(name); }

	protected bool Active(string name) { return W(name).activeInHierarchy; }

	/// <summary>
	/// Holds the reel button pulled down for FRAMES frames (the finger moves it every frame, as a
	/// touch does), then lets go unless KEEP.
	/// </summary>
	protected void Reel(int frames, bool keep = false)
	{
		GameObject button = W("Button_Reel");
		UI.OnButtonPress(button);
		for (int i = 0; i < frames; i++)
		{
			button.transform.localPosition = new Vector3(0f, -10f, 0f);
			Engine.Frame(Program.FrameStep);
		}
		if (!keep) UI.OnButtonRelease(button);
	}

	protected string Text(string name) { return W(name).GetComponent<UILabel>().text; }

	static float Angle(GameObject go)
	{
		float z = go.transform.localEulerAngles.z;
		return z > 180f ? z - 360f : z;
	}

	/// <summary>
	/// Casts for FISH (the screen's retry fish): holds the reel until the swinging pin is NEAR to
	/// FAR degrees from the bar (under 1 is Perfect, under 4.4 Cool) and lets go there.
	/// </summary>
	protected void Cast(ushort fish, float near = 10f, float far = 40f)
	{
		My.m_flagRetry = true;
		My.m_wRetryFishID = fish;
		GameObject button = W("Button_Reel");
		UI.OnButtonPress(button);
		for (int i = 0; i < 2000; i++)
		{
			button.transform.localPosition = new Vector3(0f, -10f, 0f);
			Engine.Frame(1f / 120f);
			float gap = Math.Abs(Angle(W("Arc_Casting")) - Angle(W("Arc_CastingBar")));
			if (gap >= near && gap <= far) break;
		}
		UI.OnButtonRelease(button);
		Engine.Frame(1f / 120f);
	}

	/// <summary>Casts and waits for the bite.</summary>
	protected void Hook(ushort fish, float near = 10f, float far = 40f)
	{
		Cast(fish, near, far);
		Assert.Equal(2, RunWhile(1, 8f));
	}

	/// <summary>Hooks FISH and lands it at once, as "Get it now" does.</summary>
	protected void Land(ushort fish)
	{
		Hook(fish);
		UI.OnCallBackResult(1105);
	}

	/// <summary>Waits for the landed fish's length and touches the screen: the result's buttons wait.</summary>
	protected void Result()
	{
		RunWhile(5, 2f);
		Touch();
		Engine.Frame(Program.FrameStep);
	}

	/// <summary>Hooks FISH and lets the bite go by: the fail panel shows.</summary>
	protected void MissBite(ushort fish)
	{
		Hook(fish);
		Assert.Equal(-1, RunWhile(2, 4f));
		Run(80, Program.FrameStep);
	}

	/// <summary>
	/// Reels the hooked fish in on the tension gauge: pulls while it is low, lets go while it is
	/// high, until the fish is landed.
	/// </summary>
	protected void Fight()
	{
		Reel(1, true);
		Assert.Equal(3, RunWhile(2, 3f));
		GameObject button = W("Button_Reel");
		UITexture gauge = W("TensionGauge").GetComponent<UITexture>();
		bool pull = true;
		for (int i = 0; i < 3000 && UI.m_nPhase == 3; i++)
		{
			if (gauge.fillAmount > 0.55f) pull = false;
			else if (gauge.fillAmount < 0.45f) pull = true;
			if (pull)
			{
				UI.OnButtonPress(button);
				button.transform.localPosition = new Vector3(0f, -10f, 0f);
			}
			else
			{
				UI.OnButtonRelease(button);
			}
			Engine.Frame(Program.FrameStep);
		}
		UI.OnButtonRelease(button);
		RunWhile(4, 5f);
	}

	/// <summary>Runs frames while the screen is in PHASE, at most SECONDS; returns the new phase.</summary>
	protected int RunWhile(int phase, float seconds)
	{
		for (float t = 0f; UI.m_nPhase == phase && t < seconds; t += Program.FrameStep) Engine.Frame(Program.FrameStep);
		return UI.m_nPhase;
	}
}

