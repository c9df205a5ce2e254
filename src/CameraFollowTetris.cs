/*
 * Eases the camera toward an offset from the object named "Player" (x − 15, y + 9, z + 4) and
 * slerps it to face the player. It runs in FixedUpdate, so the steps are tied to the physics step
 * rather than the frame rate. Awake clears the static stopCamera flag, and setting it true halts
 * following.
 */
using System;
using UnityEngine;

[Serializable]
public class CameraFollowTetris : MonoBehaviour
{
	private Transform target;
	private float damping;
	private float lookDamping;
	private GameObject targetPlayer;
	[NonSerialized]
	public static bool stopCamera;
	
	public CameraFollowTetris ()
	{
		damping = 2.0f;
		lookDamping = 1.0f;
	}
	
	public virtual void  Awake ()
	{
		targetPlayer = GameObject.Find("Player");
		target = targetPlayer.transform;
		
		stopCamera = false;
	}
	
	// Update is called once per frame
	public virtual void  FixedUpdate ()
	{
		if (stopCamera == false)
		{
			Vector3 newPosition = transform.position;
			// Inside FixedUpdate, deltaTime is the fixed step; with the default 0.02 s, each step
			// closes 2 × 0.02 = 4% of the gap.
			newPosition.x = Mathf.Lerp(transform.position.x, target.position.x - 15, Time.deltaTime * damping);
			transform.position = newPosition;
			newPosition = transform.position;
			newPosition.y = Mathf.Lerp(transform.position.y, target.position.y + 9, Time.deltaTime * damping);
			transform.position = newPosition;
			newPosition = transform.position;
			newPosition.z = Mathf.Lerp(transform.position.z, target.position.z + 4, Time.deltaTime * damping);
			transform.position = newPosition;
			// Uses the already moved position, so the look direction matches this step.
			var rotation = Quaternion.LookRotation (target.position - (this.transform.position));
			transform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime * lookDamping);
		}
	}
}
