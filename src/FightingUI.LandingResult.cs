/*
 * Builds the catch-result panel after a fish is landed, then drives its staged reveal.
 * LandingResult rolls the fish's size and works out ranking points, experience and coins with
 * their bonuses. It writes these into the character record in m_pMyChar, sets which marks and
 * buttons show, and then calls OnCallBackLandingResult with code 1. That callback runs as a small
 * state machine: each code plays one tween and schedules the next code through
 * GlobalData.CreateTimeScheduleLanding, until the reward and button step hands control to
 * OnCallBackResult. Secret mode takes a shorter path with no experience or mark bonuses and its
 * own reveal chain, and TrebleReward triples its stored coin value. PlusRarityScore and
 * MinusRarityScore adjust a per-map rarity score kept on the character.
 */
using System.Security.Cryptography;
using UnityEngine;

public partial class FightingUI : UIBase
{

    /// <summary>
    /// Must run after m_pFish, m_wFishID and m_wMapID are set for the catch. Both branches index
    /// per-fish arrays with m_wFishID - 1 and per-map arrays with m_wMapID - 1, so both IDs are
    /// 1-based. The two branches repeat the size roll and the ranking maths, so a change to one
    /// usually has to be made in the other as well.
    /// </summary>
    void LandingResult()
    {
        // In secret mode only the name, length and ranking points are shown. The coin value is
        // stored without a label, and the treble button is offered in place of the mark bonuses.
        if (m_pMyChar.SecretMode)
        {
            m_pUILabelFishName.text = m_pFish.GetFishTemplate().m_szName[m_pMyChar.m_wLanguage];

            // The raw template coin is kept here with no challenge multiplier and no bonus;
            // TrebleReward later works on this stored value.
            int nFishMoney = m_pFish.GetFishTemplate().m_nCoin;
            m_nFishMoney = nFishMoney;

            trebleReward_Button.gameObject.SetActive(true);


            // The int overload of Random.Range excludes its upper bound, so this draws a whole
            // number from 1 to 10000, each equally likely. The chain below turns it into a size
            // multiplier: 1 gives 1.5 (1 in 10000), 2–100 give 1.4 (99), 101–1000 give 1.3 (900),
            // 1001–3500 give 1.2 (2500), 3501–6500 give 1.1 (3000) and 6501–10000 give 1.0 (3500).
            // Every drawn value falls in exactly one band.
            float fTotalRate = UnityEngine.Random.Range(1, 10000 + 1);
            if (fTotalRate == 1)
            {
                fTotalRate = 1.5f;
            }
            else if (fTotalRate > 1 && fTotalRate <= 100)
            {
                fTotalRate = 1.4f;
            }
            else if (fTotalRate > 100 && fTotalRate <= 1000)
            {
                fTotalRate = 1.3f;
            }
            else if (fTotalRate > 1000 && fTotalRate <= 3500)
            {
                fTotalRate = 1.2f;
            }
            else if (fTotalRate > 3500 && fTotalRate <= 6500)
            {
                fTotalRate = 1.1f;
            }
            else if (fTotalRate > 6500 && fTotalRate <= 10000)
            {
                fTotalRate = 1f;
            }
            // Length grows by one percent of the base for every two points of the summed bonuses
            // (item slot 2, m_wUStkDmg, this map's workmanship and m_wBigFishRate), then by the
            // rolled multiplier. Example: base 5000 with a bonus sum of 40 gives a factor of 1.2,
            // and a roll of 1.1 yields 5000 * 1.2 * 1.1 = 6600.
            float fFishLength = m_pFish.GetFishTemplate().m_fLength * (1f + ((m_pMyChar.m_wItemData[2] + m_pMyChar.m_wUStkDmg + m_pMyChar.m_wMapWorkmanship[m_wMapID - 1] + m_wBigFishRate) / 200f)) * fTotalRate;
            // Keeps the result from ever going below the template length.
            if (fFishLength < m_pFish.GetFishTemplate().m_fLength)
                fFishLength = m_pFish.GetFishTemplate().m_fLength;


            // Both labels divide by 100 first; the imperial label then multiplies by 0.032808, the
            // number of feet in a centimetre. For 6600 this shows 66.00cm, or 66 * 0.032808 =
            // 2.165, printed as 2.17ft.
            if (m_pMyChar.m_flagUSAUnit)
            {
                m_pUILabelLength.text = ((fFishLength / 100f) * 0.032808f).ToString("0.00") + "ft";
            }
            else
            {
                m_pUILabelLength.text = (fFishLength / 100f).ToString("0.00") + "cm";
            }

            // The scaled length, not the raw one, is kept in m_fFishLength and written straight
            // into this fish's best-length slot, replacing whatever value was there.
            m_fFishLength = fFishLength / 100f;
            m_pMyChar.m_fFishBestLength[m_wFishID - 1] = m_fFishLength;

            // Ranking points scale with how far the length beat the template, times rarity, times
            // 20, times the map number, then truncate. Example: a ratio of 1.32, rarity 3 and map
            // 2 give 1.32 * 3 * 20 * 2 = 158.4, stored as 158.
            int nRankingPoint = (int)((fFishLength / m_pFish.GetFishTemplate().m_fLength) * m_pFish.GetFishTemplate().m_bRarity * 20 * m_wMapID);
            m_pUILabelRankingPoint.text = nRankingPoint.ToString();


            // The same value is stored in the per-fish ranking slot as a ushort and in
            // m_dwRankingPoint as a uint.
            m_pMyChar.m_wFishRankingPoint[m_wFishID - 1] = (ushort)nRankingPoint;
            m_dwRankingPoint = (uint)nRankingPoint;


            // All stars are cleared before the first m_bRarity of them are lit, so no star from an
            // earlier, rarer catch stays on.
            for (int i = 0; i < m_pStar.Length; i++)
            {
                m_pStar[i].SetActive(false);
            }
            for (int i = 0; i < m_pFish.GetFishTemplate().m_bRarity; i++)
            {
                m_pStar[i].SetActive(true);
            }
            // Odd counts place one star at the center and spread the rest outward in 53-unit
            // steps, alternating right and left. Even counts start at ±26.5, so the two middle
            // stars straddle the center with the same 53 spacing. Stars beyond the rarity count
            // may be moved too, but they stay hidden.
            if (m_pFish.GetFishTemplate().m_bRarity == 1 ||
                m_pFish.GetFishTemplate().m_bRarity == 3 ||
                m_pFish.GetFishTemplate().m_bRarity == 5)
            {
                m_pStar[0].transform.localPosition = Vector3.zero;
                m_pStar[1].transform.localPosition = new Vector3(53f, 0f, 0f);
                m_pStar[2].transform.localPosition = new Vector3(-53f, 0f, 0f);
                m_pStar[3].transform.localPosition = new Vector3(106f, 0f, 0f);
                m_pStar[4].transform.localPosition = new Vector3(-106f, 0f, 0f);
            }
            else if (m_pFish.GetFishTemplate().m_bRarity == 2 ||
                       m_pFish.GetFishTemplate().m_bRarity == 4)
            {
                m_pStar[0].transform.localPosition = new Vector3(26.5f, 0f, 0f);
                m_pStar[1].transform.localPosition = new Vector3(-26.5f, 0f, 0f);
                m_pStar[2].transform.localPosition = new Vector3(79.5f, 0f, 0f);
                m_pStar[3].transform.localPosition = new Vector3(-79.5f, 0f, 0f);
            }

            // Every widget tied to the normal result is hidden: the full-aquarium button, the
            // event mark, the challenge, the three normal marks and the four scaled buttons. Only
            // mark 3 stays on; case 1 of OnCallBackLandingResult checks SecretMode to center it
            // and start the secret chain.
            m_pAquaButton_AddFull.SetActive(false);

            m_pEventMark.SetActive(false);

            m_pChallenge.SetActive(false);
            m_pMark[0].SetActive(false);
            m_pMark[1].SetActive(false);
            m_pMark[2].SetActive(false);
            m_pMark[3].SetActive(true);

            m_pTweenScaleButton[0].gameObject.SetActive(false);
            m_pTweenScaleButton[1].gameObject.SetActive(false);
            m_pTweenScaleButton[2].gameObject.SetActive(false);
            m_pTweenScaleButton[3].gameObject.SetActive(false);

            m_pReward.gameObject.SetActive(false);

            // Code 1 plays the box and name tweens and, because SecretMode is set, continues with
            // the 300 chain.
            OnCallBackLandingResult(1, null);
        }
        else if (m_pMyChar.SecretMode == false)
        {
            // Widgets that later steps may turn on are reset first, so nothing from the previous
            // result stays visible.
            m_pDropItem.SetActive(false);
            m_pContinuity_reward.SetActive(false);
            m_pContinuity_reward.GetComponent<TweenPosition>().enabled = false;
            m_pMark[3].SetActive(false);
            m_pRandomAds.SetActive(false);
            m_pRandomAds.GetComponent<TweenScale>().enabled = false;

            // The add-full button shows only when SelectEmptySlot returns -1; any other value
            // hides it.
            if (GlobalData.g_AquaSlotTemplateMgr.SelectEmptySlot() == -1)
            {
                m_pAquaButton_AddFull.SetActive(true);
            }
            else
            {
                m_pAquaButton_AddFull.SetActive(false);
            }

            m_pEventMark.SetActive(false);

            m_pUILabelFishName.text = m_pFish.GetFishTemplate().m_szName[m_pMyChar.m_wLanguage];

            // Same size roll, length formula and ranking maths as the secret branch above.
            float fTotalRate = UnityEngine.Random.Range(1, 10000 + 1);
            if (fTotalRate == 1)
            {
                fTotalRate = 1.5f;
            }
            else if (fTotalRate > 1 && fTotalRate <= 100)
            {
                fTotalRate = 1.4f;
            }
            else if (fTotalRate > 100 && fTotalRate <= 1000)
            {
                fTotalRate = 1.3f;
            }
            else if (fTotalRate > 1000 && fTotalRate <= 3500)
            {
                fTotalRate = 1.2f;
            }
            else if (fTotalRate > 3500 && fTotalRate <= 6500)
            {
                fTotalRate = 1.1f;
            }
            else if (fTotalRate > 6500 && fTotalRate <= 10000)
            {
                fTotalRate = 1f;
            }
            float fFishLength = m_pFish.GetFishTemplate().m_fLength * (1f + ((m_pMyChar.m_wItemData[2] + m_pMyChar.m_wUStkDmg + m_pMyChar.m_wMapWorkmanship[m_wMapID - 1] + m_wBigFishRate) / 200f)) * fTotalRate;
            if (fFishLength < m_pFish.GetFishTemplate().m_fLength)
                fFishLength = m_pFish.GetFishTemplate().m_fLength;


            if (m_pMyChar.m_flagUSAUnit)
            {
                m_pUILabelLength.text = ((fFishLength / 100f) * 0.032808f).ToString("0.00") + "ft";
            }
            else
            {
                m_pUILabelLength.text = (fFishLength / 100f).ToString("0.00") + "cm";
            }

            m_fFishLength = fFishLength / 100f;
            m_pMyChar.m_fFishBestLength[m_wFishID - 1] = m_fFishLength;

            int nRankingPoint = (int)((fFishLength / m_pFish.GetFishTemplate().m_fLength) * m_pFish.GetFishTemplate().m_bRarity * 20 * m_wMapID);
            m_pUILabelRankingPoint.text = nRankingPoint.ToString();


            m_pMyChar.m_wFishRankingPoint[m_wFishID - 1] = (ushort)nRankingPoint;
            m_dwRankingPoint = (uint)nRankingPoint;

            // Experience starts at the template value. Each bonus below is a share of that base,
            // not of the running total, and each is truncated on its own. Example: base 150 with
            // m_wBigFishRate 10, the capsule and an XP bonus of 15 adds 30, 30 and 22 (22.5
            // truncated), for a total of 232.
            m_nFishExp = m_pFish.GetFishTemplate().m_nExp;
            m_pUILabelExpValue.text = m_pFish.GetFishTemplate().m_nExp.ToString();

			// Only m_wBigFishRate values of 5 and 10 add experience, 10 and 20 percent; other
			// values still count in the length sum above but give no XP.
			if (m_wBigFishRate == 5){
				m_pUILabelExpValue.text += " + ( " +((int)(m_pFish.GetFishTemplate().m_nExp*0.1f)).ToString()  + " )";
				m_nFishExp += (int)(m_pFish.GetFishTemplate().m_nExp*0.1f);
			}
			else if (m_wBigFishRate == 10){
				m_pUILabelExpValue.text += " + ( " +((int)(m_pFish.GetFishTemplate().m_nExp*0.2f)).ToString()  + " )";
				m_nFishExp += (int)(m_pFish.GetFishTemplate().m_nExp*0.2f);
			}

            if (m_pMyChar.isApplyCapsuleItemXP)
            {
                m_pUILabelExpValue.text += " + ( " + ((int)(m_pFish.GetFishTemplate().m_nExp * 0.2f)).ToString() + " )";
                m_nFishExp += (int)(m_pFish.GetFishTemplate().m_nExp * 0.2f);
            }

            // m_wXpBonus is a whole percent, hence the 0.01 factor.
            if(m_pMyChar.m_wXpBonus > 0)
            {
                m_pUILabelExpValue.text += " + ( " + ((int)(m_pFish.GetFishTemplate().m_nExp * (m_pMyChar.m_wXpBonus * 0.01))).ToString() + " )";
                m_nFishExp += (int)(m_pFish.GetFishTemplate().m_nExp * (m_pMyChar.m_wXpBonus * 0.01));
            }

			// At this point the label holds a breakdown such as "150 + ( 30 ) + ( 30 )".
			// SetExpString receives that text, and only then is the label overwritten with the
			// plain total, so these two lines must stay in this order.
			SetExpString(m_pUILabelExpValue.text);
			m_pUILabelExpValue.text = m_nFishExp.ToString();

            int nFishMoney = m_pFish.GetFishTemplate().m_nCoin;
            // During a challenge the base coin doubles once for each challenge already counted:
            // m_wChallengeCount 3 gives 2^3 = 8 times the template coin. This multiplied value is
            // the base for every coin bonus below.
            if (m_pMyChar.m_flagChallenge)
            {
                nFishMoney = m_pFish.GetFishTemplate().m_nCoin * (int)Mathf.Pow(2, m_pMyChar.m_wChallengeCount);
            }
            m_pUILabelCoinValue.text = nFishMoney.ToString();
            m_nFishMoney = nFishMoney;

            for (int i = 0; i < m_pStar.Length; i++)
            {
                m_pStar[i].SetActive(false);
            }
            for (int i = 0; i < m_pFish.GetFishTemplate().m_bRarity; i++)
            {
                m_pStar[i].SetActive(true);
            }
            if (m_pFish.GetFishTemplate().m_bRarity == 1 ||
                m_pFish.GetFishTemplate().m_bRarity == 3 ||
                m_pFish.GetFishTemplate().m_bRarity == 5)
            {
                m_pStar[0].transform.localPosition = Vector3.zero;
                m_pStar[1].transform.localPosition = new Vector3(53f, 0f, 0f);
                m_pStar[2].transform.localPosition = new Vector3(-53f, 0f, 0f);
                m_pStar[3].transform.localPosition = new Vector3(106f, 0f, 0f);
                m_pStar[4].transform.localPosition = new Vector3(-106f, 0f, 0f);
            }
            else if (m_pFish.GetFishTemplate().m_bRarity == 2 ||
                m_pFish.GetFishTemplate().m_bRarity == 4)
            {
                m_pStar[0].transform.localPosition = new Vector3(26.5f, 0f, 0f);
                m_pStar[1].transform.localPosition = new Vector3(-26.5f, 0f, 0f);
                m_pStar[2].transform.localPosition = new Vector3(79.5f, 0f, 0f);
                m_pStar[3].transform.localPosition = new Vector3(-79.5f, 0f, 0f);
            }

            // A rarity-4 catch opens a challenge while m_wChallengeCount is at most 5. Setting
            // m_flagChallenge here is what makes the next landing apply the doubling above.
            if (m_pFish.GetFishTemplate().m_bRarity == 4)
            {
                if (m_pMyChar.m_wChallengeCount <= 5)
                {
                    m_pChallenge.SetActive(true);
                    m_pMyChar.m_flagChallenge = true;
                }
            }
            else
            {
                m_pChallenge.SetActive(false);
            }

            // Button 0 is shown unless the challenge count is exactly 5.
            m_pTweenScaleButton[0].gameObject.SetActive(true);
            if (m_pMyChar.m_wChallengeCount == 5)
            {
                m_pTweenScaleButton[0].gameObject.SetActive(false);
            }

            // Mark 0 lights only for a first catch: no fish-book entry and no saved count for this
            // fish.
            if (m_pMyChar.m_wFishBookCount[m_wFishID - 1] == 0 && m_pMyChar.LoadFishCount(m_wFishID) == 0)
            {
                m_pMark[0].SetActive(true);
            }
            else
            {
                m_pMark[0].SetActive(false);
            }

            // Mark 1 lights when the saved best length is below this catch's length.
            if (m_pMyChar.LoadFishBestLength(m_wFishID) < m_fFishLength)
            {
                m_pMark[1].SetActive(true);
            }
            else
            {
                m_pMark[1].SetActive(false);
            }

            // A first catch forces mark 1 on as well, so mark 0 is never active here without mark
            // 1.
            if (m_pMyChar.m_wFishBookCount[m_wFishID - 1] == 0 && m_pMyChar.LoadFishCount(m_wFishID) == 0)
            {
                m_pMark[1].SetActive(true);
            }

            // The special-fish flag shares mark 2 with rarity-5 boss fish. The flag chooses the
            // sprite and tint, and it wins when both apply. The tints are 0-255 values, so they are
            // given as Color32, as CastingPhase does.
            if (m_pFish.GetFishTemplate().m_bRarity == 5 || m_pMyChar.m_isSpecialFish)
            {
                if ( m_pMyChar.m_isSpecialFish )
                {
                    m_pMark[2].GetComponent<UISprite>().spriteName = "IC_mk_special";
                    m_pMark[2].GetComponent<TweenColor>().to = new Color32(252, 193, 255, 255);
                }
                else
                {
                    m_pMark[2].GetComponent<UISprite>().spriteName = "IC_mk_boss";
                    m_pMark[2].GetComponent<TweenColor>().to = new Color32(255, 199, 100, 255);
                }
                m_pMark[2].SetActive(true);
            }
            else
            {
                m_pMark[2].SetActive(false);
            }
            // The coin bonus depends on the active marks, checked from the largest set down so
            // only one branch applies. All three give +100%; marks 0 and 1 give +50%, 0 and 2
            // +80%, 1 and 2 +70%; mark 0 alone gives +30%, 1 alone +20% and 2 alone +50%. Each
            // branch rewrites the label from the base, so the breakdown starts clean. Example:
            // base 200 with marks 1 and 2 gives 200 + 140 = 340.
            if (m_pMark[0].activeSelf == true && m_pMark[1].activeSelf == true && m_pMark[2].activeSelf == true)
            {
                m_pUILabelCoinValue.text = nFishMoney.ToString();
                m_pUILabelCoinValue.text += " + ( " + ((int)(nFishMoney * 1f)).ToString() + " )";
                m_nFishMoney = nFishMoney + (int)(nFishMoney * 1f);
            }
            else if (m_pMark[0].activeSelf == true && m_pMark[1].activeSelf == true)
            {
                m_pUILabelCoinValue.text = nFishMoney.ToString();
                m_pUILabelCoinValue.text += " + ( " + ((int)(nFishMoney * 0.5f)).ToString() + " )";
                m_nFishMoney = nFishMoney + (int)(nFishMoney * 0.5f);
            }
            else if (m_pMark[0].activeSelf == true && m_pMark[2].activeSelf == true)
            {
                m_pUILabelCoinValue.text = nFishMoney.ToString();
                m_pUILabelCoinValue.text += " + ( " + ((int)(nFishMoney * 0.8f)).ToString() + " )";
                m_nFishMoney = nFishMoney + (int)(nFishMoney * 0.8f);
            }
            else if (m_pMark[1].activeSelf == true && m_pMark[2].activeSelf == true)
            {
                m_pUILabelCoinValue.text = nFishMoney.ToString();
                m_pUILabelCoinValue.text += " + ( " + ((int)(nFishMoney * 0.7f)).ToString() + " )";
                m_nFishMoney = nFishMoney + (int)(nFishMoney * 0.7f);
            }
            else if (m_pMark[0].activeSelf == true)
            {
                m_pUILabelCoinValue.text = nFishMoney.ToString();
                m_pUILabelCoinValue.text += " + ( " + ((int)(nFishMoney * 0.3f)).ToString() + " )";
                m_nFishMoney = nFishMoney + (int)(nFishMoney * 0.3f);
            }
            else if (m_pMark[1].activeSelf == true)
            {
                m_pUILabelCoinValue.text = nFishMoney.ToString();
                m_pUILabelCoinValue.text += " + ( " + ((int)(nFishMoney * 0.2f)).ToString() + " )";
                m_nFishMoney = nFishMoney + (int)(nFishMoney * 0.2f);
            }
            else if (m_pMark[2].activeSelf == true)
            {
                m_pUILabelCoinValue.text = nFishMoney.ToString();
                m_pUILabelCoinValue.text += " + ( " + ((int)(nFishMoney * 0.5f)).ToString() + " )";
                m_nFishMoney = nFishMoney + (int)(nFishMoney * 0.5f);
            }

            // Like the mark bonus, the capsule and coin-bonus additions are shares of nFishMoney,
            // the challenge-scaled base, not of the running total. Continuing the example: the
            // capsule adds 40 (380), and m_wCoinBonus 10 adds 20, for a total of 400.
            if (m_pMyChar.isApplyCapsuleItemCoin)
            {
                m_pUILabelCoinValue.text += " + ( " + ((int)(nFishMoney * 0.2f)).ToString() + " )";
                m_nFishMoney += (int)(nFishMoney * 0.2f);
            }
            
            if(m_pMyChar.m_wCoinBonus > 0)
            {
                m_pUILabelCoinValue.text += " + ( " + ((int)(nFishMoney * (float)(m_pMyChar.m_wCoinBonus * 0.01))).ToString() + " )";
                m_nFishMoney += (int)(nFishMoney * (float)(m_pMyChar.m_wCoinBonus * 0.01));
            }
			
			// Same hand-off as for experience: the breakdown text goes to SetCoinString before the
			// label is replaced with m_nFishMoney.
			SetCoinString(m_pUILabelCoinValue.text);
            m_pUILabelCoinValue.text = m_nFishMoney.ToString();

            var now = UnbiasedTime.Instance.Now();
            // The catch date is saved per fish as year/month/day, with month and day padded to two
            // digits.
            m_pMyChar.m_szFishDate[m_wFishID - 1] = now.Year + "/" + now.Month.ToString("00") + "/" + now.Day.ToString("00");

              // Hands over to the reveal sequence at code 1, after every value and mark above is
              // settled, because that step reads the marks' active state.
              OnCallBackLandingResult(1, null);
        }
    }

