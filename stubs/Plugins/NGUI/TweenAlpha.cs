// Replacement for the NGUI plug-in: TweenAlpha, a tween of the alpha of the object's widget, or
// of its panel when it has no widget.
using UnityEngine;

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void Sample(float factor)
	{
		float fAlpha = Mathf.Lerp(from, to, factor);
		UIWidget pWidget = GetComponent<UIWidget>();
		if (pWidget != null)
		{
			pWidget.alpha = fAlpha;
			return;
		}
		UIPanel pPanel = GetComponent<UIPanel>();
		if (pPanel != null)
			pPanel.alpha = fAlpha;
	}
}
