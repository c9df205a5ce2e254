/*
 * Stores the world rotation on Awake and restores it in each LateUpdate, which undoes any rotation
 * from parents or animation.
 */
using UnityEngine;

[System.Serializable]
public class FreezeDangerColliderRotation : MonoBehaviour {

    Quaternion			fixedRotation;
    Transform			myTransform;
	
	public virtual void Awake () {
        myTransform = transform;
        fixedRotation = myTransform.rotation;
    }
    
    public virtual void LateUpdate () {
        myTransform.rotation = fixedRotation;
    }
    
}