    /// <summary>
    /// Multiplies the already stored m_nFishMoney by three, so 120 becomes 360. It then hides its
    /// own button; in this code only the secret branch of LandingResult shows that button.
    /// </summary>
    public void TrebleReward()
    {
        m_nFishMoney *= 3;
        m_pUILabelCoinValue.text = m_nFishMoney.ToString();
         trebleReward_Button.gameObject.SetActive(false);
    }

    /// <summary>
    /// Each code plays one tween and schedules the next code through
    /// GlobalData.CreateTimeScheduleLanding with this same method as the callback, so the reveal
    /// runs as a timed chain rather than in one call. A code with no case does nothing except
    /// possibly play the sound at the end.
    /// </summary>
    void OnCallBackLandingResult(int nValue, UnityEngine.Object pObject)
    {
        Debug.Log("!@# OnCallBackLandingResult : " + nValue);
        switch (nValue)
        {
            // new fish
            case 10:
                {
                    // Code 10 starts the chain for all three marks: new fish, then 11 for new
                    // record, then 12 for boss, each 0.2 s apart, then 100 after 0.5 s. The 20, 30
                    // and 40 chains below reuse these tweens for two-mark sets, and 50, 60 and 70
                    // do the same for a single mark.
                    m_pTweenScaleMarkNew.enabled = true;
                    m_pTweenScaleMarkNew.ResetToBeginning();
                    m_pTweenScaleMarkNew.PlayForward();
                    GlobalData.CreateTimeScheduleLanding(11, null, new OnCallBack(OnCallBackLandingResult), 0.2f);
                }
                break;

            // new record
            case 11:
                {
                    m_pTweenScaleMarkNewRecord.enabled = true;
                    m_pTweenScaleMarkNewRecord.ResetToBeginning();
                    m_pTweenScaleMarkNewRecord.PlayForward();
                    GlobalData.CreateTimeScheduleLanding(12, null, new OnCallBack(OnCallBackLandingResult), 0.2f);
                }
                break;

            // boss
            case 12:
                {
                    m_pTweenScaleMarkBoss.enabled = true;
                    m_pTweenScaleMarkBoss.ResetToBeginning();
                    m_pTweenScaleMarkBoss.PlayForward();
                    GlobalData.CreateTimeScheduleLanding(100, null, new OnCallBack(OnCallBackLandingResult), 0.5f);
                }
                break;

            // reward - box
            case 100:
                {
                    // Code 100 slides in the reward box and leads to 101, the step every normal
                    // result reaches, with or without marks.
                    m_pTweenPositionReward.enabled = true;
                    m_pTweenPositionReward.ResetToBeginning();
                    m_pTweenPositionReward.PlayForward();
                    GlobalData.CreateTimeScheduleLanding(101, null, new OnCallBack(OnCallBackLandingResult), 0.5f);
                }
                break;

            // repeat, confirm buttons
            case 101:
                {
                    // Every scaled button except index 2 pops in.
                    for (int i = 0; i < m_pTweenScaleButton.Length; i++)
                    {
                        if (i != 2)
                        {
                            m_pTweenScaleButton[i].enabled = true;
                            m_pTweenScaleButton[i].ResetToBeginning();
                            m_pTweenScaleButton[i].PlayForward();
                        }
                    }
                    // The continuity counter cycles from 1 to 6: a value of 6 is cleared before
                    // the increment, so the catch after the sixth in a row counts as 1 again.
                    if(m_pMyChar.m_wContinuityFishing == 6)
                    {
                         m_pMyChar.m_wContinuityFishing = 0;
                    }
                    m_pMyChar.m_wContinuityFishing += 1;
					
					Singleton<FHAdblix>.Instance.ActivityUserRetentionAdView("Fishing_success");

                    GetUIGameObject("number_label").GetComponent<UILabel>().text = m_pMyChar.m_wContinuityFishing.ToString();

                    // From the second catch in a row the reward bar is shown. All six slots are
                    // cleared first, and then the first m_wContinuityFishing of them are lit.
                    if (m_pMyChar.m_wContinuityFishing >= 2)
                    {
                        m_pContinuity_reward.SetActive(true);
                        m_pContinuity_reward.GetComponent<TweenPosition>().enabled = true;

                        for (int i = 0; i < 6; i++)
                        {
                            m_pRewardBar[i].transform.GetChild(1).gameObject.SetActive(false);
                        }
                        
                        for (int i = 0; i < m_pMyChar.m_wContinuityFishing; i++)
                        {
                            m_pRewardBar[i].transform.GetChild(1).gameObject.SetActive(true);
                        }
                    
                        // Counts 4, 5 and 6 each pass their own reward code to OnCallBackResult;
                        // counts 2 and 3 only update the bar.
                        if (m_pMyChar.m_wContinuityFishing == 4)
                        {
                            OnCallBackResult(2002, null);
                        }
                        else if (m_pMyChar.m_wContinuityFishing == 5)
                        {
                            OnCallBackResult(2001, null);
                        }
                        else if (m_pMyChar.m_wContinuityFishing == 6)
                        {
                            OnCallBackResult(2003, null);
                        }
                    }
                    else
                    {
                        m_pContinuity_reward.SetActive(false);
                        m_pContinuity_reward.GetComponent<TweenPosition>().enabled = false;
                    }

                    m_pRandomAds.SetActive(false);
                    m_pRandomAds.GetComponent<TweenScale>().enabled = false;

                    int icon = UnityEngine.Random.Range(1, 10);

                    if (icon == 1 || icon == 8)
                    {
                        m_pRandomAds.SetActive(false);
                        m_pRandomAds.GetComponent<TweenScale>().enabled = false;
                    }
                    else
                    {
                        m_pRandomAds.SetActive(false);
                        m_pRandomAds.GetComponent<TweenScale>().enabled = false;
                    }

                    // g_SuccessFish rises once for each pass through step 101.
                    GlobalData.g_SuccessFish++;
                    Debug.Log("!@# NowContinue : " + m_pMyChar.m_wContinuityFishing);

                    // When a challenge is on offer the flow goes to step 102 to animate it and
                    // does not call 504 here; otherwise OnCallBackResult(504) runs directly.
                    if (m_pChallenge.activeSelf)
                    {
                        GlobalData.CreateTimeScheduleLanding(102, null, new OnCallBack(OnCallBackLandingResult), 0.5f);
                    }
                    else
                    {
                        OnCallBackResult(504, null);
                    }
                }
                break;

            // challenge button
            case 102:
                {
                    // Code 102 pops in the challenge button. For a first catch it also schedules
                    // 505 on OnCallBackResult 0.2 s later, through the general scheduler rather
                    // than the landing one.
                    m_pTweenScaleChallenge.enabled = true;
                    m_pTweenScaleChallenge.ResetToBeginning();
                    m_pTweenScaleChallenge.PlayForward();
                	if (m_pMyChar.m_wFishBookCount[m_wFishID - 1] == 0 && m_pMyChar.LoadFishCount(m_wFishID) == 0)
                	{
                        GlobalData.CreateTimeSchedule(505, null, new OnCallBack(OnCallBackResult), 0.2f, "TimeScheduleDelegate");
                	}
                }
                break;

            case 200:
                {
                    // Code 200 opens the special-buff popup only for a special fish when no popup
                    // is already open, then continues with 504 either way.
                    if (m_pMyChar.m_isSpecialFish && m_pPopup == null)
                    {
                        OnPopupSpecialBuff();
                    }

                    OnCallBackResult(504, null);
                }
                break;

            // new fish
            case 20:
                {
                    m_pTweenScaleMarkNew.enabled = true;
                    m_pTweenScaleMarkNew.ResetToBeginning();
                    m_pTweenScaleMarkNew.PlayForward();
                    GlobalData.CreateTimeScheduleLanding(21, null, new OnCallBack(OnCallBackLandingResult), 0.2f);
                }
                break;
            // new record
            case 21:
                {
                    m_pTweenScaleMarkNewRecord.enabled = true;
                    m_pTweenScaleMarkNewRecord.ResetToBeginning();
                    m_pTweenScaleMarkNewRecord.PlayForward();
                    GlobalData.CreateTimeScheduleLanding(100, null, new OnCallBack(OnCallBackLandingResult), 0.5f);
                }
                break;

            // new fish
            case 30:
                {
                    m_pTweenScaleMarkNew.enabled = true;
                    m_pTweenScaleMarkNew.ResetToBeginning();
                    m_pTweenScaleMarkNew.PlayForward();
                    GlobalData.CreateTimeScheduleLanding(31, null, new OnCallBack(OnCallBackLandingResult), 0.2f);
                }
                break;
            // boss
            case 31:
                {
                    m_pTweenScaleMarkBoss.enabled = true;
                    m_pTweenScaleMarkBoss.ResetToBeginning();
                    m_pTweenScaleMarkBoss.PlayForward();
                    GlobalData.CreateTimeScheduleLanding(100, null, new OnCallBack(OnCallBackLandingResult), 0.5f);
                }
                break;

            // new record
            case 40:
                {
                    m_pTweenScaleMarkNewRecord.enabled = true;
                    m_pTweenScaleMarkNewRecord.ResetToBeginning();
                    m_pTweenScaleMarkNewRecord.PlayForward();
                    GlobalData.CreateTimeScheduleLanding(41, null, new OnCallBack(OnCallBackLandingResult), 0.2f);
                }
                break;
            // boss
            case 41:
                {
                    m_pTweenScaleMarkBoss.enabled = true;
                    m_pTweenScaleMarkBoss.ResetToBeginning();
                    m_pTweenScaleMarkBoss.PlayForward();
                    GlobalData.CreateTimeScheduleLanding(100, null, new OnCallBack(OnCallBackLandingResult), 0.5f);
                }
                break;

            // new fish
            case 50:
                {
                    m_pTweenScaleMarkNew.enabled = true;
                    m_pTweenScaleMarkNew.ResetToBeginning();
                    m_pTweenScaleMarkNew.PlayForward();
                    GlobalData.CreateTimeScheduleLanding(100, null, new OnCallBack(OnCallBackLandingResult), 0.5f);
                }
                break;
            // new record
            case 60:
                {
                    m_pTweenScaleMarkNewRecord.enabled = true;
                    m_pTweenScaleMarkNewRecord.ResetToBeginning();
                    m_pTweenScaleMarkNewRecord.PlayForward();
                    GlobalData.CreateTimeScheduleLanding(100, null, new OnCallBack(OnCallBackLandingResult), 0.5f);
                }
                break;
            // boss
            case 70:
                {
                    m_pTweenScaleMarkBoss.enabled = true;
                    m_pTweenScaleMarkBoss.ResetToBeginning();
                    m_pTweenScaleMarkBoss.PlayForward();
                    GlobalData.CreateTimeScheduleLanding(100, null, new OnCallBack(OnCallBackLandingResult), 0.5f);
                }
                break;

            // landing
            case 1:
                {
                    // Code 1 is the entry point from LandingResult. It slides the box and name in,
                    // then picks which chain to run 2 s later.
                    m_pTweenPositionBox.enabled = true;
                    m_pTweenPositionBox.ResetToBeginning();
                    m_pTweenPositionBox.PlayForward();
					
                    m_pTweenPositionName.enabled = true;
                    m_pTweenPositionName.ResetToBeginning();
                    m_pTweenPositionName.PlayForward();

					if (m_pMyChar.SecretMode == false)
					{
						// The branches are checked in the same order and on the same conditions as
						// the coin bonus in LandingResult, so the chain chosen matches the bonus
						// shown. Active marks are lined up leftward from 0 in 110-unit steps, in
						// index order. Example: marks 1 and 2 put mark 1 at 0 and mark 2 at -110,
						// and start chain 40. With no marks the chain goes straight to 100.
						if (m_pMark[0].activeSelf == true && m_pMark[1].activeSelf == true && m_pMark[2].activeSelf == true)
						{
							m_pMark[0].transform.localPosition = Vector3.zero;
							m_pMark[1].transform.localPosition = new Vector3(-110f, 0f, 0f);
							m_pMark[2].transform.localPosition = new Vector3(-220f, 0f, 0f);

							GlobalData.CreateTimeScheduleLanding(10, null, new OnCallBack(OnCallBackLandingResult), 2f);
						}
						else if (m_pMark[0].activeSelf == true && m_pMark[1].activeSelf == true)
						{
							m_pMark[0].transform.localPosition = Vector3.zero;
							m_pMark[1].transform.localPosition = new Vector3(-110f, 0f, 0f);

							GlobalData.CreateTimeScheduleLanding(20, null, new OnCallBack(OnCallBackLandingResult), 2f);
						}
						else if (m_pMark[0].activeSelf == true && m_pMark[2].activeSelf == true)
						{
							m_pMark[0].transform.localPosition = Vector3.zero;
							m_pMark[2].transform.localPosition = new Vector3(-110f, 0f, 0f);

							GlobalData.CreateTimeScheduleLanding(30, null, new OnCallBack(OnCallBackLandingResult), 2f);
						}
						else if (m_pMark[1].activeSelf == true && m_pMark[2].activeSelf == true)
						{
							m_pMark[1].transform.localPosition = Vector3.zero;
							m_pMark[2].transform.localPosition = new Vector3(-110f, 0f, 0f);

							GlobalData.CreateTimeScheduleLanding(40, null, new OnCallBack(OnCallBackLandingResult), 2f);
						}
						else if (m_pMark[0].activeSelf == true)
						{
							m_pMark[0].transform.localPosition = Vector3.zero;

							GlobalData.CreateTimeScheduleLanding(50, null, new OnCallBack(OnCallBackLandingResult), 2f);
						}
						else if (m_pMark[1].activeSelf == true)
						{
							m_pMark[1].transform.localPosition = Vector3.zero;

							GlobalData.CreateTimeScheduleLanding(60, null, new OnCallBack(OnCallBackLandingResult), 2f);
						}
						else if (m_pMark[2].activeSelf == true)
						{
							m_pMark[2].transform.localPosition = Vector3.zero;

							GlobalData.CreateTimeScheduleLanding(70, null, new OnCallBack(OnCallBackLandingResult), 2f);
						}
						else
						{
							GlobalData.CreateTimeScheduleLanding(100, null, new OnCallBack(OnCallBackLandingResult), 2f);
						}
					}
					else
					{
						if (m_pMyChar.SecretMode) 
						{
							// Secret mode centers mark 3 and starts the 300 chain instead.
							m_pMark[3].transform.localPosition = Vector3.zero;
							GlobalData.CreateTimeScheduleLanding(300, null, new OnCallBack(OnCallBackLandingResult), 2f);
						}
					}

				}
				break;

            case 300:
                {
                    // In the secret chain, 300 plays the secret mark and 301 shows the drop item
                    // 0.5 s later. Step 302 then ends the chain with no action, so this path does
                    // not reach the reward and button steps.
                    m_pTweenScaleMarkSecret.enabled = true;
                    m_pTweenScaleMarkSecret.ResetToBeginning();
                    m_pTweenScaleMarkSecret.PlayForward();
                    GlobalData.CreateTimeScheduleLanding(301, null, new OnCallBack(OnCallBackLandingResult), 0.5f);
                }
                break;

            case 301:
                {
                    m_pDropItem.SetActive(true);
                    GlobalData.CreateTimeScheduleLanding(302, null, new OnCallBack(OnCallBackLandingResult), 0.5f);
                }
                break;

            case 302:
                break;
        }

        // Sound 30 plays for every mark step (codes 10 to 99) and for the challenge step 102. It
        // does not play for the landing, reward, button or secret steps.
        if ((nValue >= 10 && nValue < 100) || nValue == 102)
        {
            GlobalData.OnFXSoundPlay(30, gameObject, 1f);
        }
    }

