// Replacement for the NGUI plug-in: UIGrid. Reposition lays the active children out in cells on
// one row, in their order under the grid.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200f;

	public void Reposition()
	{
		int x = 0;
		for (int i = 0; i < transform.childCount; ++i)
		{
			Transform pChild = transform.GetChild(i);
			if (!pChild.gameObject.activeSelf)
				continue;

			pChild.localPosition = new Vector3(cellWidth * x++, 0f, pChild.localPosition.z);
		}
	}
}
