/*
 * Adds NPC behaviour on top of ObjectInfo's per-frame AI tick, after the base class has updated
 * the animation and advanced the AI queue. While the NPC is standing or has no action, it queues a
 * random attack once more than five seconds have passed since the manager's timer was last reset.
 * It tracks the previous action so it can swap shaders when the NPC enters or leaves Die.
 */
using UnityEngine;

public class NpcInfo : ObjectInfo {
    private const byte TYPE_NPC = 2;

    private ObjectAI m_pPrevAI;
    public NpcInfo(uint dwID)
    {
        m_dwID = dwID;
        m_bType = TYPE_NPC;
        m_pPrevAI = null;
        m_szName = "NpcObject_" + m_dwID.ToString();
    }

    public override void OnAI(float fDeltaTime)
    {
        base.OnAI(fDeltaTime);
    }

    public override void OnProcessAI()
    {
        ObjectAI pAI = m_pAIMgr.GetCurrentObjectAI();
        if (m_pAIMgr.IsStandAI())
        {
            // m_fCurTime is reset to 0 whenever an action starts, or when the queue runs dry after
            // an action, so this measures the idle time before an attack.
            if (m_pAIMgr.m_fCurTime > 5.0f)
            {
                OnChoiceAI();
            }
        }

        if (m_pPrevAI != pAI)
        {
            if (m_pPrevAI != null)
            {
                if (m_pPrevAI.m_nID == (int)eObjectAI.Die)
                {
                    m_pShaderMgr.OnReformShader();
                }
            }
            m_pPrevAI = pAI;
            if (m_pPrevAI == null)
            {
                Debug.Log("Change Action:stand");
            }
            else
            {
                Debug.Log("Change Action:" + m_pPrevAI.m_nID);
                if (m_pPrevAI.m_nID == (int)eObjectAI.Die)
                {
                    m_pShaderMgr.OnChangeShader(0.33f);
                }
            }
        }

    }

    public void OnChoiceAI()
    {
        // With int arguments Random.Range excludes the upper bound, so the attack type is 0 or 1.
        byte bChoice = (byte)Random.Range(0, 2);
        Attack(bChoice);
    }
}
