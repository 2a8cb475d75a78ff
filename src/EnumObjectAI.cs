/// <summary>
/// Older name of the action ids, used by MobInfo. ATTACK is compared with ObjectAI.m_nID, so it
/// equals eObjectAI.Attack.
/// </summary>
public enum EnumObjectAI
{
    ATTACK = eObjectAI.Attack,
}
