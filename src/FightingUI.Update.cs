/*
 * Drives the fishing fight screen once per frame from a single Update override on the partial
 * FightingUI class. It first consumes one-shot flags that other code sets on GlobalData,
 * FHPlatform and the player object m_pMyChar: ad rewards, cloud save and load results, and popups
 * waiting for a tap. It then advances tutorial text on taps. After that it runs a state machine
 * keyed on m_nPhase: phase 0 spends needles and casts when the reel button is pulled down, phase 2
 * gives three seconds to hook, phase 3 runs the tension fight with strikes, and phases 5 to 7
 * reveal the catch length and close result popups. Most state lives in fields shared with the rest
 * of FightingUI and in m_pMyChar, whose Save methods are called right after most changes.
 */
using System;
using UnityEngine;
using LitJson;
using UnityEngine.UI;

public partial class FightingUI : UIBase
{
    /// <summary>
    /// Several steps end the frame early, and everything after them is then skipped for that frame:
    /// an active tutorial panel, phase -1, an open menu at the reel-button step, a failed or not
    /// yet pulled phase 2 frame, and the random-ad close in phase 7. Code near the end, such as
    /// AdBoat, the lure icon and the give-item popup, therefore runs only on frames that get past
    /// all of these.
    /// </summary>
    protected override void Update()
    {
        // One-shot flag: clearing it first keeps SetReward_Retry from being scheduled again next
        // frame. Invoke finds the method by its name string and calls it 0.4 seconds later, so the
        // string must match the method name exactly.
        if (GlobalData.ADRetry_complete)
        {
            GlobalData.ADRetry_complete = false;
            Invoke("SetReward_Retry", 0.4f);
        }

        // The arrow is shown only while the left group's scale component is disabled, m_pFlagShow
        // is 0 and isPlay is false. isPlay is set true when needles are spent for a cast, and the
        // next block hides the arrow on every frame while it stays true.
        if (m_pLeftGroupScale.enabled == false && m_pFlagShow == 0)
        {
            if (isPlay == false)
            {
                ShowArrow();
            }
        }


        if (isPlay == true)
        {
            HideArrow();
        }
        base.Update();

        // Buffs are not updated in the secret ground.
        if (!m_pMyChar.SecretMode) // 비밀어장이 아닐때만
            UpdateBuff();

        // The label is rewritten every frame from SpecialBuffText, so text set on it anywhere else
        // lasts one frame at most.
        m_LeaderboardLabel.text = m_pMyChar.SpecialBuffText;

        // The ad needle timer is refreshed only while the ad hook button is visible.
        if (m_pHook_Ads.gameObject.activeSelf)
        {
            SetAdNeedleTime();
        }

        // While m_flagOnePunch is false nothing here touches Hot_icon, so the icon keeps whatever
        // state it last had. While the flag is set, both objects are looked up by name every
        // frame.
        if (m_pMyChar.m_flagOnePunch) // 어뢰
        {
            if (!m_pMyChar.SecretMode)
            {
                GetUIGameObject("Hot_icon").SetActive(true);
                GetUIGameObject("adboat_time").GetComponent<UILabel>().text = m_pMyChar.m_wAdBoatTime.ToString();
            }
            else
            {
                GetUIGameObject("Hot_icon").SetActive(false);
            }
        }
        
        // One-shot flag from the ad reward: clearing it first keeps the grant from repeating next
        // frame. The lure effect lasts 1800 seconds, thirty minutes, and is kept both as a counter
        // and as an end timestamp taken from UnbiasedTime. Both are saved before the ad-watch
        // quest counter goes up and SetLureEffect refreshes the display.
        if (GlobalData.ADLureEffect)
        {
            GlobalData.ADLureEffect = false;
            m_pMyChar.m_wLureEffect = true;
            m_pMyChar.m_wLureEffectTime = 1800;
            m_pMyChar.m_wLureEffectEndTimestamp = UnbiasedTime.Instance.Now().AddSeconds(1800); // 현재 시간 + 1800초
            m_pMyChar.SaveLureEffect();
            m_pMyChar.SaveLureEffectTime();
            GlobalData.QuestCountUp((ushort)QuestType.ADWatch);
            SetLureEffect();
        }

        // A tap closes the popup here only while the level-up panel is visible. If m_pPopup is
        // already null the flag stays set, and the handlers below can still react to it.
        if (m_flagPopup)
        {
            if (m_pLevelUp.activeSelf)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    if (m_pPopup != null)
                    {
                        m_flagPopup = false;
                        Destroy(m_pPopup);
                    }
                }
            }
        }

        // Purchase and cloud results share one flag on the player. When a popup is showing, the
        // first tap closes it and settles the pending cloud state. When none is showing, the cloud
        // flags choose which message to open.
        if (SingleTon.MyChar.m_flagPurchase == true)
        {
            if(m_flagPopup==true)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    if (m_pPopup != null)
                    {
                        Debug.Log("1230");
                        m_pMyChar.m_flagPurchase = false;
                        m_flagPopup = false;
                        Destroy(m_pPopup);
                        GlobalData.OnFXSoundPlay((ushort)SOUND_TYPE.T_fish_clickopen);

                        // A cloud load that finished without failure restarts from the Logo scene.
                        // Before loading, the cloud flags are cleared, the menu is closed and the
                        // challenge is reset: off, count 1, retry off, and the fighting camera
                        // animation flag on.
                        if (FHPlatform.Instance.mCloudLoad == true && FHPlatform.Instance.mCloudFail == false)
                        {
                            FHPlatform.Instance.mCloudSave = false;
                            FHPlatform.Instance.mCloudLoad = false;
                            FHPlatform.Instance.mCloudFail = false;
                            uiBaseOffMenu();
                            m_pMyChar.m_flagChallenge = false;
                            m_pMyChar.m_wChallengeCount = 1;
                            m_pMyChar.m_flagRetry = false;
                            m_pMyChar.m_flagFightingCameraAni = true;
                            GlobalData.g_IsOnMenu = false;
                            UnityEngine.SceneManagement.SceneManager.LoadScene("Logo");
                        }
                                        
                        // These lines run whether or not the scene load started, so each closed
                        // popup consumes the pending cloud result. m_flagPurchase was cleared
                        // above, so this block stays idle until that flag is set again.
                        FHPlatform.Instance.mCloudSave = false;
                        FHPlatform.Instance.mCloudLoad = false;
                        FHPlatform.Instance.mCloudFail = false;
                    }
                }
            }
            else 
            {
                // Failure is checked before save and load, so a failed operation shows no success
                // message. The failure text depends first on uiBaseSyncSave, then on mCloudLoad,
                // with a generic cloud error otherwise. OnPurchase(false) runs before any message.
                // mCloudFail is left set here and is cleared in the tap branch above.
                if (FHPlatform.Instance.mCloudFail == true)
                {
                    OnPurchase(false);
                    if (uiBaseSyncSave == true)
                    {
                        m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate((ushort)TEXT_TYPE.M_cloud_savefail);
                        uiBasePopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], false, 0);
                    }
                    else if (FHPlatform.Instance.mCloudLoad == true)
                    {
                        m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate((ushort)TEXT_TYPE.M_cloud_loadfail);
                        uiBasePopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], false, 0);
                    }
                    else
                    {
                        m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate((ushort)TEXT_TYPE.M_cloud_err);
                        uiBasePopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], false, 0);
                    }
   
                    // Clearing m_flagVersionSave on failure lets a later successful save show its
                    // message and count the quest.
                    m_pMyChar.m_flagVersionSave = false;
                }
                else if (FHPlatform.Instance.mCloudSave == true)//세이브
                {
                    // The save success message, the quest count and the load-finish reset happen
                    // only while m_flagVersionSave is false. Both the save flag and m_flagVersionSave are then
                    // cleared.
                    if (m_pMyChar.m_flagVersionSave == false)
                    {
                        OnPurchase(false);
                        // m_wLoadFinish is false after a save and true after a load, and
                        // SaveLoadFinish persists it either way.
                        m_pMyChar.m_wLoadFinish = false;
                        m_pMyChar.SaveLoadFinish();
                        //클라우드 세이브
                        m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate((ushort)TEXT_TYPE.M_cloud_saved);
                        uiBasePopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], false, 0);
                        // The CloudLoad quest type is counted on a successful save and not in the
                        // load branch. QuestStateCheck then refreshes quest state after the count.
                        GlobalData.QuestCountUp((ushort)QuestType.CloudLoad);
                        QuestStateCheck();
                    }
                    FHPlatform.Instance.mCloudSave = false;
                    m_pMyChar.m_flagVersionSave = false;
                }
                else if (FHPlatform.Instance.mCloudLoad == true)// 로드
                {
                    // mCloudLoad is not cleared here. When the popup flag is up and the player
                    // taps, the branch above finds mCloudLoad set with no failure and restarts
                    // from the Logo scene.
                    OnPurchase(false);
                    m_pMyChar.m_wLoadFinish = true;
                    m_pMyChar.SaveLoadFinish();
                    m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate((ushort)TEXT_TYPE.M_cloud_loaded);
                    uiBasePopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], false, 0);
                }

            }


        }


        // With the menu open, any tap closes a popup that exists, whatever the popup flags checked
        // above say.
        if (m_pMenu.activeSelf)
        {
            if (m_pPopup != null && Input.GetMouseButtonDown(0))
            {
                m_flagPopup = false;
                Destroy(m_pPopup);
            }
        }

        // CsPopup and uiBaseCsNoti each close m_pPopup on the next tap, clear their own flag and
        // m_flagPopup, and play the open sound.
        if (CsPopup)
        {
            if (Input.GetMouseButtonDown(0))
            {
                m_flagPopup = false;
                Destroy(m_pPopup);
                GlobalData.OnFXSoundPlay((ushort)SOUND_TYPE.T_fish_clickopen);
                CsPopup = false;
            }
        }

        if (uiBaseCsNoti) {
            if (Input.GetMouseButtonDown(0))
            {
                uiBaseCsNoti = false;
                m_flagPopup = false;
                Destroy(m_pPopup);
                GlobalData.OnFXSoundPlay((ushort)SOUND_TYPE.T_fish_clickopen);
            }
        }

        // The sync notice flag is cleared on a tap even when no popup exists. The sound plays only
        // if one was closed.
        if (uiBaseSyncNoti) {
            if (Input.GetMouseButtonDown(0))
            {
                uiBaseSyncNoti = false;
                if (m_pPopup != null)
                {
                    m_flagPopup = false;
                    Destroy(m_pPopup);
                    GlobalData.OnFXSoundPlay((ushort)SOUND_TYPE.T_fish_clickopen);
                }
            }
        }

        // The render-texture camera's splash advances by the frame time, and only while that
        // camera is assigned.
        if (m_pCameraRTT != null)
            m_pCameraRTT.OnSplashUpdate(Time.deltaTime);

        // Tutorial phases 1 to 5 react only while m_flagTutorial is false. A tap counts only when
        // the menu is closed and no select popup is active. It moves to the next text id, and a
        // phase-specific id closes the tutorial instead of showing text.
        if (!m_pMyChar.m_flagTutorial)
        {
            if (m_wTutorialPhase == 1)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    if (!m_pMenu.activeSelf && !ActiveSelectPopup())
                    {
                        // Phase 1 shows text ids up to 3. Example: at id 3 a tap makes it 4, which
                        // closes the tutorial and clears m_flagFirstStrikeTutorial, so the
                        // first-strike callback in the fight can fire later.
                        m_wTutorialTextID++;
                        if (m_wTutorialTextID == 4)
                        {
                            m_flagFirstStrikeTutorial = false;
                            OnTutorial(false);
                        }
                        else
                            OnTutorial(true, m_wTutorialTextID);
                    }
                }
            }
            else if (m_wTutorialPhase == 2)
            {
                // Phase 2 has a single text, and any counted tap closes it.
                if (Input.GetMouseButtonDown(0))
                {
                    if (!m_pMenu.activeSelf && !ActiveSelectPopup())
                        OnTutorial(false);
                }
            }
            else if (m_wTutorialPhase == 3)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    if (!m_pMenu.activeSelf && !ActiveSelectPopup())
                    {
                        // Phase 3 closes when the id reaches 7 and phase 4 when it reaches 9. Each
                        // tap before that shows the next id.
                        m_wTutorialTextID++;
                        if (m_wTutorialTextID == 7)
                            OnTutorial(false);
                        else
                            OnTutorial(true, m_wTutorialTextID);
                    }
                }
            }
            else if (m_wTutorialPhase == 4)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    if (!m_pMenu.activeSelf && !ActiveSelectPopup())
                    {
                        m_wTutorialTextID++;
                        if (m_wTutorialTextID == 9)
                            OnTutorial(false);
                        else
                            OnTutorial(true, m_wTutorialTextID);
                    }
                }
            }
            else if (m_wTutorialPhase == 5)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    if (!m_pMenu.activeSelf && !ActiveSelectPopup())
                    {
                        // In phase 5 the id stops at 11: a tap that would make it 12 is undone, so
                        // taps cannot leave this phase.
                        m_wTutorialTextID++;
                        if (m_wTutorialTextID == 12) //자동
                            m_wTutorialTextID--;
                        else
                            OnTutorial(true, m_wTutorialTextID);
                    }
                }
            }
        }

        // Phases 6 and up are checked whatever m_flagTutorial is. Phase 6 steps through ids until
        // 17 closes it, and phases 7, 8 and 9 ignore taps in this method.
        if (m_wTutorialPhase == 6)
        {
            if (Input.GetMouseButtonDown(0))
            {
                if (!m_pMenu.activeSelf && !ActiveSelectPopup())
                {
                    m_wTutorialTextID++;
                    if (m_wTutorialTextID == 17)
                        OnTutorial(false);
                    else
                        OnTutorial(true, m_wTutorialTextID);
                }
            }
        }
        else if (m_wTutorialPhase == 7 || m_wTutorialPhase == 8 || m_wTutorialPhase == 9)
        {

        }
        else if (m_wTutorialPhase == 10)
        {
            // Phase 10 is opened by the phase 7 result handler when the challenge count is 2. A
            // counted tap closes it, stops the start music and calls ResetFight. With any other
            // count, taps do nothing here.
            if (m_pMyChar.m_wChallengeCount == 2)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    if (!m_pMenu.activeSelf && !ActiveSelectPopup())
                    {
                        OnTutorial(false);
                        GlobalData.OnLoopFXStop((ushort)SOUND_TYPE.BGM_fish_start);
                        ResetFight();
                    }
                }
            }
        }
        else if (m_wTutorialPhase == 11)
        {
            if (Input.GetMouseButtonDown(0))
            {
                if (!m_pMenu.activeSelf && !ActiveSelectPopup())
                {
                    OnTutorial(false);
                    // m_flagRetry is set before ResetFight runs, so the reset already sees it.
                    m_pMyChar.m_flagRetry = true;
                    ResetFight();
                }
            }
        }
        else if (m_wTutorialPhase == 13)
        {
            if (Input.GetMouseButtonDown(0))
            {
                if (!m_pMenu.activeSelf && !ActiveSelectPopup())
                {
                    // Phase 13 hides the book reward and removes the object named LevelUpDelegate
                    // if one exists. A pending full-screen ad is shown here, and clearing
                    // m_flagOnFullBanner right after keeps it to one showing.
                    m_pBookReward.SetActive(false);

                    OnTutorial(false);
                    if (GameObject.Find("LevelUpDelegate") != null)
                    {
                        Destroy(GameObject.Find("LevelUpDelegate"));
                    }

                    if (m_flagOnFullBanner)
                    {
                        Singleton<FHADs>.Instance.m_AdCombine.Combine_Show(AD_TYPE.BANNER, ADMOB_TYPE.FULL, true);
                        m_flagOnFullBanner = false;
                    }
                }
            }
        }

        // While the tutorial panel is visible the rest of Update is skipped. The fight cannot
        // progress and the reel button cannot be used until the panel closes.
        if (m_pTutorial.activeSelf == true)
            return;

        if (m_pMyChar.m_flagChallenge == true)
        {
            // Shows the challenge time as minutes and two-digit seconds. For an integer field, 125
            // becomes 2:05.
            m_pUILabelChallengeTime.text = m_pMyChar.m_wChallengeTime / 60 + ":" + (m_pMyChar.m_wChallengeTime % 60).ToString("00");
        }

        // 밤낮 바뀌는 부분
        if (m_pMyChar.GetSkyTime() >= 500.0f)
        {
            // Once the sky timer reaches 500 it is reset and a sky change starts.
            m_flagSkyChange = true;
            m_pMyChar.ResetSkyTime();

            // When the next sky is number 3, a light is created for the current map by indexing
            // m_pMapLightObject with m_wMapID - 1, so map ids start at 1. The light's render queue
            // is one above the map mesh's shared material, so it draws after the map. The aurora
            // is shown only on map 4.
            if (m_nNextSkyNum == 3)
            {
                m_pMapLight = Instantiate(m_pMapLightObject[m_wMapID - 1]) as GameObject;
                m_pMapLightMaterial.renderQueue = m_pMap.GetComponentInChildren<MeshRenderer>().sharedMaterial.renderQueue + 1;

                if (m_wMapID == 4)
                    m_pAurora.SetActive(true);
                else
                    m_pAurora.SetActive(false);
            }
        }

        // Pressing Space also starts a sky change, without resetting the sky timer.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            m_flagSkyChange = true;
        }

        // UpdateChangeSky runs every frame while m_flagSkyChange is set, and this method never
        // clears the flag. In the secret ground the flag can be set but the sky does not change.
        if (m_flagSkyChange)
        {
            if(!m_pMyChar.SecretMode) // 비밀어장이 아닐때만
                UpdateChangeSky();
        }

        // Phase -1: while the reel spin tween is enabled, its rotation is zeroed and the tween
        // turned off. After that, a tap closes any active popup. The frame always ends here, so
        // the reel button and fight logic do not run.
        if (m_nPhase == -1)
        {
            if (m_pUITweenRotationReelSpin.enabled == true)
            {
                m_pUITweenRotationReelSpin.transform.localEulerAngles = Vector3.zero;
                m_pUITweenRotationReelSpin.enabled = false;
            }
            else
            {
                if (Input.GetMouseButtonDown(0))
                {
                    if (ActivePopup())
                    {
                        m_flagPopup = false;
                        ClosePopup();
                    }
                }
            }

            return;
        }

        // During phases below 5 the reel button follows the first touch vertically and counts as
        // pulled down at y 0 or lower. An open menu ends the frame before the button moves.
        if (m_nPhase < 5 && m_flagCheckButtonReel)
        {
            if (m_pMenu.activeSelf == true)
                return;

            if(Input.touchCount > 0)
            {
                // The touch becomes a local height of viewport y times 1280 minus 240. Example: a
                // touch at 10% of screen height gives 128 - 240 = -112, which is clamped to 0 and
                // counted as a pull. At 40% it gives 272, which is clamped to 135. Only touch
                // input moves the button; mouse input does not.
                m_pUIButtonReel.transform.localPosition = new Vector3(m_pUIButtonReel.transform.localPosition.x, m_pUICamera.ScreenToViewportPoint(Input.GetTouch(0).position).y * 1280.0f - 240, m_pUIButtonReel.transform.localPosition.z);
            }

            // Above 135 the button is pinned at the top and released. Below 0 it is pinned at 0
            // and held. The reel scale tween and button sound play only on the frame the hold
            // begins, because m_flagDragReel is still false then.
            if (m_pUIButtonReel.transform.localPosition.y > 135.0f)
            {
                m_pUIButtonReel.transform.localPosition = new Vector3(m_pUIButtonReel.transform.localPosition.x, 135.0f, m_pUIButtonReel.transform.localPosition.z);
                m_pUISpriteOnReel.gameObject.SetActive(false);
                m_flagDragReel = false;
            }
            else if (m_pUIButtonReel.transform.localPosition.y < 0.0f)
            {
                if (m_flagDragReel == false)
                {
                    m_pReel.GetComponent<TweenScale>().ResetToBeginning();
                    m_pReel.GetComponent<TweenScale>().PlayForward();
                    GlobalData.OnFXSoundPlay((ushort)SOUND_TYPE.T_fish_buttondown);
                }
                m_pUIButtonReel.transform.localPosition = new Vector3(m_pUIButtonReel.transform.localPosition.x, 0.0f, m_pUIButtonReel.transform.localPosition.z);
                m_pUISpriteOnReel.gameObject.SetActive(true);
                if(m_pMenu.activeSelf == false)
                    m_flagDragReel = true;
            }
            else
            {
                // Between 0 and 135 the button moves freely but does not count as held.
                m_pUISpriteOnReel.gameObject.SetActive(false);
                if (m_pMenu.activeSelf == false)
                    m_flagDragReel = false;
            }
        }
        else 
        {
            if (m_pMenu.activeSelf == true)
                return;

            // From phase 5 on, or when the reel check is off, the button is parked at the top and
            // never counts as held.
            m_pUIButtonReel.transform.localPosition = new Vector3(m_pUIButtonReel.transform.localPosition.x, 135.0f, m_pUIButtonReel.transform.localPosition.z);
            m_pUISpriteOnReel.gameObject.SetActive(false);

            if(m_pMenu.activeSelf == false)
                m_flagDragReel = false;
        }

        // Phase 0, waiting to cast. A tap closes the current popup. When that was a finished-quest
        // popup, the quest reward is paid before the cast logic below runs.
        if (m_nPhase == 0)
        {
            if (m_flagPopup)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    if (m_pPopup != null)
                    {
                        m_flagPopup = false;
                        Destroy(m_pPopup);
                        uiBaseOffBlur();

                        GlobalData.OnFXSoundPlay((ushort)SOUND_TYPE.T_fish_clickopen);
                        if (m_pMyChar.m_finishQuest && questpopup == true)
                        {
                            m_pQuestTemplate = GlobalData.g_QuestTemplateMgr.GetTemplate(m_pMyChar.m_QuestID);

                            int type = m_pQuestTemplate.RewardType;
                            int amount = m_pQuestTemplate.Amount;

                            // Every quest reward includes experience of 50 per level, paid before
                            // the typed reward. Example: a level 7 player gets 350.
                            m_pMyChar.ExpUp((uint)m_pMyChar.m_wLevel * 50);
                            // RewardType picks what Amount adds to: 0 money, 1 multi money, 2 aqua
                            // fish food, 3 needles, 4 to 6 the XP, coin and STime capsule items.
                            // Any other type adds nothing, but the quest still advances. Every
                            // case except fish food casts the amount to ushort first, so it is
                            // taken modulo 65536; 70000 would add 4464.
                            switch (type) //보상 수량
                            {
                                case 0:
                                    m_pMyChar.m_dwMoney += (ushort)amount;
                                    m_pMyChar.SaveMoney();
                                    break;

                                case 1:
                                    m_pMyChar.m_dwMultiMoney += (ushort)amount;
                                    m_pMyChar.SaveMultiMoney();
                                    break;

                                case 2:
                                    GlobalData.g_AquaSlotTemplateMgr.m_FishFood += amount;
                                    GlobalData.g_AquaSlotTemplateMgr.OnDataSave();
                                    break;

                                case 3:
                                    m_pMyChar.m_wNeedle += (ushort)amount;
                                    m_pMyChar.SaveNeedle();
                                    break;

                                case 4:
                                    m_pMyChar.CapsuleItemXP += (ushort)amount;
                                    m_pMyChar.SaveCapsuleItemXP();
                                    break;

                                case 5:
                                    m_pMyChar.CapsuleItemCoin += (ushort)amount;
                                    m_pMyChar.SaveCapsuleItemCoin();
                                    break;

                                case 6:
                                    m_pMyChar.CapsuleItemSTime += (ushort)amount;
                                    m_pMyChar.SaveCapsuleItemSTime();
                                    break;
                            }
                            // The quest chain continues with the template's OpenQuestID, with the
                            // finish flag off, the new-quest mark on and the counter at zero, and
                            // each is saved. An ad retention event is logged and a full-screen ad
                            // shown before the capsule, quest and top UI are refreshed.
                            m_pMyChar.m_QuestID = m_pQuestTemplate.OpenQuestID;
                            m_pMyChar.m_finishQuest = false;
                            m_pMyChar.m_QuestNewCheck = true;
                            m_pMyChar.m_QuestCount = 0;

                            m_pMyChar.SaveQuestNewCheck();
                            m_pMyChar.SaveQuest();
                            m_pMyChar.SaveFinishQuest();
                            m_pMyChar.SaveQuestCount();

                            Singleton<FHAdblix>.Instance.ActivityUserRetentionAdView("AdMob_Quest");
                            Singleton<FHADs>.Instance.m_AdCombine.Combine_Show(AD_TYPE.BANNER, ADMOB_TYPE.FULL, true);

                            SetCapsuleUI();
                            QuestStateCheck();
                            SetQuestLabel();
                            SetTopUI();

                            // 튜토리얼중 발생
                            if (m_pMyChar.m_flagLevelUp)
                            {
                                // A pending level-up from m_flagLevelUp is shown after the reward
                                // through the level-up tutorial phase with text 17. The flag is
                                // cleared so it shows once.
                                m_wTutorialPhase = (ushort)TUTORIAL_PHASE.TUTORIAL_LEVEL_UP;
                                OnTutorial(true, 17);
                                m_pMyChar.m_flagLevelUp = false;
                            }
                        }
                        // questpopup is cleared on every popup close in phase 0, whether or not a
                        // reward was paid, so the reward path needs it set again for the next
                        // popup.
                        questpopup = false;

                        // Outside tutorial phases 12 and 13, a pending full-screen ad is dropped
                        // here without being shown.
                        if (m_flagOnFullBanner)
                        {
                            if (m_wTutorialPhase != 12 && m_wTutorialPhase != 13)
                            {
                                m_flagOnFullBanner = false;
                            }
                        }
                    }
                }
            }

            // A cast starts when casting phase 0 meets a held reel button. Both modes hide the
            // main UI, tween the top UI from its saved position to y 300, set isPlay, clear
            // capsule boosts and spend needles. They then call CastingPhase(0) and move to casting
            // phase 1, which the else branch advances each frame.
            if(m_nCastingPhase == 0)
            {
                if (m_flagDragReel)
                {
                    if(m_pMyChar.SecretMode)
                    {

                        // In the secret ground a cast costs one needle whatever the challenge
                        // count, and capsule items are not applied.
                        if (m_pMyChar.m_wNeedle >= 1.0f)
                        {
                            FastHideUI();
                            m_pSecretStageTime.SetActive(false);

                            canOut = false;
                            m_pButtonMenuIcon.normalSprite = "3_back";
                            m_pMyInfoBtn.SetActive(false);
                            m_pSmeltingButton.SetActive(false);
                            m_pChallengeTime.SetActive(false);
                            m_pTweenPositionTopUI.from = new Vector3(topUI_origPos.x, topUI_origPos.y, 0.0f);
                            m_pTweenPositionTopUI.to = new Vector3(topUI_origPos.x, 300.0f, 0.0f);
                            m_pTweenPositionTopUI.ResetToBeginning();
                            m_pTweenPositionTopUI.enabled = true;
                            m_pTweenPositionTopUI.PlayForward();

                            m_pFishBookBtn.SetActive(false);
                            m_pRewardButton.SetActive(false);
                            m_pShopButton.SetActive(false);
                            m_pAquaButton.SetActive(false);
                            m_pMultiIcon.SetActive(false);
                            m_BuffIcon.SetActive(false);

                            m_pmapSelectBtn.SetActive(false);
                            m_pQuestUI.SetActive(false);
                            m_pUISpriteReelArrow.gameObject.SetActive(false);
                            isPlay = true;
                            m_pQuestBtn.SetActive(false);

                            m_pMyChar.isApplyCapsuleItemSTime = false;
                            m_pMyChar.isApplyCapsuleItemXP = false;
                            m_pMyChar.isApplyCapsuleItemCoin = false;
                            m_pMyChar.m_wNeedle-=1;

                            // When m_wNeedleTime has reached 600, it is held at 600 and the end
                            // timestamp restarts from the current unbiased time before the needle
                            // count is saved. The normal-mode paths below repeat this step.
                            if (m_pMyChar.m_wNeedleTime >= 600) // +1시에 현재 시간 저장
                            {
                                // 혹시 모를 방어코드
                                m_pMyChar.m_wNeedleTime = 600;
                                m_pMyChar.m_wNeedleEndTimestamp = UnbiasedTime.Instance.Now();
                                
                                m_pMyChar.SaveNeedleTime();
                            }

                            m_pMyChar.SaveNeedle();

                            SetTopUI();
                            CastingPhase(0);
                            m_nCastingPhase = 1;
                        }
                        else
                        {
                            // Without enough needles and with no popup up, tutorial phase 9 opens
                            // with text 18 instead of a cast.
                            if (m_flagPopup == false)
                            {
                                m_wTutorialPhase = 9;
                                OnTutorial(true, 18);
                            }
                        }
                    }
                    else if(!m_pMyChar.SecretMode)
                    {
                        // Normal mode costs m_wChallengeCount needles, or nothing while the
                        // FreeNeedle special buff is active. Example: 3 needles with count 2 casts
                        // and leaves 1, while 1 needle with count 2 opens tutorial text 18 unless
                        // the buff is on.
                        if (m_pMyChar.m_wNeedle >= m_pMyChar.m_wChallengeCount || (m_pMyChar.m_isSpecialBuff && m_pMyChar.m_SpecialBuffType == eSpecialBuff.FreeNeedle))
                        {
                            FastHideUI();
                            m_pSecretStageTime.SetActive(false);

                            canOut = false;
                            m_pButtonMenuIcon.normalSprite = "3_back";
                            m_pSmeltingButton.SetActive(false);
                            m_pMyInfoBtn.SetActive(false);
                            m_pChallengeTime.SetActive(false);
                            m_pTweenPositionTopUI.from = new Vector3(topUI_origPos.x, topUI_origPos.y, 0.0f);
                            m_pTweenPositionTopUI.to = new Vector3(topUI_origPos.x, 300.0f, 0.0f);
                            m_pTweenPositionTopUI.ResetToBeginning();
                            m_pTweenPositionTopUI.enabled = true;
                            m_pTweenPositionTopUI.PlayForward();

                            m_pFishBookBtn.SetActive(false);
                            m_pRewardButton.SetActive(false);
                            m_pShopButton.SetActive(false);
                            m_pAquaButton.SetActive(false);
                            m_pMultiIcon.SetActive(false);
                            m_BuffIcon.SetActive(false);

                            // Unlike the secret-ground path, this one also hides the pause button.
                            m_pPauseButton.SetActive(false);
                            m_pmapSelectBtn.SetActive(false);
                            m_pUISpriteReelArrow.gameObject.SetActive(false);

                            m_pQuestUI.SetActive(false);
                            isPlay = true;
                            m_pQuestBtn.SetActive(false);

                            m_pMyChar.isApplyCapsuleItemSTime = false;
                            m_pMyChar.isApplyCapsuleItemXP = false;
                            m_pMyChar.isApplyCapsuleItemCoin = false;
                            if (!m_pMyChar.SecretMode) // 비밀어장이 아닐때만
                            {
                                // Each capsule item that is shown and in stock applies to this
                                // cast: one is consumed, its apply flag set, its label updated and
                                // the count saved. Using the last one forces the fill to 1, which
                                // turns its particle off. Otherwise the particle is on unless the
                                // fill was already 1. Example: 1 STime capsule drops to 0, fill
                                // becomes 1, particle off.
                                if (m_pMyChar.isShowCapsuleItemSTime == true && m_pMyChar.CapsuleItemSTime > 0)
                                {
                                    m_pMyChar.isApplyCapsuleItemSTime = true;
                                    m_pMyChar.CapsuleItemSTime--;
                                    if (m_pMyChar.CapsuleItemSTime == 0)
                                    {
                                        m_pSpriteSTKBuff.fillAmount = 1.0f;
                                    }
                                    m_pUILabelSTKBuff.text = m_pMyChar.CapsuleItemSTime.ToString();
                                    m_pMyChar.SaveCapsuleItemSTime();

                                    if (m_pSpriteSTKBuff.fillAmount == 1.0f)
                                        m_pSTKBuffParticle.SetActive(false);
                                    else
                                        m_pSTKBuffParticle.SetActive(true);
                                }

                                // The XP and coin capsules follow the same steps as STime, each on
                                // its own, so one cast can use all three.
                                if (m_pMyChar.isShowCapsuleItemXP == true && m_pMyChar.CapsuleItemXP > 0)
                                {
                                    m_pMyChar.isApplyCapsuleItemXP = true;
                                    m_pMyChar.CapsuleItemXP--;
                                    if (m_pMyChar.CapsuleItemXP == 0)
                                    {
                                        m_pSpriteXPBuff.fillAmount = 1.0f;
                                    }
                                    m_pUILabelXPBuff.text = m_pMyChar.CapsuleItemXP.ToString();
                                    m_pMyChar.SaveCapsuleItemXP();

                                    if (m_pSpriteXPBuff.fillAmount == 1.0f)
                                        m_pXPBuffParticle.SetActive(false);
                                    else
                                        m_pXPBuffParticle.SetActive(true);
                                }

                                if (m_pMyChar.isShowCapsuleItemCoin == true && m_pMyChar.CapsuleItemCoin > 0)
                                {
                                    m_pMyChar.isApplyCapsuleItemCoin = true;
                                    m_pMyChar.CapsuleItemCoin--;
                                    if (m_pMyChar.CapsuleItemCoin == 0)
                                    {
                                        m_pSpriteCoinBuff.fillAmount = 1.0f;
                                    }
                                    m_pUILabelCoinBuff.text = m_pMyChar.CapsuleItemCoin.ToString();
                                    m_pMyChar.SaveCapsuleItemCoin();

                                    if (m_pSpriteCoinBuff.fillAmount == 1.0f)
                                        m_pCoinBuffParticle.SetActive(false);
                                    else
                                        m_pCoinBuffParticle.SetActive(true);
                                }
                            }

                            // The free-needle buff skips the deduction and the needle save, but
                            // the needle timer step still runs.
                            if (m_pMyChar.m_isSpecialBuff && m_pMyChar.m_SpecialBuffType == eSpecialBuff.FreeNeedle
                               )
                            {
                                if (m_pMyChar.m_wNeedleTime >= 600) // +1시에 현재 시간 저장
                                {
                                    // 혹시 모를 방어코드
                                    m_pMyChar.m_wNeedleTime = 600;
                                    m_pMyChar.m_wNeedleEndTimestamp = UnbiasedTime.Instance.Now();
                                    
                                    m_pMyChar.SaveNeedleTime();
                                }

                            }
                            else
                            {
                                // Subtracts the whole challenge count. The check above ensured
                                // m_wNeedle was at least that large unless the free-needle buff
                                // passed it, and that case does not reach here.
                                m_pMyChar.m_wNeedle -= m_pMyChar.m_wChallengeCount;

                                if (m_pMyChar.m_wNeedleTime >= 600) // +1시에 현재 시간 저장
                                {
                                    // 혹시 모를 방어코드
                                    m_pMyChar.m_wNeedleTime = 600;
                                    m_pMyChar.m_wNeedleEndTimestamp = UnbiasedTime.Instance.Now();
                                    
                                    m_pMyChar.SaveNeedleTime();
                                }

                                m_pMyChar.SaveNeedle();

                                SetTopUI();
                            }
                            CastingPhase(0);
                            m_nCastingPhase = 1;
                        }
                        else
                        {
                            if (m_flagPopup == false)
                            {
                                m_wTutorialPhase = 9;
                                OnTutorial(true, 18);
                            }
                        }
                    }



                }
            }
            else
            {
                // Once casting has begun, CastingPhase(1) runs every frame in phase 0. Any other
                // casting phase value does nothing here.
                if (m_nCastingPhase == 1)
                    // 캐스팅 페이즈
                    CastingPhase(1);
            }
        }
        else if (m_nPhase == 2)
        {
            // Phase 2: the fish is on the line and the player has 3 seconds to pull the reel
            // button down. m_fCatchTime adds frame time. At 3 seconds the failed camera animation
            // plays, the hook hides, CastingFail runs and the frame ends.
            ReelSpin(3);
            m_fCatchTime += Time.deltaTime;
            if (m_fCatchTime >= 3)
            {
                m_pCameraAni.Play("Catch_failed");

                m_fCatchTime = 0.0f;
                m_pHook.SetActive(false);
                GlobalData.OnLoopFXStop((ushort)SOUND_TYPE.BGM_fish_failed);
                CastingFail();
                return;
            }
            else
            {
                // A pull before the deadline hooks the fish: the fish looks at the rod, the
                // tension gauge starts at 0.5 and the fight UI appears. Without a pull the frame
                // ends here.
                if (m_flagDragReel == true)
                {
                    m_pFishIcon.SetActive(true);
                    // The fish's world position goes to viewport space through the main camera and
                    // back to world space through the UI camera, so the icon sits over the fish on
                    // screen. It is raised 0.2 and placed at z 0.
                    m_vFishIconPos = m_pUICamera.ViewportToWorldPoint(Camera.main.WorldToViewportPoint(m_pFish.transform.position));

                    m_vFishIconPos.y += 0.2f;
                    m_vFishIconPos.z = 0.0f;

                    m_pFishIcon.transform.position = m_vFishIconPos;

                    m_nRodAniNum = 3;
                    m_pRod.ChangeAnimation(m_nRodAniNum);
                    m_pFish.ChangeStatus((ushort)FISH_STATUS.Look_At);
                    m_pTextureTensionGauge.gameObject.SetActive(true);
                    m_pBuffIconGroup.SetActive(false);
                    m_fTensionGauge = 0.5f;
                    m_fCatchTime = 0.0f;
                    m_pTensionUI.SetActive(true);
                    m_pStrikingDummy.SetActive(true);
                    m_pUISpriteReelArrow.gameObject.SetActive(false);

                    // m_flagCheckCastDrug makes this run once per hook. Vibration stops, the shake
                    // gives way to the CastDrug animation, and OnCallBackResult is scheduled to
                    // run after that clip's length.
                    if (m_flagCheckCastDrug == false)
                    {
                        Vibration.Cancel();
                        m_pCameraAni.Stop("Shake_LR");
                        m_pCameraAni.Play("CastDrug");

                        // The schedule value is an int, as in every other CreateTimeSchedule call.
                        GlobalData.CreateTimeSchedule((int)ENUM_TIMESCHEDULE.FishingUI_MENU, null, OnCallBackResult, m_pCameraAni["CastDrug"].length);
                        m_flagCheckCastDrug = true;
                        ViewHook(false);
                        GlobalData.OnLoopFXStop((ushort)SOUND_TYPE.BGM_fish_failed);
                        GlobalData.OnFXSoundPlay((ushort)SOUND_TYPE.T_fish_cast);
                    }
                }
                else
                    return;
            }
        }
        else if (m_nPhase == 3)
        {
            // Phase 3, the tension fight. The rod turns toward the point halfway between the world
            // origin and the fish on x and z, at the rod's own height.
            m_pRod.transform.LookAt(new Vector3(m_pFish.transform.position.x / 2, m_pRod.transform.position.y, m_pFish.transform.position.z / 2));

            m_pBuffIconGroup.SetActive(true);


            // The buff icon row is rebuilt every frame. In the secret ground only the lure ad buff
            // can show. Elsewhere the special buff and each capsule item in stock can also show.
            // UIGrid.Reposition then packs the visible icons.
            if (m_pMyChar.SecretMode )
            {
                m_pSpecialBuff_Icon.gameObject.SetActive(false); // 특수 버프 X
                m_pStkBuff_Icon.gameObject.SetActive(false);
                m_pXpBuff_Icon.gameObject.SetActive(false);
                m_pCoinBuff_Icon.gameObject.SetActive(false);

                if (SingleTon.MyChar.m_wLureEffect)
                {
                    m_pAdBuff_Icon.spriteName = "Ic_ad_buff";
                    m_pAdBuff_Icon.gameObject.SetActive(true);
                }
                else
                {
                    m_pAdBuff_Icon.gameObject.SetActive(false);
                }
                m_pBuffIconGroup.GetComponentInChildren<UIGrid>().Reposition();
            }

            // 비밀어장이 아닐때만 버프 아이콘 표시 
            if (!m_pMyChar.SecretMode) 
            {
                if (SingleTon.MyChar.m_wLureEffect)
                {
                    m_pAdBuff_Icon.spriteName = "Ic_ad_buff";
                    m_pAdBuff_Icon.gameObject.SetActive(true);
                }
                else
                {
                    m_pAdBuff_Icon.gameObject.SetActive(false);
                }

                string szBuffSprite;
                // Maps the special buff type to its sprite; any type not listed uses the hook
                // sprite.
                switch (m_pMyChar.m_SpecialBuffType)
                {
                    case eSpecialBuff.FreeNeedle:
                        szBuffSprite = "IC_buff_hook";
                        break;
                    case eSpecialBuff.Rod:
                        szBuffSprite = "IC_buff_power";
                        break;
                    case eSpecialBuff.Reel:
                        szBuffSprite = "IC_buff_speed";
                        break;
                    case eSpecialBuff.Line:
                        szBuffSprite = "IC_buff_line";
                        break;
                    default:
                        szBuffSprite = "IC_buff_hook";
                        break;
                }


                if (m_pMyChar.m_isSpecialBuff) // 특수 버프 표시
                {
                    m_pSpecialBuff_Icon.gameObject.SetActive(true);
                    m_pSpecialBuff_Icon.spriteName = szBuffSprite;
                }
                else
                {
                    m_pSpecialBuff_Icon.gameObject.SetActive(false);
                }

                if (m_pMyChar.isShowCapsuleItemSTime == true && m_pMyChar.CapsuleItemSTime > 0)
                {
                    m_pStkBuff_Icon.gameObject.SetActive(true);
                }
                else
                {
                    m_pStkBuff_Icon.gameObject.SetActive(false);
                }

                if (m_pMyChar.isShowCapsuleItemXP == true && m_pMyChar.CapsuleItemXP > 0)
                {
                    m_pXpBuff_Icon.gameObject.SetActive(true);
                }
                else
                {
                    m_pXpBuff_Icon.gameObject.SetActive(false);
                }

                if (m_pMyChar.isShowCapsuleItemCoin == true && m_pMyChar.CapsuleItemCoin > 0)
                {
                    m_pCoinBuff_Icon.gameObject.SetActive(true);
                }
                else
                {
                    m_pCoinBuff_Icon.gameObject.SetActive(false);
                }
                m_pBuffIconGroup.GetComponentInChildren<UIGrid>().Reposition();
            }

            // Every 1.5 seconds of fight adds event score. The timer resets to 0 rather than
            // subtracting 1.5, so the overshoot is dropped: a frame that reaches 1.52 starts the
            // next period at 0.
            m_fFightingTime += Time.deltaTime;
            if (m_fFightingTime > 1.5f)
            {
                m_fFightingTime = 0;
                m_pEventMgr.PlusEventScore();
                
            }
           
            // The Drug clip time is read before either branch replays the clip, so a release can
            // reverse from where the pull reached.
            m_pCameraDrugAniTime = m_pCameraAni["Drug"].time;
            // While the reel is held, the fish tugs and the tension gauge updates as pulling every
            // frame. m_flagDragOnCheck and m_flagDragOffCheck turn pull and release into one-time
            // edges, so the Drug animation, loop sounds and vibration change only when a hold
            // starts or ends.
            if (m_flagDragReel == true)
            {
                m_pFish.TugStatus(true);
                UpdateTensionGage(true);
                UpdateTensionUIPosEffect((ushort)TENSIONUI_EFFECT.ON);
                if (m_flagDragOnCheck == false)
                {
                    m_flagDragOffCheck = false;
                    m_flagDragOnCheck = true;
                    m_pRod.SetTug(true);
                    ReelSpin(1);
                    m_pCameraAni["Drug"].speed = 1.0f;
                    m_pCameraAni.Play("Drug");
                    GlobalData.OnLoopFXPlay((ushort)SOUND_TYPE.BGM_fish_pulling);
                    GlobalData.OnLoopFXStop((ushort)SOUND_TYPE.BGM_fish_battle);
                    // Pull vibration is skipped while a strike is in progress, since the strike
                    // triggers its own vibration.
                    if(!m_flagStriking)
                    Vibration.Drag();
                }
            }

            else
            {
                m_pFish.TugStatus(false);
                UpdateTensionGage(false);
                UpdateTensionUIPosEffect((ushort)TENSIONUI_EFFECT.OFF);
                ReelSpin(3);

                if (m_flagDragOffCheck == false)
                {
                    m_flagDragOffCheck = true;
                    m_flagDragOnCheck = false;
                    m_pRod.SetTug(false);
                    UpdateTensionUIPosEffect((ushort)TENSIONUI_EFFECT.Stop);
                    m_pUITweenAlphaReel.enabled = false;
                    m_pUISpriteOnReel.alpha = 1.0f;
                    m_flagTweenAlphaOnReel = false;
                    // On release the Drug clip plays backward at four times speed from the point
                    // it had reached. A recorded time of 0 starts it from the clip's end, so the
                    // whole clip reverses. The reel alpha tween is stopped and
                    // m_flagTweenAlphaOnReel cleared, so the tween can play again later.
                    m_pCameraAni["Drug"].speed = -4.0f;
                    if (m_pCameraDrugAniTime == 0)
                        m_pCameraDrugAniTime = m_pCameraAni["Drug"].length;
                    m_pCameraAni["Drug"].time = m_pCameraDrugAniTime;
                    m_pCameraAni.Play("Drug");
                    GlobalData.OnLoopFXStop((ushort)SOUND_TYPE.BGM_fish_pulling);
                    GlobalData.OnLoopFXPlay((ushort)SOUND_TYPE.BGM_fish_battle);
                    Vibration.Cancel();
                }
            }

            m_pTextureTensionGauge.fillAmount = m_fTensionGauge;

            // Gauge values of 0.3 or less and 0.7 or more are warning zones, tinted orange. The
            // low label fades in as -25 × fill + 8, so 0.3 gives 0.5 and 0.28 gives 1.0. The high
            // label uses 25 × fill - 17, so 0.7 gives 0.5 and 0.72 gives 1.0. Between the zones
            // the gauge is white and both labels are hidden.
            if (m_pTextureTensionGauge.fillAmount <= 0.3f || m_pTextureTensionGauge.fillAmount >= 0.7f)
            {
                if (m_pTextureTensionGauge.fillAmount <= 0.3f)
                {
                    m_pUILabelLow.alpha = -25.0f * m_pTextureTensionGauge.fillAmount + 8.0f;
                }
                if (m_pTextureTensionGauge.fillAmount >= 0.7f)
                {
                    m_pUILabelHigh.alpha = 25.0f * m_pTextureTensionGauge.fillAmount - 17.0f;
                }

                m_pTextureTensionGauge.color = new Color(1.0f, 0.392f, 0.0f);
            }
            else
            {
                m_pTextureTensionGauge.color = Color.white;
                m_pUILabelLow.alpha = 0.0f;
                m_pUILabelHigh.alpha = 0.0f;
            }

            // Strikes happen only while the event manager's striking buff is on. The first time
            // that happens while m_flagTutorial is false, callback 503 fires once, guarded by
            // m_flagFirstStrikeTutorial.
            if (m_pEventMgr.BuffStriking())
            {
                if(!m_pMyChar.m_flagTutorial && !m_flagFirstStrikeTutorial)
                {
                    m_flagFirstStrikeTutorial = true;
                    OnCallBackResult(503, null);
                }

                if (m_flagDragReel)
                {
                    // The target angle falls as tension rises: -146.67 × gauge + 74.33 gives about
                    // 45 at 0.2, 1 at 0.5 and -43 at 0.8. Between 0.5 and 0.55 the +1 becomes 20 ×
                    // gauge - 10, ramping from 0 to 1. So 0.5 gives about 0, and 0.55 meets the
                    // normal line at about -6.3.
                    float standard = -146.66667f * m_fTensionGauge + 73.33f + 1.0f;
                    if(m_fTensionGauge >= 0.5f && m_fTensionGauge <= 0.55f)
                    {
                        standard = -146.66667f * m_fTensionGauge + 73.33f + (20 * m_fTensionGauge - 10);  
                    }

                    float pos;
                    pos = m_pStrikingDummy.transform.localEulerAngles.z;

                    // Euler z comes back in the range 0 to 360, so angles above 180 move to the
                    // negative side to match the signed target. Example: 350 becomes -10.
                    if (pos > 180.0f)
                        pos -= 360.0f;

                    // m_flagStrikingValueCheck latches once the target has been above the stored
                    // dummy angle; this method only ever sets it.
                    if (standard > m_fStrikingDummyPos)
                        m_flagStrikingValueCheck = true;

                    // A strike counts while the dummy is at or past the target and the target is
                    // below last frame's stored angle, which happens when tension has risen.
                    // m_flagStrikingCheck makes the start-of-strike effects play once. The dummy
                    // then keeps following the target every frame.
                    if (pos >= standard)
                    {
                        if (m_flagStrikingValueCheck)
                        {
                            if (standard < m_fStrikingDummyPos)
                            {
                                if (m_flagStrikingCheck == false)
                                {
                                    // Below four strike points, the start arrow gives way to an
                                    // end arrow aimed at the next strike point, unless
                                    // m_fPowerStrike is -1. The distance label grows to 2.5 times
                                    // its size.
                                    if (m_nStrikingCount < 4)
                                    {
                                        m_pStrikeStartArrow.SetActive(false);
                                        if (m_pEventMgr.m_fPowerStrike != -1)
                                        {
                                            m_pStrikeEndArrow.SetActive(true);
                                            m_pStrikeEndArrow.transform.localEulerAngles = new Vector3(0.0f, 0.0f, m_pEventMgr.StrikingPoint()[m_nStrikingCount]);
                                        }
                                        m_pUILabelDistance.transform.localScale = Vector3.one * 2.5f;
                                    }

                                    m_flagStriking = true;
                                    m_flagStrikingCheck = true;

                                    OnCallBackResult(1004, null);
                                    Vibration.Striking();
                                    ReelSpin(2);
                                    m_TweenPositionRod.enabled = true;
                                    m_TweenPositionRod.ResetToBeginning();
                                    m_TweenPositionRod.PlayForward();
                                    // The foam effect created here is destroyed when the reel is
                                    // released during the striking window.
                                    m_pWaterFoamEffect = (GameObject)Instantiate(m_pWaterFoamEffectObject);

                                    m_pCameraAni.Play("Strike");
                                    GlobalData.OnLoopFXPlay((ushort)SOUND_TYPE.BGM_fish_action_01);
                                    // The second action loop starts only while
                                    // m_flagRodShakeSoundCheck is false, and the voice only while
                                    // m_flagStrikingVoice is false. This method does not clear
                                    // either flag when a strike ends. With m_fPowerStrike at -1
                                    // the voice is fixed; otherwise the int Random.Range picks
                                    // sound 24 or 25, since its upper bound is exclusive.
                                    if (m_flagRodShakeSoundCheck == false)
                                    {
                                        GlobalData.OnLoopFXPlay((ushort)SOUND_TYPE.BGM_fish_action_02);
                                        m_flagRodShakeSoundCheck = true;
                                    }

                                    if (m_flagStrikingVoice == false)
                                    {

                                        if (m_pEventMgr.m_fPowerStrike == -1)
                                            GlobalData.OnFXSoundPlay((ushort)SOUND_TYPE.C_stivoice00);
                                        else
                                            GlobalData.OnFXSoundPlay((ushort)UnityEngine.Random.Range(24, 26));
                                        m_flagStrikingVoice = true;
                                    }

                                }

                                // Below four strikes the dummy snaps to the target each frame.
                                // Inside the 0.5 to 0.55 band the ramped angle applies even after
                                // four. The normalized angle is stored for next frame's
                                // comparison.
                                if (m_nStrikingCount < 4)
                                    m_pStrikingDummy.transform.localEulerAngles = new Vector3(0.0f, 0.0f, -146.66667f * m_fTensionGauge + 73.33f + 1.0f);

                                if (m_fTensionGauge >= 0.5f && m_fTensionGauge <= 0.55f)
                                {
                                    m_pStrikingDummy.transform.localEulerAngles = new Vector3(0.0f, 0.0f, -146.66667f * m_fTensionGauge + 73.33f + (20 * m_fTensionGauge - 10)); 
                                }

                                m_fStrikingDummyPos = m_pStrikingDummy.transform.localEulerAngles.z;

                                if (m_fStrikingDummyPos > 180.0f)
                                    m_fStrikingDummyPos -= 360.0f;

                                if (m_nStrikingCount < 4)
                                {
                                    // Passing below the next strike point's angle adds a strike
                                    // level, up to four. The buff text formats the strike template
                                    // with 10, 20, 30 and 50 for levels 1 to 4. At level 4 the end
                                    // arrow hides; otherwise it moves to the next point.
                                    if (pos < m_pEventMgr.StrikingPoint()[m_nStrikingCount])
                                    {
                                        GlobalData.OnFXSoundPlay((ushort)SOUND_TYPE.T_fish_level);
                                        CreateStrikeBuffLight();
                                        m_nStrikingCount++;
                                        m_pStrikeBuff.SetActive(true);
                                        m_pStrikeBuff.GetComponent<TweenPosition>().ResetToBeginning();
                                        m_pStrikeBuff.GetComponent<TweenPosition>().PlayForward();

                                        if (m_nStrikingCount == 1)
                                        {
                                            m_pUITemplate = GlobalData.g_UITemplateMgr.GetTemplate((ushort)TEXT_TYPE.BUFF_STRIKE);
                                            m_pUILabelStrikingBuff.text = string.Format(m_pUITemplate.m_szDesc[m_pMyChar.m_wLanguage], 10);
                                        }
                                        else if (m_nStrikingCount == 2)
                                        {
                                            m_pUITemplate = GlobalData.g_UITemplateMgr.GetTemplate((ushort)TEXT_TYPE.BUFF_STRIKE);
                                            m_pUILabelStrikingBuff.text = string.Format(m_pUITemplate.m_szDesc[m_pMyChar.m_wLanguage], 20);
                                        }
                                        else if (m_nStrikingCount == 3)
                                        {
                                            m_pUITemplate = GlobalData.g_UITemplateMgr.GetTemplate((ushort)TEXT_TYPE.BUFF_STRIKE);
                                            m_pUILabelStrikingBuff.text = string.Format(m_pUITemplate.m_szDesc[m_pMyChar.m_wLanguage], 30);
                                        }
                                        else if (m_nStrikingCount == 4)
                                        {
                                            m_pUITemplate = GlobalData.g_UITemplateMgr.GetTemplate((ushort)TEXT_TYPE.BUFF_STRIKE);
                                            m_pUILabelStrikingBuff.text = string.Format(m_pUITemplate.m_szDesc[m_pMyChar.m_wLanguage], 50);
                                        }


                                        if (m_nStrikingCount >= 4)
                                        {
                                            m_pStrikeEndArrow.SetActive(false);
                                        }
                                        else
                                        {
                                            m_pStrikeEndArrow.transform.localEulerAngles = new Vector3(0.0f, 0.0f, m_pEventMgr.StrikingPoint()[m_nStrikingCount]);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Letting go during the striking window ends a strike in progress. The camera,
                    // tension effect, reel spin and sounds return to the pull state, and callback
                    // 1005 fires. The rod's tween is stopped, so the rod is set back to a fixed
                    // local position. The stored dummy angle keeps refreshing, so the next pull
                    // compares against its current angle.
                    if (m_flagStrikingCheck)
                    {
                        m_pUILabelDistance.transform.localScale = Vector3.one;
                        m_pCameraAni.Stop("Strike");
                        m_flagBuffTensionStopEnd = false;
                        m_flagStriking = false;
                        m_flagStrikingCheck = false;
                        OnCallBackResult(1005, null);
                        UpdateTensionUIPosEffect((ushort)TENSIONUI_EFFECT.Stop);
                        ReelSpin(1);
                        m_pRod.transform.localPosition = new Vector3(-0.218f, 0.388f, -0.442f);
                        m_TweenPositionRod.enabled = false;
                        Destroy(m_pWaterFoamEffect);
                        GlobalData.OnLoopFXStop((ushort)SOUND_TYPE.BGM_fish_action_01);
                        GlobalData.OnLoopFXStop((ushort)SOUND_TYPE.BGM_fish_action_02);
                    }
                    m_fStrikingDummyPos = m_pStrikingDummy.transform.localEulerAngles.z;

                    if (m_fStrikingDummyPos > 180.0f)
                        m_fStrikingDummyPos -= 360.0f;
                }
            }

            // The super tension effect shows while pulling during a strike, a tension-stop buff or
            // a rod shake. It is applied after the ON effect set earlier this frame.
            if (m_flagStriking || m_pEventMgr.BuffTensionStop() || m_pRod.IsRodShake())
            {
                if (m_flagDragReel)
                {
                    UpdateTensionUIPosEffect((ushort)TENSIONUI_EFFECT.SUPER_TENSION);
                }
            }

            // The reel alpha tween starts once per hold when a strike or rod shake occurs, and
            // only if the on-reel sprite is showing. Release clears the flag.
            if (m_flagTweenAlphaOnReel == false)
            {
                if (m_flagStriking || m_pRod.IsRodShake())
                {
                    if(m_pUISpriteOnReel.gameObject.activeSelf == true)
                    {
                        m_pUITweenAlphaReel.ResetToBeginning();
                        m_pUITweenAlphaReel.PlayForward();
                        m_flagTweenAlphaOnReel = true;
                    }
                }
            }

            m_vFishIconPos = m_pUICamera.ViewportToWorldPoint(Camera.main.WorldToViewportPoint(m_pFish.transform.position));

            m_vFishIconPos.y += 0.2f;
            m_vFishIconPos.z = 0.0f;

            m_pFishIcon.transform.position = m_vFishIconPos;

            // Tension outside 0.2 to 0.8 loses the fish: the gauge is clamped to the edge it
            // crossed, the matching failed camera animation plays and Fail is called. The gauge
            // image was already filled from the unclamped value earlier this frame. m_fTensionTime
            // grows only on failing frames and returns to 0 on any frame in range.
            if (m_fTensionGauge < 0.2f)
            {
                m_fTensionTime += Time.deltaTime;
                m_fTensionGauge = 0.2f;
                m_pCameraAni.Play("Normal_failed");
                m_flagTensionFail = true;
                Fail();
            }
            else if (m_fTensionGauge > 0.8f)
            {
                m_fTensionTime += Time.deltaTime;
                m_fTensionGauge = 0.8f;
                m_pCameraAni.Play("Drug_failed");
                m_flagTensionFail = true;
                Fail();
            }
            else
            {
                m_fTensionTime = 0f;
            }
        }
        else if (m_nPhase == 5)
        {
            // Phase 5 rolls a random length every frame, 1000 to 10000 in the chosen unit. After
            // 1.5 seconds the real length appears and phase 6 begins. The real length is in
            // centimetres, and feet use 0.032808 per cm, so 150 cm shows as 4.92 ft.
            if (m_pMyChar.m_flagUSAUnit)
                m_pUILabelLength.text = UnityEngine.Random.Range(1000.0f, 10000.0f).ToString("0.00") + "ft";
            else
                m_pUILabelLength.text = UnityEngine.Random.Range(1000.0f, 10000.0f).ToString("0.00") + "cm";

            // A tap on the left half of the screen makes the fish struggle.
            if (Input.GetMouseButtonDown(0) && Input.mousePosition.x < Screen.width / 2)
            {
                m_pFish.PlayStruggle();
            }

            m_fLengthTime += Time.deltaTime;
            if (m_fLengthTime >= 1.5f)
            {
                GlobalData.OnLoopFXStop((ushort)SOUND_TYPE.BGM_fish_success);
                if (m_pMyChar.m_flagUSAUnit)
                    m_pUILabelLength.text = (m_fFishLength * 0.032808f).ToString("0.00") + "ft";
                else
                    m_pUILabelLength.text = m_fFishLength.ToString("0.00") + "cm";

                m_fLengthTime = 0.0f;
                m_nPhase = 6;
            }

            // Once m_fLandingResultTouchTime is above one second, a tap skips the roll straight to
            // phase 7 with the real length. Outside the secret ground, landing result callback 200
            // fires.
            if (m_fLandingResultTouchTime > 1.0f && Input.GetMouseButtonDown(0))
            {
                m_fLandingResultTouchTime = 0.0f;
                GlobalData.OnLoopFXStop((ushort)SOUND_TYPE.BGM_fish_success);
                m_fLengthTime = 0.0f;
                m_nPhase = 7;
                if (m_pMyChar.m_flagUSAUnit)
                    m_pUILabelLength.text = (m_fFishLength * 0.032808f).ToString("0.00") + "ft";
                else
                    m_pUILabelLength.text = m_fFishLength.ToString("0.00") + "cm";

                if (!m_pMyChar.SecretMode)
                    OnCallBackLandingResult(200, null);
            }
        }
        else if (m_nPhase == 6)
        {
            if (Input.GetMouseButtonDown(0) && Input.mousePosition.x < Screen.width / 2)
            {
                m_pFish.PlayStruggle();
            }

            // In phase 6 any tap moves to phase 7 the same way. A left-half tap also makes the
            // fish struggle in the same frame.
            if (Input.GetMouseButtonDown(0))
            {
                GlobalData.OnLoopFXStop((ushort)SOUND_TYPE.BGM_fish_success);
                m_fLengthTime = 0.0f;
                m_nPhase = 7;
                if (m_pMyChar.m_flagUSAUnit)
                    m_pUILabelLength.text = (m_fFishLength * 0.032808f).ToString("0.00") + "ft";
                else
                    m_pUILabelLength.text = m_fFishLength.ToString("0.00") + "cm";

                if (!m_pMyChar.SecretMode)
                    OnCallBackLandingResult(200, null);
            }
        }
        else if (m_nPhase == 7)
        {
            // Phase 7, result popups. The special buff popup and the random-ad popup each clear
            // m_flagPopup when closed, so the same tap does not also reach the result close below.
            if (m_flagPopupSpecialBuff)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    if (m_pPopup != null)
                    {
                        m_flagPopupSpecialBuff = false;
                        m_flagPopup = false;
                        Destroy(m_pPopup);
                        uiBaseOffBlur();
                        GlobalData.OnFXSoundPlay((ushort)SOUND_TYPE.T_fish_clickopen);
                    }
                }
            }

            // The random-ad popup is closed only when no special buff popup was pending, so the two
            // never close on one tap.
            else if (m_flagRandomAds && !m_flagPopupSpecialBuff)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    if (m_pPopup != null)
                    {
                        m_flagRandomAds = false;
                        m_flagPopup = false;
                        m_pRandomAds.SetActive(false);
                        m_pRandomAds.GetComponent<TweenScale>().enabled = false;
                        Destroy(m_pPopup);
                        uiBaseOffBlur();
                        GlobalData.OnFXSoundPlay((ushort)SOUND_TYPE.T_fish_clickopen);
                    }
                }
            }

            // m_flagContinue closes the current popup without waiting for a tap. It then opens the
            // special buff popup if the catch was a special fish.
            if (m_flagContinue)
            {
                if (m_pPopup != null)
                {
                    m_flagContinue = false;
                    m_flagPopup = false;
                    Destroy(m_pPopup);
                    uiBaseOffBlur();
                    if (m_pMyChar.m_isSpecialFish)
                        OnPopupSpecialBuff();
                    GlobalData.OnFXSoundPlay((ushort)SOUND_TYPE.T_fish_clickopen);
                }
            }

            // Struggle taps are ignored while a popup is up.
            if (Input.GetMouseButtonDown(0) && Input.mousePosition.x < Screen.width / 2 && m_flagPopup == false)
            {
                m_pFish.PlayStruggle();
            }

            if (m_flagPopup)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    m_flagPopup = false;
                    Destroy(m_pPopup);
                    uiBaseOffBlur();
                    GlobalData.OnFXSoundPlay((ushort)SOUND_TYPE.T_fish_clickopen);

                    // In the secret ground, closing the result pays the catch's coins and returns to
                    // the normal Fishing scene unless the secret ground is open. If it is open, the
                    // reward count goes up and a new fight starts.
                    if (m_pMyChar.SecretMode)
                    {
                        // The catch's money is added as uint and saved before the code decides
                        // where to go next.
                        m_pMyChar.m_dwMoney += (uint)m_nFishMoney;
                        m_pMyChar.SaveMoney();
                        if (!m_pMyChar.m_flagOpenSecret)
                        {
                            m_pMyChar.SecretMode = false;
                            m_pMyChar.m_flagRetry = false;
                            GlobalData.OnNextScene("Fishing", false, string.Empty);
                            m_pMyChar.timeCheckMessage = true;
                        }
                        else
                        {
                            GlobalData.OnLoopFXStop((ushort)SOUND_TYPE.BGM_fish_start);
                            m_pMyChar.m_rewardGetNum++;
                            m_pMyChar.SaveRewardGetNum();
                            ResetFight();
                        }
                    }
                    else if (!m_pMyChar.SecretMode)
                    {
                        // Outside the secret ground, the first tap only hides a random-ad panel
                        // and ends the frame; a later tap goes on.
                        if (m_flagRandomAds)
                        {
                            m_flagRandomAds = false;
                            m_pRandomAds.SetActive(false);
                            m_pRandomAds.GetComponent<TweenScale>().enabled = false;
                            return;
                        }

                        // Closing an aqua-slot-full popup only clears its flag, so the fight is
                        // not reset on that tap.
                        if (m_isAquaSlotFullPopup)
                        {
                            m_isAquaSlotFullPopup = false;
                        }
                        else
                        {
                            // At challenge count 2 the result leads to tutorial phase 10 with text
                            // 19, and the phase 10 handler above resets the fight on the next
                            // counted tap. Otherwise the fight resets at once.
                            if (m_pMyChar.m_wChallengeCount == 2)
                            {
                                m_wTutorialPhase = 10;
                                OnTutorial(true, 19);
                            }
                            else
                            {
                                GlobalData.OnLoopFXStop((ushort)SOUND_TYPE.BGM_fish_start);
                                ResetFight();

                                // After the reset, an IsShiyong preference of 1 plays sound 4,
                                // sets the scene number to 2 and reloads the Fishing scene.
                                // Otherwise IsEndOfShiyong reloads Fishing once and clears itself.
                                if (PlayerPrefs.GetInt("IsShiyong") == 1)
                                {
                                    GlobalData.OnFXSoundPlay((ushort)4);
                                    uiBaseChangeSceneNumber = 2;
                                    GlobalData.OnNextScene("Fishing", false, string.Empty);
                                }
                                else if (IsEndOfShiyong)
                                {
                                    GlobalData.OnNextScene("Fishing", false, string.Empty);
                                    IsEndOfShiyong = false;
                                }
                            }

                            // On this result path a pending full-screen ad is shown once, except
                            // during tutorial phases 12 and 13.
                            if (m_flagOnFullBanner)
                            {
                                if (m_wTutorialPhase != 12 && m_wTutorialPhase != 13)
                                {
                                    Singleton<FHADs>.Instance.m_AdCombine.Combine_Show(AD_TYPE.BANNER, ADMOB_TYPE.FULL, true);
                                    m_flagOnFullBanner = false;
                                }
                            }
                        }
                    }
                }
            }

            // The screenshot is shared once the logo has been visible for more than 0.1 seconds;
            // m_flagScreenShot keeps it to one share.
            if (m_pScreenShotLogo.activeSelf && m_flagScreenShot == false)
            {
                m_fScreenShotTime += Time.deltaTime;
                if (m_fScreenShotTime > 0.1f)
                {
                    m_flagScreenShot = true;
                    m_fScreenShotTime = 0.0f;
                    ShareScreenShot();
                }
            }
        }

        if (m_nPhase >= 5)
        {
            // From phase 5 on, a drag that starts on the left half spins the fish. Each frame adds
            // the horizontal mouse movement divided by -3 to the yaw, around a base of 135.
            // Example: moving 30 pixels right turns the fish by -10 degrees.
            if (Input.GetMouseButtonDown(0) && Input.mousePosition.x < Screen.width / 2)
            {
                m_flagOnTouch = true;
                m_fDeltaTouch = Input.mousePosition.x;
            }
            else if (Input.GetMouseButtonUp(0))
            {
                m_flagOnTouch = false;
            }

            if (m_flagOnTouch == true)
            {
                m_fRotValue += (Input.mousePosition.x - m_fDeltaTouch) / (-3);
                m_pFish.transform.localEulerAngles = new Vector3(0.0f, 135.0f + m_fRotValue, 0.0f);
                m_fDeltaTouch = Input.mousePosition.x;
            }
        }

        // AdBoat runs on every frame that got past the early returns above.
        AdBoat();

        // With canOut set and the secret ground closed, secret mode ends and the Fishing scene
        // loads. This method clears canOut when a cast starts.
        if (canOut)
        {
            if (m_pMyChar.SecretMode)
            {
                if(!m_pMyChar.m_flagOpenSecret)
                {
                    m_pMyChar.SecretMode = false;
                    m_pMyChar.m_flagRetry = false;
                    GlobalData.OnNextScene("Fishing",false, string.Empty);
                    m_pMyChar.timeCheckMessage = true;
                }
            }
        }

        // The AD buff icon follows m_wLureEffect every frame. When the effect is off, the effect
        // object is also destroyed.
        if (m_pMyChar.m_wLureEffect == false)
        {
            Destroy(m_pEffect);
            m_pADBuffIcon.SetActive(false);
        }
        else
        {
            m_pADBuffIcon.SetActive(true);
        }

        // Any tap closes the give-item popup, except while the cross promotion popup is visible.
        if(Input.GetMouseButtonDown(0) && GiveItemPopup.activeSelf == true && CrossPromotion_Popup.activeSelf == false)
        {
            CloseGivePopup();
        }
    }
}
