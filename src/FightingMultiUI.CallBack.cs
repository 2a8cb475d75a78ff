/*
 * Runs the multiplayer fishing fight screen by reacting to integer event codes passed to
 * OnCallBackResult, some of them raised by timers this code schedules itself through
 * GlobalData.CreateTimeSchedule. The codes move the round through the phase stored in m_nPhase: 0
 * (bite) sets 2, 3 sets 3, 1100 (landing) sets 4, 100 sets -2, and both failure paths set -1. Many
 * codes chain to others. For example, a landing runs 1100, then 1102, 1103, 1104 and 1105, which
 * loads the Multi_result scene. CastingFail and Fail tear down the fight UI and schedule code 102
 * or 101 after 2.5 s, and ResetFight restores the screen for a new cast and ends by raising code
 * 100. Every code, handled or not, is also passed on to the UIBase handler.
 */
using System;
using UnityEngine;

public partial class FightingMultiUI : UIBase
{

	/// <summary>
	/// Handles one event code per call and then always forwards it to the base class, so codes
	/// missing from this switch still reach UIBase.
	/// </summary>
	public override void OnCallBackResult(int nValue, UnityEngine.Object pObject)
	{
		switch (nValue)
		{
		// The tutorial codes store the text id as n + 1 and then show it. For example, 501 shows
		// text 4 in tutorial phase 2. Codes 500 to 504 do nothing once m_pMyChar.m_flagTutorial is
		// set.
		case 500:
			if (!m_pMyChar.m_flagTutorial)
			{
				m_wTutorialTextID = 1;
				m_wTutorialPhase = 1;
				OnTutorial(true, m_wTutorialTextID);
			}
			break;
		case 501:
			if (!m_pMyChar.m_flagTutorial)
			{
				m_wTutorialTextID = 3 + 1;
				m_wTutorialPhase = 2;
				OnTutorial(true, m_wTutorialTextID);
			}
			break;
		case 502:
			if (!m_pMyChar.m_flagTutorial)
			{
				Vibration.Cancel();
				m_wTutorialTextID = 4 + 1;
				m_wTutorialPhase = 3;
				OnTutorial(true, m_wTutorialTextID);
			}
			break;
		case 503:
			if (!m_pMyChar.m_flagTutorial)
			{
				Vibration.Cancel();
				m_wTutorialTextID = 6 + 1;
				m_wTutorialPhase = 4;
				OnTutorial(true, m_wTutorialTextID);
			}
			break;
		case 504:
			if (!m_pMyChar.m_flagTutorial)
			{
				m_wTutorialTextID = 8 + 1;
				m_wTutorialPhase = 5;
				OnTutorial(true, m_wTutorialTextID);
			}
			break;
		// Unlike 500 to 504, this step has no tutorial-flag check, so text 15 is shown even after
		// the tutorial is done.
		case 505:
			m_wTutorialTextID = 14 + 1;
			m_wTutorialPhase = 6;
			OnTutorial(true, m_wTutorialTextID);
			break;
		// Codes 1000 and 1001 both add event score through m_pEventMgr, which case 0 creates, so
		// they need a bite to have happened first.
		case 1000:
			m_pEventMgr.PlusEventScore();
			break;
		case 1001:
			m_pEventMgr.PlusEventScore();
			break;
		case 1002:
			OnStriking(true);
			ViewStrike(true);
			break;
		// The drag vibration only fires in phase 3 while the reel is being dragged and striking is
		// still on. The flags are read before OnStriking(false) runs.
		case 1003:
			if (m_nPhase == 3 && m_flagDragReel && m_flagStriking)
			{
				Vibration.Drag();
			}
			OnStriking(false);
			ViewStrike(false);
			break;
		case 1004:
			m_pStrikeLight.SetActive(true);
			// An exact -1.0 power-strike value tints the strike light yellow (R 1, G about 0.94, B
			// 0); any other value leaves it white.
			if (m_pEventMgr.m_fPowerStrike == -1.0f)
			{
				m_pStrikeLight.GetComponent<UISprite>().color = new Color(1.0f, 0.941176498f, 0.0f, 1.0f);
			}
			else
			{
				m_pStrikeLight.GetComponent<UISprite>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			}
			m_pStrikeFishIconScale.enabled = true;
			m_pStrikeFishIconBackImg.SetActive(true);
			break;
		// Undoes each change that 1004 makes.
		case 1005:
			m_pStrikeLight.SetActive(false);
			m_pStrikeFishIconScale.enabled = false;
			m_pStrikeFishIconBackImg.SetActive(false);
			break;
		case 1006:
			// Switches the fish icon to the fever animation through code 1201, which does nothing
			// if the fish is dead.
			OnCallBackResult(1201, null);
			break;
		case 1007:
			// Ends a tension stop: clears the after-stop timer, sets both end flags, refreshes the
			// tension UI effect for BUF_CHAR_TIME, and returns the icon to normal through code
			// 1200.
			m_fTensionAfterStopTime = 0.0f;
			m_flagBuffTensionStopEnd = true;
			m_flagTensionStopEnd = true;
			UpdateTensionUIPosEffect((int)EBufType.BUF_CHAR_TIME);
			OnCallBackResult(1200, null);
			break;
		case 1100:
			Vibration.Success();
			// Starts the landing sequence. The foam effect is kept in m_pLandingFoamEffect so that
			// code 1105 can destroy it.
			m_pLandingFoamEffect = (GameObject)Instantiate(m_pWaterFoamEffectObject);
			m_pFish.PlayJumpEffect();
			GlobalData.OnLoopFXStop((int)GlobalData.eLoopSound.WaterReel);
			OnStriking(false);
			ViewStrike(false);
			m_flagStrikingCheck = false;
			m_flagStriking = false;

			m_nPhase = 4;
			m_pStrikeBuff.SetActive(false);
			m_pReel.SetActive(false);
			m_pTensionUI.SetActive(false);
			m_pFishIcon.SetActive(false);
			m_pDangerEffect.SetActive(false);
			m_pEventMark.SetActive(false);
			// The look-at component is disabled before the camera is set back to its parent's
			// origin with no rotation, ready for the "Landing" camera animation.
			Camera.main.GetComponent<SmoothLookAt>().enabled = false;
			Camera.main.transform.localPosition = Vector3.zero;
			Camera.main.transform.localEulerAngles = Vector3.zero;
			m_pFish.CatchFish();

			GlobalData.OnFXSoundPlay((int)GlobalData.eFXSound.CatchFish, gameObject, 1);
			GlobalData.OnFXSoundPlay((int)GlobalData.eFXSound.WaterOut, gameObject, 1);
			GlobalData.OnLoopFXStop((int)GlobalData.eLoopSound.WaterRandom);
			GlobalData.OnLoopFXStop((int)GlobalData.eLoopSound.WaterMove);

			OnDisplayLandingCamRTT();
			m_pPauseButton.SetActive(false);
			m_pCameraAni.Play("Landing");
			// After 0.9 s, code 1102 cuts Time.timeScale to 0.05 and queues 1103. Code 1103 plays
			// the catch fade over 0.01 s and queues 1104.
			GlobalData.CreateTimeSchedule(1102, null, OnCallBackResult, 0.9f, "TimeScheduleDelegate");
			break;

		case 1102:
			Time.timeScale = 0.05f;
			GlobalData.CreateTimeSchedule(1103, null, OnCallBackResult, 0.05f, "TimeScheduleDelegate");

			break;
		case 1103:
			m_pTweenAlphaCatch.enabled = true;
			m_pTweenAlphaCatch.duration = 0.01f;
			m_pTweenAlphaCatch.PlayForward();
			GlobalData.CreateTimeSchedule(1104, null, OnCallBackResult, 0.01f, "TimeScheduleDelegate");
			break;

		case 1104:
			// The fish is unparented before the result scene is requested.
			m_pFish.transform.parent = null;
			OnCallBackResult(1105, null);
			// Time.timeScale is global in Unity and stays set across scene loads, so it is
			// returned to 1.0 here, after code 1105 has asked for the result scene.
			Time.timeScale = 1.0f;
			break;
		case 1105:
			Destroy(m_pLandingFoamEffect);
			m_pMyChar.m_isMultiGameSuccess = true;
			GlobalData.OnNextScene("Multi_result", false);
			break;
		case 0:
			// Phase -1 is final: a round already lost (the clock ran out after the cast) gets no bite.
			if (m_nPhase == -1)
				break;
			// On a bite, the phase becomes 2 and a fish is spawned under the lure: the lure's x
			// and z at height -0.5, turned 180° around y. The rod's lure is then hooked to the
			// fish's mouth dummy.
			Vibration.Bite();
			m_nPhase = 2;
			GameObject pFishObject = (GameObject)Instantiate(m_pFishObject);
			pFishObject.name = m_pFishObject.name;
			m_pFish = pFishObject.AddComponent<FishObject>();
			m_pFish.transform.position = new Vector3(m_pRod.GetLurePos().x, -0.5f, m_pRod.GetLurePos().z);
			m_pFish.transform.eulerAngles = new Vector3(0.0f, 180.0f, 0.0f);
			m_pRod.CatchLure(m_pFish.GetMouthDummy());

			GlobalData.OnLoopFXPlay((int)GlobalData.eLoopSound.WaterMove);
			m_pWaterMoveEffect = Instantiate(m_pWaterMoveEffectObject) as GameObject;
			// The water-move effect is parented to the fish at local z 3, so it follows the fish
			// as it swims.
			m_pWaterMoveEffect.transform.parent = pFishObject.transform;
			m_pWaterMoveEffect.transform.localPosition = new Vector3(0.0f, 0.0f, 3.0f);

			m_pFish.SetFishTemplate(GlobalData.g_FishTemplateMgr.GetTemplate(m_wFishID));
			m_pFish.SetFishUI(m_pUILabelDistance, m_pUISpriteFishIcon, m_pUISpriteHP, m_pUILabelDamage, m_pDanger, m_pDangerEffect);
			m_pFish.SetFishEffect(m_pWaterMoveEffect, m_pWaterJumpingEffectObject, m_pWaterSplashEffectObject);
			// The material is found on the child named by the template's resource path. It is the
			// sharedMaterial, so a shader change applies to every renderer that uses that
			// material.
			Material pFishMaterial = m_pFish.transform.Find(m_pFish.GetFishTemplate().m_szResourcePath).GetComponent<SkinnedMeshRenderer>().sharedMaterial;

			if (!m_pMyChar.m_isSpecialFish)
			{
				pFishMaterial.shader = Shader.Find("Mobile/Diffuse");
			}
			else
			{
				pFishMaterial.shader = Shader.Find("Mobile/Diffuse");
			}

			m_nRodAniNum = 2;
			m_pRod.ChangeAnimation(m_nRodAniNum);
			// A new EventMgr is made on each bite, and the fish is given the same instance, so
			// event codes act on the current fish.
			m_pEventMgr = new EventMgr(this, m_pFish);
			m_pFish.SetEventMgr(m_pEventMgr);

			m_pUISpriteReelArrow.gameObject.SetActive(true);
			m_pCameraAni.Play("Shake_LR");
			ViewHook(true);
			break;

		case 100:
			// Phase -2 marks the cast-ready state. The reel pop-in tween is reset before it plays,
			// so it runs again on every round.
			m_nPhase = -2;
			m_pUISpriteReelArrow.gameObject.SetActive(false);
			m_pReel.SetActive(true);
			m_pReel.GetComponent<TweenScale>().ResetToBeginning();
			m_pReel.GetComponent<TweenScale>().PlayForward();

			GlobalData.OnFXSoundPlay((int)GlobalData.eFXSound.HitDrugReel, gameObject, 1);
			break;
		case 101: //終了（失敗）
			GlobalData.OnNextScene("Multi_result", false);
			break;
		case 102:
			// Reached 2.5 s after CastingFail; it shows tutorial text 12 through code 510.
			OnCallBackResult(510, null);
			break;
		case 1200:
			// The icon only changes while FishDie() returns false, so a dead fish keeps the death
			// icon that code 1202 sets unconditionally.
			if (!m_pFish.FishDie())
			{
				m_pUISpriteAnimationFishIcon.namePrefix = "IC_fish_normal";
			}
			break;
		case 1201:
			if (!m_pFish.FishDie())
			{
				m_pUISpriteAnimationFishIcon.namePrefix = "IC_fish_fever";
			}
			break;
		case 1202:
			m_pUISpriteAnimationFishIcon.namePrefix = "IC_fish_death";
			break;
		case 1300:
			GlobalData.OnFXSoundPlay((int)GlobalData.eFXSound.LevelUp, gameObject, 1);
			// Reschedules itself every 2 s under the name LevelUpDelegate, so the level-up sound
			// repeats once started.
			GlobalData.CreateTimeSchedule(1300, null, OnCallBackResult, 2.0f, "LevelUpDelegate");
			break;
		case 600:
			ReelSpin((int)GlobalData.eLoopSound.ReelSpin);
			break;
		case 11:
			Debug.Log("Cool!!!");
			// A Cool cast gives a big-fish rate of 5 and 100 extra damage. Perfect (code 10) gives
			// 10 and 200, and calls SetCheckCasting with true instead of false.
			m_wBigFishRate = 5;
			m_pMyChar.m_MultiAddDamage = 100;
			Vibration.Casting();
			GlobalData.OnFXSoundPlay((int)GlobalData.eFXSound.Cool, gameObject, 1);

			SetCheckCasting(false);
			break;
		case 10:
			Debug.Log("Perfect!!!");
			m_wBigFishRate = 10;
			m_pMyChar.m_MultiAddDamage = 200;
			Vibration.Casting();
			GlobalData.OnFXSoundPlay((int)GlobalData.eFXSound.Perfect, gameObject, 1);

			SetCheckCasting(true);
			break;

		case 10000:
			if (m_pCameraRTT != null)
			{
				// The main camera is pointed back at the screen before the render-texture camera
				// is destroyed. The field is then nulled, so a second 10000 does nothing.
				Camera.main.targetTexture = null;
				m_pCameraRTT.OnDestroy();
				m_pCameraRTT = null;
			}
			break;
		case 2:
			// Hides the casting pin, bar and tension widgets.
			m_pTensionCasting.SetActive(false);
			m_pCastingPin.SetActive(false);
			m_pCastingBar.SetActive(false);
			m_pTensionUI.SetActive(false);
			break;
		case 3:
			GlobalData.OnLoopFXStop((int)GlobalData.eLoopSound.Sea);
			if (GlobalData.g_flagBGMSound)
			{
				m_pBGM.clip = m_pBGMClip[2];
				m_pBGM.loop = true;
				// The stored volume is a percentage, so 75 becomes 0.75. The float divisor keeps
				// the result from being truncated to 0.
				m_pBGM.volume = m_pMyChar.m_wVolume / 100.0f;
				m_pBGM.Play();
			}
			// Phase 3 is set before code 502 runs, so the tutorial and the drag check in code 1003
			// both see the fight phase.
			m_nPhase = 3;
			OnCallBackResult(502, null);
			break;
		case 510:
			m_wTutorialTextID = 11 + 1;
			m_wTutorialPhase = 7;
			OnTutorial(true, m_wTutorialTextID);
			break;
		case 511:
			if (m_flagTensionFail)
			{
				m_wTutorialTextID = 12 + 1;
			}
			else
			{
				m_wTutorialTextID = 13 + 1;
			}
			m_wTutorialPhase = 8;
			OnTutorial(true, m_wTutorialTextID);
			break;
		case 512:
			m_wTutorialTextID = 21;
			m_wTutorialPhase = 13;
			OnTutorial(true, m_wTutorialTextID);

			// Pays a map's book reward once. The pending flag is cleared, the per-map flag is set
			// at index m_wMapID - 1 because map ids start at 1, and both the flag and the money
			// are saved before the top UI is redrawn.
			m_flagBookReward = false;
			m_pMyChar.m_flagBookReward[m_wMapID - 1] = true;
			m_pMyChar.SaveBookReward(m_wMapID);
			m_pMyChar.m_dwMoney += GlobalData.g_MapTemplateMgr.GetTemplate(m_wMapID).m_dwReward;
			m_pMyChar.SaveMoney();
			SetTopUI();

			//実績開放
			if (m_wMapID == 1)
			{
				Singleton<FHPlatform>.Instance.ReportProgress("ACHIEVEMENT_ID_MAP_1", 100.0 /* percent */, success => { });
			}
			else if (m_wMapID == 2)
			{
				Singleton<FHPlatform>.Instance.ReportProgress("ACHIEVEMENT_ID_MAP_2", 100.0 /* percent */, success => { });
			}
			else if (m_wMapID == 3)
			{
				Singleton<FHPlatform>.Instance.ReportProgress("ACHIEVEMENT_ID_MAP_3", 100.0 /* percent */, success => { });
			}
			else if (m_wMapID == 4)
			{
				Singleton<FHPlatform>.Instance.ReportProgress("ACHIEVEMENT_ID_MAP_4", 100.0 /* percent */, success => { });
			}
			else if (m_wMapID == 5)
			{
				Singleton<FHPlatform>.Instance.ReportProgress("ACHIEVEMENT_ID_MAP_5", 100.0 /* percent */, success => { });
			}
			else if (m_wMapID == 6)
			{
				Singleton<FHPlatform>.Instance.ReportProgress("ACHIEVEMENT_ID_MAP_6", 100.0 /* percent */, success => { });
			}
			else if (m_wMapID == 7)
			{
				Singleton<FHPlatform>.Instance.ReportProgress("ACHIEVEMENT_ID_MAP_7", 100.0 /* percent */, success => { });
			}
			else if (m_wMapID == 8)
			{
				Singleton<FHPlatform>.Instance.ReportProgress("ACHIEVEMENT_ID_MAP_8", 100.0 /* percent */, success => { });
			}
			break;

		default:
			break;
		}

		base.OnCallBackResult(nValue, pObject);
	}

