using System;
using UnityEngine;

[Serializable]
public class Billboard_dmgText : MonoBehaviour
{
	private Transform myTrans;
	private Transform cameraTrans;
	
	// Use this for initialization
	public virtual void  Awake ()
	{
		myTrans = transform;
		cameraTrans = Camera.main.transform;
	}
	
	// Update is called once per frame          // This version makes it so that the billboard always faces the camera and is angled on its y.
	public virtual void  Update ()
	{
		Vector3 direction = cameraTrans.position - myTrans.position;
		direction.x = direction.z = 0.0f;
		
		// The target is the camera lowered to this object's height, so the turn is yaw only and it
		// stays upright.
		transform.LookAt(cameraTrans.position - direction);
		
		
		// Changes y-axis of object (rotate 180)
		float newRotation = transform.eulerAngles.y + 180;
		Vector3 eulerRotation = transform.eulerAngles;
		eulerRotation.y = newRotation;              // For a set number just put '= # or newRotation' e.g. : eulerRotation.y = 45
		transform.eulerAngles = eulerRotation;
		
	}
}
