/*
 * Routes every tap on the fishing screen to its action, chosen by the tapped object's name: scene
 * changes through GlobalData.OnNextScene, ad and reward-video calls, reward rolls, quest popups
 * and capsule-buff toggles. Many buttons do not act at once. They first store a scene number in
 * uiBaseChangeSceneNumber, or open a select popup that sets m_wSelectType and m_wBuffType. A later
 * Select_OK_btn or Select_Cancel_btn tap reads those values to decide what to do, so the popup
 * must be opened before its OK tap is handled. The branches share m_bFlagCheck, m_nPhase and the
 * player record m_pMyChar with the rest of the class, and much of that record is saved as soon as
 * it changes.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public partial class FightingUI : UIBase
{
	/// <summary>
	/// Single dispatcher for every tap on this screen, keyed on the tapped GameObject's name, so
	/// renaming a button in the scene silently disconnects it from its case here. After the switch
	/// a click sound plays and the base handler runs, except the Pause_btn secret-exit branch,
	/// which returns early and skips both. Popups go through this screen's own overrides
	/// (this.uiBasePopup, this.uiBaseSelectPopup, this.uibaseBuffSelectPopup), which record the
	/// popup, select type and buff type that Update and Select_OK_btn act on.
	/// </summary>
	public override void OnUIEventResult(GameObject pGameObject)
	{
		// A null object returns here, before the text-popup close, the click sound and the base
		// handler.
		if (pGameObject == null)
		{
			return;
		}
		// Any tap first closes an open text popup. LureBuffBtn and the Buff_* names below reopen
		// it, so a second tap on them replaces the old text instead of stacking popups.
		if (this.TextPopup.activeSelf)
		{
			this.TextPopup.SetActive(false);
		}
		string name = pGameObject.name;
		// A name with no case below does nothing in the switch, but it still gets the click sound
		// and the base handler after it.
		switch (name)
		{
		// Both names open the same fixed store page outside the app.
		case "GoBass":
		case "Button_GoBASS":
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.CaldeVia.FishingBassComplete");
			break;
		case "Fish_Book_btn":
			GlobalData.g_IsOnMenu = false;
			Singleton<FHAdblix>.Instance.ActivityUserRetentionScene("FishBook_Select");
			GlobalData.OnNextScene("FishBook", false, "Fishing");
			break;
		case "google_play_btn":
			GlobalData.g_IsOnMenu = true;
			// Login runs only with a network connection. The ranking and achievement buttons then
			// flip between shown and hidden on each tap, whether or not the login succeeds.
			// Offline, message template 9 is shown instead.
			if (Application.internetReachability != NetworkReachability.NotReachable)
			{
				Singleton<FHPlatform>.Instance.Login();
				if (this.m_pRankingButton.activeSelf)
				{
					this.m_pRankingButton.SetActive(false);
					this.m_pAchieveButton.SetActive(false);
				}
				else
				{
					this.m_pRankingButton.SetActive(true);
					this.m_pAchieveButton.SetActive(true);
				}
			}
			else
			{
				this.uiBasePopup(GlobalData.g_MessageTemplateMgr.GetTemplate(9, SingleTon.MyChar.m_wLanguage), false, 0, false, false, false, false, false, false, false);
			}
			break;
		case "google_rank_btn":
			// The leaderboard, and the achievements in the next case, open only for an
			// authenticated local user. Otherwise the tap only plays the click sound.
			if (Social.localUser.authenticated)
			{
				GlobalData.g_IsOnMenu = true;
				Singleton<FHPlatform>.Instance.ShowLeaderboard();
			}
			break;
		case "google_achievements_btn":
			if (Social.localUser.authenticated)
			{
				GlobalData.g_IsOnMenu = true;
				Singleton<FHPlatform>.Instance.ShowAchievements();
			}
			break;
		case "Moregame_btn":
			GlobalData.g_IsOnMenu = true;
			this.CallHome();
			break;
		case "Button_CallShop":
			// Shows a middle banner, then takes the same CallHome path as Moregame_btn.
			Singleton<FHADs>.Instance.m_AdCombine.Combine_Show(AD_TYPE.BANNER, ADMOB_TYPE.MIDDLE, false);
			this.CallHome();
			break;
		case "CrossPromotion_Exit":
			// Exit also rebuilds the capsule UI through SetCapsuleUI, while FreeDownLoad below
			// only hides the popup.
			this.CrossPromotion_Popup.SetActive(false);
			this.SetCapsuleUI();
			break;
		case "CrossPromotion_FreeDownLoad":
			this.CrossPromotion_Popup.SetActive(false);
			break;
		case "HP":
		case "My_info_btn":
		case "MyInfoBtn":
			// SetMyInfo fills the panel before it is shown, and blur level 2 dims the screen
			// behind it.
			this.SetMyInfo();
			this.m_pMyInfo.SetActive(true);
			base.uiBaseOnBlur(2);
			break;
		case "info_back_btn":
			this.m_pMyInfo.SetActive(false);
			Singleton<FHADs>.Instance.m_AdCombine.Combine_Show(AD_TYPE.BANNER, ADMOB_TYPE.BAND, false);
			break;
		case "Button_RandomAds":
			Debug.LogFormat("<color=#00FFFFFF>{0}</color>", new object[]
			{
				"AD Video Free Multi Money"
			});
			// FreeMultiMoney is passed as the video's completion callback. The reward is granted
			// by that callback, not by this tap.
			CytarenSdk.PlayVideo(new Action(this.FreeMultiMoney));
			break;
		case "CoolingOff_Btn":
			Application.OpenURL("https://play.google.com/store/apps/details?id=kr.co.calvino.cool.away");
			break;
		case "Pack_item_btn":
			this.m_pPackagePopup.SetActive(true);
			// CoolingOff_Btn is hidden on every open and shown again only when the language index
			// is 0.
			this.GetUIGameObject("CoolingOff_Btn").SetActive(false);
			if (SingleTon.MyChar.m_wLanguage == 0)
			{
				this.GetUIGameObject("CoolingOff_Btn").SetActive(true);
			}
			base.uiBaseOnBlur(2);
			break;
		case "Package_01_Buy":
			// The three buy buttons differ only in the package number, 1 to 3, passed to
			// PackageBuy.
			this.PackageBuy(1);
			break;
		case "Package_02_Buy":
			this.PackageBuy(2);
			break;
		case "Package_03_Buy":
			this.PackageBuy(3);
			break;
		case "Button_Close":
			this.m_pPackagePopup.SetActive(false);
			base.uiBaseOffBlur();
			break;
		case "Button_Release":
			// Release, Sell and Add share one pattern. Once g_SuccessFish reaches the map's
			// Map_Ads threshold, a full-screen ad is shown and the real action is invoked by name
			// 0.4 s later. Otherwise the action runs at once. Example: threshold 3 and
			// g_SuccessFish 3 take the ad path and reset the counter to 0, so the next tap with
			// fewer catches runs directly.
			if (this.Map_Ads(this.m_pMyChar.m_wMapID) <= GlobalData.g_SuccessFish)
			{
				// m_bFlagCheck stops a second tap from queuing another ad and delayed call. While
				// it is set, a tap at or over the threshold only shows the shortcut popup.
				if (!this.m_bFlagCheck)
				{
					Singleton<FHAdblix>.Instance.ActivityUserRetentionAdView("AdMob_FishRelease");
					Singleton<FHADs>.Instance.m_AdCombine.Combine_Show(AD_TYPE.BANNER, ADMOB_TYPE.FULL, true);
					// Invoke finds the method by its string name, so renaming Button_ReleaseAd
					// breaks this delayed call without a compile error.
					base.Invoke("Button_ReleaseAd", 0.4f);
					this.m_bFlagCheck = true;
					GlobalData.g_SuccessFish = 0;
				}
			}
			else
			{
				this.Button_Release();
			}
			// The shortcut popup is shown on every path through this case, including a tap blocked
			// by m_bFlagCheck.
			ShortcutPopup.Instance.Show(true);
			break;
		case "Button_Sell":
			if (this.Map_Ads(this.m_pMyChar.m_wMapID) <= GlobalData.g_SuccessFish)
			{
				if (!this.m_bFlagCheck)
				{
					Singleton<FHAdblix>.Instance.ActivityUserRetentionAdView("AdMob_FishSell");
					Singleton<FHADs>.Instance.m_AdCombine.Combine_Show(AD_TYPE.BANNER, ADMOB_TYPE.FULL, true);
					base.Invoke("Button_SellAd", 0.4f);
					this.m_bFlagCheck = true;
					GlobalData.g_SuccessFish = 0;
				}
			}
			else
			{
				this.Button_Sell();
			}
			ShortcutPopup.Instance.Show(true);
			break;
		case "Button_add":
			if (this.Map_Ads(this.m_pMyChar.m_wMapID) <= GlobalData.g_SuccessFish)
			{
				if (!this.m_bFlagCheck)
				{
					Singleton<FHAdblix>.Instance.ActivityUserRetentionAdView("AdMob_FishAdd");
					Singleton<FHADs>.Instance.m_AdCombine.Combine_Show(AD_TYPE.BANNER, ADMOB_TYPE.FULL, true);
					// The delayed call targets the same Button_Add method that the direct path
					// calls, so only its timing differs.
					base.Invoke("Button_Add", 0.4f);
					this.m_bFlagCheck = true;
					GlobalData.g_SuccessFish = 0;
				}
			}
			else
			{
				this.Button_Add();
			}
			ShortcutPopup.Instance.Show(true);
			break;
		case "Button_Share":
			// Sharing shows the logo screenshot view and counts quest type 11 before the quest
			// state is rechecked.
			this.ViewScreenShotLogo();
			GlobalData.QuestCountUp(11, 0);
			this.QuestStateCheck();
			break;
		case "Button_TrebleReward":
			Debug.LogFormat("<color=#00FFFFFF>{0}</color>", new object[]
			{
				"AD Video Treble Reward"
			});
			CytarenSdk.PlayVideo(new Action(this.TrebleReward));
			break;
		case "Pause_btn":
			Debug.LogFormat("<color=#00FFFFFF>{0}</color>", new object[]
			{
				"AD Interstitial Pause"
			});
			// The interstitial is requested on every pause tap, before the branch below runs.
			CytarenSdk.Instance.ShowInterstitial();
			if (this.m_pMyChar.SecretMode)
			{
				// In secret mode with m_nPhase at 0 or below, pause leaves secret mode. It clears
				// the secret and retry flags, shows a full ad and runs SecretModeBack after 0.4 s.
				// The return skips both the click sound and the base handler. With a phase above
				// 0, pause toggles the menu instead.
				if (this.m_nPhase <= 0)
				{
					Singleton<FHAdblix>.Instance.ActivityUserRetentionAdView("AdMob_SecretExit");
					Singleton<FHADs>.Instance.m_AdCombine.Combine_Show(AD_TYPE.BANNER, ADMOB_TYPE.FULL, true);
					this.m_pMyChar.SecretMode = false;
					this.m_pMyChar.m_flagRetry = false;
					GlobalData.g_IsOnMenu = false;
					base.Invoke("SecretModeBack", 0.4f);
					return;
				}
				else if (this.m_pMenu.activeSelf)
				{
					base.uiBaseOffMenu();
				}
				else
				{
					GlobalData.g_IsOnMenu = true;
					base.uiBaseOnMenu();
				}
			}
			else if (!this.m_pMyChar.SecretMode)
			{
				// Outside secret mode, pause always opens the menu and never closes it.
				GlobalData.g_IsOnMenu = true;
				base.uiBaseOnMenu();
			}
			break;
		case "reward_btn":
			// With m_flagOnePunch set, the reward roll runs without using up the fish count.
			// Otherwise it needs exactly 5 counted fish. Any other count shows a fixed message at
			// the end of this case.
			if (this.m_pMyChar.m_flagOnePunch)
			{
				UISprite pUISpriteRewardIcon = this.m_pTweenRewardIcon.GetComponent<UISprite>();
				// m_rewardClickNum counts claims since the last secret unlock, and each claim
				// raises the unlock odds below.
				this.m_pMyChar.m_rewardClickNum++;
				this.m_pUILabelRewardFishCount.text = this.m_pMyChar.m_wRewardFishCount.ToString() + "/5";
				pUISpriteRewardIcon.alpha = 0f;
				this.m_pTweenRewardIcon.enabled = false;
				this.m_pTweenRewardCount.transform.localScale = Vector3.one;
				this.m_pTweenRewardCount.enabled = false;
				GlobalData.QuestCountUp(4, 0);
				this.QuestStateCheck();
				// The secret-ground roll is tried only from level 10 and while no secret ground is
				// open.
				if (!this.m_pMyChar.m_flagOpenSecret && this.m_pMyChar.m_wLevel >= 10)
				{
					// Random.Range(0, 90) gives 0 to 89, and the roll succeeds when that value is
					// at most 30 times the claim count. Example: count 1 passes on 0 to 30, so 31
					// in 90; count 2 gives 61 in 90; count 3 gives 90, above every draw, so it is
					// certain.
					if (UnityEngine.Random.Range(0, 90) <= 30 * this.m_pMyChar.m_rewardClickNum)
					{
						this.m_pMyChar.m_rewardClickNum = 0u;
						this.m_pMyChar.m_flagOpenSecret = true;
						// The secret ground stays open for 600 s, measured with UnbiasedTime. The
						// flag and end time are saved, then select popup type 7 is offered; OK on
						// that type enters secret fishing.
						this.m_pMyChar.m_wSecretOpenEndTimestamp = UnbiasedTime.Instance.Now().AddSeconds(600.0);
						this.m_pMyChar.SaveFlagOpenSecret();
						this.SetSecretButton();
						this.m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(48);
						this.uiBaseSelectPopup(this.m_pMessageTemplate.m_szDesc[this.m_pMyChar.m_wLanguage], 7);
						GlobalData.QuestCountUp(6, 0);
						this.QuestStateCheck();
					}
					else
					{
						// When the secret roll fails, a 50/50 draw chooses between coins and fish
						// food.
						if (UnityEngine.Random.Range(0, 100) < 50)
						{
							// The upper bound of Random.Range for integers is exclusive, so the
							// grant is 200 to 500 coins, which fits in the ushort.
							ushort wCoin = (ushort)UnityEngine.Random.Range(200, 501);
							this.m_pMyChar.m_dwMoney += wCoin;
							this.m_pMyChar.SaveMoney();
							this.SetTopUI();
							this.m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(4);
							this.uiBasePopup(this.m_pMessageTemplate.m_szDesc[this.m_pMyChar.m_wLanguage], true, wCoin, false, false, false, false, false, false, false);
						}
						else
						{
							// One variable holds both the draw and the amount. A draw of 0 to 59
							// gives 1 food (60%), 60 to 94 gives 2 (35%), and 95 to 99 gives 3
							// (5%). Example: a draw of 72 gives 2.
							ushort wFood = (ushort)UnityEngine.Random.Range(0, 100);
							if (wFood < 60)
							{
								wFood = 1;
							}
							else if (wFood < 95)
							{
								wFood = 2;
							}
							else
							{
								wFood = 3;
							}
							// Food is added to the aquarium slot manager's stock and saved there,
							// not in the player record.
							GlobalData.g_AquaSlotTemplateMgr.m_FishFood += wFood;
							GlobalData.g_AquaSlotTemplateMgr.OnDataSave();
							this.m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(27);
							this.uiBasePopup(this.m_pMessageTemplate.m_szDesc[this.m_pMyChar.m_wLanguage], true, wFood, true, false, false, false, false, false, false);
						}
					}
				}
				else if (UnityEngine.Random.Range(0, 100) < 50)
				{
					// Below level 10, or while a secret ground is already open, only the
					// coin-or-food draw runs, with the same odds as above.
					ushort wCoin = (ushort)UnityEngine.Random.Range(200, 501);
					this.m_pMyChar.m_dwMoney += wCoin;
					this.m_pMyChar.SaveMoney();
					this.SetTopUI();
					this.m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(4);
					this.uiBasePopup(this.m_pMessageTemplate.m_szDesc[this.m_pMyChar.m_wLanguage], true, wCoin, false, false, false, false, false, false, false);
				}
				else
				{
					ushort wFood = (ushort)UnityEngine.Random.Range(0, 100);
					if (wFood < 60)
					{
						wFood = 1;
					}
					else if (wFood < 95)
					{
						wFood = 2;
					}
					else
					{
						wFood = 3;
					}
					GlobalData.g_AquaSlotTemplateMgr.m_FishFood += wFood;
					GlobalData.g_AquaSlotTemplateMgr.OnDataSave();
					this.m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(27);
					this.uiBasePopup(this.m_pMessageTemplate.m_szDesc[this.m_pMyChar.m_wLanguage], true, wFood, true, false, false, false, false, false, false);
				}
				// After any claim, the button shows its off state, the coin sprite is hidden and
				// press scaling is disabled. The claim count is saved so the secret odds carry
				// over between sessions.
				this.m_pRewardButtonOff.SetActive(true);
				this.m_pRewardButtonSpriteCoin.SetActive(false);
				this.m_pRewardButton.GetComponent<UIButtonScale>().enabled = false;
				this.m_flagOnFullBanner = true;
				this.m_pMyChar.SaveRewardClickNum();
			}
			else if (this.m_pMyChar.m_wRewardFishCount == 5)
			{
				UISprite pUISpriteRewardIcon = this.m_pTweenRewardIcon.GetComponent<UISprite>();
				this.m_pMyChar.m_rewardClickNum++;
				// The branch requires exactly 5, so subtracting 5 leaves the count at 0 before it
				// is saved and shown as "0/5".
				this.m_pMyChar.m_wRewardFishCount -= 5;
				this.m_pMyChar.SaveRewardFishCount();
				this.m_pUILabelRewardFishCount.text = this.m_pMyChar.m_wRewardFishCount.ToString() + "/5";
				pUISpriteRewardIcon.alpha = 0f;
				this.m_pTweenRewardIcon.enabled = false;
				this.m_pTweenRewardCount.transform.localScale = Vector3.one;
				this.m_pTweenRewardCount.enabled = false;
				GlobalData.QuestCountUp(4, 0);
				this.QuestStateCheck();
				if (!this.m_pMyChar.m_flagOpenSecret && this.m_pMyChar.m_wLevel >= 10)
				{
					if (UnityEngine.Random.Range(0, 90) <= 30 * this.m_pMyChar.m_rewardClickNum)
					{
						this.m_pMyChar.m_rewardClickNum = 0u;
						this.m_pMyChar.m_flagOpenSecret = true;
						this.m_pMyChar.m_wSecretOpenEndTimestamp = UnbiasedTime.Instance.Now().AddSeconds(600.0);
						this.m_pMyChar.SaveFlagOpenSecret();
						this.SetSecretButton();
						this.m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(48);
						this.uiBaseSelectPopup(this.m_pMessageTemplate.m_szDesc[this.m_pMyChar.m_wLanguage], 7);
						GlobalData.QuestCountUp(6, 0);
						this.QuestStateCheck();
					}
					else
					{
						if (UnityEngine.Random.Range(0, 100) < 50)
						{
							ushort wCoin = (ushort)UnityEngine.Random.Range(200, 501);
							this.m_pMyChar.m_dwMoney += wCoin;
							this.m_pMyChar.SaveMoney();
							this.SetTopUI();
							this.m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(4);
							this.uiBasePopup(this.m_pMessageTemplate.m_szDesc[this.m_pMyChar.m_wLanguage], true, wCoin, false, false, false, false, false, false, false);
						}
						else
						{
							ushort wFood = (ushort)UnityEngine.Random.Range(0, 100);
							if (wFood < 60)
							{
								wFood = 1;
							}
							else if (wFood < 95)
							{
								wFood = 2;
							}
							else
							{
								wFood = 3;
							}
							GlobalData.g_AquaSlotTemplateMgr.m_FishFood += wFood;
							GlobalData.g_AquaSlotTemplateMgr.OnDataSave();
							this.m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(27);
							this.uiBasePopup(this.m_pMessageTemplate.m_szDesc[this.m_pMyChar.m_wLanguage], true, wFood, true, false, false, false, false, false, false);
						}
					}
				}
				else if (UnityEngine.Random.Range(0, 100) < 50)
				{
					ushort wCoin = (ushort)UnityEngine.Random.Range(200, 501);
					this.m_pMyChar.m_dwMoney += wCoin;
					this.m_pMyChar.SaveMoney();
					this.SetTopUI();
					this.m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(4);
					this.uiBasePopup(this.m_pMessageTemplate.m_szDesc[this.m_pMyChar.m_wLanguage], true, wCoin, false, false, false, false, false, false, false);
				}
				else
				{
					ushort wFood = (ushort)UnityEngine.Random.Range(0, 100);
					if (wFood < 60)
					{
						wFood = 1;
					}
					else if (wFood < 95)
					{
						wFood = 2;
					}
					else
					{
						wFood = 3;
					}
					GlobalData.g_AquaSlotTemplateMgr.m_FishFood += wFood;
					GlobalData.g_AquaSlotTemplateMgr.OnDataSave();
					this.m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(27);
					this.uiBasePopup(this.m_pMessageTemplate.m_szDesc[this.m_pMyChar.m_wLanguage], true, wFood, true, false, false, false, false, false, false);
				}
				this.m_pRewardButtonOff.SetActive(true);
				this.m_pRewardButtonSpriteCoin.SetActive(false);
				this.m_pRewardButton.GetComponent<UIButtonScale>().enabled = false;
				this.m_flagOnFullBanner = true;
				// Only this five-fish path logs and shows a full-screen ad. The m_flagOnePunch
				// path above shows none.
				Singleton<FHAdblix>.Instance.ActivityUserRetentionAdView("AdMob_Get5Fish");
				Singleton<FHADs>.Instance.m_AdCombine.Combine_Show(AD_TYPE.BANNER, ADMOB_TYPE.FULL, true);
				this.m_pMyChar.SaveRewardClickNum();
			}
			else
			{
				this.uiBasePopup("未达到领取奖励条件", false, 0, true, false, false, false, false, false, false);
			}
			break;
		case "Ad_shop_btn":
			// The shop-ad flag and the return scene name are set before leaving for the Shop
			// scene.
			SingleTon.MyChar.m_flagViewShopAD = true;
			GlobalData.OnFXSoundPlay(4, base.gameObject, 1f);
			SingleTon.MyChar.m_szSceneName = "Fishing";
			GlobalData.OnNextScene("Shop", false, "Fishing");
			break;
		case "Shop_btn":
			GlobalData.OnFXSoundPlay(4, base.gameObject, 1f);
			// Inside this case the name always equals "Shop_btn", so the menu flag is always
			// cleared.
			if (pGameObject.name == "Shop_btn")
			{
				GlobalData.g_IsOnMenu = false;
			}
			// The scene number is stored first. If m_nPhase > 0 opens the confirm popup (select
			// type 1), OK later reads 2 and goes to the Shop. At phase 0 the move happens at once
			// with a band banner.
			base.uiBaseChangeSceneNumber = 2;
			if (this.m_nPhase > 0)
			{
				this.m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(8);
				this.uiBaseSelectPopup(this.m_pMessageTemplate.m_szDesc[this.m_pMyChar.m_wLanguage], 1);
			}
			else
			{
				Singleton<FHADs>.Instance.m_AdCombine.Combine_Show(AD_TYPE.BANNER, ADMOB_TYPE.BAND, false);
				Singleton<FHAdblix>.Instance.ActivityUserRetentionScene("Shop_Select");
				GlobalData.OnNextScene("Shop", false, "Fishing");
			}
			break;
		case "Aqua_btn":
			// Unlike the "aqua" case below, this button leaves for Aqua_select without checking
			// m_nPhase.
			GlobalData.OnFXSoundPlay(4, base.gameObject, 1f);
			GlobalData.g_IsOnMenu = false;
			GlobalData.OnNextScene("Aqua_select", false, "Fishing");
			break;
		case "aqua":
			// Same confirm-or-leave pattern as Shop_btn, with scene number 4 for Aqua_select.
			base.uiBaseChangeSceneNumber = 4;
			if (this.m_nPhase > 0)
			{
				this.m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(8);
				this.uiBaseSelectPopup(this.m_pMessageTemplate.m_szDesc[this.m_pMyChar.m_wLanguage], 1);
			}
			else
			{
				GlobalData.OnFXSoundPlay(4, base.gameObject, 1f);
				Singleton<FHADs>.Instance.m_AdCombine.Combine_Show(AD_TYPE.BANNER, ADMOB_TYPE.BAND, false);
				GlobalData.OnNextScene("Aqua_select", false, "Fishing");
			}
			break;
		case "Button_Retry":
			// The m_bFlagCheck guard makes this a one-shot per screen. The tap only logs, shows
			// the full ad and sets GlobalData.ADRetry_complete.
			if (!this.m_bFlagCheck)
			{
				this.m_bFlagCheck = true;
				Singleton<FHPlatform>.Instance.AnalyticsLogScreen("ADRetry_Click");
				Singleton<FHAdblix>.Instance.ActivityUserRetentionAdView("AdMob_Retry");
				Singleton<FHADs>.Instance.m_AdCombine.Combine_Show(AD_TYPE.BANNER, ADMOB_TYPE.FULL, true);
				GlobalData.ADRetry_complete = true;
				ShortcutPopup.Instance.Show(true);
			}
			break;
		case "Button_GiveUp":
			// Giving up clears ADRetry before GiveUp(null) runs.
			GlobalData.ADRetry = false;
			ShortcutPopup.Instance.Show(true);
			this.GiveUp(null);
			break;
		case "Button_GetItNow":
			Debug.LogFormat("<color=#00FFFFFF>{0}</color>", new object[]
			{
				"AD Video Get It Now"
			});
			CytarenSdk.PlayVideo(new Action(delegate()
			{
				// After a completed video the fish is detached from its parent and result 1105 is
				// passed to OnCallBackResult. The failed-fish view is hidden and the time scale is
				// set back to 1.
				this.m_pFish.transform.parent = null;
				this.share = false;
				this.OnCallBackResult(1105, null);
				this.m_pFailFish.SetActive(false);
				Time.timeScale = 1f;
			}));
			break;
		case "Button_GetShiYong":
			Debug.LogFormat("<color=#00FFFFFF>{0}</color>", new object[]
			{
				"AD Video Try Out"
			});
			CytarenSdk.PlayVideo(new Action(delegate()
			{
				// After the video, the trial is applied first, then the round is given up and the
				// Fishing scene is loaded again.
				this.Shiyong();
				GlobalData.ADRetry = false;
				this.GiveUp(null);
				GlobalData.OnNextScene("Fishing", false, string.Empty);
			}));
			break;
		case "Select_OK_btn":
			// What OK does depends on m_wSelectType, set when the select or buff popup was opened.
			// Types 1 to 8, 99, 100, 300, 400 and 500 to 502 are handled. Any other value does
			// nothing beyond the sound and base handler.
			if (this.m_wSelectType == 1)
			{
				Singleton<FHADs>.Instance.m_AdCombine.Combine_Show(AD_TYPE.BANNER, ADMOB_TYPE.BAND, false);
				this.m_pMyChar.SecretMode = false;
				// Mapping: 1 MapSelect, 2 and 5 Shop, 3 FishBook, 4 Aqua_select, 6 Treasure_Book,
				// 7 Language, 8 Lobby. Any other value changes no scene but still resets the
				// challenge state below.
				if (base.uiBaseChangeSceneNumber == 1)
				{
					// Type 1 also clears SecretMode before the scene change, so leaving by
					// confirmation always exits secret fishing.
					GlobalData.OnNextScene("MapSelect", false, "Fishing");
				}
				else if (base.uiBaseChangeSceneNumber == 2)
				{
					GlobalData.OnNextScene("Shop", false, "Fishing");
				}
				else if (base.uiBaseChangeSceneNumber == 3)
				{
					GlobalData.OnNextScene("FishBook", false, "Fishing");
				}
				else if (base.uiBaseChangeSceneNumber == 4)
				{
					GlobalData.OnNextScene("Aqua_select", false, "Fishing");
				}
				else if (base.uiBaseChangeSceneNumber == 5)
				{
					GlobalData.OnNextScene("Shop", false, "Fishing");
				}
				else if (base.uiBaseChangeSceneNumber == 6)
				{
					GlobalData.OnNextScene("Treasure_Book", false, "Fishing");
				}
				else if (base.uiBaseChangeSceneNumber == 7)
				{
					GlobalData.OnNextScene("Language", false, "Fishing");
				}
				else if (base.uiBaseChangeSceneNumber == 8)
				{
					GlobalData.OnNextScene("Lobby", false, string.Empty);
				}
				this.m_pMyChar.m_flagChallenge = false;
				// These challenge resets run for every type-1 confirmation, even when the scene
				// number matches no branch.
				this.m_pMyChar.m_wChallengeCount = 1;
			}
			else if (this.m_wSelectType == 2)
			{
				// Type 2 quits the app. The band banner call is made only if it is flagged as
				// showing. OnApplicationQuit is then called directly and the process is killed, so
				// nothing after this point runs.
				if (Singleton<FHADs>.Instance.m_AdCombine.m_isShowBandBanner)
				{
					Singleton<FHADs>.Instance.m_AdCombine.Combine_Show(AD_TYPE.BANNER, ADMOB_TYPE.BAND, false);
				}
				this.OnApplicationQuit();
				System.Diagnostics.Process.GetCurrentProcess().Kill();
			}
			else if (this.m_wSelectType == 3)
			{
				this.CloseSelectPopup();
				// Type 3 closes the popup and opens the app-market address held in _appMarketUrl.
				Application.OpenURL(this._appMarketUrl);
			}
			else if (this.m_wSelectType == 4)
			{
				this.CloseSelectPopup();
				// Type 4 turns off sync saving and marks a purchase before the platform AutoLoad
				// runs.
				this.uiBaseSyncSave = false;
				this.m_pMyChar.m_flagPurchase = true;
				Singleton<FHPlatform>.Instance.AutoLoad();
			}
			else if (this.m_wSelectType == 5)
			{
				this.CloseSelectPopup();
				// Type 5 copies the platform user id and name into SecurityPlayerPrefs and saves
				// them. It resets the challenge and retry flags and reloads Logo through
				// SceneManager instead of GlobalData.OnNextScene. Cancel on the same type signs
				// out instead.
				SecurityPlayerPrefs.UserID = Social.Active.localUser.id;
				SecurityPlayerPrefs.UserName = Social.Active.localUser.userName;
				this.m_pMyChar.SaveUserID();
				base.uiBaseOffMenu();
				this.m_pMyChar.m_flagChallenge = false;
				this.m_pMyChar.m_wChallengeCount = 1;
				this.m_pMyChar.m_flagRetry = false;
				this.m_pMyChar.m_flagFightingCameraAni = true;
				GlobalData.g_IsOnMenu = false;
				SceneManager.LoadScene("Logo");
			}
			else if (this.m_wSelectType == 6)
			{
				// Type 6 closes the CS popup and passes the current scene name to VelrovoCS.
				this.CloseCsPopup();
				this.VelrovoCS("Fishing");
			}
			else if (this.m_wSelectType == 7)
			{
				// Type 7 is the confirmation of the secret-ground popup from reward_btn. It
				// reloads Fishing with SecretMode on.
				GlobalData.g_IsOnMenu = false;
				this.m_pMyChar.SecretMode = true;
				this.m_pMyChar.m_flagRetry = false;
				GlobalData.OnNextScene("Fishing", false, string.Empty);
			}
			else if (this.m_wSelectType == 8)
			{
				// Type 8 requests a video ad only when online. Offline, the popup closes and
				// message template 9 is shown.
				if (Application.internetReachability != NetworkReachability.NotReachable)
				{
					Singleton<FHPlatform>.Instance.AnalyticsLogScreen("ADBoat_Click");
					Singleton<FHADs>.Instance.m_AdCombine.Combine_Show(AD_TYPE.VIDEO, ADMOB_TYPE.BAND, false);
				}
				else
				{
					this.CloseSelectPopup();
					this.m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(9);
					this.uiBasePopup(this.m_pMessageTemplate.m_szDesc[this.m_pMyChar.m_wLanguage], false, 0, false, false, false, false, false, false, false);
				}
			}
			else if (this.m_wSelectType == 99)
			{
				// Type 99 closes both popups and goes to the Shop with the coin flags set. Type
				// 100 below only closes them.
				this.CloseOpenOneChancePopup();
				this.CloseSelectPopup();
				SingleTon.MyChar.m_szSceneName = "Fishing";
				this.m_pMyChar.m_flagCheckCoin = true;
				this.m_pMyChar.OneChanceBuyCoin = true;
				GlobalData.OnNextScene("Shop", false, "Fishing");
			}
			else if (this.m_wSelectType == 100)
			{
				this.CloseSelectPopup();
				this.CloseOpenOneChancePopup();
			}
			else if (this.m_wSelectType == 502)
			{
				// Type 502 switches a buff off: fill 1, particle hidden, show flag false. Type 501
				// below switches it on with fill 0. The buff buttons read a fill of 0 as "on" when
				// choosing which popup to open.
				if (this.m_wBuffType == 101)
				{
					this.m_pSpriteSTKBuff.fillAmount = 1f;
					this.m_pSTKBuffParticle.SetActive(false);
					this.m_pMyChar.isShowCapsuleItemSTime = false;
					this.m_pMyChar.SaveCapsuleItemSTime();
				}
				// These are separate ifs, but m_wBuffType holds one value, so at most one of them
				// applies.
				if (this.m_wBuffType == 102)
				{
					this.m_pSpriteXPBuff.fillAmount = 1f;
					this.m_pXPBuffParticle.SetActive(false);
					this.m_pMyChar.isShowCapsuleItemXP = false;
					this.m_pMyChar.SaveCapsuleItemXP();
				}
				if (this.m_wBuffType == 103)
				{
					this.m_pSpriteCoinBuff.fillAmount = 1f;
					this.m_pCoinBuffParticle.SetActive(false);
					this.m_pMyChar.isShowCapsuleItemCoin = false;
					this.m_pMyChar.SaveCapsuleItemCoin();
				}
				if (this.m_pBuffSelectPopup.activeSelf)
				{
					this.m_pBuffSelectPopup.SetActive(false);
					base.uiBaseOffBlur();
				}
			}
			else if (this.m_wSelectType == 501)
			{
				if (this.m_wBuffType == 101)
				{
					this.m_pSpriteSTKBuff.fillAmount = 0f;
					this.m_pSTKBuffParticle.SetActive(true);
					this.m_pMyChar.isShowCapsuleItemSTime = true;
					this.m_pMyChar.SaveCapsuleItemSTime();
				}
				if (this.m_wBuffType == 102)
				{
					this.m_pSpriteXPBuff.fillAmount = 0f;
					this.m_pXPBuffParticle.SetActive(true);
					this.m_pMyChar.isShowCapsuleItemXP = true;
					this.m_pMyChar.SaveCapsuleItemXP();
				}
				if (this.m_wBuffType == 103)
				{
					this.m_pSpriteCoinBuff.fillAmount = 0f;
					this.m_pCoinBuffParticle.SetActive(true);
					this.m_pMyChar.isShowCapsuleItemCoin = true;
					this.m_pMyChar.SaveCapsuleItemCoin();
				}
				if (this.m_pBuffSelectPopup.activeSelf)
				{
					this.m_pBuffSelectPopup.SetActive(false);
					base.uiBaseOffBlur();
				}
			}
			else if (this.m_wSelectType == 500)
			{
				// The purchase needs the price label to be white and at least 8 multi money. It
				// subtracts 8 and sets the capsule count to 10 rather than adding to it. Example:
				// 20 multi money becomes 12, and the count becomes 10 whatever it was.
				if (this.m_pBuffBuyPrice.color == Color.white && this.m_pMyChar.m_dwMultiMoney >= 8U)
				{
					this.m_pMyChar.m_dwMultiMoney -= 8U;
					this.m_pMyChar.SaveMultiMoney();
					this.SetTopUI();
					if (this.m_wBuffType == 101)
					{
						this.m_pMyChar.CapsuleItemSTime = 10U;
						this.m_pUILabelSTKBuff.text = this.m_pMyChar.CapsuleItemSTime.ToString();
						this.m_pMyChar.isShowCapsuleItemSTime = false;
						this.m_pMyChar.SaveCapsuleItemSTime();
					}
					if (this.m_wBuffType == 102)
					{
						this.m_pMyChar.CapsuleItemXP = 10U;
						this.m_pUILabelXPBuff.text = this.m_pMyChar.CapsuleItemXP.ToString();
						this.m_pMyChar.isShowCapsuleItemXP = false;
						this.m_pMyChar.SaveCapsuleItemXP();
					}
					if (this.m_wBuffType == 103)
					{
						this.m_pMyChar.CapsuleItemCoin = 10U;
						this.m_pUILabelCoinBuff.text = this.m_pMyChar.CapsuleItemCoin.ToString();
						this.m_pMyChar.isShowCapsuleItemCoin = false;
						this.m_pMyChar.SaveCapsuleItemCoin();
					}
				}
				else
				{
					Debug.LogFormat("<color=#00FFFFFF>{0}</color>", new object[]
					{
						"AD Video No Money Buff"
					});
					// Without enough money or a white price, a reward video grants the same count
					// of 10 with no charge, but only when the video completes.
					CytarenSdk.PlayVideo(new Action(delegate()
					{
						this.SetTopUI();
						if (this.m_wBuffType == 101)
						{
							this.m_pMyChar.CapsuleItemSTime = 10U;
							this.m_pUILabelSTKBuff.text = this.m_pMyChar.CapsuleItemSTime.ToString();
							this.m_pMyChar.isShowCapsuleItemSTime = false;
							this.m_pMyChar.SaveCapsuleItemSTime();
						}
						if (this.m_wBuffType == 102)
						{
							this.m_pMyChar.CapsuleItemXP = 10U;
							this.m_pUILabelXPBuff.text = this.m_pMyChar.CapsuleItemXP.ToString();
							this.m_pMyChar.isShowCapsuleItemXP = false;
							this.m_pMyChar.SaveCapsuleItemXP();
						}
						if (this.m_wBuffType == 103)
						{
							this.m_pMyChar.CapsuleItemCoin = 10U;
							this.m_pUILabelCoinBuff.text = this.m_pMyChar.CapsuleItemCoin.ToString();
							this.m_pMyChar.isShowCapsuleItemCoin = false;
							this.m_pMyChar.SaveCapsuleItemCoin();
						}
					}));
				}
				// The OK label colour is reset to white on both paths, whether or not the video
				// later completes.
				this.m_pBuffOk.color = Color.white;
				if (this.m_pBuffSelectPopup.activeSelf)
				{
					this.m_pBuffSelectPopup.SetActive(false);
					base.uiBaseOffBlur();
				}
			}
			else if (this.m_wSelectType == 300)
			{
				this.CloseSelectPopup();
				// Type 300 sets the big-sale flag and return scene before opening the Shop. Type
				// 400 only closes the settings popup.
				SingleTon.MyChar.BigSaleShopMove = true;
				SingleTon.MyChar.m_szSceneName = "Fishing";
				GlobalData.OnNextScene("Shop", false, "Fishing");
			}
			else if (this.m_wSelectType == 400)
			{
				this.CloseSettingPopup();
			}
			break;
		case "Select_OK2_btn":
			// OK2 acts only while the CS popup flag is set. Otherwise it does nothing beyond the
			// sound and base handler.
			if (this.m_flagCsPopup)
			{
				this.CloseCsPopup();
				GlobalData.OnFXSoundPlay((ushort)SOUND_TYPE.T_fish_clickopen, base.gameObject, 1f);
				this.VelrovoCs2();
			}
			break;
		case "Select_Cancel_btn":
			if (this.m_flagCsPopup)
			{
				this.CloseCsPopup();
				GlobalData.OnFXSoundPlay((ushort)SOUND_TYPE.T_fish_clickopen, base.gameObject, 1f);
			}
			else
			{
				// For the buff popup types, cancel also hides the buff popup, removes the blur and
				// resets the OK colour before the general select popup is closed.
				if (this.m_wSelectType == 500 || this.m_wSelectType == 501 || this.m_wSelectType == 502)
				{
					if (this.m_pBuffSelectPopup.activeSelf)
					{
						this.m_pBuffSelectPopup.SetActive(false);
						base.uiBaseOffBlur();
					}
					this.m_pBuffOk.color = Color.white;
				}
				this.CloseSelectPopup();
				GlobalData.OnFXSoundPlay((ushort)SOUND_TYPE.T_fish_clickopen, base.gameObject, 1f);
				// This check runs after the popup is closed, so cancelling type 5 signs out of the
				// platform.
				if (this.m_wSelectType == 5)
				{
					Singleton<FHPlatform>.Instance.SignOut();
				}
			}
			break;
		case "stk_buff":
			// With m_flagOnePunch set, each tap adds 100000 coins and saves them before the buff
			// popup opens.
			if (SingleTon.MyChar.m_flagOnePunch)
			{
				this.m_pMyChar.m_dwMoney += 100000;
				this.m_pMyChar.SaveMoney();
				this.SetTopUI();
			}
			// With capsules left, the popup offers to switch the buff off (type 502) when its fill
			// is 0, else to switch it on (type 501). With none left, it offers the purchase (type
			// 500). UI template 101 supplies the title.
			if (this.m_pMyChar.CapsuleItemSTime > 0U)
			{
				if (this.m_pSpriteSTKBuff.fillAmount == 0f)
				{
					this.uibaseBuffSelectPopup(GlobalData.g_MessageTemplateMgr.GetTemplate(79, this.m_pMyChar.m_wLanguage), GlobalData.g_UITemplateMgr.GetTemplate(101, this.m_pMyChar.m_wLanguage), 101, 502);
				}
				else
				{
					this.uibaseBuffSelectPopup(GlobalData.g_MessageTemplateMgr.GetTemplate(80, this.m_pMyChar.m_wLanguage), GlobalData.g_UITemplateMgr.GetTemplate(101, this.m_pMyChar.m_wLanguage), 101, 501);
				}
			}
			else
			{
				this.uibaseBuffSelectPopup(GlobalData.g_MessageTemplateMgr.GetTemplate(2, this.m_pMyChar.m_wLanguage), GlobalData.g_UITemplateMgr.GetTemplate(101, this.m_pMyChar.m_wLanguage), 101, 500);
			}
			break;
		case "xp_buff":
			if (SingleTon.MyChar.m_flagOnePunch)
			{
				// Same layout as stk_buff with UI template 102. The m_flagOnePunch grant here is
				// 1000000 multi money.
				this.m_pMyChar.m_dwMultiMoney += 1000000U;
				this.m_pMyChar.SaveMultiMoney();
				this.SetTopUI();
			}
			if (this.m_pMyChar.CapsuleItemXP > 0U)
			{
				if (this.m_pSpriteXPBuff.fillAmount == 0f)
				{
					this.uibaseBuffSelectPopup(GlobalData.g_MessageTemplateMgr.GetTemplate(79, this.m_pMyChar.m_wLanguage), GlobalData.g_UITemplateMgr.GetTemplate(102, this.m_pMyChar.m_wLanguage), 102, 502);
				}
				else
				{
					this.uibaseBuffSelectPopup(GlobalData.g_MessageTemplateMgr.GetTemplate(80, this.m_pMyChar.m_wLanguage), GlobalData.g_UITemplateMgr.GetTemplate(102, this.m_pMyChar.m_wLanguage), 102, 501);
				}
			}
			else
			{
				this.uibaseBuffSelectPopup(GlobalData.g_MessageTemplateMgr.GetTemplate(2, this.m_pMyChar.m_wLanguage), GlobalData.g_UITemplateMgr.GetTemplate(102, this.m_pMyChar.m_wLanguage), 102, 500);
			}
			break;
		case "coin_buff":
			if (SingleTon.MyChar.m_flagOnePunch)
			{
				// Sets the experience one below the total, then adds 1 through ExpUp. Example:
				// total 5000 sets current to 4999, and ExpUp(1) brings it to 5000.
				this.m_pMyChar.m_biCurrentExp = this.m_pMyChar.m_biTotalExp - 1UL;
				this.m_pMyChar.SaveExp();
				this.m_pMyChar.ExpUp(1U);
				this.SetTopUI();
			}
			// Same popup choice as the other buffs, using UI template 103 and capsule type 103.
			if (this.m_pMyChar.CapsuleItemCoin > 0U)
			{
				if (this.m_pSpriteCoinBuff.fillAmount == 0f)
				{
					this.uibaseBuffSelectPopup(GlobalData.g_MessageTemplateMgr.GetTemplate(79, this.m_pMyChar.m_wLanguage), GlobalData.g_UITemplateMgr.GetTemplate(103, this.m_pMyChar.m_wLanguage), 103, 502);
				}
				else
				{
					this.uibaseBuffSelectPopup(GlobalData.g_MessageTemplateMgr.GetTemplate(80, this.m_pMyChar.m_wLanguage), GlobalData.g_UITemplateMgr.GetTemplate(103, this.m_pMyChar.m_wLanguage), 103, 501);
				}
			}
			else
			{
				this.uibaseBuffSelectPopup(GlobalData.g_MessageTemplateMgr.GetTemplate(2, this.m_pMyChar.m_wLanguage), GlobalData.g_UITemplateMgr.GetTemplate(103, this.m_pMyChar.m_wLanguage), 103, 500);
			}
			break;
		case "LureBuffBtn":
			// The popup appears only while the lure effect is active. Its title is template 58
			// followed by "50%".
			if (this.m_pMyChar.m_wLureEffect)
			{
				// The remaining time is divided by 60 to get minutes. Under one minute, template
				// 148 is shown. Otherwise template 147 gets the whole minutes, truncated. Example:
				// 150 s gives 2.5 and displays 2.
				float fLureMinutes = this.m_pMyChar.m_wLureEffectTime / 60f;
				if (fLureMinutes < 1f)
				{
					this.OpenTextPopup(GlobalData.g_UITemplateMgr.GetTemplate(58, this.m_pMyChar.m_wLanguage) + "50%", GlobalData.g_UITemplateMgr.GetTemplate(146, this.m_pMyChar.m_wLanguage) + " : " + GlobalData.g_UITemplateMgr.GetTemplate(148, this.m_pMyChar.m_wLanguage), 0, true);
				}
				else
				{
					this.OpenTextPopup(GlobalData.g_UITemplateMgr.GetTemplate(58, this.m_pMyChar.m_wLanguage) + "50%", string.Format(GlobalData.g_UITemplateMgr.GetTemplate(146, this.m_pMyChar.m_wLanguage) + " : " + GlobalData.g_UITemplateMgr.GetTemplate(147, this.m_pMyChar.m_wLanguage), (int)fLureMinutes), 0, true);
				}
			}
			break;
		case "Hot_item_btn":
			// The ad-boat timer is reset to 0 only while m_wflagAdBoat is false. Otherwise the tap
			// changes nothing.
			if (!this.m_pMyChar.m_wflagAdBoat)
			{
				this.m_pMyChar.m_wAdBoatTime = 0;
			}
			break;
		case "Quest_btn":
			this.questpopup = true;
			if (SingleTon.MyChar.m_flagOnePunch)
			{
				// With m_flagOnePunch set, the quest count rises by one but never past the target.
				// Reaching the target marks the quest finished. Example: target 10 and count 9
				// gives 10 and finished; at 10 nothing more happens. The target read here comes
				// from the template held before the lookup below.
				if ((ulong)SingleTon.MyChar.m_QuestCount < (ulong)((long)this.m_pQuestTemplate.Count))
				{
					SingleTon.MyChar.m_QuestCount++;
					if ((ulong)SingleTon.MyChar.m_QuestCount == (ulong)((long)this.m_pQuestTemplate.Count))
					{
						SingleTon.MyChar.m_finishQuest = true;
					}
				}
				this.SetQuestLabel();
			}
			// Quest IDs in this list are moved to the next ID before the template is looked up, so
			// their popup shows the following quest.
			if (this.m_pMyChar.m_QuestID == 1 || this.m_pMyChar.m_QuestID == 14 || this.m_pMyChar.m_QuestID == 28 || this.m_pMyChar.m_QuestID == 42 || this.m_pMyChar.m_QuestID == 10 || this.m_pMyChar.m_QuestID == 19 || this.m_pMyChar.m_QuestID == 40 || this.m_pMyChar.m_QuestID == 60 || this.m_pMyChar.m_QuestID == 12 || this.m_pMyChar.m_QuestID == 50)
			{
				this.m_pMyChar.m_QuestID += 1;
			}
			this.m_pQuestTemplate = GlobalData.g_QuestTemplateMgr.GetTemplate(this.m_pMyChar.m_QuestID);
			int rewardType = this.m_pQuestTemplate.RewardType;
			int amount = this.m_pQuestTemplate.Amount;
			// isQuest is true only for the duration of the popup call below and is cleared right
			// after it.
			this.isQuest = true;
			Debug.Log(rewardType);
			// Reward types 0 to 6 differ only in the flags passed to uiBasePopup, with the title
			// built as "name (count/target)", for example "(3/10)". Any other type shows no popup,
			// but the resets after the switch still run.
			switch (rewardType)
			{
			case 0:
				this.uiBasePopup(string.Concat(new object[]
				{
					this.m_pQuestTemplate.szName[this.m_pMyChar.m_wLanguage],
					" (",
					this.m_pMyChar.m_QuestCount,
					"/",
					this.m_pQuestTemplate.Count,
					")"
				}), true, amount, false, false, false, false, false, false, false);
				break;
			case 1:
				this.uiBasePopup(string.Concat(new object[]
				{
					this.m_pQuestTemplate.szName[this.m_pMyChar.m_wLanguage],
					" (",
					this.m_pMyChar.m_QuestCount,
					"/",
					this.m_pQuestTemplate.Count,
					")"
				}), true, amount, false, true, false, false, false, false, false);
				break;
			case 2:
				this.uiBasePopup(string.Concat(new object[]
				{
					this.m_pQuestTemplate.szName[this.m_pMyChar.m_wLanguage],
					" (",
					this.m_pMyChar.m_QuestCount,
					"/",
					this.m_pQuestTemplate.Count,
					")"
				}), true, amount, true, false, false, false, false, false, false);
				break;
			case 3:
				this.uiBasePopup(string.Concat(new object[]
				{
					this.m_pQuestTemplate.szName[this.m_pMyChar.m_wLanguage],
					" (",
					this.m_pMyChar.m_QuestCount,
					"/",
					this.m_pQuestTemplate.Count,
					")"
				}), true, amount, false, false, true, false, false, false, false);
				break;
			case 4:
				this.uiBasePopup(string.Concat(new object[]
				{
					this.m_pQuestTemplate.szName[this.m_pMyChar.m_wLanguage],
					" (",
					this.m_pMyChar.m_QuestCount,
					"/",
					this.m_pQuestTemplate.Count,
					")"
				}), false, amount, false, false, false, true, false, false, false);
				break;
			case 5:
				this.uiBasePopup(string.Concat(new object[]
				{
					this.m_pQuestTemplate.szName[this.m_pMyChar.m_wLanguage],
					" (",
					this.m_pMyChar.m_QuestCount,
					"/",
					this.m_pQuestTemplate.Count,
					")"
				}), false, amount, false, false, false, true, true, false, false);
				break;
			case 6:
				this.uiBasePopup(string.Concat(new object[]
				{
					this.m_pQuestTemplate.szName[this.m_pMyChar.m_wLanguage],
					" (",
					this.m_pMyChar.m_QuestCount,
					"/",
					this.m_pQuestTemplate.Count,
					")"
				}), false, amount, false, false, false, true, false, true, false);
				break;
			}
			this.isQuest = false;
			// The new-quest marker is cleared and saved, then the menu markers and quest state are
			// refreshed.
			this.m_pMyChar.m_QuestNewCheck = false;
			this.m_pMyChar.SaveQuestNewCheck();
			this.SetMenuNew();
			this.QuestStateCheck();
			break;
		case "MultiBtn":
			// Multiplayer needs level 5, a network connection and an authenticated user. An
			// unauthenticated tap starts a login and stays on this screen. MultiBackScene is set
			// whenever the device is online, including when only the login ran.
			if (SingleTon.MyChar.m_wLevel >= 5)
			{
				if (Application.internetReachability != NetworkReachability.NotReachable)
				{
					if (Social.localUser.authenticated)
					{
						GlobalData.OnFXSoundPlay(4, base.gameObject, 1f);
						GlobalData.g_IsOnMenu = false;
						GlobalData.OnNextScene("Multi_ready", false, "Fishing");
					}
					else
					{
						Singleton<FHPlatform>.Instance.Login();
					}
					SingleTon.MyChar.MultiBackScene = "Fishing";
				}
				else
				{
					this.m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(9);
					this.uiBasePopup(this.m_pMessageTemplate.m_szDesc[SingleTon.MyChar.m_wLanguage], false, 0, false, false, false, false, false, false, false);
				}
			}
			else
			{
				this.m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(41);
				this.uiBasePopup(this.m_pMessageTemplate.m_szDesc[SingleTon.MyChar.m_wLanguage], false, 0, false, false, false, false, false, false, false);
			}
			break;
		case "Secret_btn":
			// The secret button logs the screen, then reloads Fishing in secret mode without any
			// confirmation.
			Singleton<FHPlatform>.Instance.AnalyticsLogScreen("SecretFishingScene");
			this.m_pMyChar.SecretMode = true;
			GlobalData.g_IsOnMenu = false;
			this.m_pMyChar.m_flagRetry = false;
			GlobalData.OnNextScene("Fishing", false, string.Empty);
			break;
		case "Secret_off_btn":
			// Nothing happens here when OpenSecretCheck returns true. Otherwise, from level 10 a
			// fixed message shows how many fish remain, 21 minus SecretOpenCount; for example, a
			// count of 15 shows 6. Below level 10, template 71 is shown.
			if (!this.OpenSecretCheck())
			{
				if (SingleTon.MyChar.m_wLevel >= 10)
				{
					this.uiBasePopup("还需要钓到" + (21 - this.m_pMyChar.SecretOpenCount).ToString() + "条鱼开放秘密渔场", false, 0, false, false, false, false, false, false, false);
				}
				else
				{
					this.m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(71);
					this.uiBasePopup(this.m_pMessageTemplate.m_szDesc[this.m_pMyChar.m_wLanguage], false, 0, false, false, false, false, false, false, false);
				}
			}
			break;
		case "Main":
			// 8 is the Lobby, the scene this button goes to when idle; 5 is the menu's Home, which
			// goes to the Shop.
			base.uiBaseChangeSceneNumber = 8;
			if (this.m_nPhase > 0)
			{
				this.m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(8);
				this.uiBaseSelectPopup(this.m_pMessageTemplate.m_szDesc[this.m_pMyChar.m_wLanguage], 1);
				// g_IsLobbyMenu is cleared on both paths, including when only the confirm popup
				// opens.
				GlobalData.g_IsLobbyMenu = false;
			}
			else
			{
				// The retry flag is cleared only when leaving from secret mode, and SecretMode is
				// then turned off either way.
				if (this.m_pMyChar.SecretMode)
				{
					this.m_pMyChar.m_flagRetry = false;
				}
				this.m_pMyChar.SecretMode = false;
				GlobalData.g_IsOnMenu = false;
				GlobalData.g_IsLobbyMenu = false;
				GlobalData.OnNextScene("Lobby", false, string.Empty);
			}
			break;
		case "Treasure":
			// Same confirm-or-leave pattern, with scene number 6 for Treasure_Book.
			base.uiBaseChangeSceneNumber = 6;
			if (this.m_nPhase > 0)
			{
				this.m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(8);
				this.uiBaseSelectPopup(this.m_pMessageTemplate.m_szDesc[this.m_pMyChar.m_wLanguage], 1);
			}
			else
			{
				GlobalData.g_IsOnMenu = false;
				GlobalData.OnNextScene("Treasure_Book", false, "Fishing");
			}
			break;
		case "Drop_item":
			// A treasure is given when the get count equals the first entry of
			// m_wRewardTreasureNum. At the second entry, Range(0, 16) gives 0 to 15, so the chance
			// is 1 in 16. Every other count gives a normal item.
			if (this.m_pMyChar.m_rewardGetNum == this.m_pMyChar.m_wRewardTreasureNum[0])
			{
				this.GetTreasure();
			}
			else if (this.m_pMyChar.m_rewardGetNum == this.m_pMyChar.m_wRewardTreasureNum[1])
			{
				this.treasureRand = UnityEngine.Random.Range(0, 16);
				if (this.treasureRand == 0)
				{
					this.GetTreasure();
				}
				else
				{
					this.GetNormalItem();
				}
			}
			else
			{
				this.GetNormalItem();
			}
			break;
		case "AdBoat_Btn":
			Debug.LogFormat("<color=#00FFFFFF>{0}</color>", new object[]
			{
				"AD Video Free Gold"
			});
			// FreeGold runs only as the completion callback of the video.
			CytarenSdk.PlayVideo(new Action(this.FreeGold));
			break;
		case "DailyReward_Btn":
			this.uiDailyReward();
			break;
		case "map_select_btn":
			GlobalData.OnNextScene("MapSelect", false, "Fishing");
			break;
		case "PopupUpgradeBtn":
			this.OneChanceBuy();
			break;
		case "PopupCloseBtn":
			// After five or more openings, template 76 is shown instead of 70. Both use select
			// type 100, so OK there only closes the popups.
			if (SingleTon.MyChar.OneChanceOpenCount >= 5)
			{
				this.uiBaseSelectPopup(GlobalData.g_MessageTemplateMgr.GetTemplate(76, SingleTon.MyChar.m_wLanguage), 100);
			}
			else
			{
				this.uiBaseSelectPopup(GlobalData.g_MessageTemplateMgr.GetTemplate(70, SingleTon.MyChar.m_wLanguage), 100);
			}
			break;
		case "Buff_line":
		case "Buff_speed":
		case "Buff_power":
		case "Buff_hook":
		{
			// The title is UI template 50 plus the special-buff index. Only the line buff adds a
			// length, in yards when m_flagUSAUnit is set, as meters times 1.0936133 truncated to
			// an int. Example: 100 m shows 109 yd.
			string text = GlobalData.g_UITemplateMgr.GetTemplate((ushort)(50 + (int)this.m_pMyChar.m_SpecialBuffType), SingleTon.MyChar.m_wLanguage);
			if (this.m_pMyChar.m_SpecialBuffType == eSpecialBuff.Line)
			{
				if (this.m_pMyChar.m_flagUSAUnit)
				{
					text += (int)(this.m_pMyChar.m_SpecialBuffItem[3] * 1.0936133f);
					text += "yd";
				}
				else
				{
					text = text + this.m_pMyChar.m_SpecialBuffItem[3].ToString() + "m";
				}
			}
			this.OpenTextPopup(text, string.Empty, 0, true);
			break;
		}
		case "Button_HookAds":
			this.OnTutorial(false, 0);
			// The hook video is offered only when m_wAdNeedleTime is 0 and the device is online.
			// Offline shows template 7, and a nonzero timer makes the tap do nothing after closing
			// the tutorial.
			if (this.m_pMyChar.m_wAdNeedleTime == 0U)
			{
				if (Application.internetReachability != NetworkReachability.NotReachable)
				{
					Singleton<FHPlatform>.Instance.AnalyticsLogScreen("ADNeedle_Click");
					GlobalData.isAdShopNeedle = true;
					Debug.LogFormat("<color=#00FFFFFF>{0}</color>", new object[]
					{
						"AD Video Hooks"
					});
					CytarenSdk.PlayVideo(new Action(delegate()
					{
						// A completed video adds 3 hooks to m_wNeedle. No save is made in this
						// callback.
						this.m_pMyChar.m_wNeedle += 3;
					}));
					Singleton<FHADs>.Instance.m_AdCombine.Combine_Show(AD_TYPE.VIDEO, ADMOB_TYPE.BAND, false);
				}
				else
				{
					this.m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(7);
					this.uiBasePopup(this.m_pMessageTemplate.m_szDesc[this.m_pMyChar.m_wLanguage], false, 0, false, false, false, false, false, false, false);
				}
			}
			break;
		case "Button_CoinReward":
			this.LevelUpReward();
			break;
		case "Button_CoinAds":
			Debug.LogFormat("<color=#00FFFFFF>{0}</color>", new object[]
			{
				"AD Video Double Money"
			});
			// DoubleMoney runs only as the completion callback of the video.
			CytarenSdk.PlayVideo(new Action(this.DoubleMoney));
			break;
		case "Button_HookShop":
			this.OnTutorial(false, 0);
			// m_flagBackNoNeedle is set before the Shop opens, and the tutorial overlay is closed
			// first.
			this.m_pMyChar.m_flagBackNoNeedle = true;
			GlobalData.OnNextScene("Shop", false, "Fishing");
			break;
		case "Button_TutorialReward":
			// The tutorial reward adds 1000 coins, saves them and marks the tutorial as done
			// before the overlay closes.
			this.m_pMyChar.m_dwMoney += 1000;
			this.m_pMyChar.SaveMoney();
			GlobalData.OnFXSoundPlay(34, base.gameObject, 1f);
			this.SetTopUI();
			this.m_pTutorialEnd.SetActive(false);
			this.m_pMyChar.m_flagTutorial = true;
			this.m_pMyChar.SaveTutorial();
			this.OnTutorial(false, 0);
			// Finishing tutorial step 11 opens the trial panel after granting 1000 coins. The text
			// number is static, so it is read through the class, not through this.
			if (FightingUI.nowTutorialTextNum == 11)
			{
				this.m_Probation.SetActive(true);
			}
			break;
		case "Probation_use":
			// Probation_use applies the trial at once, Probation_End applies it only after a
			// video, and Probation_Close ends it.
			this.Shiyong();
			break;
		case "Probation_Close":
			this.ShiyongEnd();
			break;
		case "Probation_End":
			Debug.LogFormat("<color=#00FFFFFF>{0}</color>", new object[]
			{
				"AD Video Try Out"
			});
			CytarenSdk.PlayVideo(new Action(this.Shiyong));
			break;
		case "LeftArrow":
		case "RightArrow":
			this.ShowUI();
			break;
		case "TweenSprite":
		case "Sprite2":
			// These two names only write a log line.
			Debug.Log("Click");
			break;
		case "Sprite_Info<":
			// The left arrow widens the reward panel to 600 and shows the stored info strings. The
			// right arrow shrinks it to 311 and shows this fish's experience and coin values.
			this.m_pUISprite_Info1.SetActive(false);
			this.m_pUIRewardBG.SetDimensions(600, 114);
			this.m_pUILabelExpValue.text = this.m_pInfoExpString;
			this.m_pUILabelCoinValue.text = this.m_pInfoCoinString;
			this.m_pUISprite_Info2.SetActive(true);
			break;
		case "Sprite_Info>":
			this.m_pUISprite_Info2.SetActive(false);
			this.m_pUIRewardBG.SetDimensions(311, 114);
			this.m_pUILabelExpValue.text = this.m_nFishExp.ToString();
			this.m_pUILabelCoinValue.text = this.m_nFishMoney.ToString();
			this.m_pUISprite_Info1.SetActive(true);
			break;
		case "Smelting_Btn":
			Singleton<FHAdblix>.Instance.ActivityUserRetentionScene("Smelting_Scene");
			GlobalData.OnNextScene("Smelting", false, "Fishing");
			break;
		case "Smelting_Tutorial":
			// Smelting flag 3 is saved and the tutorial closed before the Smelting scene opens.
			// Smelting_Btn above opens it without changing the flag.
			SingleTon.MyChar.m_flagSmelting = 3;
			SingleTon.MyChar.SaveFlagSmelting();
			this.OnTutorial(false, 0);
			Singleton<FHAdblix>.Instance.ActivityUserRetentionScene("Smelting_Scene");
			GlobalData.OnNextScene("Smelting", false, "Fishing");
			break;
		case "Button_Shop":
			GlobalData.OnFXSoundPlay(4, base.gameObject, 1f);
			GlobalData.OnNextScene("Shop", false, "Fishing");
			break;
		}
		// SoundOffBtn has no case above. It is excluded here so toggling the sound off plays no
		// click.
		if (!(pGameObject.name == "SoundOffBtn"))
		{
			GlobalData.OnFXSoundPlay(4, base.gameObject, 1f);
		}
		// The base handler runs for every name that reaches this point, including names already
		// handled above.
		base.OnUIEventResult(pGameObject);
	}
}