    /// <summary>
    /// Raises this map's rarity score by the catch's rarity: 4 adds 20, 3 adds 7, and 1 and 2 add
    /// 4. A rarity-5 catch, or the score reaching 100, resets it to a floor of one third of the
    /// map's workmanship, truncated by the ushort cast. Example: workmanship 30 gives a floor of
    /// 10; a score of 85 plus a rarity-4 catch reaches 105 and falls back to 10. Other rarity
    /// values change nothing before the 100 check.
    /// </summary>
    public void PlusRarityScore(byte bRarity)
    {
        if (bRarity == 5)
        {
            m_pMyChar.m_wRarityScore[m_wMapID - 1] = (ushort)(0 + (m_pMyChar.m_wMapWorkmanship[m_wMapID - 1] / 3f));
        }
        else if (bRarity == 4)
        {
            m_pMyChar.m_wRarityScore[m_wMapID - 1] += 20;
        }
        else if (bRarity == 3)
        {
            m_pMyChar.m_wRarityScore[m_wMapID - 1] += 7;
        }
        else if (bRarity == 2)
        {
            m_pMyChar.m_wRarityScore[m_wMapID - 1] += 4;
        }
        else if (bRarity == 1)
        {
            m_pMyChar.m_wRarityScore[m_wMapID - 1] += 4;
        }
        
        if (m_pMyChar.m_wRarityScore[m_wMapID - 1] >= 100)
            m_pMyChar.m_wRarityScore[m_wMapID - 1] = (ushort)(0 + (m_pMyChar.m_wMapWorkmanship[m_wMapID - 1] / 3f));
    }

