// Replacement for the NGUI plug-in: UIGrid. Reposition lays the active children out in cells,
// row by row (or column by column), in their order under the grid.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public enum Arrangement
	{
		Horizontal,
		Vertical,
	}

	public Arrangement arrangement = Arrangement.Horizontal;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	// Cells per line; 0 puts every cell on one line.
	public int maxPerLine = 0;

	public void Reposition()
	{
		int x = 0;
		int y = 0;
		for (int i = 0; i < transform.childCount; ++i)
		{
			Transform pChild = transform.GetChild(i);
			if (!pChild.gameObject.activeSelf)
				continue;

			float z = pChild.localPosition.z;
			if (arrangement == Arrangement.Horizontal)
				pChild.localPosition = new Vector3(cellWidth * x, -cellHeight * y, z);
			else
				pChild.localPosition = new Vector3(cellWidth * y, -cellHeight * x, z);

			if (++x >= maxPerLine && maxPerLine > 0)
			{
				x = 0;
				++y;
			}
		}
	}
}