	/// <summary>
	/// Needs m_pFish to be set, since it reads the fish's rarity without a null check. It resets
	/// the round to phase -1, ends any challenge streak by setting the count back to 1, and queues
	/// code 102 after 2.5 s.
	/// </summary>
	public void CastingFail()
	{
		Vibration.Fail();
		m_pBGM.Stop();
		m_pCameraAni.Stop("Shake_LR");
		OnDisplayLandingCamRTT();
		OnStriking(false);
		ViewStrike(false);

		MinusRarityScore(m_pFish.GetFishTemplate().m_bRarity);

		m_pPauseButton.SetActive(false);
		m_nPhase = -1;
		m_pFish.FishFailJump();
		GlobalData.OnLoopFXStop((int)GlobalData.eLoopSound.WaterRandom);
		GlobalData.OnLoopFXStop((int)GlobalData.eLoopSound.WaterMove);
		m_pRod.DestroyLine();
		m_pFishIcon.SetActive(false);
		m_pTensionUI.SetActive(false);
		m_pReel.SetActive(false);
		m_pDangerEffect.SetActive(false);
		m_pEventMark.SetActive(false);

		if (m_pMyChar.m_flagChallenge)
		{
			m_pMyChar.m_flagChallenge = false;
			m_pMyChar.m_wChallengeCount = 1;
		}

		//ドラッグリールのリセット
		m_pUITweenRotationReelSpin.transform.localEulerAngles = Vector3.zero;
		m_pUITweenRotationReelSpin.enabled = false;

		m_pChallengeTime.SetActive(false);

		// Moves the rod to x = 10; ResetFight later puts it back at x = -0.218.
		m_vRodPosition.x = 10.0f;
		m_pRod.transform.position = m_vRodPosition;

		GlobalData.CreateTimeSchedule(102, null, OnCallBackResult, 2.5f, "TimeScheduleDelegate");
	}

