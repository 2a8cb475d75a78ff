/*
 * Main object that wires the inspector-assigned UI script in and otherwise only forwards its
 * overrides to the base class.
 */
using UnityEngine;

public class LogoMain : MainBase
{
    public UIBase UIScript;


    protected override void Awake()
    {
        // The UI is stored and set up before base.Awake runs.
        m_pUI = UIScript;
        m_pUI.SetUp(this);

        base.Awake();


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
