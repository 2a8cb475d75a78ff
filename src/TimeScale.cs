using UnityEngine;

/// <summary>
/// 무서울 정도로 푸는속도 느릴 시간 체크 controller
/// </summary>
public class TimeScale : MonoBehaviour 
{
    float m_fTime = 0;
    bool m_flagSlow = false;

	// Use this for initialization
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () 
    {
        m_fTime += Time.deltaTime;

        if (m_flagSlow)
        {
            return;
        }
        // After 0.9 scaled seconds, global time is slowed once to 5% and is not restored here.
        if (m_fTime >= 0.9f)
        {
            m_flagSlow = true;
            Time.timeScale = 0.05f;
        }
	}
}
