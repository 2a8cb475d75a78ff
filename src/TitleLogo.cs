using UnityEngine;
using UnityEngine.SceneManagement;

public class TitleLogo : MonoBehaviour
{
    float m_fTime = 0;
    bool m_flagFinish = false;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        m_fTime += Time.deltaTime;

        // The flag stops LoadScene from being called again in frames before the scene unloads.
        if (m_flagFinish)
        {
            return;
        }

        if (m_fTime >= 1)
        {
            m_flagFinish = true;

            m_fTime = 0;
            SceneManager.LoadScene("Logo");
        }
    }
}
