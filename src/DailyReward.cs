/*
 * Offers up to three rewards per day window, each given for an ad video. The claim count and the
 * window start are kept in PlayerPrefs. Reading origTime starts or rolls over the window, and
 * Awake reads it once so the rollover happens at load. FixedUpdate disables and greys the button
 * and runs a countdown once the count reaches MAX_TIMES. Show fills the labels from the reward at
 * the current count, and OnGet pays that reward after a video and then advances the count.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DailyReward : MonoBehaviour
{
    private class Reward
    {
        public int moneyAmount;
        public int diamondAmount;
    }

    private const int MAX_TIMES = 3;

    /// <summary>
    /// Indexed by currentTimes, so entry 0 is the first claim of a window and each later claim pays
    /// double the one before.
    /// </summary>
    private List<Reward> rewards = new List<Reward>() {
        new Reward(){ moneyAmount = 1000, diamondAmount = 10 },
        new Reward(){ moneyAmount = 2000, diamondAmount = 20 },
        new Reward(){ moneyAmount = 4000, diamondAmount = 40 },
    };

    private static DailyReward _singleton;

    public UIButton dailyRewardBtn;
    public UILabel durationLabel;
    public GameObject main;
    public UILabel timesLabel;
    public UILabel moneyAmount;
    public UILabel diamondAmount;

    /// <summary>
    /// Looked up with FindObjectOfType on first access and cached after that.
    /// </summary>
    public static DailyReward singleton
    {
        get
        {
            if (_singleton == null)
            {
                _singleton = FindObjectOfType<DailyReward>();
            }
            return _singleton;
        }
    }

    /// <summary>
    /// This getter has side effects. The first read stores now as the start. Any later read at
    /// least one whole day after the start resets currentTimes and restarts the window from now.
    /// For example, a start at 09:00 Monday read at 10:00 Tuesday gives Days 1 and resets, while a
    /// read at 08:59 Tuesday gives 0 and keeps it.
    /// </summary>
    DateTime origTime
    {
        get
        {
            DateTime origTimeValue;
            if (!PlayerPrefs.HasKey("DailyReward_origTime"))
            {
                origTimeValue = DateTime.Now;
                PlayerPrefs.SetString("DailyReward_origTime", origTimeValue.ToString());
            }
            else
            {
                // The value is stored with DateTime.ToString and read back with DateTime.Parse,
                // both in the current culture.
                origTimeValue = DateTime.Parse(PlayerPrefs.GetString("DailyReward_origTime", DateTime.Now.ToString()));
            }

            int days = DateTime.Now.Subtract(origTimeValue).Days;
            if (days >= 1)
            {
                currentTimes = 0;
                origTimeValue = DateTime.Now;
                PlayerPrefs.SetString("DailyReward_origTime", origTimeValue.ToString());
            }

            return origTimeValue;
        }
    }
    DateTime endTime { get { return origTime.AddDays(1d); } }
    /// <summary>
    /// Gives the time left in the window, made positive by Duration(). The parts are not
    /// zero-padded, so 5 h 3 min 7 s shows as "5:3:7".
    /// </summary>
    string duration { get { TimeSpan durationValue = endTime.Subtract(DateTime.Now).Duration(); return durationValue.Hours + ":" + durationValue.Minutes + ":" + durationValue.Seconds; } }

    int currentTimes
    {
        get { return PlayerPrefs.GetInt("DailyReward_currentTimes", 0); }
        set { PlayerPrefs.SetInt("DailyReward_currentTimes", value); }
    }

    private void Awake()
    {
        // Read only for the getter's side effect of starting or rolling over the window.
        var tmp = origTime;
    }

    public void FixedUpdate()
    {
        // Disabling the button also greys it with a fixed tint. Re-enabling restores white.
        if (currentTimes >= MAX_TIMES)
        {
            if (dailyRewardBtn.enabled)
            {
                dailyRewardBtn.enabled = false;
                dailyRewardBtn.GetComponent<UITexture>().color = new Color(188f / 255f, 176f / 255f, 176f / 255f);
            }

            if (!durationLabel.gameObject.activeSelf)
            {
                durationLabel.gameObject.SetActive(true);
            }

            durationLabel.text = duration;
        }
        else
        {
            if (!dailyRewardBtn.enabled)
            {
                dailyRewardBtn.enabled = true;
                dailyRewardBtn.GetComponent<UITexture>().color = Color.white;
            }

            if (durationLabel.gameObject.activeSelf)
            {
                durationLabel.gameObject.SetActive(false);
            }
        }
    }

    public void Show(bool show)
    {
        if (show)
        {
            // The label is one-based, so a currentTimes of 1 shows claim 2 of 3.
            timesLabel.text = string.Format("第{0}/{1}次可获得：", currentTimes + 1, MAX_TIMES);
            moneyAmount.text = rewards[currentTimes].moneyAmount.ToString();
            diamondAmount.text = rewards[currentTimes].diamondAmount.ToString();
        }

        main.SetActive(show);
    }

    public void OnCancel()
    {
        Show(false);
    }

    public void OnGet()
    {
        Debug.LogFormat("<color=#00FFFFFF>{0}</color>", "AD Video DailyReward");
        CytarenSdk.PlayVideo(() =>
        {
            // The reward is read at currentTimes before the increment below, so the amount paid
            // matches the amount Show displayed.
            SingleTon.MyChar.m_dwMoney += (uint)rewards[currentTimes].moneyAmount;
            SingleTon.MyChar.SaveMoney();
            SingleTon.MyChar.m_dwMultiMoney += (uint)rewards[currentTimes].diamondAmount;
            SingleTon.MyChar.SaveMultiMoney();
            SingleTon.MyChar.m_pUI.SetTopUI();

            currentTimes += 1;

            Show(false);
        });
    }
}
