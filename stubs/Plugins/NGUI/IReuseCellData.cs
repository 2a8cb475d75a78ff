// Replacement for the reuse-scroll extension of the NGUI plug-in: the data shown by one cell of a
// UIReuseGrid. Index is its place in the grid's list; m_dwKey is the owner's own key.
public interface IReuseCellData
{
	int Index { get; set; }
	uint m_dwKey { get; set; }
}
