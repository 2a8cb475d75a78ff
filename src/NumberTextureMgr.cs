/*
 * Caches at most one NumberTexture per type byte and loads each texture set as it is added. Both
 * add overloads ignore a type that is already stored, so the first instance for a type is kept;
 * GetNumberTexture returns null for any type never added.
 */
using System.Collections.Generic;
using UnityEngine;

public class NumberTextureMgr
{
    private Dictionary<byte, NumberTexture> m_mapData;

    public NumberTextureMgr()
    {
        m_mapData = new Dictionary<byte, NumberTexture>();
    }

    public NumberTexture GetNumberTexture(byte bType)
    {
        if (!m_mapData.ContainsKey(bType))
        {
            return null;
        }
        else
        {
            return m_mapData[bType];
        }
    }

    public void AddNumberTexture(byte bType)
    {
        if (m_mapData.ContainsKey(bType))
        {
            return;
        }
        else
        {
            NumberTexture pTexture = new NumberTexture(bType);
            AddNumberTexture(pTexture);
        }

    }
    public void AddNumberTexture(NumberTexture pNumberTexture)
    {
        if (m_mapData.ContainsKey(pNumberTexture.m_bType))
        {
            return;
        }
        else
        {
            m_mapData.Add(pNumberTexture.m_bType, pNumberTexture);
            // Loading happens only for a newly stored instance, after its map entry exists.
            pNumberTexture.OnDataLoad();
        }
    }

    public void RemoveAll()
    {
        m_mapData.Clear();
    }
    public int GetCount()
    {
        return m_mapData.Count;
    }
}
