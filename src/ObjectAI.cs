/*
 * Describes one AI action: an eObjectAI ID, a type byte that is passed on to the animation calls,
 * a kind that tells once from loop, and a duration. Die and Hitted count as emergencies, and Stand
 * counts as standing only when its kind is loop.
 */
using UnityEngine;

public class ObjectAI {
    private const byte TYPE_NORMAL = 0;
    private const byte KIND_ONCE = 1;
    private const byte KIND_LOOP = 2;

    public int m_nID;
    public byte m_bType;
    public byte m_bKind;
    public float m_fAITime;

    public ObjectAI(int nID, byte bType = TYPE_NORMAL, byte bKind = KIND_ONCE, float fAITime = 1.0f)
    {
        m_nID = nID;
        m_bType = bType;
        m_bKind = bKind;
        m_fAITime = fAITime;
    }

    public bool IsEmergency()
    {
        return m_nID == (int)eObjectAI.Die || m_nID == (int)eObjectAI.Hitted;
    }

    public bool IsAnimationLoop()
    {
        return m_bKind == KIND_LOOP;
    }

    public bool IsStand()
    {
        return m_nID == (int)eObjectAI.Stand && IsAnimationLoop();
    }
}
