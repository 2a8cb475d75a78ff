/*
 * Registry of SoundTemplate objects keyed by their 16-bit id. CreateSoundTemplate returns the
 * entry already stored under an id, or builds one (which loads its clip) and registers it.
 * AddSoundTemplate refuses duplicate ids and RemoveSoundTemplate hands back what it removed.
 * RemoveAll only empties the map; it does not unload the clips.
 */
using System;
using System.Collections.Generic;


public class SoundTemplateMgr
{
    private Dictionary<UInt16, SoundTemplate> m_mapData;

    public SoundTemplateMgr()
    {
        m_mapData = new Dictionary<UInt16, SoundTemplate>();
    }

    public void RemoveAll()
    {
        m_mapData.Clear();
    }

    public int GetCount()
    {
        return m_mapData.Count;
    }

    public List<SoundTemplate> GetList()
    {
        int nCount = GetCount();

        List<SoundTemplate> pList = new List<SoundTemplate>();
        // Capacity is set to the count up front so adding entries never regrows the list; order
        // follows dictionary enumeration.
        pList.Capacity = nCount;

        foreach (KeyValuePair<UInt16, SoundTemplate> _data in m_mapData)
        {
            pList.Add(_data.Value);
        }

        return pList;
    }

    public SoundTemplate GetSoundTemplate(UInt16 wRefID)
    {
        // An unknown id yields null instead of the KeyNotFoundException the indexer would throw.
        if (false == m_mapData.ContainsKey(wRefID))
        {
            return null;
        }

        return m_mapData[wRefID];
    }

    public SoundTemplate CreateSoundTemplate(UInt16 wID, Byte bType, String szResource)
    {
        // An existing entry wins, so for an id already present the given type and resource are
        // ignored and nothing new is loaded.
        SoundTemplate pSoundTemplate = GetSoundTemplate(wID);

        if (pSoundTemplate == null)
        {
            pSoundTemplate = new SoundTemplate(wID, bType, szResource);
            AddSoundTemplate(pSoundTemplate);
        }

        return pSoundTemplate;
    }

    public bool AddSoundTemplate(SoundTemplate pSoundTemplate)
    {
        // A duplicate id returns false and keeps the stored entry; a null argument throws when
        // m_wID is read.
        if (m_mapData.ContainsKey(pSoundTemplate.m_wID))
        {
            return false;
        }

        m_mapData.Add(pSoundTemplate.m_wID, pSoundTemplate);

        return true;
    }

    public SoundTemplate RemoveSoundTemplate(UInt16 wRefID)
    {
        SoundTemplate pSoundTemplate = GetSoundTemplate(wRefID);

        if (pSoundTemplate != null)
        {
            // The removed template is returned so the caller can still unload its clip.
            m_mapData.Remove(wRefID);
        }

        return pSoundTemplate;
    }
}
