/*
 * Holds an object's ID, name, pose and per-object managers, and drives its AI each frame.
 * SetGameObject must run first: it ensures an Animation component exists and creates the
 * animation, AI and shader managers that OnAI and the action helpers rely on. OnAI updates the
 * animation, reports completion to the AI manager, advances the queue and then calls the
 * OnProcessAI hook that subclasses override. The action helpers queue events by eObjectAI ID, type
 * byte and kind.
 */
using UnityEngine;

public class ObjectInfo
{
    private const byte TYPE_NORMAL = 0;
    private const byte TYPE_NORMAL_ONCE = 1;
    private const byte TYPE_WAKEUP = 2;
    private const byte KIND_ONCE = 1;
    private const byte KIND_LOOP = 2;
    private const byte KIND_IDLE = 4;

    public uint m_dwID;
    public byte m_bType;
    public string m_szName;

    private GameObject m_pGameObject;
    public Vector3 m_vPos;
    public Quaternion m_qt;
    public FSAnimationMgr m_pAnimationMgr;
    public ObjectAIMgr m_pAIMgr;
    public ShaderManager m_pShaderMgr;

    public ObjectInfo()
    {
        m_vPos = Vector3.zero;
        m_qt = Quaternion.identity;
    }

    public void SetPosition(Vector3 vPos)
    {
        m_vPos = vPos;
    }

    public void SetRotation(Quaternion qt)
    {
        m_qt = qt;
    }

    public void SetGameObject(GameObject pGameObject)
    {
        m_pGameObject = pGameObject;
        // The component is added when absent, so FSAnimationMgr always receives an Animation.
        if (m_pGameObject.GetComponent<Animation>() == null)
        {
            m_pGameObject.AddComponent<Animation>();
        }
        m_pAnimationMgr = new FSAnimationMgr(m_pGameObject.GetComponent<Animation>());
        m_pAIMgr = new ObjectAIMgr(m_pAnimationMgr);
        m_pShaderMgr = new ShaderManager(m_pGameObject, "Transparent/VertexLit");
    }

    public GameObject GetGameObject()
    {
        return m_pGameObject;
    }

    public virtual void OnAI(float fDeltaTime)
    {
        bool flagAnimationOver = false; 
        if (m_pAnimationMgr != null)
        {
            flagAnimationOver = m_pAnimationMgr.OnUpdate(fDeltaTime);
        }

        if (m_pAIMgr != null)
        {
            // Completion is flagged before OnUpdate, so the AI manager can replace a finished
            // action in the same tick.
            if (flagAnimationOver)
            {
                m_pAIMgr.SetEndAnimation();
            }
            m_pAIMgr.OnUpdate(fDeltaTime);
            // The hook runs only when an AI manager exists, and only after the queue has advanced.
            OnProcessAI();
        }
    }

    public virtual void OnProcessAI()
    { 
    }

    public FSAnimationMgr GetAnimationMgr()
    {
        return m_pAnimationMgr;
    }

    public void AddAI(int nID, byte bType, byte bKind, float fTime = 1.0f)
    {
        if (m_pAIMgr == null)
        {
            return;
        }
        m_pAIMgr.AddObjectAI(nID, bType, bKind, fTime);
    }
    /// <summary>
    /// This needs m_pAIMgr, which exists only after SetGameObject; AddAI, by contrast, returns
    /// quietly when the manager is missing.
    /// </summary>
    public void AddEventAI(int nID, byte bType = TYPE_NORMAL, byte bKind = KIND_ONCE)
    {
        m_pAIMgr.AddEventAI(nID, bType, bKind);
    }

    /// <summary>
    /// Each stand type is paired with its own kind: normal loops, once plays a single time and
    /// wakeup uses KIND_IDLE. Any other type queues nothing.
    /// </summary>
    public void Stand(byte bType = TYPE_NORMAL)
    {
        switch (bType)
        {
            case TYPE_NORMAL:
                AddEventAI((int)eObjectAI.Stand, bType, KIND_LOOP);
                break;
            case TYPE_NORMAL_ONCE:
                AddEventAI((int)eObjectAI.Stand, bType, KIND_ONCE);
                break;
            case TYPE_WAKEUP:
                AddEventAI((int)eObjectAI.Stand, bType, KIND_IDLE);
                break;
        }
    }

    public void Attack(byte bType = TYPE_NORMAL)
    {
        AddEventAI((int)eObjectAI.Attack, bType);
    }

    public void Hitted(byte bType = TYPE_NORMAL)
    {
        AddEventAI((int)eObjectAI.Hitted, bType);
    }

    public void Move(byte bType = TYPE_NORMAL)
    {
        AddEventAI((int)eObjectAI.Move, bType, KIND_LOOP);
    }

    public void Skill(byte bType = TYPE_NORMAL)
    {
        // A skill reuses the Attack ID with the type offset by 100, so type 2 becomes 102; the
        // byte cast wraps types of 156 and above.
        byte bConvert = (byte)(100 + bType);
        AddEventAI((int)eObjectAI.Attack, bConvert);
    }

    public void Die(byte bType = TYPE_NORMAL)
    {
        AddEventAI((int)eObjectAI.Die, bType);
    }

    public void Spawn(byte bType = TYPE_NORMAL)
    {
        AddEventAI((int)eObjectAI.Spawn, bType);
    }
}
