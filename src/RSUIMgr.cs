using UnityEngine;

/// <summary>
/// Holds the root object of a UI, which UIObjectInfo walks.
/// </summary>
public class RSUIMgr
{
    public GameObject m_pGameObject;
}
