using UnityEngine;

/// <summary>
/// Plays an actor's action clips on its Animation. The clip of an action is its name followed by the
/// type when the type is not 0: Stand, Stand1, Attack1, Attack101 (skill 1), ...
/// A normal stand (type 0) and a move loop until another clip is played; every other clip plays once,
/// and OnUpdate reports the frame in which it ends.
/// </summary>
public class FSAnimationMgr
{
    private const byte TYPE_NORMAL = 0;

    private Animation m_pAnimation;
    private string m_szCurClip;
    private bool m_flagLoop;
    private float m_fCurTime;
    private float m_fLength;

    public FSAnimationMgr(Animation pAnimation)
    {
        m_pAnimation = pAnimation;
        m_szCurClip = null;
        m_flagLoop = false;
        m_fCurTime = 0.0f;
        m_fLength = 0.0f;
    }

    /// <summary>
    /// Advances the current clip. True only in the frame in which a clip played once reaches its end.
    /// </summary>
    public bool OnUpdate(float fDeltaTime)
    {
        if (m_szCurClip == null || m_flagLoop)
        {
            return false;
        }

        m_fCurTime += fDeltaTime;
        if (m_fCurTime >= m_fLength)
        {
            m_szCurClip = null;
            return true;
        }
        return false;
    }

    public void OnStand(byte bType)
    {
        OnPlay("Stand", bType, bType == TYPE_NORMAL);
    }

    public void OnMove(byte bType)
    {
        OnPlay("Move", bType, true);
    }

    public void OnDie(byte bType)
    {
        OnPlay("Die", bType, false);
    }

    public void OnAttack(byte bType)
    {
        OnPlay("Attack", bType, false);
    }

    public void OnHitted(byte bType)
    {
        OnPlay("Hitted", bType, false);
    }

    public void OnSpawn(byte bType)
    {
        OnPlay("Spawn", bType, false);
    }

    private void OnPlay(string szAction, byte bType, bool flagLoop)
    {
        string szClip = (bType == TYPE_NORMAL) ? szAction : szAction + bType;

        AnimationState pState = m_pAnimation[szClip];
        pState.wrapMode = flagLoop ? WrapMode.Loop : WrapMode.Once;
        pState.time = 0.0f;
        m_pAnimation.Play(szClip);

        m_szCurClip = szClip;
        m_flagLoop = flagLoop;
        m_fCurTime = 0.0f;
        m_fLength = pState.length;
    }
}
