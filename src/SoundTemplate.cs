/*
 * Describes one sound entry: an id, a type byte and a Resources path, and it tries to load the
 * AudioClip as soon as it is built. A successful load is cached through m_flagLoad, while a failed
 * one leaves the flag false so the next OnLoad tries again. UnLoadAsset releases the clip and
 * clears the flag so it can be reloaded.
 */
using UnityEngine;
using System;

public class SoundTemplate
{
    public UInt16 m_wID;
    public Byte m_bType;
    public String m_szResouce;          //resource/sound/filename

    public AudioClip m_pAudioClip;
    public bool m_flagLoad;

    public SoundTemplate(UInt16 wID, Byte bType, String szResource)
    {
        m_wID = wID;
        m_bType = bType;
        m_szResouce = szResource;

        m_pAudioClip = null;
        m_flagLoad = false;
        OnLoad();
    }
    public AudioClip OnLoad()
    {
        if (m_flagLoad)
        {
            return m_pAudioClip;
        }

        // The path is relative to a Resources folder; Resources.Load returns null when nothing
        // loadable is found there.
        m_pAudioClip = (AudioClip)(Resources.Load(m_szResouce, typeof(AudioClip)));
        if(m_pAudioClip != null)
        {
            m_flagLoad = true;
        }

        return m_pAudioClip;
    }

    public float GetPlayTime()
    {
        if(m_pAudioClip != null)
        {
            return m_pAudioClip.length;
        }

        // A clip that is not loaded reports zero length.
        return 0;
    }

    public void UnLoadAsset()
    {
        if(m_pAudioClip != null)
        {
            Resources.UnloadAsset(m_pAudioClip);
        }

        // Clearing the flag lets a later OnLoad load the clip again.
        m_pAudioClip = null;
        m_flagLoad = false;
    }
}
