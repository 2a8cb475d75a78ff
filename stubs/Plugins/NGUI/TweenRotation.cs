// Replacement for the NGUI plug-in: TweenRotation, a tween of the object's local rotation between
// two sets of Euler angles (so 0 to 360 makes a full turn).
using UnityEngine;

public class TweenRotation : UITweener
{
	public Vector3 from = Vector3.zero;
	public Vector3 to = Vector3.zero;

	protected override void Sample(float factor)
	{
		transform.localEulerAngles = Vector3.Lerp(from, to, factor);
	}
}
