/*
 * Plays a slot-machine style number effect. After m_fDelayTime it cycles the renderer's main
 * texture through the digits 0 to 9. When the lifetime ends it shows the target digit and destroys
 * its own GameObject. SetUp must run before the first Update, because SetNumber reads the renderer
 * and the NumberTexture that SetUp stores.
 */
using UnityEngine;

public class NumberEffectObject : MonoBehaviour {
    public GameObject m_pNumberObject;
    public NumberTexture m_pNumberTexture;
    public float m_fDelayTime = 1.0f;
    public float m_fLifeTime;
    public float m_fCurTime;
    public float m_fCheckTime;
    public byte m_bNumber;
    public byte m_bCurNumber;
    public bool m_flagEnd;
    private Renderer m_pRenderer;

    public void SetUp(GameObject pNumberObject, NumberTexture pNumberTexture, byte bNumber)
    {
        m_pNumberObject = pNumberObject;
        m_pNumberTexture = pNumberTexture;
        m_pRenderer = m_pNumberObject.GetComponent<Renderer>();
        m_bNumber = bNumber;
    }

	// Use this for initialization
	void Start () {
        // Lifetime is measured from Start and includes the delay: with the default 1 second delay
        // it is 4 seconds, which leaves about 3 seconds of cycling.
        m_fLifeTime = 3.0f + m_fDelayTime;
        m_fCurTime = 0.0f;
        m_fCheckTime = 0.0f;
        // Int Range excludes 9, so the starting digit is between 0 and 8.
        m_bCurNumber = (byte)Random.Range(0, 9);
        m_flagEnd = false;
	}
	
	// Update is called once per frame
	void Update () {
        if (m_flagEnd)
        {
            return;
        }

        m_fCurTime += Time.deltaTime;
        if (m_fDelayTime > m_fCurTime)
        {
            return;
        }
        m_fCheckTime += Time.deltaTime;
        if (m_fCurTime > m_fLifeTime)
        {
            // The final digit is set before m_flagEnd, because SetNumber returns early once
            // m_flagEnd is true.
            SetNumber(m_bNumber);
            m_flagEnd = true;
            Destroy(this.gameObject);
            return;
        }

        // The digit advances every m_fLifeTime/99 seconds, about 0.04 s for a 4 second lifetime.
        // Because the check runs once per Update, it can never step faster than once per frame.
        if (m_fCheckTime > m_fLifeTime / 99)
        {
            m_fCheckTime = 0.0f;
            m_bCurNumber++;
            if (m_bCurNumber == 10)
            {
                m_bCurNumber = 0;
            }
            SetNumber(m_bCurNumber);
        }
  

	}

    public void SetNumber(byte bNumber)
    {
        if (m_flagEnd || m_pNumberTexture == null)
        {
            return;
        }

        Texture2D pTexture = m_pNumberTexture.GetTexture(bNumber);
        if (m_pRenderer.material.mainTexture != pTexture)
        {
            m_pRenderer.material.mainTexture = pTexture;
        }

    }
}
