/*
 * Runs a stored callback once, with the stored ID and this component's GameObject, on the
 * component's first Update, and then disables the component. SetUpCallBack has to be called before
 * that first Update, or nothing is invoked.
 */
using UnityEngine;

public class NGuiMain : MonoBehaviour {
    private OnCallBack m_pCallBack;
    private int m_nCallBackID;
    private bool m_flagStaredCallBack = false;
    public void SetUpCallBack(int nCallBackID, OnCallBack pCallBack)
    {
        m_pCallBack = pCallBack;
        m_nCallBackID = nCallBackID;
    }

    void Awake()
    {
    }
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        if (!m_flagStaredCallBack)
        {
            m_flagStaredCallBack = true;
            OnStartedCallBack();
            // Disabling the component stops Unity from calling Update again; the flag alone
            // already blocks a second callback.
            this.enabled = false;
        }
	}

    private void OnStartedCallBack()
    {
        if (m_pCallBack != null)
        {
            m_pCallBack(m_nCallBackID, this.gameObject);
        }
    }
}
