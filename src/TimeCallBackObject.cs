/*
 * One-shot timer component. SetUp stores an int, an object, a callback delegate and a delay.
 * Update adds frame time, calls the callback once the elapsed time exceeds the delay, and destroys
 * its own GameObject on the next frame.
 */
using UnityEngine;

public class TimeCallBackObject : MonoBehaviour
{
    public float m_fCurTime;
    public float m_fDelayTime = 1.0f;

    int m_nValue;
    Object m_pObject;
    OnCallBack m_pCallBack;

    public bool m_flagDie;

    public void SetUp(int nValue, Object pObject, OnCallBack pCallBack, float fTime = 1)
    {
        m_nValue = nValue;
        m_pObject = pObject;
        m_pCallBack = pCallBack;
        m_fDelayTime = fTime;
    }

    void Start()
    {
        // Start resets the timer and flag, so time counts from the component's first frame, not
        // from SetUp.
        m_fCurTime = 0;
        m_flagDie = false;
    }

    void Update()
    {
        // Destruction waits until the frame after the callback, and a set flag stops any second
        // call.
        if (m_flagDie)
        {
            Destroy(gameObject);
            return;
        }

        m_fCurTime += Time.deltaTime;

        // The comparison is strict; a null callback still ends and destroys the timer.
        if (m_fCurTime > m_fDelayTime)
        {
            if (m_pCallBack != null)
            {
                m_pCallBack(m_nValue, m_pObject);
            }

            m_flagDie = true;
        }
    }
}
