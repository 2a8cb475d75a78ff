/*
 * Unlocks an infinite fish hook once the player has finished two ad videos. The watch count and
 * the unlocked flag are kept in PlayerPrefs. Each onOk call plays one video. On the second
 * completion it shows a tip, swaps the character's four gear items for fixed IDs, sets the flag,
 * and hides both the panel and its entry button. Awake and ShowButton keep that button hidden once
 * the flag is set.
 */
using UnityEngine;

public class InfiniteFishHook : MonoBehaviour
{
    public static InfiniteFishHook Instance;

    const string PLAY_TIMES_TAG = "InfiniteFishHook_PlayTimes";
    const string IS_INFINITE_TAG = "InfiniteFishHook_IsInfinite";

    public GameObject Main;
    public GameObject infiniteFishHookBtn;
    public UILabel playTimesLabel;

    /// <summary>
    /// These hold the gear IDs in use before the swap in TryOutChampion, and return the defaults
    /// when nothing has been stored yet.
    /// </summary>
    private ushort lastShiyongRod { get { return (ushort)PlayerPrefs.GetInt("lastShiyongRod", 1001); } set { PlayerPrefs.SetInt("lastShiyongRod", value); } }
    private ushort lastShiyongReel { get { return (ushort)PlayerPrefs.GetInt("lastShiyongReel", 2001); } set { PlayerPrefs.SetInt("lastShiyongReel", value); } }
    private ushort lastShiyongLure { get { return (ushort)PlayerPrefs.GetInt("lastShiyongLure", 3001); } set { PlayerPrefs.SetInt("lastShiyongLure", value); } }
    private ushort lastShiyongLine { get { return (ushort)PlayerPrefs.GetInt("lastShiyongLine", 4001); } set { PlayerPrefs.SetInt("lastShiyongLine", value); } }

    /// <summary>
    /// Static and stored as 1 or 0, so other code can read it without an instance.
    /// </summary>
    public static bool isInfinite
    {
        get { return PlayerPrefs.GetInt(IS_INFINITE_TAG, 0) == 1; }
        set { PlayerPrefs.SetInt(IS_INFINITE_TAG, value ? 1 : 0); }
    }

    int playTimes
    {
        get { return PlayerPrefs.GetInt(PLAY_TIMES_TAG, 0); }
        set { PlayerPrefs.SetInt(PLAY_TIMES_TAG, value); }
    }

    private void Awake()
    {
        Instance = this;

        infiniteFishHookBtn.SetActive(!isInfinite);
    }

    public void ShowMain()
    {
        Show(true);
    }

    public void Show(bool show)
    {
        if (show)
            UpdateTimesLabel();

        Main.SetActive(show);
    }

    void UpdateTimesLabel()
    {
        playTimesLabel.text = "已观看" + playTimes + "/2次";
    }

    public void onCancel()
    {
        Show(false);
    }

    public void onOk()
    {
        // Once the count reaches 2 or the flag is set, further calls play no video.
        if (playTimes >= 2 || isInfinite) return;

        Debug.LogFormat("<color=#00FFFFFF>{0}</color>", "AD Video InfiniteFishHook");

        CytarenSdk.PlayVideo(() => {
            playTimes += 1;

            UpdateTimesLabel();

            // The check runs after the increment, so the completion that moves the count from 1 to
            // 2 triggers the unlock.
            if (playTimes >= 2)
            {
                TipsPopup.Instance.Show("无限鱼钩", "恭喜成功解锁无限鱼钩和一次冠军套装试用", null);

                TryOutChampion();

                isInfinite = true;

                Show(false);
                infiniteFishHookBtn.SetActive(false);
            }
        });
    }

    public void ShowButton(bool show)
    {
        // Even when show is true, the button stays hidden once the flag is set.
        infiniteFishHookBtn.SetActive(show ? !isInfinite : false);
    }

    /// <summary>
    /// For each gear slot it stores the current ID, writes the fixed ID and saves that slot. After
    /// all four it calls SaveItem, clears FightingUI.IsEndOfShiyong and sets the IsShiyong
    /// preference to 1.
    /// </summary>
    void TryOutChampion()
    {
        lastShiyongRod = SingleTon.MyChar.m_wRod;
        SingleTon.MyChar.m_wRod = 1026;
        SingleTon.MyChar.SaveRod();

        lastShiyongReel = SingleTon.MyChar.m_wReel;
        SingleTon.MyChar.m_wReel = 2026;
        SingleTon.MyChar.SaveReel();

        lastShiyongLure = SingleTon.MyChar.m_wLure;
        SingleTon.MyChar.m_wLure = 3026;
        SingleTon.MyChar.SaveLure();

        lastShiyongLine = SingleTon.MyChar.m_wLine;
        SingleTon.MyChar.m_wLine = 4026;
        SingleTon.MyChar.SaveLine();


        SingleTon.MyChar.SaveItem();
        FightingUI.IsEndOfShiyong = false;

        PlayerPrefs.SetInt("IsShiyong", 1);

    }
}
