/*
 * Camera follow that lerps toward a point behind or ahead of the target, then overrides the
 * position with fixed offsets. Rotation either eases toward the target or snaps to it with LookAt.
 */
using UnityEngine;

public class SmoothFollow2 : MonoBehaviour
{
	public Transform target;
	public float distance = 3.0f;
	public float height = 3.0f;
	public float damping = 5.0f;
	public bool smoothRotation = true;
	public bool followBehind = true;
	public float rotationDamping = 10.0f;
	
	Vector3 posmove;
	void Update ()
	{
		Vector3 wantedPosition;
		if (followBehind)
			wantedPosition = target.TransformPoint (0, height, -distance);
		else
			wantedPosition = target.TransformPoint (0, height, distance);
		
		posmove = Vector3.Lerp (transform.position, wantedPosition, Time.deltaTime * damping);
		// All three components are overwritten, giving target x + 7.15, a fixed y and target z −
		// 10, so the Lerp, height, distance and damping have no effect on position.
		posmove.x=target.transform.position.x+7.15f;
		posmove.z=target.transform.position.z-10;
		posmove.y=2.672876f;
		transform.position=posmove;

		if (smoothRotation) {
			Quaternion wantedRotation = Quaternion.LookRotation (target.position - transform.position, target.up);
			// With rotationDamping 10 at 60 fps, each frame moves about 0.17 of the way toward the
			// wanted rotation.
			transform.rotation = Quaternion.Slerp (transform.rotation, wantedRotation, Time.deltaTime * rotationDamping);
		} else
			transform.LookAt (target, target.up);
	}
}
