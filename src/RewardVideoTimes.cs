/*
 * Counts ad views per item id in PlayerPrefs under the "RewardVideo-" prefix and fires onReward
 * when the count reaches totalTime. In one-shot mode, the button calls onClick, OnReward plays a
 * video and adds one view, and the button hides once the count reaches totalTime. In loop mode,
 * each button click adds a view with no video. The click that would reach totalTime fires onReward
 * and resets the count to 0. RefreshInfo updates the button's visibility and calls onRefresh.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class RewardVideoTimes : MonoBehaviour
{
    public static RewardVideoTimes Instance;

    const string PREV = "RewardVideo-";
    [Header("当前商品ID或名称")]
    public string id;
    [Header("需要观看广告总次数")]
    public int totalTime;
    [Header("是否是可循环获得奖励")]
    public bool isLoopReward;
    [Header("观看视频按钮")]
    [Header("UGUI Button")]
    public Button adButton;
    [Header("显示需观看次数")]
    [Header("UGUI Label")]
    public Text text;

    /// <summary>
    /// The key depends on id, so changing id through SetInfo switches to a different stored count.
    /// </summary>
    private int currentTime { get { return PlayerPrefs.GetInt(PREV + id, 0); } }

    public Action onRefresh;
	public Action onClick;
    public Button.ButtonClickedEvent onReward;

    public bool needWatchVideo { get { return currentTime < totalTime; } }
    /// <summary>
    /// True only when the next view completes the set. For example, with totalTime 3 it is true at
    /// count 2.
    /// </summary>
    public bool needReward { get { return currentTime + 1 == totalTime; } }

	private void Awake()
    {
        Instance = this;
        if(id != string.Empty)
        {
            RefreshInfo();
        }

        if (adButton != null)
        {
            // Existing listeners are cleared so only the one handler for this mode stays attached.
            adButton.onClick.RemoveAllListeners();
            if (isLoopReward)
            {
                adButton.onClick.AddListener(() => OnClickForLoopReward());
            }
            else
            {
                // In one-shot mode the button only calls onClick, and playing the video is left to
                // whoever calls OnReward.
                adButton.onClick.AddListener(() => OnClick());
            }
        }
	}

	private void OnClick() {
		if (onClick != null)
			onClick ();
    }

    public void OnReward()
    {
        Debug.LogFormat("<color=#00FFFFFF>{0}</color>", "AD Video Map");

        // The view is added before the check, so the view that brings the count to totalTime fires
        // onReward. RefreshInfo then hides the button.
        CytarenSdk.PlayVideo(() => {
            AddTime();

            if (!needWatchVideo)
            {
                onReward.Invoke();
            }
            RefreshInfo();
        });
    }

    void OnClickForLoopReward()
    {
        if (needReward)
        {
            onReward.Invoke();
        }

        AddTimeForLoopReward();
        RefreshInfo();
    }

    void AddTime()
    {
        PlayerPrefs.SetInt(PREV + id, currentTime + 1);
    }

    /// <summary>
    /// With totalTime 3 the count goes 0, 1, 2, and the next click fires onReward and wraps the
    /// count to 0.
    /// </summary>
    void AddTimeForLoopReward()
    {
        if(currentTime + 1 == totalTime)
        {
            PlayerPrefs.SetInt(PREV + id, 0);
        }
        else
        {
            PlayerPrefs.SetInt(PREV + id, currentTime + 1);
        }
    }

    /// <summary>
    /// This writes the count for the id passed in, not this.id, and does not call RefreshInfo.
    /// </summary>
    public void SetTime(string id, int time)
    {
        PlayerPrefs.SetInt(PREV + id, time);
    }

    public void SetInfo(string id, int time)
    {
        this.id = id;
        totalTime = time;

        RefreshInfo();
    }

    public string GetText()
    {
        return string.Format(@"观看{0}/{1}次获得", currentTime, totalTime);
    }

    void RefreshInfo()
    {
        if(adButton != null)
        {
            adButton.gameObject.SetActive(needWatchVideo);
        }
        if(onRefresh != null)
        {
            onRefresh();
        }
    }
}
