// Replacement for the reuse-scroll extension of the NGUI plug-in: UIReuseGrid, a scrolling list
// of data shown through cells. Each item gets a copy of the cell prefab (an object carrying a
// UIReuseScrollViewCell) placed under the grid in rows of maxPerLine; cells of cleared items are
// hidden and reused for the next items added.
using System.Collections.Generic;
using UnityEngine;

public class UIReuseGrid : MonoBehaviour
{
	public GameObject m_pCellPrefab;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	// Cells per row; 0 puts every cell on one row.
	public int maxPerLine = 0;

	private List<IReuseCellData> m_listData = new List<IReuseCellData>();
	private List<UIReuseScrollViewCell> m_listCell = new List<UIReuseScrollViewCell>();

	public int ItemCount
	{
		get { return m_listData.Count; }
	}

	/// <summary>
	/// Appends the data (its Index becomes its place in the list) and shows it in a cell.
	/// </summary>
	public void AddItem(IReuseCellData data)
	{
		data.Index = m_listData.Count;
		m_listData.Add(data);

		UIReuseScrollViewCell pCell;
		if (data.Index < m_listCell.Count)
		{
			pCell = m_listCell[data.Index];
		}
		else
		{
			GameObject pObject = (GameObject)Instantiate(m_pCellPrefab);
			pObject.transform.parent = transform;
			pObject.transform.localScale = Vector3.one;
			pCell = pObject.GetComponent<UIReuseScrollViewCell>();
			m_listCell.Add(pCell);
		}
		pCell.gameObject.SetActive(true);
		pCell.transform.localPosition = CellPosition(data.Index);
		pCell.UpdateData(data);
	}

	/// <summary>
	/// Shows every item's data again in its cell (after the data changed).
	/// </summary>
	public void UpdateAllCellData()
	{
		for (int i = 0; i < m_listData.Count; ++i)
			m_listCell[i].UpdateData(m_listData[i]);
	}

	private Vector3 CellPosition(int nIndex)
	{
		int x = maxPerLine > 0 ? nIndex % maxPerLine : nIndex;
		int y = maxPerLine > 0 ? nIndex / maxPerLine : 0;
		return new Vector3(cellWidth * x, -cellHeight * y, 0f);
	}
}
