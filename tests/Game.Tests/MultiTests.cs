using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The multiplayer round on "Fishing_multi", started as the host starts it, with the widgets
// and art its scene would hold: cast, bite, fight, land or fail, then "Multi_result".
public class MultiTests : GameTest
{
	static readonly string[] Paths = (
		"Aqua_btn,Arc_Casting,Arc_CastingBar,Arc_Strike,Arc_StrikeEndArrow,BGM_Off_btn,BGM_On_btn,BookReward,Box,Buff_hook," +
		"Buff_icon,Buff_line,Buff_power,Buff_speed,Button_Reel,Button_Release,Button_Sell,Button_Share,Button_add,Casting_Buff," +
		"Casting_Cool,Casting_Perfect,Danger_img,EmotionBtn,EmotionView,EventMark,FailFish,FishIcon,Grid,Hook,Hook_Event," +
		"Label_Arrow,Label_BookRewardCoin,Label_Boss,Label_CastingBuff,Label_Challenge,Label_ChallengeCount,Label_Challenge_coin," +
		"Label_Challenge_hook,Label_Coin,Label_Damage,Label_Danger,Label_Distance,Label_FailFishLength,Label_FailFishName,Label_High," +
		"Label_Low,Label_MapName,Label_MaxDistance,Label_RewardCount,Label_Special,Label_StrikeBuff,Label_Tutorial," +
		"Label_TutorialEndCoin,Label_cm,LandingUI,LevelUp,Moregame_btn,Name,Pause_btn,Popup,Reward,ScreenShotLogo,Select_Popup," +
		"Shop_btn,Sprite_Boss,Sprite_CatchAlpha,Sprite_Challenge,Sprite_ChallengeTime,Sprite_Coin_02,Sprite_FishIcon,Sprite_Full," +
		"Sprite_HP,Sprite_Max,Sprite_NewFish,Sprite_NewRecord,Sprite_OnReel,Sprite_Reel,Sprite_ReelArrow,Sprite_ReelSpin/Blur0," +
		"Sprite_ReelSpin/Blur1,Sprite_RewardIcon,Sprite_StrikeLight,Sprite_StrikeStartArrow,Sprite_StrikingPoint," +
		"Sprite_TensionCasting,Strike,Strike_Buff,Strike_back_img01,TensionGauge,TensionUI,Tutorial,TutorialEnd,TweenSprite," +
		"Vibration_Off_btn,Vibration_On_btn,cm_btn,ft_btn,google_achievements_btn,google_play_btn,google_rank_btn,reward_btn," +
		"reward_off,Star1,Star2,Star3,Star4,Star5,emoticon_01_btn,emoticon_02_btn,emoticon_03_btn,emoticon_04_btn," +
		"Label_SelectPopup,Label_OK,Label_Cancel,UIBlur,Setting_Popup,multi_time_Label,Camera/RTT," +
		"LCLP/lure/Label 1,LCLP/lure/Sprite/Label 2,LCLP/lure/btn,LCLP/coin/Label,LCLP/coin/btn,LCLP/coin/icon," +
		"LCLP/HP/Label_Level,LCLP/HP/Label,LCLP/HP/Sprite 1,MenuGroup,MenuTitleBar_Label,MenuBackBtn_Icon,HomeBtn_Bg,HomeBtn_Icon," +
		"HomeBtn_Label,MapSelectBtn_Bg,MapSelectBtn_Icon,MapSelectBtn_Label,FishBookBtn_Bg,FishBookBtn_Icon,FishBookBtn_Label," +
		"TreasureBookBtn_Bg,TreasureBookBtn_Icon,TreasureBookBtn_Label,TreasureBookBtn,TreasureBookBtn_Limite_Icon," +
		"TreasureBookBtn_Limite_Label,SettingBtn_Bg,SettingBtn_Icon,SettingBtn_Label,UID_ID_Label,UID_Name_Label,MultiStart," +
		"MultiStartCounter,MultiHold,MultiRank").Split(',');

