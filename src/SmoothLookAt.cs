/*
 * Turns this transform towards the target every LateUpdate. In smooth mode it eases the rotation,
 * either towards the target or back to the rotation saved in Awake. It then pins pitch to a fixed
 * value and roll to zero, so only the heading really follows. In the other mode it snaps so that
 * its back faces the target, and eases alpha by distance. CheckLookAt picks which of the smooth
 * goals applies.
 */
using UnityEngine;

/// <summary>
/// Smoothly rotates the transform towards the target.
/// </summary>
[AddComponentMenu("Camera-Control/Smooth Look At CS")]
public class SmoothLookAt : MonoBehaviour {
		
	public Transform target;			
	public float damping = 1.0f;
	public bool smooth = true;
	public float minDistance = 10.0f;
	public string property = string.Empty;
	private Color color;
	private Transform _myTransform;
	float alpha = 1.0f;
	private Transform m_pTargetTransform;
	private bool m_flagCheckLookAt = false;
	private bool m_flagCenter = false;
	private Quaternion m_qStartRot;

	
	void Awake ()
	{
		_myTransform = transform;
		// Saved once here, this rotation is the goal the smooth path eases back to after
		// CheckLookAt(true).
		this.m_qStartRot = this.transform.rotation;
		// The smooth path aims at this cached copy rather than at target, so a target assigned
		// later is only picked up there by CheckLookAt.
		m_pTargetTransform = target;
	}
		
	// Use this for initialization
	void Start () {
	
	}
		
	// Update is called once per frame
	void Update () {

	}



	void LateUpdate () {
		
		// Unity's implicit bool check on Transform, so with no target assigned (or one destroyed)
		// nothing moves.
		if (target) {
			
			if (smooth)
			{
				if(m_flagCenter)
				{
					Quaternion rotation = Quaternion.LookRotation(m_pTargetTransform.position - _myTransform.position);
				
					// Centering mode eases back to the start rotation; with damping 1 at 60 fps
					// the step is about 0.0167 of the remaining angle each frame.
					_myTransform.rotation = Quaternion.Slerp(_myTransform.rotation, m_qStartRot, Time.deltaTime * damping);
 					// Overwrites pitch with a fixed angle and roll with 0, keeping only the yaw
 					// the slerp produced.
 					this.transform.eulerAngles = new Vector3(10.09776f, this.transform.eulerAngles.y, 0);					
				}
				else
				{
					Quaternion rotation = Quaternion.LookRotation(m_pTargetTransform.position - _myTransform.position);
				
					// The fraction Time.deltaTime * damping makes this exponential easing: each
					// frame closes the same share of the remaining angle, so it slows near the
					// goal and never quite lands.
					_myTransform.rotation = Quaternion.Slerp(_myTransform.rotation, rotation, Time.deltaTime * damping);
 					this.transform.eulerAngles = new Vector3(10.09776f, this.transform.eulerAngles.y, 0);					
				}
			}
			else
			{
				// FromToRotation maps -forward onto the normalized direction to the target, so the
				// transform's back, not its front, faces the target.
				_myTransform.rotation = Quaternion.FromToRotation(-Vector3.forward, (new Vector3(target.position.x, target.position.y, target.position.z) - _myTransform.position).normalized);
				
				// Alpha eases at rate 2 per second towards 0 inside minDistance and towards 1
				// outside it.
				if(Vector3.Distance(target.position, _myTransform.position) < minDistance)
				{
					alpha = Mathf.Lerp(alpha, 0f, Time.deltaTime * 2);	
				}
				else
				{
					alpha = Mathf.Lerp(alpha, 1f, Time.deltaTime * 2);
				}
			}
		}
	}

	/// <summary>
	/// Picks the smooth-mode goal (true means the start rotation) and refreshes the cached target
	/// from the public field.
	/// </summary>
	public void CheckLookAt(bool flagCenter)
	{
		this.m_flagCenter = flagCenter;
		this.m_pTargetTransform = this.target;
	}
}
