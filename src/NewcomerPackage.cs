/*
 * Offers a starter gear package for one ad video. Its buttons are visible only while at least one
 * of the character's rod, reel, lure or line IDs is below its floor. onOk raises each item that is
 * below its floor up to that floor, saves the gear, hides the buttons and panel, and shows a tip.
 */
using System.Collections.Generic;
using UnityEngine;

public class NewcomerPackage : MonoBehaviour
{
    public static NewcomerPackage Instance;

    public GameObject Main;
    public List<GameObject> newcomerPackageBtns;

    private void Awake()
    {
        Instance = this;

        // At load, each button follows the current gear check.
        ShowButton(true);
    }

    public void ShowMain()
    {
        Show(true);
    }

    public void Show(bool show)
    {
        Main.SetActive(show);
    }

    public void onOk()
    {
        Debug.LogFormat("<color=#00FFFFFF>{0}</color>", "AD Video NewcomerPackage");

        CytarenSdk.PlayVideo(() => {
            // Items are only raised, never lowered, so a rod of 1010 stays 1010.
            if (SingleTon.MyChar.m_wRod < 1003) SingleTon.MyChar.m_wRod = 1003;
            if (SingleTon.MyChar.m_wReel < 2003) SingleTon.MyChar.m_wReel = 2003;
            if (SingleTon.MyChar.m_wLure < 3003) SingleTon.MyChar.m_wLure = 3003;
            if (SingleTon.MyChar.m_wLine < 4003) SingleTon.MyChar.m_wLine = 4003;

            SingleTon.MyChar.SaveRod();
            SingleTon.MyChar.SaveReel();
            SingleTon.MyChar.SaveLure();
            SingleTon.MyChar.SaveLine();

            SingleTon.MyChar.SaveItem();

            ShowButton(false);
            Show(false);

            TipsPopup.Instance.Show("新手礼包", "恭喜获得新手钓鱼套装!", null);
        });
    }

    public void onCancel()
    {
        Show(false);
    }

    /// <summary>
    /// A button shows the gear check result when show is true, or when it is index 1 and
    /// justForMenu is set; otherwise it is hidden. For example, ShowButton(false, true) over three
    /// buttons leaves only index 1 possibly visible.
    /// </summary>
    public void ShowButton(bool show, bool justForMenu = false)
    {
        for (int i = 0; i < newcomerPackageBtns.Count; i++)
        {
            if (show || (justForMenu && i == 1))
            {
                newcomerPackageBtns[i].SetActive(SingleTon.MyChar.m_wRod < 1003 || SingleTon.MyChar.m_wReel < 2003 || SingleTon.MyChar.m_wLure < 3003 || SingleTon.MyChar.m_wLine < 4003);
            }
            else
                newcomerPackageBtns[i].SetActive(false);
        }
    }
}
