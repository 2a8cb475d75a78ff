/// <summary>
/// Action ids of ObjectAI.m_nID; ObjectAIMgr.OnChangeAI plays the matching FSAnimationMgr clip.
/// </summary>
public enum eObjectAI
{
    Stand = 0,
    Move,
    Die,
    Attack,
    Hitted,
    Spawn,
}
