/*
 * Data for one treasure book cell: the item template, plus an Index property backed by the public
 * m_Index field and an auto-property key.
 */
using UnityEngine;

public class TreasureBookCellData : IReuseCellData
{
    public int m_Index;
    public ItemTemplate m_pItemTemplate;
    
    public int Index
    {
        get { return m_Index; }
        set { m_Index = value; }
    }

    public uint m_dwKey { get; set; }
}