	static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent.transform, false);
		return go;
	}

	// The art the scene's prefabs carry: the rod with its lure, reel and materials, the skies and map
	// lights with their materials, and the fish of map 1.
	static void Art()
	{
		GameObject rod = (GameObject)Resources.Load("Prefabs/Rod");
		rod.AddComponent<Animation>();
		rod.AddComponent<TweenPosition>();
		RodObject pRod = rod.AddComponent<RodObject>();
		pRod.m_pLureDummy = Child(rod, "LureDummy").transform;
		pRod.m_pReadyLure = Child(rod, "ReadyLure");
		pRod.m_pReel = Child(rod, "Reel");
		pRod.m_pReel.AddComponent<Animation>();
		pRod.m_pRodMaterial = pRod.m_pReelMaterial = pRod.m_pLureMaterial = new Material((Shader)null);
		for (int i = 1; i <= 11; i++)
		{
			string name = "F" + i.ToString("000");
			GameObject fish = (GameObject)Resources.Load("Fish/" + name);
			fish.AddComponent<Animation>();
			Child(fish, name).AddComponent<SkinnedMeshRenderer>().sharedMaterial = new Material((Shader)null);
			Child(fish, "Mouth");
			foreach (string path in new[] { "Sky/Sky_", "Map/Light/MapLight_" })
				((GameObject)Resources.Load(path + i.ToString("00"))).AddComponent<MeshRenderer>().sharedMaterial = new Material((Shader)null);
		}
	}

	FightingMultiMain m_pMain;
	FightingMultiUI m_pUI;
	GameObject m_pReel;

	static string Scene { get { return SceneManager.GetActiveScene().name; } }

	static bool Shown(string name) { return GameObject.Find(name) != null; }

	// Opens the round as the lobby leaves it (the match clock set, the tutorial done long ago),
	// with the scene's widgets in place before its start object wakes.
	void Load(ushort wMultiTime = 120)
	{
		SingleTon.MyChar.m_wMultiTime = wMultiTime;
		SingleTon.MyChar.m_flagTutorial = true;
		SingleTon.MyChar.SaveTutorial();
		Art();
		Action create = Program.Scenes["Fishing_multi"];
		Program.Scenes["Fishing_multi"] = () =>
		{
			foreach (string path in Paths) Widgets.Add(path);
			Widgets.Add("Pause_btn").AddComponent<UIButton>();
			Widgets.Add("Sprite_ReelSpin").AddComponent<TweenRotation>();
			Widgets.Add("Sprite_FishIcon").AddComponent<UISpriteAnimation>();
			new GameObject("MainCameraAni").AddComponent<Animation>();
			new GameObject("LandingLine").AddComponent<LineRenderer>();
			GameObject.Find("MainCamera").AddComponent<SmoothLookAt>();
			create();
		};
		try
		{
			SceneManager.LoadScene("Fishing_multi");
			Engine.Frame(Program.FrameStep);
		}
		finally
		{
			Program.Scenes["Fishing_multi"] = create;
		}
		m_pMain = UnityEngine.Object.FindObjectOfType<FightingMultiMain>();
		m_pUI = UnityEngine.Object.FindObjectOfType<FightingMultiUI>();
		m_pReel = GameObject.Find("Button_Reel");
		// The widgets' own tweens (scale-ins and the like) end after a second.
		Run(40, Program.FrameStep);
	}

	// One frame with the finger on the reel button pulled down to the bottom, or off it.
	void Reel(bool flagDown)
	{
		if (flagDown)
		{
			m_pMain.OnButtonPress(m_pReel);
			m_pReel.transform.localPosition = new Vector3(0f, -100f, 0f);
		}
		else
		{
			m_pMain.OnButtonRelease(m_pReel);
		}
		Engine.Frame(Program.FrameStep);
	}

	// Waits out the start countdown, pulls the reel down and lets go.
	void Cast()
	{
		for (int i = 0; i < 60 && m_pUI.m_nPhase != 0; i++) Engine.Frame(Program.FrameStep);
		Reel(true);
		Reel(false);
		Assert.Equal(1, m_pUI.m_nPhase);
	}

	// Casts, then waits for the bite (5 to 7 s later).
	void CastAndWaitForTheBite()
	{
		Cast();
		for (int i = 0; i < 240 && m_pUI.m_nPhase != 2; i++) Engine.Frame(Program.FrameStep);
		Assert.Equal(2, m_pUI.m_nPhase);
		Assert.True(Shown("Hook"));
	}

	void NoExceptions() { Assert.DoesNotContain(Logs, l => l.Contains("Exception")); }

	[Fact]
	public void A_round_cast_hooked_and_landed_goes_to_Multi_result_won()
	{
		Load();
		// The start countdown (3, 2, 1) holds the reel until the fight.
		Assert.Equal(-2, m_pUI.m_nPhase);
		Assert.True(Shown("Sprite_Reel") && Shown("MultiStart"));
		Assert.Equal("2", GameObject.Find("MultiStartCounter").GetComponent<UILabel>().text);
		Assert.Equal(eMultiGameState.Countdown, SingleTon.MyChar.m_MultiGameState);
		Run(60, Program.FrameStep);
		Assert.Equal(0, m_pUI.m_nPhase);
		Assert.False(Shown("MultiStart"));
		Assert.Equal(eMultiGameState.Fighting, SingleTon.MyChar.m_MultiGameState);

		CastAndWaitForTheBite();
		Assert.True(SingleTon.MyChar.m_flagCasting);
		if (Shown("Casting_Perfect") || Shown("Casting_Cool"))
			Assert.Equal("ATK +" + (Shown("Casting_Perfect") ? 200 : 100), GameObject.Find("Label_CastingBuff").GetComponent<UILabel>().text);

		// The player keeps the tension in the middle of the gauge until the fish is in.
		UITexture gauge = m_pUI.GetUIGameObject("TensionGauge").GetComponent<UITexture>();
		for (int i = 0; i < 900 && Scene == "Fishing_multi"; i++) Reel(gauge.fillAmount < 0.6f);
		Assert.Equal("Multi_result", Scene);
		Assert.True(SingleTon.MyChar.m_isMultiGameSuccess);
		Assert.False(SingleTon.MyChar.m_isMultiGameOver);
		Assert.Equal(1f, Time.timeScale);
		NoExceptions();
	}

	[Fact]
	public void A_bite_left_too_long_gets_away_and_a_fish_let_run_loses_the_round()
	{
		Load();
		CastAndWaitForTheBite();
		Run(95, Program.FrameStep);
		Assert.Equal(-1, m_pUI.m_nPhase);
		Assert.False(Shown("Hook"));
		Run(80, Program.FrameStep);
		Assert.True(Shown("FailFish"));
		Assert.Equal("Fishing_multi", Scene);

		Program.Tap("Button_GiveUp");
		Run(2, Program.FrameStep);
		Assert.False(Shown("FailFish"));
		Assert.Equal(0, m_pUI.m_nPhase);

		CastAndWaitForTheBite();
		for (int i = 0; i < 45; i++) Reel(true);
		Assert.Equal(3, m_pUI.m_nPhase);
		for (int i = 0; i < 300 && m_pUI.m_nPhase == 3; i++) Reel(false);
		Assert.True(SingleTon.MyChar.m_isMultiGameOver);
		Assert.Equal(eMultiGameState.FinishFail, SingleTon.MyChar.m_MultiGameState);
		Run(80, Program.FrameStep);
		Assert.Equal("Multi_result", Scene);
		Assert.False(SingleTon.MyChar.m_isMultiGameSuccess);
		NoExceptions();
	}

	[Fact]
	public void The_match_clock_running_out_after_the_cast_loses_the_round_with_no_bite()
	{
		// Map 6 as the map select screen leaves it: the map, sky and boat in place, its name on the banner.
		SingleTon.MyChar.m_wMapID = 6;
		SingleTon.MyChar.SaveMapID();
		SingleTon.MyChar.m_flagFightingCameraAni = true;
		Load(7);
		Assert.Equal("Coral Reef", GameObject.Find("Label_MapName").GetComponent<UILabel>().text);
		Assert.True(Shown("Coral Reef(Clone)") && Shown("Sky_01(Clone)") && Shown("5000(Clone)"));
		Assert.Equal("6", GameObject.Find("multi_time_Label").GetComponent<UILabel>().text);
		// A 7 s clock runs out just under 5 s after the cast, so the bite (5 to 7 s after it) would
		// fall in the 2.5 s between the fail and Multi_result.
		Cast();
		for (int i = 0; i < 300 && !SingleTon.MyChar.m_isMultiGameOver; i++) Engine.Frame(Program.FrameStep);
		Assert.True(SingleTon.MyChar.m_isMultiGameOver);
		Assert.Equal(-1, m_pUI.m_nPhase);
		// None comes: no "Hook", the phase stays -1.
		for (int i = 0; i < 90 && Scene == "Fishing_multi"; i++)
		{
			Engine.Frame(Program.FrameStep);
			Assert.Equal(-1, m_pUI.m_nPhase);
			Assert.False(Shown("Hook"));
		}
		Assert.Equal("Multi_result", Scene);
		Assert.False(SingleTon.MyChar.m_isMultiGameSuccess);
		NoExceptions();
	}

	[Fact]
	public void Emoticons_show_for_two_seconds_a_challenge_brought_along_ends_settings_are_saved_the_menu_opens_and_tells_the_clouds_answer()
	{
		// A challenge from the Fishing screen with a second left.
		SingleTon.MyChar.m_flagChallenge = true;
		SingleTon.MyChar.m_wChallengeTime = 1;
		Load();
		GameObject.Find("emoticon_02_btn").GetComponent<UISprite>().spriteName = "emoticon_02";
		Program.Tap("emoticon_02_btn");
		Assert.Equal("emoticon_02", GameObject.Find("EmotionView").GetComponent<UISprite>().spriteName);
		Assert.False(Shown("EmotionBtn"));
		Assert.Contains(Logs, l => l.StartsWith("FHMultiPlay: emoticon 1"));
		Run(62, Program.FrameStep);
		Assert.False(Shown("EmotionView"));
		Assert.False(SingleTon.MyChar.m_flagChallenge);

		Program.Tap("BGM_Off_btn");
		Program.Tap("Vibration_Off_btn");
		Program.Tap("ft_btn");
		Assert.False(GlobalData.g_flagBGMSound || GlobalData.g_flagFXSound);
		Assert.DoesNotContain(UnityEngine.Object.FindObjectsOfType<AudioSource>(), a => a.isPlaying);
		Assert.Equal(0, PlayerPrefs.GetInt("BGMSound", 1));
		MyObject next = new MyObject();
		next.Init();
		Assert.False(next.m_flagVibration);
		Assert.True(next.m_flagUSAUnit);
		GlobalData.g_flagBGMSound = GlobalData.g_flagFXSound = true;

		Program.Tap("Pause_btn");
		Assert.True(m_pUI.m_pMenu.activeSelf);
		// The cloud's answer shows once, a save's or a load's, and a touch closes it.
		MenuTests.PopupPrefab();
		Program.Tap("save");
		Run(3, Program.FrameStep);
		Assert.Equal("Cloud save failed.", MenuTests.PopupText());
		Touch();
		Run(3, Program.FrameStep);
		Assert.False(Shown("Panel_GlobalPopup(Clone)"));
		Program.Tap("load");
		Program.Tap("Select_OK_btn");
		Run(3, Program.FrameStep);
		Assert.Equal("Cloud load failed.", MenuTests.PopupText());
		Touch();
		Program.Tap("pause_Return To Game");
		Assert.False(m_pUI.m_pMenu.activeSelf);

		NoExceptions();

		// Before a cast the map button leaves at once.
		Program.Tap("map");
		Engine.Frame(Program.FrameStep);
		Assert.Equal("MapSelect", Scene);
	}
}
