/*
 * Runs an object's actions as a queue filled from a registry of ObjectAI templates. AddObjectAI
 * registers templates, and AddEventAI looks one up by ID, type and kind, then queues that shared
 * instance or logs when none matches. Each OnUpdate advances the timer and chooses the next
 * action. It jumps straight to the first queued Die or Hitted action. Otherwise it pops the next
 * action once the current one is standing, absent or finished animating. OnChangeAI then makes the
 * chosen action current, resets the timer and starts the matching animation.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectAIMgr
{
    private const byte TYPE_NORMAL = 0;
    private const byte KIND_ONCE = 1;

    /// <summary>
    /// The registry is searched linearly and returns the first match, so a later duplicate with the
    /// same ID, type and kind is never found.
    /// </summary>
    private List<ObjectAI> m_mapData;
    /// <summary>
    /// The pending queue holds references into m_mapData, so the same instance can appear several
    /// times.
    /// </summary>
    private List<ObjectAI> m_list;
    private ObjectAI m_pCurAI;
    public float m_fCurTime;
    public float m_fEndTime;
    /// <summary>
    /// SetEndAnimation sets this when the animation finishes, and OnUpdate clears it on every call,
    /// so it only counts during the tick in which it was set.
    /// </summary>
    public bool m_flagEndAnimation;
    private FSAnimationMgr m_pAnimationMgr;

    public ObjectAIMgr(FSAnimationMgr pAnimationMgr)
    {
        m_list = new List<ObjectAI>();
        m_mapData = new List<ObjectAI>();
        m_pCurAI = null;
        m_pAnimationMgr = pAnimationMgr;
    }

    public void AddObjectAI(int nID, byte bType, byte bKind, float fAITime)
    {
        m_mapData.Add(new ObjectAI(nID, bType, bKind, fAITime));
    }

    public ObjectAI GetObjectAI(int nID, byte bType, byte bKind)
    {
        int nCnt = m_mapData.Count;
        ObjectAI pAI;
        for (int i = 0; i < nCnt; i++)
        {
            pAI = m_mapData[i];
            if (pAI.m_nID == nID && pAI.m_bType == bType && pAI.m_bKind == bKind)
            {
                return pAI;
            }
        }
        return null;
    }

    public void RemoveObjectAI(int nID, byte bType, byte bKind)
    {
        ObjectAI pAI = GetObjectAI(nID, bType, bKind);
        if (pAI != null)
        {
            m_mapData.Remove(pAI);
        }
    }

    public void AddEventAI(int nID, byte bType = TYPE_NORMAL, byte bKind = KIND_ONCE)
    {
        ObjectAI pAI = GetObjectAI(nID, bType, bKind);
        if (pAI != null)
        {
            m_list.Add(pAI);
        }
        else
        {
            Debug.Log("Add Fail Event AI:" + nID + " btype:" + bType + " bKind:" + bKind);
        }
    }

    public ObjectAI GetCurrentObjectAI()
    {
        return m_pCurAI;
    }

    public bool IsStandAI()
    {
        return (m_pCurAI == null) || m_pCurAI.IsStand();
    }

    public void SetEndAnimation()
    {
        m_flagEndAnimation = true;
    }

    public bool IsEndAI()
    {
        return (m_pCurAI == null) || m_pCurAI.IsStand() || m_flagEndAnimation;
    }

    public void OnUpdate(float fTime)
    {
        m_fCurTime += fTime;

        ObjectAI pAI = CheckEmergencyObjectAI();
        if (pAI == null)
        {
            // A looping stand, or no action at all, can always be replaced; any other action waits
            // for the end-of-animation flag.
            if (IsEndAI())
            {
                pAI = PopObjectAI();
                if (pAI == null)
                {
                    // When the queue is empty and an action has just ended, the manager falls back
                    // to no action and restarts the timer, which from then on counts idle time.
                    if (m_pCurAI != null)
                    {
                        m_fCurTime = 0.0f;
                        m_pCurAI = null;
                    }
                }
                if (m_flagEndAnimation)
                {
                    m_flagEndAnimation = false;
                }
            }
        }
        else
        {
            if (m_flagEndAnimation)
            {
                m_flagEndAnimation = false;
            }
        }

        if (m_flagEndAnimation)
        {
            m_flagEndAnimation = false;
        }

        if (pAI != null)
        {
            OnChangeAI(pAI);
        }
    }

    public void OnChangeAI(ObjectAI pAI)
    {
        // Both branches end with m_pCurAI equal to pAI, so choosing the same action again still
        // restarts its timer and animation.
        if (m_pCurAI == null)
        {
            m_pCurAI = pAI;
        }
        else if(m_pCurAI != pAI)
        {
            m_pCurAI = pAI;
        }
        m_fCurTime = 0.0f;
        m_fEndTime = m_pCurAI.m_fAITime;
        // An ID outside the listed cases still becomes current and resets the timer, but starts no
        // animation.
        eObjectAI eAI = (eObjectAI)pAI.m_nID;
        switch (eAI)
        {
            case eObjectAI.Stand:
                m_pAnimationMgr.OnStand(pAI.m_bType);
                break;
            case eObjectAI.Move:
                m_pAnimationMgr.OnMove(pAI.m_bType);
                break;
            case eObjectAI.Die:
                m_pAnimationMgr.OnDie(pAI.m_bType);
                break;
            case eObjectAI.Attack:
                m_pAnimationMgr.OnAttack(pAI.m_bType);
                break;
            case eObjectAI.Hitted:
                m_pAnimationMgr.OnHitted(pAI.m_bType);
                break;
            case eObjectAI.Spawn:
                m_pAnimationMgr.OnSpawn(pAI.m_bType);
                break;
        }

    }

    public ObjectAI PopObjectAI()
    {
        ObjectAI pAI = null;
        if (m_list.Count > 0)
        {
            pAI = m_list[0];
            // Remove deletes the first matching reference, which is this head entry, so later
            // duplicates stay queued.
            m_list.Remove(pAI);
        }

        return pAI;
    }

    public ObjectAI CheckEmergencyObjectAI()
    {
        ObjectAI pAI = null;
        bool flagEmergency = false;
        int nCnt = m_list.Count;
        int i = 0;
        for (; i < nCnt; i++)
        {
            pAI = m_list[i];
            if (pAI.IsEmergency())
            {
                flagEmergency = true;
                break;
            }
        }

        if (!flagEmergency)
        {
            return null;
        }

        // Everything up to and including the emergency action is dropped. For example, the queue
        // [Attack, Move, Hitted, Stand] returns Hitted and leaves [Stand].
        m_list.RemoveRange(0, i+1);
        return pAI;
    }
}