    /// <summary>
    /// Lowers this map's rarity score: rarity 4 takes 30 and rarity 3 takes 20. A score below that
    /// amount is reset to the workmanship floor instead, so the unsigned value cannot wrap. Rarity
    /// 5 always resets, while 1, 2 and other values leave the score as it is. Example: a score of
    /// 45 with rarity 4 becomes 15; a score of 25 becomes the floor.
    /// </summary>
    public void MinusRarityScore(byte bRarity)
    {
        if (bRarity == 5)
        {
            m_pMyChar.m_wRarityScore[m_wMapID - 1] = (ushort)(0 + (m_pMyChar.m_wMapWorkmanship[m_wMapID - 1] / 3f));
        }
        else if (bRarity == 4)
        {
            if (m_pMyChar.m_wRarityScore[m_wMapID - 1] < 30)
            {
                m_pMyChar.m_wRarityScore[m_wMapID - 1] = (ushort)((0 + m_pMyChar.m_wMapWorkmanship[m_wMapID - 1]) / 3f);
            }
            else
            {
                m_pMyChar.m_wRarityScore[m_wMapID - 1] -= 30;
            }
        }
        else if (bRarity == 3)
        {
            if (m_pMyChar.m_wRarityScore[m_wMapID - 1] < 20)
            {
                m_pMyChar.m_wRarityScore[m_wMapID - 1] = (ushort)(0 + (m_pMyChar.m_wMapWorkmanship[m_wMapID - 1] / 3f));
            }
            else
            {
                m_pMyChar.m_wRarityScore[m_wMapID - 1] -= 20;
            }
        }
		
    }
}
