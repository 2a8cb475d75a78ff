/*
 * Scroll-view cell for one treasure. UpdateData takes a TreasureBookCellData and derives a
 * treasure index from the item's ref id, then loads the icon texture. It shows the picture only if
 * the player owns one at that index, toggles the new mark from the first-get flag, writes
 * "count/5" and names the GameObject after the ref id. A click passes the cell's GameObject to
 * GlobalData.
 */
using UnityEngine;

public class TreasureBookCell : UIReuseScrollViewCell
{
    
    public UILabel m_pUILabelCount;     //보물 갯수
    public GameObject m_pTreasure;      //보물사진
    public GameObject m_pNewMark;       //보물획득 key

    TreasureBookCellData m_pCellData;

    public ItemTemplate m_pItemTemplate;

    int m_nTreasureNum;

    public override void UpdateData(IReuseCellData CellData)
    {
        m_pCellData = CellData as TreasureBookCellData;

        // Data of another kind (or none) is ignored; the check comes before the first use.
        if (m_pCellData == null)
        {
            return;
        }
        m_pItemTemplate = m_pCellData.m_pItemTemplate;        

        if (m_pItemTemplate.m_wRefID > 6000)
        {
            // Ref id 6003 gives 3 - 1 = 2. For ids of 6000 or less, the index and texture keep
            // their values from the cell's previous use.
            m_nTreasureNum = m_pItemTemplate.m_wRefID % 6000 -1;
            // Resources.Load returns null when nothing is found there, and the cast leaves the
            // texture null.
            m_pTreasure.GetComponent<UITexture>().mainTexture = Resources.Load("Item_Model/03_Treasure/" + m_pItemTemplate.m_szItemIconPath) as Texture;
        }
        
        if (SingleTon.MyChar.m_wTreasureCount[m_nTreasureNum] == 0) //보물이 없으면
        {
            m_pTreasure.SetActive(false);
        }
        else
        {
            m_pTreasure.SetActive(true);
        }

        if (SingleTon.MyChar.m_wTreasureFirstGet[m_nTreasureNum])
        {
            m_pNewMark.SetActive(true);
        }
        else
        {
            m_pNewMark.SetActive(false);
        }

        // The denominator is the fixed text "/5", whatever the count.
        m_pUILabelCount.text = SingleTon.MyChar.m_wTreasureCount[m_nTreasureNum] + "/5";
        
        // The GameObject's name becomes the ref id text, such as "6003".
        gameObject.name = m_pItemTemplate.m_wRefID.ToString();
    }

    void OnClick()
    {
        // The cell sends itself as a GameObject, not its data.
        GlobalData.SendUITreasureBookEventReseult(this.gameObject);
    }

}
