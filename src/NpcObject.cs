using UnityEngine;

public class NpcObject : MonoBehaviour
{
    private NpcInfo m_pNpcInfo;
    public void SetUp(NpcInfo pNpcInfo)
    {
        m_pNpcInfo = pNpcInfo;
    }

    // Use this for initialization
    void Start()
    {
        if (m_pNpcInfo != null)
        {
            // SetGameObject creates the animation, AI and shader managers. Until it runs, OnAI
            // does nothing.
            m_pNpcInfo.SetGameObject(this.gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (m_pNpcInfo != null)
        {
            m_pNpcInfo.OnAI(Time.deltaTime);
        }
    }
}