	/// <summary>
	/// Same teardown as CastingFail, but it allows a null fish and skips both the rarity penalty
	/// and the challenge reset. It also marks the multiplayer game as finished with FinishFail and
	/// queues code 101 after 2.5 s, which loads the result scene.
	/// </summary>
	public void Fail()
	{
		Vibration.Fail();
		m_pBGM.Stop();
		OnDisplayLandingCamRTT();
		OnStriking(false);
		ViewStrike(false);

		m_pPauseButton.SetActive(false);
		m_nPhase = -1;
		if (m_pFish != null)
			m_pFish.FishFailJump();
		GlobalData.OnLoopFXStop((int)GlobalData.eLoopSound.WaterRandom);
		GlobalData.OnLoopFXStop((int)GlobalData.eLoopSound.WaterMove);
		m_pRod.DestroyLine();
		m_pFishIcon.SetActive(false);
		m_pTensionUI.SetActive(false);
		m_pReel.SetActive(false);
		m_pDangerEffect.SetActive(false);
		m_pEventMark.SetActive(false);

		//ドラッグリールのリセット
		m_pUITweenRotationReelSpin.transform.localEulerAngles = Vector3.zero;
		m_pUITweenRotationReelSpin.enabled = false;

		m_pChallengeTime.SetActive(false);

		m_vRodPosition.x = 10.0f;
		m_pRod.transform.position = m_vRodPosition;

		//通信対戦の時間切れ
		m_pMyChar.m_isMultiGameOver = true;
		m_pMyChar.m_MultiGameState = eMultiGameState.FinishFail;
		GlobalData.CreateTimeSchedule(101, null, OnCallBackResult, 2.5f, "TimeScheduleDelegate");
	}

