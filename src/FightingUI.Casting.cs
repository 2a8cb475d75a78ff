/*
 * Handles the casting stage of a fishing round and its two failure endings. ResetFight puts the
 * camera, rod, reel, gauges, tweens and menu buttons back into their pre-cast state and refreshes
 * the labels. It then moves on through OnCallBackResult(100), either at once or after a scheduled
 * delay. CastingPhase(0) sets random angles for the bar and the pin. Each CastingPhase(1) call
 * swings the pin until m_flagCheckButtonReel is false; then it scores the cast with
 * CheckCastingPin, sets m_nPhase to 1 and picks the fish. CastingFail and Fail share the same
 * teardown and set m_nPhase to -1, but use different callback ids and delays.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class FightingUI : UIBase
{
	/// <summary>
	/// Teardown for a failed fight. Unlike Fail, it also stops the "Shake_LR" camera clip and ends
	/// a running challenge. It uses a fixed 2.5 second delay under id 102 instead of a delay taken
	/// from the fish's animation.
	/// </summary>
	public void CastingFail()
	{
		Vibration.Fail();
		m_pBGM.Stop();
		m_pCameraAni.Stop("Shake_LR");
		OnDisplayLandingCamRTT();
		OnStriking(false);
		ViewStrike(false);

		// This reads the current fish's template rarity, so m_pFish must still refer to a fish
		// when this runs.
		MinusRarityScore(m_pFish.GetFishTemplate().m_bRarity);
		m_pPauseButton.SetActive(false);

		// Writes -1, the same value ResetFight writes; CastingPhase sets m_nPhase to 1 once a cast
		// is released.
		m_nPhase = -1;

		m_pFish.FishFailJump();

		GlobalData.OnLoopFXStop((int)GlobalData.eLoopSound.WaterRandom);
		GlobalData.OnLoopFXStop((int)GlobalData.eLoopSound.WaterMove);
		m_pRod.DestroyLine();
		m_pFishIcon.SetActive(false);
		m_pTensionUI.SetActive(false);
		m_pBuffIconGroup.SetActive(false);
		m_pReel.SetActive(false);
		m_pDangerEffect.SetActive(false);
		m_pEventMark.SetActive(false);
		// A failed cast ends the challenge. The count falls back to 1, so ResetFight's coin label
		// later shows 2^1*100 = 200.
		if (m_pMyChar.m_flagChallenge)
		{
			m_pMyChar.m_flagChallenge = false;
			m_pMyChar.m_wChallengeCount = 1;
		}

		m_pUITweenRotationReelSpin.transform.localEulerAngles = Vector3.zero;
		m_pUITweenRotationReelSpin.enabled = false;
		m_pChallengeTime.SetActive(false);

		// Moves the rod to x 10; ResetFight puts it back at -0.218.
		m_vRodPosition.x = 10.0f;
		m_pRod.transform.position = m_vRodPosition;

		GlobalData.CreateTimeSchedule(102, null, OnCallBackResult, 2.5f);     //바늘 회수되는 시간만큼 물고기 실패 연출 시간 잡아줌.
	}

	/// <summary>
	/// Same teardown as CastingFail, but it also hides the strike buff and leaves the challenge
	/// state and the camera shake alone.
	/// </summary>
	public void Fail()
	{
		if (m_pStrikeBuff.activeSelf) {
			m_pStrikeBuff.SetActive (false);
		}
		Vibration.Fail();
		m_pBGM.Stop();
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
		m_pBuffIconGroup.SetActive(false);
		m_pReel.SetActive(false);
		m_pDangerEffect.SetActive(false);
		m_pEventMark.SetActive(false);

		m_pUITweenRotationReelSpin.transform.localEulerAngles = Vector3.zero;
		m_pUITweenRotationReelSpin.enabled = false;
		m_pChallengeTime.SetActive(false);

		m_vRodPosition.x = 10.0f;
		m_pRod.transform.position = m_vRodPosition;

		// The delay follows the clip length: a 1.2 s "f_fightingjump" clip gives a 2.4 s wait
		// before id 101 is handled.
		GlobalData.CreateTimeSchedule(101, null, OnCallBackResult, m_pFish.GetComponent<Animation>()["f_fightingjump"].length * 2);     //물고기 2 cycle(낚시실패 행동)만큼 낚시 실패 연출 시간 잡아줌.
	}
	
	/// <summary>
	/// Returns every fight, casting, landing and result element to its idle state and restores the
	/// menu buttons. Secret mode then hides most of those buttons again near the end, so that block
	/// must stay after the buttons are shown.
	/// </summary>
	public void ResetFight()
	{
		// Unity unloads assets that nothing references any more; the fish is destroyed later in
		// this method.
		Resources.UnloadUnusedAssets();
		m_nPhase = -1;
		m_nCastingPhase = 0;
		m_nRodAniNum = 0;
		
		// Index 0 is the rod's idle animation here; CastingPhase switches it to 1 when a cast is
		// released.
		m_pRod.ChangeAnimation(m_nRodAniNum);
		
		// The look-at target is cleared and the camera zeroed; the SmoothLookAt component is
		// switched back on further down.
		Camera.main.GetComponent<SmoothLookAt>().target = null;
		Camera.main.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
		Camera.main.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
		m_vRodPosition.x = -0.218f;
		m_pRod.transform.position = m_vRodPosition;
		m_pRod.transform.eulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
		
		m_pReel.SetActive(true);
		m_pUISpriteOnReel.gameObject.SetActive(false);
		m_pRod.Reset();
		
		m_pCastingPin.SetActive(false);
		m_pTextureTensionGauge.gameObject.SetActive(false);
		// Only the y value of the reel button changes, to 135; x and z are kept.
		m_pUIButtonReel.transform.localPosition = new Vector3(m_pUIButtonReel.transform.localPosition.x, 135.0f, m_pUIButtonReel.transform.localPosition.z);
		m_flagCheckButtonReel = false;

		m_pFishIcon.transform.localPosition = Vector3.zero;
		m_pFishIcon.SetActive(false);
		
		m_pUILabelDamage.gameObject.SetActive(false);
		
		m_pTensionCasting.SetActive(true);
		
		m_nStrikingCount = 0;
		m_pStrikingDummy.transform.localEulerAngles = Vector3.zero;
		// This reads the angle just set to zero, so the stored striking position starts at 0.
		m_fStrikingDummyPos = m_pStrikingDummy.transform.localEulerAngles.z;
		m_pStrikingDummy.SetActive(false);
		
		m_pTensionUI.SetActive(false);

		m_pBuffIconGroup.SetActive(false);

		m_pLandingUI.SetActive(false);
		m_pDangerEffect.SetActive(false);
		m_pEventMark.SetActive(false);

		m_pUIBoxColliderNeedle.enabled = true;
		m_pUIBoxColliderCoin.enabled = true;

		// Unity's Destroy takes effect at the end of the frame; the m_pFish field itself is not
		// cleared here.
		Destroy(m_pFish.gameObject);

		m_pEventMgr.EventReset();

		m_pUISpriteReelArrow.gameObject.SetActive(true);

		UpdateTensionUIPosEffect();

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

		// Destroys each object held in m_plistStrikeBuffLight.
		for (int i = 0; i < m_plistStrikeBuffLight.Count; i++)
		{
			Destroy(m_plistStrikeBuffLight[i]);
		}

		m_pUILabelLow.alpha = 0.0f;
		m_pUILabelHigh.alpha = 0.0f;

		for (int i = 0; i < m_pReelSpinBlur.Length; i++)
		{
			m_pReelSpinBlur[i].SetActive(false);
		}

		m_pUISpriteAnimationFishIcon.namePrefix = "IC_fish_normal";

		// Playing, rewinding, zeroing the alpha and disabling the tween leaves the catch sprite
		// invisible and at the start of its tween.
		m_pTweenAlphaCatch.PlayForward();
		m_pTweenAlphaCatch.ResetToBeginning();
		m_pTweenAlphaCatch.GetComponent<UISprite>().alpha = 0.0f;
		m_pTweenAlphaCatch.enabled = false;

		Camera.main.GetComponent<SmoothLookAt>().enabled = true;

		m_flagCheckCastDrug = false;

		// The tension gauge restarts half full.
		m_fTensionGauge = 0.5f;
		m_pTextureTensionGauge.fillAmount = m_fTensionGauge;
		
		m_pReel.SetActive(false);

		// Stops every looping sound first so that only the sea loop is left playing.
		GlobalData.OnLoopFXAllStop();
		GlobalData.OnLoopFXPlay((int)GlobalData.eLoopSound.Sea);

		m_pBGM.Stop();

		m_flagDragOffCheck = false;
		m_flagDragOnCheck = false;

		m_pChallenge.SetActive(false);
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

		// Tweens are disabled and their targets are put back at their start position or zero
		// scale, so the result panel animates from the beginning next time.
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

		// In challenge mode the casting flag is cleared and the challenge panel is shown.
		if (m_pMyChar.m_flagChallenge) {
			m_pMyChar.m_flagCasting = false;
			m_pChallenge.SetActive(true);
		}

		if (!m_pMyChar.SecretMode) m_pButtonMenuIcon.normalSprite = "1_menu+";

		// The top UI slides in from y 300 to its stored original position.
		m_pTweenPositionTopUI.from = new Vector3(topUI_origPos.x, 300f, 0);
		m_pTweenPositionTopUI.to = new Vector3(topUI_origPos.x, topUI_origPos.y, 0);
		m_pTweenPositionTopUI.ResetToBeginning();
		m_pTweenPositionTopUI.enabled = true;
		m_pTweenPositionTopUI.PlayForward();

		// The smelting button is shown only when none of the four gear ids equal those values.
		// Otherwise this line leaves it as it was.
		if (m_pMyChar.m_wRod != 1000 && m_pMyChar.m_wReel != 2000 && m_pMyChar.m_wLure != 3000 && m_pMyChar.m_wLine != 4000)
			m_pSmeltingButton.SetActive (true);

		m_pMyInfoBtn.SetActive (true);
		m_pFishBookBtn.SetActive(true);
		m_pPauseButton.SetActive(true);
		m_pRewardButton.SetActive(true);
		m_pShopButton.SetActive(true);
		m_pAquaButton.SetActive(true);
		m_pmapSelectBtn.SetActive(true);
		if (!m_pMyChar.SecretMode) {
			m_pQuestBtn.SetActive(false);
			m_pQuestUI.SetActive(true);
			SetQuestLabel();
		}
		if (GlobalData.g_AquaSlotTemplateMgr.m_FishingSceneFullMark) {
			m_pAquaButtonSpriteFull.SetActive (true);
		} else {
			m_pAquaButtonSpriteFull.SetActive (false);
		}
		if (GlobalData.g_AquaSlotTemplateMgr.ChackMaxMark ()) {
			m_pAquaButtonSpriteMax.SetActive (true);
		} else {
			m_pAquaButtonSpriteMax.SetActive (false);
		}
		m_pMultiIcon.SetActive (true);
		// Outside secret mode the next check forces the buff display off, so m_isSpecialFish
		// decides it only in secret mode.
		if (m_pMyChar.m_SpecialBuffType != eSpecialBuff.Max) {
			SetBuffActive (m_pMyChar.m_isSpecialFish);
		}
		if (!m_pMyChar.SecretMode) {
			SetBuffActive (false);
		}

		Debug.Log ("피시카운트" + m_pMyChar.m_wPackagePopupCount);
		// The label shows the reward count out of 5. At exactly 5 the icon and count tweens play
		// and the coin button is enabled; any other count hides them.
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

		m_pUILabelDistance.color = Color.white;
		m_pDanger.SetActive(false);
		m_pDangerEffect.SetActive(false);

		if (m_pMyChar.m_flagChallenge)
		{
			m_pChallengeTime.SetActive(true);

			m_pUILabelChallengeCount.text = "x" + m_pMyChar.m_wChallengeCount;
			// The coin reward doubles with each challenge step: a count of 3 gives
			// FloorToInt(2^3*100) = 800.
			m_pUILabelChallengeCoin.text = Mathf.FloorToInt(Mathf.Pow(2.0f, m_pMyChar.m_wChallengeCount) * 100.0f).ToString();
			m_pUILabelChallengeHook.text = m_pMyChar.m_wChallengeCount.ToString() + "";

			m_fChallengeTime = 300.0f;
		}

		// The maximum line distance is the sum of line template data 3, m_wULine, aqua buff 3, the
		// line treasure times 50 and the line-up counter. With the special buff outside secret
		// mode, it also adds special buff item 3. Yard mode multiplies by 1.093613 and truncates:
		// 100 becomes 109yd, while metric mode prints "100m".
		if (m_pMyChar.m_isSpecialBuff&&!m_pMyChar.SecretMode)
		{
			if (m_pMyChar.m_flagUSAUnit)
				m_pUILabelMaxDistance.text = (int)(((m_pMyChar.GetLineTemplate().m_wData[3]+SingleTon.MyChar.m_wULine + m_pMyChar.m_SpecialBuffItem[3]+ m_pMyChar.m_wTreasureBuff[(int)eTreasure.Line] * 50 + m_pMyChar.m_LineUpCounter * 1.0f + GlobalData.g_AquaSlotTemplateMgr.m_AquaBuff[3]) * 1.093613f))+"yd";
			else
				m_pUILabelMaxDistance.text = (m_pMyChar.GetLineTemplate().m_wData[3]+SingleTon.MyChar.m_wULine +m_pMyChar.m_SpecialBuffItem[3]+ m_pMyChar.m_wTreasureBuff[(int)eTreasure.Line] * 50 + m_pMyChar.m_LineUpCounter * 1.0f + GlobalData.g_AquaSlotTemplateMgr.m_AquaBuff[3]).ToString() + "m";
		}
		else
		{
			// Same sum without the special buff item.
			if (m_pMyChar.m_flagUSAUnit)
				m_pUILabelMaxDistance.text = (int)(((m_pMyChar.GetLineTemplate().m_wData[3]+SingleTon.MyChar.m_wULine + GlobalData.g_AquaSlotTemplateMgr.m_AquaBuff[3] + m_pMyChar.m_wTreasureBuff[(int)eTreasure.Line] * 50 + m_pMyChar.m_LineUpCounter * 1.0f) * 1.093613f))+"yd";
			else
				m_pUILabelMaxDistance.text = (m_pMyChar.GetLineTemplate().m_wData[3] +SingleTon.MyChar.m_wULine+ GlobalData.g_AquaSlotTemplateMgr.m_AquaBuff[3] + m_pMyChar.m_wTreasureBuff[(int)eTreasure.Line] * 50 + m_pMyChar.m_LineUpCounter * 1.0f).ToString() + "m";
		}

		m_pFailFish.SetActive(false);

		// A level-up takes priority and clears its own flag; the book reward callback 512 runs
		// only when there was no level-up.
		m_wBigFishRate = 0;
		if (m_pMyChar.m_flagLevelUp)
		{
			m_wTutorialPhase = (ushort)TUTORIAL_PHASE.TUTORIAL_LEVEL_UP;
			OnTutorial(true, 17);
			
			m_pMyChar.m_flagLevelUp = false;
		}
		else if (m_flagBookReward)
		{
			OnCallBackResult(512);
		}

		// Both branches lead to id 100: either after the "Start" camera clip and a 1.7 s schedule,
		// or at once after the camera is set to a fixed pose.
		if (m_pMyChar.m_flagFightingCameraAni)
		{
			// Indexing with m_wMapID - 1 needs a map id of at least 1.
			m_pUITemplate = GlobalData.g_UITemplateMgr.GetTemplate((ushort)MapSelectUI.m_MapNameDescIndex[m_wMapID - 1]);	//맵명 변경

			m_pUILabelMapName.text = m_pUITemplate.m_szDesc[m_pMyChar.m_wLanguage];			//맵명 변경

			m_pMapName.SetActive(true);
			m_pCameraAni.Play("Start");
			GlobalData.CreateTimeSchedule(100, null, OnCallBackResult, 1.7f, "TimeScheduleDelegate");
		}
		else
		{
			m_pCameraAni.transform.position = new Vector3(0.18f, 1.338719f, -1.747939f);
			m_pCameraAni.transform.eulerAngles = new Vector3(10.09776f, -3.951019f, 0.0f);

			OnCallBackResult(100);
		}
		// Secret mode overrides the buttons shown above.
		if (m_pMyChar.SecretMode) {
			m_pMyInfoBtn.SetActive(false);
			m_pSmeltingButton.SetActive(false);
			m_pFishBookBtn.SetActive(false);
			m_pRewardButton.SetActive(false);
			m_pShopButton.SetActive(false);
			m_pAquaButton.SetActive(false);
			m_pMultiIcon.SetActive(false);
			m_BuffIcon.SetActive(false);
			m_pQuestBtn.SetActive(false);
			m_pQuestUI.SetActive(false);
			m_pmapSelectBtn.SetActive(false);
			m_pChallengeTime.SetActive(false);
			m_pSecretStageTime.SetActive(true);
			m_pTweenScaleMarkSecret.enabled = false;
			m_pTweenScaleMarkSecret.transform.localScale = Vector3.zero;
			m_pSecretStageTime.SetActive(true);
			canOut = true;
			// The reward counter wraps at 10 and is saved; at 0 the treasure flag is cleared and
			// two treasure numbers are drawn.
			if (m_pMyChar.m_rewardGetNum >= 10) {
				m_pMyChar.m_rewardGetNum = 0;
				m_pMyChar.SaveRewardGetNum ();
			}
			if (m_pMyChar.m_rewardGetNum == 0) {
				m_pMyChar.m_flagTreasureCheck = false;
				m_pMyChar.SaveFlagTreasureCheck ();
				// Unity's integer Random.Range excludes the max, so slot 0 gets 0 to 5 and slot 1
				// gets 6 to 9.
				m_pMyChar.m_wRewardTreasureNum [0] = (ushort)Random.Range (0, 6);
				m_pMyChar.m_wRewardTreasureNum [1] = (ushort)Random.Range (6, 10);
				m_pMyChar.SaveRewardTreasureNum (0);
				m_pMyChar.SaveRewardTreasureNum (1);
			}
		}

		isPlay = false;
		boatHide = false;
		m_pAdFreeBtn.SetActive (false);
		DailyReward.singleton.dailyRewardBtn.gameObject.SetActive(true);
		NewcomerPackage.Instance.ShowButton(true, true);
		InfiniteFishHook.Instance.ShowButton(true);
		SetMultiBtn ();
	}

	/// <summary>
	/// Phase 0 prepares the cast. Each call with phase 1 moves the pin once and checks whether the
	/// cast has been released.
	/// </summary>
	public void CastingPhase(int nPhase)
	{
		switch (nPhase)
		{
		case 0:
		boatHide = true;
			m_pTensionUI.SetActive(true);
			m_pBuffIconGroup.SetActive(false);

			m_pCastingPin.SetActive(true);
			m_pCastingBar.SetActive(true);

			// The float Random.Range includes both ends: the bar gets -19 to 19 and the pin -23 to
			// 23.
			m_fCastingBarValue = Random.Range(-19.0f, 19.0f);

			m_pCastingBar.transform.localEulerAngles = new Vector3(0.0f, 0.0f, m_fCastingBarValue);
			m_fCastingPinRot = Random.Range(-23.0f, 23.0f);
			m_pCastingPin.transform.localEulerAngles = new Vector3(0.0f, 0.0f, m_fCastingPinRot);
			break;



		case 1:
			// The pin's speed flips once when it passes ±23. m_flagCastingPinCheck stops further
			// flips while it stays outside, and resets once the pin is back inside.
			if (m_fCastingPinRot > 23.0f || m_fCastingPinRot < -23.0f)
			{
				if (!m_flagCastingPinCheck)
				{
					m_fCastingPinValue *= -1.0f;
					
					m_flagCastingPinCheck = true;
				}
			}
			else
			{
				m_flagCastingPinCheck = false;
			}
			
			// The step is scaled to 60 frames per second: a value of 2 at a 0.033 s frame adds
			// about 4 degrees.
			m_fCastingPinRot += m_fCastingPinValue * Time.deltaTime * 60.0f;
			m_pCastingPin.transform.localEulerAngles = new Vector3(0.0f, 0.0f, m_fCastingPinRot);

				// Release happens when m_flagCheckButtonReel is false, but not while the menu is
				// open.
				if (!m_flagCheckButtonReel)
				{
					if (m_pMenu.activeSelf) {
						return;
					}
					// Only the displayed angle is clamped to ±23; CheckCastingPin still receives
					// the unclamped angle.
					if (m_fCastingPinRot > 23.0f)
					{
						m_pCastingPin.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 23.0f);
					}
					else if (m_fCastingPinRot < -23.0f)
					{
						m_pCastingPin.transform.localEulerAngles = new Vector3(0.0f, 0.0f, -23.0f);
					}

					CheckCastingPin(m_fCastingBarValue, m_fCastingPinRot);

					m_nPhase = 1;
					m_nCastingPhase = 2;
					m_nRodAniNum = 1;
					m_pRod.ChangeAnimation(m_nRodAniNum);
					m_pCameraAni.Play("Casting");

					SetMenuNew ();

					m_pMyChar.m_flagCasting = true;
					// Two callbacks are queued: id 2 after 0.5 s and id 0 after a random 5 to 7 s.
					GlobalData.CreateTimeSchedule(2, null, OnCallBackResult, 0.5f);
					GlobalData.CreateTimeSchedule(0, null, OnCallBackResult, Random.Range(5.0f, 7.0f), "TimeScheduleDelegate");

					// Fish choice: a challenge uses map id times 11 (map 3 gives 33), a retry
					// reuses the stored id, and otherwise GetFishID picks the fish. In each case
					// the prefab loads from "Fish/" plus the template's resource path.
					if (m_pMyChar.m_flagChallenge == true)
					{
						m_wFishID = (ushort)(m_wMapID * 11);

						m_pFishObject = Resources.Load("Fish/" + GlobalData.g_FishTemplateMgr.GetTemplate(m_wFishID).m_szResourcePath);
					}
					else if (m_pMyChar.m_flagRetry)
					{
						m_wFishID = m_pMyChar.m_wRetryFishID;

						m_pFishObject = Resources.Load("Fish/" + GlobalData.g_FishTemplateMgr.GetTemplate(m_wFishID).m_szResourcePath);
					}
					else
					{
						UnityEngine.Debug.LogFormat("<color=#00FFFFFF>{0}</color>", "Record Start");
						m_wFishID = GetFishID();
						print ("this.m_wFishID" + m_wFishID);
						
						print ("GlobalData.g_FishTemplateMgr.GetTemplate(this.m_wFishID).m_szResourcePath>>>>>>"+GlobalData.g_FishTemplateMgr.GetTemplate(m_wFishID).m_szResourcePath);
						m_pFishObject = Resources.Load("Fish/" + GlobalData.g_FishTemplateMgr.GetTemplate(m_wFishID).m_szResourcePath);
					}

					// A retry keeps the previous special flag and boss mark. Otherwise the fish is
					// special only outside secret mode, with rarity below 4 and ChackSpecialFish
					// returning true.
					if (!m_pMyChar.m_flagRetry) {
						m_pMyChar.m_isSpecialFish = false;
						if (!m_pMyChar.SecretMode) {
							if (GlobalData.g_FishTemplateMgr.GetTemplate (m_wFishID).m_bRarity < 4 && ChackSpecialFish ()) {
								m_pMyChar.m_isSpecialFish = true;
							}
						}
						m_pTweenScaleMarkBoss.enabled = false;
						m_pTweenScaleMarkBoss.transform.localScale = Vector3.zero;
					}
					if (m_pMyChar.m_isSpecialFish) {
						m_pMark [2].GetComponent<UISprite> ().spriteName = "IC_mk_special";
						m_pMark [2].GetComponent<TweenColor> ().to = new Color32 (252, 193, 255, 255);
					} else {
						m_pMark [2].GetComponent<UISprite> ().spriteName = "IC_mk_boss";
						m_pMark [2].GetComponent<TweenColor> ().to = new Color32 (255, 199, 100, 255);
					}
					// The retry is used up once the fish is chosen.
					m_pMyChar.m_flagRetry = false;
				}
			break;
		}
	}

	/// <summary>
	/// With the bar at 5, a pin at 4.5 (gap 0.5) reports 10 and a pin at 2 (gap 3) reports 11. A
	/// pin at 0 (gap 5) reports nothing. Both bounds are exclusive.
	/// </summary>
	public void CheckCastingPin(float fBarValue, float fPinValue)
	{
		if (fBarValue < fPinValue + 1.0f && fBarValue > fPinValue - 1.0f)
		{
			OnCallBackResult(10 );
		}
		else if (fBarValue < fPinValue + 4.4f && fBarValue > fPinValue - 4.4f)
		{
			OnCallBackResult(11 );
		}
	}

	/// <summary>
	/// Returns m_flagDragReel unchanged and has no side effects.
	/// </summary>
	public bool DragButton()
	{
		return m_flagDragReel;
	}
}
