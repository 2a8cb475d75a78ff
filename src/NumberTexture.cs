/*
 * Loads one set of twelve number textures from Resources according to the type byte and turns
 * numbers into arrays of those textures. Slots 0 to 9 hold the digits, slot 10 the plus sign and
 * slot 11 the minus sign. OnDataLoad must be called before any getter, since every getter indexes
 * m_Texture directly. GetArrayNumber splits a value into decimal digits, most significant first,
 * and GetTextureList maps those digits behind a leading sign. The three-argument GetTexture builds
 * its own array instead, with the digits in reverse order and the sign in the last slot.
 */
using UnityEngine;

public class NumberTexture
{
    private const byte TYPE_RED = 1;
    private const byte TYPE_GREEN = 2;
    private const byte TYPE_WHITE = 3;
    private const byte TYPE_GINZA = 4;

    public Texture2D[] m_Texture;
    public bool m_flagLoad;
    public byte m_bType;

    public NumberTexture(byte bType = TYPE_RED)
    {
        m_flagLoad = false;
        m_bType = bType;
    }

    public void OnDataLoad()
    {
        if (m_flagLoad)
        {
            return;
        }

        // Each case fills digits 0 to 9 and then the plus and minus slots; a type matching no case
        // loads nothing.
        switch (m_bType)
        {
            case TYPE_RED:
                {
                    m_Texture = new Texture2D[12];
                    string szPath = string.Empty;
                    for (int i = 0; i < 10; i++)
                    {
                        szPath = "UI/Number/" + i.ToString() + "r";
                        // The as cast yields null when the asset is missing or is not a Texture2D,
                        // so a slot can hold null.
                        m_Texture[i] = Resources.Load(szPath) as Texture2D;
                    }
                    szPath = "UI/Number/plusr";
                    m_Texture[10] = Resources.Load(szPath) as Texture2D;
                    szPath = "UI/Number/minusr";
                    m_Texture[11] = Resources.Load(szPath) as Texture2D;
                }
                break;
            case TYPE_GREEN:
                {
                    m_Texture = new Texture2D[12];
                    string szPath = string.Empty;
                    for (int i = 0; i < 10; i++)
                    {
                        szPath = "UI/Number/" + i.ToString() + "g";
                        m_Texture[i] = Resources.Load(szPath) as Texture2D;
                    }
                    szPath = "UI/Number/plusg";
                    m_Texture[10] = Resources.Load(szPath) as Texture2D;
                    szPath = "UI/Number/minusg";
                    m_Texture[11] = Resources.Load(szPath) as Texture2D;
                }
                break;
            case TYPE_WHITE:
                {
                    m_Texture = new Texture2D[12];
                    string szPath = string.Empty;
                    for (int i = 0; i < 10; i++)
                    {
                        szPath = "UI/Number/" + i.ToString() + "w";
                        m_Texture[i] = Resources.Load(szPath) as Texture2D;
                    }
                    szPath = "UI/Number/plusw";
                    m_Texture[10] = Resources.Load(szPath) as Texture2D;
                    szPath = "UI/Number/minusw";
                    m_Texture[11] = Resources.Load(szPath) as Texture2D;
                }
                break;
            case TYPE_GINZA:
                {
                    m_Texture = new Texture2D[12];
                    string szPath = string.Empty;
                    for (int i = 0; i < 10; i++)
                    {
                        // This set uses its own asset naming pattern rather than the
                        // digit-plus-suffix names of the other three sets.
                        szPath = "UI/Number/G_Number_" + i;
                        m_Texture[i] = Resources.Load(szPath) as Texture2D;
                    }
                    szPath = "UI/Number/G_Plus";
                    m_Texture[10] = Resources.Load(szPath) as Texture2D;
                    szPath = "UI/Number/G_Minus";
                    m_Texture[11] = Resources.Load(szPath) as Texture2D;
                }
                break;
            default:
                break;

        }
    }

