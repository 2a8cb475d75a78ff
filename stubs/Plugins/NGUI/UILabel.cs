// Replacement for the NGUI plug-in: UILabel, a text widget. It holds its text and font size.
public class UILabel : UIWidget
{
	private string m_szText = "";
	private int m_nFontSize = 16;

	public string text
	{
		get { return m_szText; }
		set { m_szText = value ?? ""; }
	}

	public int fontSize
	{
		get { return m_nFontSize; }
		set { m_nFontSize = value; }
	}
}