	//ResetFight
	public void ResetFight()
	{
		Resources.UnloadUnusedAssets();
		m_nPhase = -1;
		m_nCastingPhase = 0;

		m_nRodAniNum = 0;
		m_pRod.ChangeAnimation(m_nRodAniNum);

		Camera.main.GetComponent<SmoothLookAt>().target = null;

		Camera.main.transform.localPosition = Vector3.zero;
		Camera.main.transform.localEulerAngles = Vector3.zero;
		m_vRodPosition.x = -0.218f;
		m_pRod.transform.position = m_vRodPosition;
		m_pRod.transform.eulerAngles = Vector3.zero;
		// The reel is switched on here and off again further down; code 100 shows it with its
		// tween.
		m_pReel.SetActive(true);
		m_pUISpriteOnReel.gameObject.SetActive(false);

		m_pRod.Reset();

		m_pCastingPin.SetActive(false);
		m_pTextureTensionGauge.gameObject.SetActive(false);

		m_pUIButtonReel.transform.localPosition = new Vector3(m_pUIButtonReel.transform.localPosition.x, 135.0f, m_pUIButtonReel.transform.localPosition.z);
		m_flagCheckButtonReel = false;

		m_pFishIcon.transform.localPosition = Vector3.zero;
		m_pFishIcon.SetActive(false);
		m_pUILabelDamage.gameObject.SetActive(false);

		m_pTensionCasting.SetActive(true);

		m_nStrikingCount = 0;

		m_pStrikingDummy.transform.localEulerAngles = Vector3.zero;
		// The baseline rotation is read back after the rotation is set to zero, so later strike
		// movement is measured from 0.
		m_fStrikingDummyPos = m_pStrikingDummy.transform.localEulerAngles.z;

		m_pStrikingDummy.SetActive(false);

		m_pTensionUI.SetActive(false);
		m_pLandingUI.SetActive(false);

		m_pDangerEffect.SetActive(false);
		m_pEventMark.SetActive(false);
		m_pUIBoxColliderNeedle.enabled = true;
		m_pUIBoxColliderCoin.enabled = true;

		Destroy(m_pFish.gameObject);

		m_pEventMgr.EventReset();

		m_pUISpriteReelArrow.gameObject.SetActive(true);

		//ドラッグリールの長さリセット
		UpdateTensionUIPosEffect((ushort)TENSIONUI_EFFECT.OFF);

		m_pUITweenRotationReelSpin.transform.localEulerAngles = Vector3.zero;
		m_pUITweenRotationReelSpin.ResetToBeginning();
		m_pUITweenRotationReelSpin.enabled = false;

		m_pCastingPerfect.SetActive(false);
		m_pCastingCool.SetActive(false);
		m_pCastingBuff.SetActive(false);

		m_pHook.SetActive(false);
		m_pStrike.SetActive(false);
		m_pStrikeBuff.SetActive(false);
		m_flagStrikingCheck = false;
		m_flagStriking = false;
		m_flagStrikingValueCheck = false;
		m_flagBuffTensionStopEnd = false;

		for (int i = 0; i < m_plistStrikeBuffLight.Count; i++)
		{
			Destroy(m_plistStrikeBuffLight[i]);
		}

		//長押しガイドリセット
		m_pUILabelLow.alpha = 0;
		m_pUILabelHigh.alpha = 0;

		//リール回転ブラー
		for (int i = 0; i < m_pReelSpinBlur.Length; i++)
		{
			m_pReelSpinBlur[i].SetActive(false);
		}

		//演出
		m_pUISpriteAnimationFishIcon.namePrefix = "IC_fish_normal";

		// The catch overlay is reset to the start of its tween, forced to alpha 0 and disabled, so
		// it stays hidden until code 1103 enables it again.
		m_pTweenAlphaCatch.PlayForward();
		m_pTweenAlphaCatch.ResetToBeginning();
		m_pTweenAlphaCatch.GetComponent<UISprite>().alpha = 0.00f;
		m_pTweenAlphaCatch.enabled = false;

		Camera.main.GetComponent<SmoothLookAt>().enabled = true;

		//キャスト
		m_flagCheckCastDrug = false;
		// The tension gauge starts half full.
		m_fTensionGauge = 0.5f;
		m_pTextureTensionGauge.fillAmount = m_fTensionGauge;
		m_pReel.SetActive(false);

		//ループ音と通常BGMループ開始
		GlobalData.OnLoopFXAllStop();
		GlobalData.OnLoopFXPlay((int)GlobalData.eLoopSound.Sea);
		m_pBGM.Stop();

		m_flagDragOffCheck = false;
		m_flagDragOnCheck = false;

		m_pChallenge.SetActive(false);

		//開始時トリガーとそのパラメータ初期化
		m_pTweenPositionName.enabled = false;
		m_pTweenPositionBox.enabled = false;
		m_pTweenScaleMarkNew.enabled = false;
		m_pTweenScaleMarkNewRecord.enabled = false;
		m_pTweenScaleMarkBoss.enabled = false;
		m_pTweenPositionReward.enabled = false;
		m_pTweenScaleButton[0].enabled = false;
		m_pTweenScaleButton[1].enabled = false;
		m_pTweenScaleButton[2].enabled = false;
		m_pTweenScaleButton[3].enabled = false;
		m_pTweenScaleChallenge.enabled = false;

		m_pTweenPositionBox.transform.localPosition = m_pTweenPositionBox.from;
		m_pTweenPositionName.transform.localPosition = m_pTweenPositionName.from;
		m_pTweenScaleMarkNew.transform.localScale = Vector3.zero;
		m_pTweenScaleMarkNewRecord.transform.localScale = Vector3.zero;
		m_pTweenScaleMarkBoss.transform.localScale = Vector3.zero;
		m_pTweenPositionReward.transform.localPosition = m_pTweenPositionReward.from;
		for (int i = 0; i < m_pTweenScaleButton.Length; i++)
		{
			m_pTweenScaleButton[i].transform.localScale = Vector3.zero;
		}
		m_pTweenScaleChallenge.transform.localScale = Vector3.zero;

		if (m_pMyChar.m_flagChallenge)
		{
			m_pMyChar.m_flagCasting = false;
			m_pChallenge.SetActive(true);
		}

		//上部メニュー初期化
		m_pButtonMenuIcon.normalSprite = "1_menu+";
		m_pMenuIcon.SetDimensions(46, 42);
		m_pTopUI.transform.localPosition = Vector3.zero;
		m_pPauseButton.SetActive(true);
		m_pGooglePlayButton.SetActive(true);
		m_pRewardButton.SetActive(true);
		m_pShopButton.SetActive(true);
		m_pAquaButton.SetActive(true);
		if (GlobalData.g_AquaSlotTemplateMgr.m_FishingSceneFullMark)
		{
			m_pAquaButtonSpriteFull.SetActive(true);
		}
		else
		{
			m_pAquaButtonSpriteFull.SetActive(false);
		}

		if (GlobalData.g_AquaSlotTemplateMgr.ChackMaxMark())
		{
			m_pAquaButtonSpriteMax.SetActive(true);
		}
		else
		{
			m_pAquaButtonSpriteMax.SetActive(false);
		}
		//Max終了
		m_pMoreGame.SetActive(true);
		m_pRankingButton.SetActive(false);
		m_pAchieveButton.SetActive(false);

		// With 5 reward fish, for example "5/5", the reward icon animates and the button becomes
		// pressable. Any other count shows the disabled button.
		m_pUILabelRewardFishCount.text = m_pMyChar.m_wRewardFishCount + "/5";
		if (m_pMyChar.m_wRewardFishCount == 5)
		{
			m_pTweenRewardIcon.enabled = true;
			m_pTweenRewardIcon.ResetToBeginning();
			m_pTweenRewardIcon.PlayForward();
			m_pTweenRewardCount.enabled = true;
			m_pTweenRewardCount.ResetToBeginning();
			m_pTweenRewardCount.PlayForward();
			m_pRewardButtonOff.SetActive(false);
			m_pRewardButtonSpriteCoin.SetActive(true);
			m_pRewardButton.GetComponent<UIButtonScale>().enabled = true;
		}
		else
		{
			m_pTweenRewardIcon.GetComponent<UISprite>().alpha = 0.0f;
			m_pTweenRewardIcon.enabled = false;
			m_pTweenRewardCount.transform.localScale = Vector3.one;
			m_pTweenRewardCount.enabled = false;
			m_pRewardButtonOff.SetActive(true);
			m_pRewardButtonSpriteCoin.SetActive(false);
			m_pRewardButton.GetComponent<UIButtonScale>().enabled = false;
		}

		//魚関係のUIリセット
		m_pUILabelDistance.color = Color.white;
		m_pDanger.SetActive(false);
		m_pDangerEffect.SetActive(false);

		if (m_pMyChar.m_flagChallenge)
		{
			m_pChallengeTime.SetActive(true);
			m_pUILabelChallengeCount.text = "x" + m_pMyChar.m_wChallengeCount;
			// The challenge coin value is 2 to the power of the count, times 100, truncated to an
			// int. For example, a count of 3 gives 800. The challenge clock restarts at 300 s.
			m_pUILabelChallengeCoin.text = ((int)(Mathf.Pow(2.0f, m_pMyChar.m_wChallengeCount) * 100.0f)).ToString();
			m_pUILabelChallengeHook.text = m_pMyChar.m_wChallengeCount.ToString();
			m_fChallengeTime = 300.0f;
		}

		// The "#,0" format adds group separators, so 12345 becomes "12,345ATK", with the separator
		// set by the current culture.
		m_pUILabelMaxDistance.text = m_pMyChar.m_wItemData[0].ToString("#,0") + "ATK";

		m_pFailFish.SetActive(false);

		m_wBigFishRate = 0;

		//レベルアップ演出の確認
		if (m_pMyChar.m_flagLevelUp)
		{
			// A pending level-up takes priority. In that case m_flagBookReward stays set, so the
			// book reward is paid on a later reset.
			m_wTutorialPhase = (ushort)TUTORIAL_PHASE.TUTORIAL_LEVEL_UP;
			OnTutorial(true, 17);
			m_pMyChar.m_flagLevelUp = false;
		}
		else if (m_flagBookReward)
		{
			OnCallBackResult(512, null);
		}

		// With the intro enabled, the map name is shown, the "Start" camera animation plays, and
		// code 100 follows after 1.7 s. Otherwise the camera is placed at a fixed pose and code
		// 100 runs at once.
		if (m_pMyChar.m_flagFightingCameraAni)
		{
			// The map's name is the UI template MapSelectUI names its slot with.
			m_pUITemplate = GlobalData.g_UITemplateMgr.GetTemplate((ushort)MapSelectUI.m_MapNameDescIndex[m_wMapID - 1]);
			m_pUILabelMapName.text = m_pUITemplate.m_szDesc[m_pMyChar.m_wLanguage];
			m_pMapName.SetActive(true);
			m_pCameraAni.Play("Start");
			GlobalData.CreateTimeSchedule(100, null, OnCallBackResult, 1.7f, "TimeScheduleDelegate");
		}
		else
		{
			m_pCameraAni.transform.position = new Vector3(0.18f, 1.338719f, -1.747939f);
			m_pCameraAni.transform.eulerAngles = new Vector3(10.09776f, -3.951019f, 0.0f);
			OnCallBackResult(100, null);
		}
	}

}