    public static byte[] GetArrayNumber(uint dwNumber)
    {
        // The digit count comes from the decimal string length, so 0 gives one digit and
        // uint.MaxValue gives ten.
        int nDigitNumber = dwNumber.ToString().Length;
        byte[] rList = new byte[nDigitNumber];

        if (nDigitNumber == 1)
        {
            rList[0] = (byte)dwNumber;
        }
        else
        {
            uint dwTempNumber = dwNumber;

            int nArrayIndex = 0;
            int nPow = nDigitNumber - 1;
            uint dwDiv = (uint)Mathf.Pow(10, nPow--);
            uint dwParsing = dwTempNumber / dwDiv;
            dwTempNumber = dwTempNumber % dwDiv;
            rList[nArrayIndex++] = (byte)dwParsing;

            // The loop stops once dwDiv reaches 10 and leaves the ones digit in dwTempNumber for
            // the last slot. Tracing 4072: the divisors 1000, 100 and 10 give 4, 0 and 7, and the
            // remainder 2 fills the end, giving [4,0,7,2].
            while (dwDiv > 10)
            {
                dwDiv /= 10;
                dwParsing = dwTempNumber / dwDiv;
                dwTempNumber = dwTempNumber % dwDiv;
                rList[nArrayIndex++] = (byte)dwParsing;
            }

            //Last
            rList[nArrayIndex] = (byte)dwTempNumber;
        }

        return rList;
    }

    public Texture2D GetTexture(byte bNumber)
    {
        return m_Texture[bNumber];
    }

    public Texture2D[] GetTextureList(int nNumber, bool flagPlus = true)
    {
        bool flagMinus = false;
        uint dwNumber;
        if (nNumber < 0)
        {
            dwNumber = (uint)(nNumber * (-1));
            flagMinus = true;
        }
        else
        {
            dwNumber = (uint)nNumber;
        }

        byte[] rList = NumberTexture.GetArrayNumber(dwNumber);
        int nRealCnt = rList.Length;
        // One extra slot holds the sign. A negative number always gets a minus, and a non-negative
        // number gets a plus only when flagPlus is set. For example, -25 gives [minus,2,5], and 25
        // with flagPlus false gives [2,5].
        if (flagPlus || flagMinus)
        {
            nRealCnt++;
        }
        Texture2D[] rNumberList = new Texture2D[nRealCnt];
        byte bArrayIndex = 0;
        if (flagMinus)
        {
            rNumberList[bArrayIndex++] = m_Texture[11];
        }
        else if(flagPlus)
        {
            rNumberList[bArrayIndex++] = m_Texture[10];
        }

        for (byte i = 0; i < rList.Length; i++)
        {
            rNumberList[bArrayIndex++] = m_Texture[rList[i]];
        }
 
        return rNumberList;
    }
 
    public Texture2D[] GetTexture(uint dwNumber, bool flagPlus, bool flagMinus)
    {
        int nDigitNumber = dwNumber.ToString().Length;
        Texture2D[] arrayNumberList;

        // Plus takes priority over minus, and the sign goes in the last slot, after the digits;
        // the white type gets no minus slot at all.
        if (flagPlus)
        {
            arrayNumberList = new Texture2D[nDigitNumber + 1];
            arrayNumberList[nDigitNumber] = m_Texture[10];
        }
        else if(flagMinus)
        {
            if (m_bType != TYPE_WHITE)
            {
                arrayNumberList = new Texture2D[nDigitNumber + 1];
                arrayNumberList[nDigitNumber] = m_Texture[11];
            }
            else
            {
                arrayNumberList = new Texture2D[nDigitNumber];
            }
        }
        else
        {
            arrayNumberList = new Texture2D[nDigitNumber];
        }

        if (nDigitNumber == 1)
        {
            // A single digit indexes m_Texture directly by its value.
            arrayNumberList[0] = m_Texture[dwNumber];
        }
        else
        {
            // The highest power of ten is removed first and each digit is stored at the index
            // equal to its exponent, so slot i holds the 10^i digit. For example, 345 fills
            // [5,4,3], followed by any sign slot.
            for (int i = nDigitNumber - 1; i > -1; i--)
            {
                if (i == 0)
                {
                    arrayNumberList[i] = m_Texture[dwNumber];
                }
                else
                {
                    uint dwDiv = 1;
                    for (int j = 0; j < i; j++)
                    {
                        dwDiv *= 10;
                    }

                    uint dwParsing = dwNumber / dwDiv;
                    arrayNumberList[i] = m_Texture[dwParsing];
                    dwNumber = dwNumber - dwParsing * dwDiv;
                }
            }
        }

        return arrayNumberList;
    }
}
