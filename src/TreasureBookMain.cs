/*
 * Main component of the treasure book scene. Awake attaches a TreasureBookUI, sets it up with this
 * object, runs the base Awake, then logs and calls ShowBannerBottom on the SDK instance. The other
 * overrides only pass through to the base class.
 */
using UnityEngine;

public class TreasureBookMain : MainBase
{
    protected override void Awake()
    {
        // The UI is added and set up before base.Awake runs.
        this.m_pUI = gameObject.AddComponent<TreasureBookUI>();
        this.m_pUI.SetUp(this);

        base.Awake();

        Debug.LogFormat("<color=#00FFFFFF>{0}</color>", "AD Banner Show");
        CytarenSdk.Instance.ShowBannerBottom();
    }

    protected override void OnApplicationQuit()
    {
        base.OnApplicationQuit();
    }

    public override void OnUIEventResult(GameObject pGameObject)
    {
        base.OnUIEventResult(pGameObject);
    }

    public override void OnCallBackResult(int nValue, Object pObject)
    {
        base.OnCallBackResult(nValue, pObject);
    }
}
