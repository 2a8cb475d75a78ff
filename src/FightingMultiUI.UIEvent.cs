/*
 * Handles each non-null click on the multiplayer fishing screen by switching on the clicked
 * object's name, then plays click sound 4 and passes the object to the base class. Releasing,
 * selling or adding a catch to the aquarium share one flow: grant XP, refresh the top bar, update
 * the challenge streak, show a popup, save the fish, update ranking and book marks, and advance
 * the reward counter that reward_btn later spends. Leaving the scene, quitting or reloading goes
 * through a confirm popup whose answer arrives as Select_OK_btn, which reads m_wSelectType and the
 * m_wChangeSceneNum set by the earlier click. Press and release hold m_flagCheckButtonReel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public partial class FightingMultiUI : UIBase
{
    /// <summary>
    /// Dispatches on pGameObject.name, so a renamed object in the scene silently falls through
    /// every case and only gets the click sound and the base call. A break inside a case (as in the
    /// offline checks) only leaves the switch, so those paths still reach the sound and base call
    /// at the end.
    /// </summary>
    public override void OnUIEventResult(GameObject pGameObject)
    {
        // A null object is the only input that skips both the click sound and the base call.
        if (pGameObject == null)
        {
            return;
        }

        switch (pGameObject.name)
        {
            //버튼
            //놔주기
            case "Button_Release":
                // When a challenge is already running, the streak grows and the timer restarts;
                // otherwise the streak resets to 1 and ChackFullBanner and SetBuffActive run,
                // which this branch does not call.
                if (m_pMyChar.m_flagChallenge == true)
                {
                    // szExp is only the popup text; the XP actually granted is computed separately
                    // below from the same template value.
                    string szExp = m_pFish.GetFishTemplate().m_nExp.ToString();
                    if (m_pMyChar.isApplyCapsuleItemXP == true)
                    {
                        // With the capsule bonus the text gains an extra bonus part, and the popup
                        // line adds another, so for m_nExp 100 the popup reads "100 + ( 20 ) + (
                        // 20 ) XP" while 140 is granted.
                        szExp += (" + ( " + ((int)(m_pFish.GetFishTemplate().m_nExp * 0.2f)).ToString() + " )");
                        // Release pays 1.4x with the capsule bonus and 1.2x without; the float
                        // product is truncated by the uint cast, so m_nExp 7 gives 9.8 and then 9.
                        m_pMyChar.ExpUp((uint)(m_pFish.GetFishTemplate().m_nExp * 1.4f));
                    }
                    else
                    {
                        m_pMyChar.ExpUp((uint)(m_pFish.GetFishTemplate().m_nExp * 1.2f));
                    }
                    SetTopUI();

                    // m_flagChallenge is already true here; the assignment keeps it true while the
                    // count grows by one and the challenge timer is set back to 300.
                    m_pMyChar.m_wChallengeCount++;
                    m_pMyChar.m_flagChallenge = true;
                    m_pMyChar.m_wChallengeTime = 300;
                    m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(5);
                    // Without the capsule bonus, m_nExp 100 shows "100 + ( 20 ) XP", matching the
                    // 120 granted by the 1.2x multiplier.
                    OnPopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage] + "\n\n" + szExp + " + ( "+ (int)(m_pFish.GetFishTemplate().m_nExp * 0.2f) + " ) XP", false, 0);
                    
                    // The catch is recorded in the player's saved counts and data in every outcome
                    // that keeps or releases the fish, before rankings and book marks are
                    // recomputed.
                    m_pMyChar.SaveFishCount(m_wFishID, true);
                    m_pMyChar.SaveFishData(m_wFishID);

                    RankingPointAchievement();

                    // BookNew runs before SetNewMark and SetMenuNew, so the new marks are drawn
                    // from the freshly updated book state.
                    m_pMyChar.BookNew();
                    SetNewMark();
                    SetMenuNew();
                }
                else
                {
                    string szExp = m_pFish.GetFishTemplate().m_nExp.ToString();
                    if (m_pMyChar.isApplyCapsuleItemXP == true)
                    {
                        szExp += (" + ( " + ((int)(m_pFish.GetFishTemplate().m_nExp * 0.2f)).ToString() + " )");
                        m_pMyChar.ExpUp((uint)(m_pFish.GetFishTemplate().m_nExp * 1.4f));
                    }
                    else
                    {
                        m_pMyChar.ExpUp((uint)(m_pFish.GetFishTemplate().m_nExp * 1.2f));
                    }
                    SetTopUI();
                    m_flagOnFullBanner = ChackFullBanner();

                    // A release outside a challenge ends any streak: the count goes back to 1, the
                    // same reset that Sell and Add perform.
                    m_pMyChar.m_wChallengeCount = 1;
                    m_pMyChar.m_flagChallenge = false;
                    m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(5);
                    OnPopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage] + "\n\n" + szExp + " + ( " + (int)(m_pFish.GetFishTemplate().m_nExp * 0.2f) + " ) XP", false, 0);

                    m_pMyChar.SaveFishCount(m_wFishID, true);
                    m_pMyChar.SaveFishData(m_wFishID);

                    RankingPointAchievement();
                    SetBuffActive(m_pMyChar.m_isSpecialFish);

                    m_pMyChar.BookNew();
                    SetNewMark();
                    SetMenuNew();
                }
                // The reward counter is capped at 5: it only grows while below 5, and reward_btn
                // pays out only at exactly 5, so further catches at 5 add nothing until the reward
                // is taken.
                if(m_pMyChar.m_wRewardFishCount < 5)
                {
                    m_pMyChar.m_wRewardFishCount += 1;
                    m_pMyChar.SaveRewardFishCount();
                }
                // Called on every successful release whether or not the counter moved.
                FishBookReward();
                break;
            //판매
            case "Button_Sell":
                // Selling adds m_nFishMoney to the wallet cast to uint, and grants less XP than
                // releasing: 1.2x with the capsule bonus, 1x without.
                m_pMyChar.m_dwMoney += (uint)(m_nFishMoney);
                if (m_pMyChar.isApplyCapsuleItemXP == true)
                {
                    m_pMyChar.ExpUp((uint)(m_pFish.GetFishTemplate().m_nExp * 1.2f));
                }
                else
                {
                    m_pMyChar.ExpUp((uint)m_pFish.GetFishTemplate().m_nExp);
                }
                m_pMyChar.SaveMoney();
                SetTopUI();
                m_flagOnFullBanner = ChackFullBanner();

                m_pMyChar.m_wChallengeCount = 1;
                m_pMyChar.m_flagChallenge = false;
                m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(4);
                // The sell popup receives m_nFishMoney as its amount with the flag set to true,
                // unlike the XP popups, which pass false and 0.
                OnPopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], true, m_nFishMoney);

                m_pMyChar.SaveFishCount(m_wFishID, true);
                m_pMyChar.SaveFishData(m_wFishID);

                RankingPointAchievement();
                SetBuffActive(m_pMyChar.m_isSpecialFish);

                m_pMyChar.BookNew();
                SetNewMark();
                SetMenuNew();
                if (m_pMyChar.m_wRewardFishCount < 5)
                {
                    m_pMyChar.m_wRewardFishCount += 1;
                    m_pMyChar.SaveRewardFishCount();
                }
                FishBookReward();
                break;
            // 추가하기
            case "Button_add":
                {
                    // SelectEmptySlot reports a full aquarium as -1; in that case nothing is
                    // granted or saved and only the full-aquarium popup is shown.
                    int nSlot = GlobalData.g_AquaSlotTemplateMgr.SelectEmptySlot();
                    // m_isAquaSlotFullPopup is cleared on every Add press and set again only when
                    // the aquarium is full, so it reflects the latest attempt.
                    m_isAquaSlotFullPopup = false;
                    if (nSlot == -1)
                    {
                        m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(25);
                        OnPopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], false, 0);
                        m_isAquaSlotFullPopup = true;
                    }
                    else
                    {
                        // Adding to the aquarium grants the same XP as selling: 1.2x with the
                        // capsule bonus, 1x without, and no money.
                        if (m_pMyChar.isApplyCapsuleItemXP == true)
                        {
                            m_pMyChar.ExpUp((uint)(m_pFish.GetFishTemplate().m_nExp * 1.2f));
                        }
                        else
                        {
                            m_pMyChar.ExpUp((uint)m_pFish.GetFishTemplate().m_nExp);
                        }
                        SetTopUI();
                        m_flagOnFullBanner = ChackFullBanner();

                        m_pMyChar.m_wChallengeCount = 1;
                        m_pMyChar.m_flagChallenge = false;
                        m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(24);
                        OnPopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], false, 0);

                        m_pMyChar.SaveFishCount(m_wFishID, true);
                        m_pMyChar.SaveFishData(m_wFishID);

                        RankingPointAchievement();
                        SetBuffActive(m_pMyChar.m_isSpecialFish);

                        m_pMyChar.BookNew();
                        SetNewMark();
                        SetMenuNew();
                        if (m_pMyChar.m_wRewardFishCount < 5)
                        {
                            m_pMyChar.m_wRewardFishCount += 1;
                            m_pMyChar.SaveRewardFishCount();
                        }
                        FishBookReward();

                        // The slot record is filled and handed to the aquarium manager last, after
                        // XP, saves and rewards have already been applied.
                        AquaSlotTemplate WriteAquaSlotTemplate = new AquaSlotTemplate();
                        //서버 시간 가져오기
                        FHTimeServer.m_TimeServerDateTime = FHTimeServer.GetTimeServer();

                        // The catch date is formatted as year/MM/DD with zero-padded month and
                        // day, for example 2/5 becomes "02/05". Now() is read once, so all three
                        // come from the same day.
                        var now = UnbiasedTime.Instance.Now();
                        string strTime = (now.Year).ToString() + "/" + (now.Month).ToString("00") + "/" + (now.Day).ToString("00");
                        // The slot index from SelectEmptySlot, the special-fish flag, fish ID,
                        // rarity, length, map, both dates and the sale price are stored together.
                        WriteAquaSlotTemplate.SetUp(nSlot, m_pMyChar.m_isSpecialFish, m_wFishID, m_pFish.GetFishTemplate().m_bRarity, m_fFishLength, m_wMapID, strTime, FHTimeServer.m_TimeServerDateTime.ToString(), m_nFishMoney);
                        GlobalData.g_AquaSlotTemplateMgr.AddTemplate(WriteAquaSlotTemplate);
                    }
                }
                break;
            //물고기 공유
            case "Button_Share":
                // Sharing counts toward the Share quest before the screenshot is shown.
                GlobalData.QuestCountUp((ushort)QuestType.Share);
                ViewScreenShotLogo();
                break;
            //메뉴 버튼
            case "Pause_btn":
                GlobalData.g_IsOnMenu = true;
                OnMenu();
                break;
            //구글 플레이 (버튼 On/Off) - 랭킹/성취도 On/Off
            case "google_play_btn":
                {
                    GlobalData.g_IsOnMenu = true;

                    // Without network the toggle is skipped entirely; the popup is shown and the
                    // case ends before Login.
                    if (Application.internetReachability == NetworkReachability.NotReachable) //인터넷확인
                    {
                        m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(9);
                        OnPopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], false, 0);
                        break;
                    }

                    // Login is requested on every press, then both ranking and achievement buttons
                    // take the opposite of the ranking button's current visibility, so the two
                    // always stay in step.
                    Singleton<FHPlatform>.Instance.Login();
                    if (m_pRankingButton.activeSelf == false)
                    {
                        m_pRankingButton.SetActive(true);
                        m_pAchieveButton.SetActive(true);
                    }
                    else if (m_pRankingButton.activeSelf == true)
                    {
                        m_pRankingButton.SetActive(false);
                        m_pAchieveButton.SetActive(false);
                    }
                }
                break;
            //구글 플레이 (버튼) - 랭킹 
            case "google_rank_btn":
                {
                    GlobalData.g_IsOnMenu = true;
                    Singleton<FHPlatform>.Instance.ShowLeaderboard();
                }
                break;
            //구글 플레이 (버튼) - 성취도
            case "google_achievements_btn":
                {
                    GlobalData.g_IsOnMenu = true;
                    Singleton<FHPlatform>.Instance.ShowAchievements();
                }
                break;
            //보물상자 보상받기
            case "reward_btn":
                {
                    // Only a full counter of 5 pays out; any other value makes this button do
                    // nothing but the common click sound.
                    if (m_pMyChar.m_wRewardFishCount == 5)
                    {
                        // Subtracting 5 from exactly 5 leaves 0, so the label reads "0/5" and the
                        // counter starts over.
                        m_pMyChar.m_wRewardFishCount -= 5;
                        m_pMyChar.SaveRewardFishCount();
                        m_pUILabelRewardFishCount.text = m_pMyChar.m_wRewardFishCount.ToString() + "/" + 5;

                        // The reward icon is hidden by zero alpha and its tween stopped, and the
                        // count tween is stopped at normal scale so it does not freeze mid-pulse.
                        m_pTweenRewardIcon.gameObject.GetComponent<UISprite>().alpha = 0;
                        m_pTweenRewardIcon.enabled = false;

                        m_pTweenRewardCount.transform.localScale = Vector3.one;
                        m_pTweenRewardCount.enabled = false;

                        // Random.Range with ints excludes the upper bound, so 0..49 of 0..99 gives
                        // a coin reward half the time and fish food otherwise.
                        if (Random.Range(0, 100) < 50)
                        {
                            // The upper bound 501 is exclusive, so the coin reward is 200 to 500
                            // inclusive.
                            ushort wValue = (ushort)Random.Range(200, 501);
                            m_pMyChar.m_dwMoney += wValue;
                            m_pMyChar.SaveMoney();
                            SetTopUI();

                            m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(4);
                            OnPopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], true, wValue);
                        }
                        else
                        {
                            //나오는 확률 60%:1 35%:2 5%:3
                            ushort wValue = (ushort)Random.Range(0, 100);
                            // With a roll of 0..99, values 0..59 give 1 food, 60..94 give 2 and
                            // 95..99 give 3; a roll of 72, for example, gives 2.
                            if (wValue < 60)
                            {
                                wValue = 1;
                            }
                            else if (wValue < 95)
                            {
                                wValue = 2;
                            }
                            else
                            {
                                wValue = 3;
                            }

                            // Fish food is kept by the aquarium manager, so its own save is called
                            // rather than the player's.
                            GlobalData.g_AquaSlotTemplateMgr.m_FishFood += wValue;
                            GlobalData.g_AquaSlotTemplateMgr.OnDataSave();

                            m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(27);
                            OnPopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], true, wValue, true);
                        }

                        // The reward button is switched to its off look with scaling disabled
                        // until the counter fills again, and m_flagOnFullBanner is set here
                        // without calling ChackFullBanner.
                        m_pRewardButtonOff.SetActive(true);
                        m_pRewardButtonSpriteCoin.SetActive(false);
                        m_pRewardButton.GetComponent<UIButtonScale>().enabled = false;
                        m_flagOnFullBanner = true;
                    }
                }
                break;
            //상점버튼
            case "Shop_btn":
            // Both names share this handler; only Shop_btn clears g_IsOnMenu, so the Shop entry
            // leaves the menu flag as it was.
            case "Shop":
                {
                    GlobalData.OnFXSoundPlay(4, this.gameObject);

                    if (pGameObject.name == "Shop_btn")
                    {
                        GlobalData.g_IsOnMenu = false;
                    }
                    // The target is stored first, so if the confirm popup opens, Select_OK_btn can
                    // still tell which scene was asked for (1 map, 2 shop, 3 book).
                    m_wChangeSceneNum = 2;
                    // With m_nPhase above 0 the scene change waits for a type-1 confirm popup; at
                    // 0 the band banner is hidden and the shop loads at once.
                    if (m_nPhase > 0)
                    {
                        m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(8);
                        OnSelectPopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], 1);
                    }
                    else
                    {
                        Singleton<FHADs>.Instance.m_AdCombine.Combine_Show(AD_TYPE.BANNER, ADMOB_TYPE.BAND, false);
                        GlobalData.OnNextScene("Shop", false, "Fishing");
                    }
                }
                break;
            //Aqua 버튼
            case "Aqua_btn":
                {
                    // This plays sound 4 here and again after the switch, and changes scene with
                    // no phase check or confirm popup.
                    GlobalData.OnFXSoundPlay(4, this.gameObject);
                    GlobalData.g_IsOnMenu = false;
                    GlobalData.OnNextScene("Aqua_select", false, "Fishing");                    
                }
                break;
            //맵 버튼
            case "map":
                // Same confirm-or-go pattern as the shop, storing 1 so the type-1 confirm opens
                // MapSelect.
                m_wChangeSceneNum = 1;
                if (m_nPhase > 0)
                {
                    m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(8);
                    OnSelectPopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], 1);
                }
                else
                {
                    Singleton<FHADs>.Instance.m_AdCombine.Combine_Show(AD_TYPE.BANNER, ADMOB_TYPE.BAND, false);
                    GlobalData.OnNextScene("MapSelect", false, "Fishing");
                }
                break;
            //도감 버튼
            case "Fish Book":
                // Same confirm-or-go pattern, storing 3 so the type-1 confirm opens FishBook.
                m_wChangeSceneNum = 3;
                if (m_nPhase > 0)
                {
                    m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(8);
                    OnSelectPopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], 1);
                }
                else
                {
                    Singleton<FHADs>.Instance.m_AdCombine.Combine_Show(AD_TYPE.BANNER, ADMOB_TYPE.BAND, false);
                    GlobalData.OnNextScene("FishBook", false, "Fishing");
                }
                break;
            //게임 진행상태 (저장하기)
            case "save":
                {
                    if (Application.internetReachability == NetworkReachability.NotReachable) //인터넷확인
                    {
                        m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(9);
                        OnPopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], false, 0);
                        break;
                    }

                    // m_isCloudeSave is true for a save and set false by the load confirm, so it
                    // records which of the two cloud actions was started last.
                    m_isCloudeSave = true;
                    m_pMyChar.m_flagPurchase = true;
                    Singleton<FHPlatform>.Instance.AutoSave();
                }
                break;
            //게임 진행상태 (불러오기)
            case "load":
                {
                    if (Application.internetReachability == NetworkReachability.NotReachable) //인터넷확인
                    {
                        m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(9);
                        OnPopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], false, 0);
                        break;
                    }

                    // Loading is not started here; it opens a type-4 confirm popup and the load
                    // itself runs from Select_OK_btn.
                    m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(31);
                    OnSelectPopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], 4);
                }
                break;
            //메뉴에서 계속하기
            case "pause_Return To Game":
                GlobalData.g_IsOnMenu = false;
                OffMenu();
                break;
            //메뉴 - 언어
            case "Language":
                Singleton<FHADs>.Instance.m_AdCombine.Combine_Show(AD_TYPE.BANNER, ADMOB_TYPE.BAND, false);
                GlobalData.OnNextScene("Language", false, "Fishing");
                break;
            //다시하기
            case "Button_Retry":
                {
                    // Retry costs 10 up to level 10, and m_wMapID times 50 above it; on map 3 at
                    // level 12 that is 150.
                    int nCost;
                    if(m_pMyChar.m_wLevel <= 10)
                    {
                        nCost = 10;
                    }
                    else
                    {
                        nCost = m_wMapID * 50;
                    }

                    // The retry fish ID is recorded before the money check, so it is set even when
                    // the player cannot pay.
                    m_pMyChar.m_wRetryFishID = m_wFishID;
                    // The check is strict, so a wallet holding exactly the cost, for example 150
                    // against 150, is refused and gets the not-enough popup.
                    if (m_pMyChar.m_dwMoney > nCost)
                    {
                        //다시하기 애니메이션
                        m_pMyChar.m_dwMoney -= (uint)nCost;
                        m_pMyChar.SaveMoney();
                        SetTopUI();

                        m_pFailFish.SetActive(false);
                        // The retry animation is driven through the tutorial system by jumping to
                        // phase 11 and calling OnTutorial with 20.
                        m_wTutorialPhase = 11;
                        OnTutorial(true, 20);
                    }
                    else
                    {
                        m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(16);
                        OnPopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], false, 0);
                    }
                }
                break;
            //포기하기
            case "Button_GiveUp":
                GiveUp();
                break;
            case "Select_OK_btn":
                {
                    // m_wSelectType picks what the confirm means: 1 scene change, 2 quit, 3 store
                    // page, 4 cloud load, 5 sign-in switch; any other value does nothing here.
                    if (m_wSelectType == 1)
                    {
                        Singleton<FHADs>.Instance.m_AdCombine.Combine_Show(AD_TYPE.BANNER, ADMOB_TYPE.BAND, false);
                        // A value other than 1, 2 or 3 hides the banner but loads no scene.
                        if(m_wChangeSceneNum == 1)
                        {
                            GlobalData.OnNextScene("MapSelect", false, "Fishing");
                        }
                        else if (m_wChangeSceneNum == 2)
                        {
                            GlobalData.OnNextScene("Shop", false, "Fishing");
                        }
                        else if (m_wChangeSceneNum == 3)
                        {
                            GlobalData.OnNextScene("FishBook", false, "Fishing");
                        }
                    }
                    else if (m_wSelectType == 2)
                    {
                        // The band banner is hidden only if it is showing, then OnApplicationQuit
                        // runs before the process is killed, so any work it does must finish
                        // before Kill.
                        if(Singleton<FHADs>.Instance.m_AdCombine.m_isShowBandBanner == true)
                        {
                            Singleton<FHADs>.Instance.m_AdCombine.Combine_Show(AD_TYPE.BANNER, ADMOB_TYPE.BAND, false);
                        }

                        OnApplicationQuit();
                        System.Diagnostics.Process.GetCurrentProcess().Kill();
                    }
                    //앱 관련 팝업
                    else if(m_wSelectType == 3)
                    {
                        CloseSelectPopup();

                        Application.OpenURL(_appMarketUrl);
                    }
                    else if (m_wSelectType == 4)
                    {
                        // The type-4 confirm clears m_isCloudeSave so the load path is taken, and
                        // sets m_flagPurchase true as the save button does before starting the
                        // load.
                        CloseSelectPopup();
                        m_isCloudeSave = false;
                        m_pMyChar.m_flagPurchase = true;
                        Singleton<FHPlatform>.Instance.AutoLoad();
                    }
                    else if (m_wSelectType == 5)
                    {
                        CloseSelectPopup();

                        // The signed-in platform user's id and name replace the stored ones before
                        // SaveUserID persists them.
                        SecurityPlayerPrefs.UserID = Social.Active.localUser.id;
                        SecurityPlayerPrefs.UserName = Social.Active.localUser.userName;
                        m_pMyChar.SaveUserID();

                        // Menu, challenge streak, retry and camera flags are reset before loading
                        // the Logo scene so the game restarts from a clean state for the new
                        // account.
                        OffMenu();
                        m_pMyChar.m_flagChallenge = false;
                        m_pMyChar.m_wChallengeCount = 1;
                        m_pMyChar.m_flagRetry = false;
                        m_pMyChar.m_flagFightingCameraAni = true;
                        GlobalData.g_IsOnMenu = false;
                        SceneManager.LoadScene("Logo");
                    }
                }
                break;
            case "Select_Cancel_btn":
                CloseSelectPopup();
                GlobalData.OnFXSoundPlay((ushort)SOUND_TYPE.T_fish_clickopen, this.gameObject);
                // Declining the type-5 confirm signs the user out of the platform instead of
                // switching accounts.
                if (m_wSelectType == 5)
                {
                    Singleton<FHPlatform>.Instance.SignOut();
                }
                break;

            // 사운드 조절 버튼들
            case "BGM_On_btn":
                // One switch controls both music and sound effects, so turning sound on or off
                // always sets both flags together.
                GlobalData.g_flagBGMSound = true;
                GlobalData.g_flagFXSound = true;
                GlobalData.OnSaveLocalSoundOption();
                m_pUILabelBGMOn.color = m_pColorMenuOn;
                m_pUILabelBGMOff.color = m_pColorMenuOff;
                break;
            case "BGM_Off_btn":
                GlobalData.g_flagBGMSound = false;
                GlobalData.g_flagFXSound = false;
                GlobalData.OnSaveLocalSoundOption();
                m_pUILabelBGMOn.color = m_pColorMenuOff;
                m_pUILabelBGMOff.color = m_pColorMenuOn;
                // Turning sound off also stops looping effects and the current music, which the
                // flags alone would not silence.
                GlobalData.OnLoopFXAllStop();
                m_pBGM.Stop();
                break;
            case "Vibration_On_btn":
                m_pMyChar.m_flagVibration = true;
                m_pMyChar.SaveVibration();
                m_pUILabelVibrationOn.color = m_pColorMenuOn;
                m_pUILabelVibrationOff.color = m_pColorMenuOff;
                // Vibration.Fail runs right after enabling, as a sample of the vibration.
                Vibration.Fail();
                break;
            case "Vibration_Off_btn":
                // Any vibration in progress is cancelled before the setting is saved as off.
                Vibration.Cancel();//진동 종료
                m_pMyChar.m_flagVibration = false;
                m_pMyChar.SaveVibration();
                m_pUILabelVibrationOn.color = m_pColorMenuOff;
                m_pUILabelVibrationOff.color = m_pColorMenuOn;
                break;
            case "ft_btn":
                // m_flagUSAUnit true selects feet and false centimetres; the two labels are
                // recoloured to show the active choice.
                m_pMyChar.m_flagUSAUnit = true;
                m_pMyChar.SaveUnit();
                m_pUILabelMenuFeet.color = m_pColorMenuOn;
                m_pUILabelMenuCm.color = m_pColorMenuOff;
                break;
            case "cm_btn":
                m_pMyChar.m_flagUSAUnit = false;
                m_pMyChar.SaveUnit();
                m_pUILabelMenuFeet.color = m_pColorMenuOff;
                m_pUILabelMenuCm.color = m_pColorMenuOn;
                break;
            case "Button_CallShop":
                CallShop();
                break;
            case "Moregame_btn":
                {
                    GlobalData.g_IsOnMenu = true;

                    CallHome();
                }
                break;
            case "emoticon_01_btn":
                {
                    // The four emoticon cases differ only in EmoticonType 0 to 3: each shows the
                    // emoticon locally for the player's own slot, hides the picker and sends the
                    // same slot and type to the other players.
                    FHPacketEmoticon pPacketEmoticon = new FHPacketEmoticon();
                    pPacketEmoticon.PlayerSlotIndex = m_pMyChar.m_MultiMySlotIndex;
                    pPacketEmoticon.EmoticonType = 0;
                    SetMultiEmoticon(pPacketEmoticon);

                    m_pEmotionBtn.SetActive(false);
                    FHMultiPlay.Instance.SendMessageEmoticon(m_pMyChar.m_MultiMySlotIndex, 0);
                }
                break;
            case "emoticon_02_btn":
                {
                    FHPacketEmoticon pPacketEmoticon = new FHPacketEmoticon();
                    pPacketEmoticon.PlayerSlotIndex = m_pMyChar.m_MultiMySlotIndex;
                    pPacketEmoticon.EmoticonType = 1;
                    SetMultiEmoticon(pPacketEmoticon);

                    m_pEmotionBtn.SetActive(false);
                    FHMultiPlay.Instance.SendMessageEmoticon(m_pMyChar.m_MultiMySlotIndex, 1);
                }
                break;
            case "emoticon_03_btn":
                {
                    FHPacketEmoticon pPacketEmoticon = new FHPacketEmoticon();
                    pPacketEmoticon.PlayerSlotIndex = m_pMyChar.m_MultiMySlotIndex;
                    pPacketEmoticon.EmoticonType = 2;
                    SetMultiEmoticon(pPacketEmoticon);

                    m_pEmotionBtn.SetActive(false);
                    FHMultiPlay.Instance.SendMessageEmoticon(m_pMyChar.m_MultiMySlotIndex, 2);
                }
                break;
            case "emoticon_04_btn":
                {
                    FHPacketEmoticon pPacketEmoticon = new FHPacketEmoticon();
                    pPacketEmoticon.PlayerSlotIndex = m_pMyChar.m_MultiMySlotIndex;
                    pPacketEmoticon.EmoticonType = 3;
                    SetMultiEmoticon(pPacketEmoticon);

                    m_pEmotionBtn.SetActive(false);
                    FHMultiPlay.Instance.SendMessageEmoticon(m_pMyChar.m_MultiMySlotIndex, 3);
                }
                break;
        }
        // Every non-null click reaches this, including cases that already played sound 4
        // themselves.
        GlobalData.OnFXSoundPlay(4, this.gameObject);
        base.OnUIEventResult(pGameObject);
    }

    /// <summary>
    /// m_flagCheckButtonReel is true only between a press and its release, and is set before the
    /// base handler runs.
    /// </summary>
    public override void OnButtonPress(GameObject pGameObject)
    {
        m_flagCheckButtonReel = true;
        base.OnButtonPress(pGameObject);
    }

    public override void OnButtonRelease(GameObject pGameObject)
    {
        m_flagCheckButtonReel = false;
        base.OnButtonRelease(pGameObject);
    }
}
