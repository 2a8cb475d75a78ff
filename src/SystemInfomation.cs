/*
 * Snapshot of the runtime environment, read once at construction from Application and SystemInfo.
 * It also stores two platform codes. m_bOsType groups platforms (1 Windows, 2 Android, 3 iOS, 4
 * macOS editor, 5 Xbox 360, 6 PS3) and feeds the Is* predicates. m_bPlatform tells each recognised
 * runtime apart, with 0 for any other. The fields are not refreshed later.
 */
using UnityEngine;

public class SystemInfomation
{
    public string m_szLanguage;         // 언어
    public string m_szDataPath;         // 데이타 카타로그 OpenFile()
    public byte m_bPlatform;            // 플랫폼
    public byte m_bOsType;              // 플랫폼 종류
    public string m_szOS;               // 운영체제 버전
    public bool m_flagWeb;              // 웹플레이어로 실행한건지 여부
    /// <summary>
    /// SystemInfo reports both memory sizes in megabytes.
    /// </summary>
    public int m_nGraphicsMemorySize;   // 사용 메모리
    public int m_nSystemMemorySize;     // 시스템 메모리
    public string m_szProcessorType;    // CPU 타입
    public int m_nShaderLevel;          // 지원하는 쉐어 버전
    public bool m_flagShadow;           // 쉐도우 지원여부
    public string m_szVersion;          // 버전
    
    public SystemInfomation()
    {
        // This is the enum member's name, such as "Korean", not a locale code.
        m_szLanguage = Application.systemLanguage.ToString();            
        m_szDataPath = Application.dataPath;
        m_flagWeb = false;
        OnCheckPlatForm();
        m_szOS = SystemInfo.operatingSystem;
        m_nGraphicsMemorySize = SystemInfo.graphicsMemorySize;
        m_nSystemMemorySize = SystemInfo.systemMemorySize;
        m_szProcessorType = SystemInfo.processorType;
        m_nShaderLevel = SystemInfo.graphicsShaderLevel;
        m_flagShadow = SystemInfo.supportsShadows;
        // Application.unityVersion holds the engine version, not the game's.
        m_szVersion = Application.unityVersion;
        OnCheckPlatForm();
    }

    public bool IsPcFlatform()
    {           
        // This is true for the Windows editor and player (1) and for the macOS editor (4); other
        // desktop runtimes fall through to code 0.
        return m_bOsType == 1 || m_bOsType == 4;
    }

    /// <summary>
    /// Only Android and iPhone player count as mobile.
    /// </summary>
    public bool IsMobileDevice()
    {
        return IsAndroid() || IsIPhone();
    }

    public bool IsAndroid()
    {
        return m_bOsType == 2;
    }

    public bool IsIPhone()
    {
        return m_bOsType == 3;
    }

    /// <summary>
    /// The checks run in order and the first match returns, setting both codes together.
    /// </summary>
    public void OnCheckPlatForm()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            m_bOsType = 2;

            m_bPlatform = 1;
            return;
        }

        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            m_bOsType = 3;

            m_bPlatform = 2;
            return;
        }

        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            m_bOsType = 1;

            m_bPlatform = 3;
            return;
        }

        if (Application.platform == RuntimePlatform.WindowsPlayer)
        {
            m_bOsType = 1;

            m_bPlatform = 4;
            return;
        }

        if (Application.platform == RuntimePlatform.XBOX360)
        {
            m_bOsType = 5;

            m_bPlatform = 6;
            return;
        }

        if (Application.platform == RuntimePlatform.PS3)
        {
            m_bOsType = 6;

            m_bPlatform = 7;
            return;
        }

        if (Application.platform == RuntimePlatform.OSXEditor)
        {
            m_bOsType = 4;

            m_bPlatform = 9;
            return;
        }

        // An unmatched platform sets only m_bPlatform; on a fresh instance m_bOsType stays 0, so
        // every Is* predicate returns false.
        m_bPlatform = 0;
    }
}
