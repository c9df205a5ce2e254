/*
 * Each frame, moves the camera a damped step toward a fixed offset from the object named "Player"
 * (x − 11, y + 9, z + 11) and turns it toward the player. Awake needs that object to exist, and it
 * clears the static stopCamera flag; setting the flag true later freezes both movement and
 * turning.
 */
using System;
using UnityEngine;

[Serializable]
public class CameraFollow : MonoBehaviour
{
	private Transform target;
	private float damping;
	private float lookDamping;
	private GameObject targetPlayer;
	private Transform myTransform;
	[NonSerialized]
	public static bool stopCamera;
	
	public CameraFollow ()
	{
		damping = 2.0f;
		lookDamping = 1.0f;
	}
	
	public virtual void  Awake ()
	{
		targetPlayer = GameObject.Find("Player");
		target = targetPlayer.transform;
		
		stopCamera = false;
		myTransform = transform;
	}
	
	public virtual void  Update ()
	{
		if (stopCamera == false)
		{
			Vector3 newPosition = myTransform.position;
			// Each axis closes a fraction deltaTime × damping of its gap; at 60 fps that is 2/60 ≈
			// 3% per frame, and Lerp clamps the fraction at 1.
			newPosition.x = Mathf.Lerp(myTransform.position.x, target.position.x - 11, Time.deltaTime * damping);
			myTransform.position = newPosition;
			newPosition = myTransform.position;
			newPosition.y = Mathf.Lerp(myTransform.position.y, target.position.y + 9, Time.deltaTime * damping);
			myTransform.position = newPosition;
			newPosition = myTransform.position;
			newPosition.z = Mathf.Lerp(myTransform.position.z, target.position.z + 11, Time.deltaTime * damping);
			myTransform.position = newPosition;
			// Aims from the position just updated, so rotation follows this frame's move.
			var rotation = Quaternion.LookRotation (target.position - (this.transform.position));
			myTransform.rotation = Quaternion.Slerp (myTransform.rotation, rotation, Time.deltaTime * lookDamping);
		}
	}
}
