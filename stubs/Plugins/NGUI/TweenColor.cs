// Replacement for the NGUI plug-in: TweenColor, a tween of the colour of the object's widget.
using UnityEngine;

public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	protected override void Sample(float factor)
	{
		UIWidget pWidget = GetComponent<UIWidget>();
		if (pWidget != null)
			pWidget.color = Color.Lerp(from, to, factor);
	}
}
