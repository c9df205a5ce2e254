using System;
using UnityEngine;

[Serializable]
public class Billboard_health : MonoBehaviour
{
	private Transform myTrans;
	private Transform cameraTrans;
	
	// Use this for initialization
	public virtual void  Awake ()
	{
		myTrans = transform;
		cameraTrans = Camera.main.transform;
	}
	
	// Update is called once per frame          // This version makes it so that the billboard always faces the camera and is angled on its x.
	public virtual void  Update ()
	{
		Vector3 direction = cameraTrans.position - myTrans.position;
		direction.y = direction.z = 0.0f;
		
		// The target keeps this object's x, so the facing turns only within the y-z plane.
		transform.LookAt(cameraTrans.position - direction);
		
		
		// Changes x-axis of object (rotate 45)
		float newRotation = transform.eulerAngles.x + 45;
		Vector3 eulerRotation = transform.eulerAngles;
		eulerRotation.x = newRotation;              // For a set number just put '= # or newRotation' e.g. : eulerRotation.x = 45
		transform.eulerAngles = eulerRotation;
	}
}
