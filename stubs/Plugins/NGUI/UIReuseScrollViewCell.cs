// Replacement for the reuse-scroll extension of the NGUI plug-in: a cell of a UIReuseGrid. A cell
// object is reused for other data, and UpdateData shows the data it is given now.
using UnityEngine;

public abstract class UIReuseScrollViewCell : MonoBehaviour
{
	public abstract void UpdateData(IReuseCellData data);
}
